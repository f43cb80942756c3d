/*
 * Builds a saved view of three Machine filters, writes it to XML with XmlSerializer and reads it
 * back from that text, then prints and clones the copy that was read. It ends by building a typed
 * search request and printing it. The request's filter is an Or of two statuses, it asks for 50
 * records, and it sorts by Name ascending.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Obrotro.Console.SearchModels;

// Saved views name their enums by type, so the assembly that holds them is registered first.
EnumSearchFilterTerm.RegisterEnumAssembly(typeof(MachineStatus).Assembly);

AdvancedSearchModel view = new AdvancedSearchModel { SearchName = "Failing web machines" };
view.Filters.Add(SearchFilterModel.CreateStringSearchFilter<Machine>(m => m.Name, SearchOperator.StartsWith, "web"));
view.Filters.Add(SearchFilterModel.CreateEnumSearchFilter<Machine>(m => m.Status, SearchOperator.Equals, MachineStatus.Failed));
view.Filters.Add(SearchFilterModel.CreateDateSearchFilter<Machine>(m => m.LastSeen, SearchOperator.IsWithin, SearchDateOption.Last24Hours));

XmlSerializer serializer = new XmlSerializer(typeof(AdvancedSearchModel));
StringWriter writer = new StringWriter();
serializer.Serialize(writer, view);
Console.WriteLine(writer);

// This reads from the text that was just written, so what is printed next is what survived the XML
// round trip.
AdvancedSearchModel read = (AdvancedSearchModel)serializer.Deserialize(new StringReader(writer.ToString()));
Console.WriteLine("Read back: " + read.SearchName);
foreach (SearchFilterModel filter in read.Filters)
{
    Console.WriteLine("  " + filter);
}

// The clone is made from the copy that was read back, not from the view built above.
AdvancedSearchModel copy = (AdvancedSearchModel)read.Clone();
Console.WriteLine("Cloned: " + copy.SearchName + ", " + copy.Filters.Count + " filters");

SearchRequestModel<Machine> request = new SearchRequestModel<Machine>(
    SearchFilterModel.CreateEnumOrSearchFilter<Machine>(m => m.Status, SearchOperator.Equals, MachineStatus.Failed, MachineStatus.Unknown))
    {
        RequiredCount = 50,
        SortCriteria = new SortCriteria { PropertyName = "Name", SortDirection = ListSortDirection.Ascending }
    };
// Both property names are read from the lambdas, here Name and Status.
request.AddRequestedProperty(m => m.Name);
request.AddRequiredProperty(m => m.Status);
Console.WriteLine(request);

public enum MachineStatus
{
    Unknown,
    Running,
    Failed
}

public class Machine
{
    public string Name { get; set; }
    public MachineStatus Status { get; set; }
    public DateTime LastSeen { get; set; }
}
