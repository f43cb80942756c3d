/*
 * xUnit tests that pin the text each filter, group and search request prints. They check that
 * clones of a filter tree, a saved view and a search request can be changed without touching their
 * source, and that a saved view keeps all its filters through XML. They also check that an enum
 * term rebuilds its value from the type name and member name, set in either order. Further tests
 * check that only None and Any are unary, and which exceptions come from null arguments,
 * unregistered enum types and lambdas that are not property accesses.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;

namespace Obrotro.Console.SearchModels.Tests
{
    public enum Color
    {
        Red,
        Green,
        Blue
    }

    /// <summary>
    /// Field is a field, not a property; the last test uses it to get a non-property lambda.
    /// </summary>
    public class Item
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public Color Color { get; set; }
        public DateTime Created { get; set; }
        public bool Enabled { get; set; }
        public string Field;
    }

    public class SearchModelsTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this registration runs before every test;
        /// the enum terms below need Color's assembly registered to turn a type name back into a
        /// type.
        /// </summary>
        public SearchModelsTests()
        {
            EnumSearchFilterTerm.RegisterEnumAssembly(typeof(Color).Assembly);
        }

        [Fact]
        public void FactoriesBuildSingleTerms()
        {
            SearchFilterModel byLambda = SearchFilterModel.CreateStringSearchFilter<Item>(x => x.Name, SearchOperator.StartsWith, "ba");
            Assert.Equal("Name StartsWith ba", byLambda.ToString());

            // x => x.Id boxes the int to object, yet the term still gets the name "Id", the
            // operator and the value 5.
            IntSearchFilterTerm boxed = (IntSearchFilterTerm)SearchFilterModel.CreateIntSearchFilter<Item>(x => x.Id, SearchOperator.GreaterThan, 5).SearchFilterTerm;
            Assert.Equal("Id", boxed.ParameterName);
            Assert.Equal(SearchOperator.GreaterThan, boxed.Operator);
            Assert.Equal(5, boxed.Value);

            Assert.Equal("Size LessThan 7", SearchFilterModel.CreateLongSearchFilter("Size", SearchOperator.LessThan, 7L).ToString());

            // The variable text goes to AttributeName and the property name to ParameterName,
            // while the operator is always In whatever is passed.
            PowerShellVariableSearchFilterTerm posh = (PowerShellVariableSearchFilterTerm)SearchFilterModel.CreatePoshVarSearchFilter<Item>("$names", x => x.Name).SearchFilterTerm;
            Assert.Equal("Name", posh.ParameterName);
            Assert.Equal("$names", posh.AttributeName);
            Assert.Equal(SearchOperator.In, posh.Operator);
        }

        [Fact]
        public void GroupsJoinTheirChildren()
        {
            // One term is made per value; each is wrapped in parentheses and joined by the group
            // type, so values 1 and 2 give "(Id Equals 1)Or(Id Equals 2)".
            SearchFilter or = SearchFilterModel.CreateIntOrSearchFilter<Item>(x => x.Id, SearchOperator.Equals, 1, 2);
            Assert.Equal("(Id Equals 1)Or(Id Equals 2)", or.ToString());

            SearchFilterGroup and = (SearchFilterGroup)SearchFilterModel.CreateEnumAndSearchFilter<Item>(x => x.Color, SearchOperator.NotEquals, Color.Red, Color.Blue);
            Assert.Equal("(Color NotEquals Red)And(Color NotEquals Blue)", and.ToString());

            SearchFilterGroup group = new SearchFilterGroup(SearchGroupType.And, new[] { or, and });
            // The assertion pins that the child count is still two after this Add through
            // GetChildren.
            group.GetChildren().Add(or);
            Assert.Equal(2, group.GetChildren().Count);
            // A nested group is wrapped again, so "(Id Equals 1)Or(Id Equals 2)" becomes "((Id
            // Equals 1)Or(Id Equals 2))".
            Assert.Equal("((Id Equals 1)Or(Id Equals 2))And((Color NotEquals Red)And(Color NotEquals Blue))", group.ToString());
        }

        [Fact]
        public void CloneOfAFilterTreeIsDeep()
        {
            // The tree is an Or group holding one Or group holding one leaf, so the leaf sits two
            // levels down in the clone.
            SearchFilterGroup source = new SearchFilterGroup(SearchGroupType.Or);
            source.AddFilter(SearchFilterModel.CreateStringOrSearchFilter<Item>(x => x.Name, SearchOperator.Equals, "a"));

            SearchFilterGroup clone = (SearchFilterGroup)source.Clone();
            SearchFilterModel clonedLeaf = (SearchFilterModel)((SearchFilterGroup)clone.GetChildren()[0]).GetChildren()[0];
            ((StringSearchFilterTerm)clonedLeaf.SearchFilterTerm).Value = "b";
            clonedLeaf.SearchFilterTerm.Operator = SearchOperator.Like;
            clone.AddFilter(clonedLeaf);

            // The source still prints "Equals a", which shows the clone copied the inner group,
            // the leaf and its term.
            Assert.Equal("((Name Equals a))", source.ToString());
            // The same leaf object is now in the inner group and at the top level, so both places
            // print "Name Like b".
            Assert.Equal("((Name Like b))Or(Name Like b)", clone.ToString());
        }

        [Fact]
        public void EnumTermRebuildsValueFromTypeNameAndStringValue()
        {
            // A term built from a value fills in the enum's full type name and its member name.
            EnumSearchFilterTerm term = new EnumSearchFilterTerm(Color.Green);
            Assert.Equal(typeof(Color).FullName, term.EnumTypeName);
            Assert.Equal("Green", term.EnumStringValue);

            EnumSearchFilterTerm typeFirst = new EnumSearchFilterTerm { EnumTypeName = typeof(Color).FullName, EnumStringValue = "Blue" };
            EnumSearchFilterTerm valueFirst = new EnumSearchFilterTerm { EnumStringValue = "Blue", EnumTypeName = typeof(Color).FullName };
            // Both orders of setting give Color.Blue, so neither setter may count on the other
            // already being set.
            Assert.Equal(Color.Blue, typeFirst.Value);
            Assert.Equal(Color.Blue, valueFirst.Value);
        }

        [Fact]
        public void SavedViewGoesThroughXmlAndCloneWithItsFilters()
        {
            AdvancedSearchModel view = new AdvancedSearchModel { SearchName = "Mine" };
            view.Filters.Add(SearchFilterModel.CreateStringSearchFilter<Item>(x => x.Name, SearchOperator.Like, "ba"));
            view.Filters.Add(SearchFilterModel.CreateEnumSearchFilter<Item>(x => x.Color, SearchOperator.Equals, Color.Green));
            view.Filters.Add(SearchFilterModel.CreateDateSearchFilter<Item>(x => x.Created, SearchOperator.IsWithin, SearchDateOption.Last7Days));
            view.Filters.Add(SearchFilterModel.CreateIntSearchFilter("Id", SearchOperator.Equals, 3));
            view.Filters.Add(SearchFilterModel.CreateBoolSearchFilter<Item>(x => x.Enabled, SearchOperator.Equals, true));
            string[] expected = { "Name Like ba", "Color Equals Green", "Created IsWithin Last7Days", "Id Equals 3", "Enabled Equals True" };

            XmlSerializer serializer = new XmlSerializer(typeof(AdvancedSearchModel));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, view);
            // The property bag stays out of the XML.
            Assert.DoesNotContain("PropertyBag", writer.ToString());
            AdvancedSearchModel read = (AdvancedSearchModel)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("Mine", read.SearchName);
            Assert.Equal(expected, read.Filters.Select(f => f.ToString()));
            // After reading, the enum term holds a typed Color again, not only its strings.
            Assert.Equal(Color.Green, ((EnumSearchFilterTerm)read.Filters[1].SearchFilterTerm).Value);

            // This clones the original view, not the copy that was read.
            AdvancedSearchModel clone = (AdvancedSearchModel)view.Clone();
            ((StringSearchFilterTerm)clone.Filters[0].SearchFilterTerm).Value = "changed";
            EnumSearchFilterTerm clonedEnum = (EnumSearchFilterTerm)clone.Filters[1].SearchFilterTerm;
            Assert.Equal(Color.Green, clonedEnum.Value);
            Assert.Equal(typeof(Color).FullName, clonedEnum.EnumTypeName);
            Assert.Equal("Green", clonedEnum.EnumStringValue);
            Assert.Equal("Mine", clone.SearchName);
            // The source's filters print as before, so changing the clone's first term did not
            // reach them.
            Assert.Equal(expected, view.Filters.Select(f => f.ToString()));
        }

        [Fact]
        public void SearchRequestClonesAndPrints()
        {
            SearchRequestModel<Item> request = new SearchRequestModel<Item>(SearchFilterModel.CreateStringSearchFilter("Name", SearchOperator.Equals, "a"))
                                                   {
                                                       SortCriteria = new SortCriteria { PropertyName = "Name", SortDirection = ListSortDirection.Descending }
                                                   };
            request.AddRequestedProperty(x => x.Name);
            request.AddRequestedProperty(x => x.Id);
            request.AddRequiredProperty(x => x.Id);
            // Without setting them, RequiredCount is Int32.MaxValue and ReturnTotalRecordCount is
            // true.
            Assert.Equal(Int32.MaxValue, request.RequiredCount);
            Assert.True(request.ReturnTotalRecordCount);

            // The clone is cast to the non-generic base, but it stays a SearchRequestModel<Item>.
            SearchRequestModel clone = (SearchRequestModel)request.Clone();
            clone.RequestedProperties.Add("Created");
            clone.RequiredProperties.Add("Created");
            clone.RequiredSdkProperties.Add("Created");
            clone.SortCriteria.SortDirection = ListSortDirection.Ascending;
            ((StringSearchFilterTerm)((SearchFilterModel)clone.SearchFilter).SearchFilterTerm).Value = "b";

            Assert.IsType<SearchRequestModel<Item>>(clone);
            // Adding to the clone's RequiredSdkProperties leaves the source's set empty.
            Assert.Empty(request.RequiredSdkProperties);
            // Lists are joined with ", " and the filter is printed in parentheses;
            // RequiredSdkProperties does not appear in this text.
            Assert.Equal("RequestedProperties: Name, Id, RequiredProperties: Id, SearchFilter: (Name Equals a), " +
                         "StartingRecord: 0, RequiredCount: 2147483647, SortCriteria: Name Descending, ReturnTotalRecordCount: True",
                         request.ToString());
            // Created is added at the end of both lists, and the clone's direction and filter
            // value have changed, while the source above has kept its own.
            Assert.Equal("RequestedProperties: Name, Id, Created, RequiredProperties: Id, Created, SearchFilter: (Name Equals b), " +
                         "StartingRecord: 0, RequiredCount: 2147483647, SortCriteria: Name Ascending, ReturnTotalRecordCount: True",
                         clone.ToString());
        }

        [Fact]
        public void OnlyAnyAndNoneAreUnary()
        {
            // The result is in enum order, None before Any.
            Assert.Equal(new[] { SearchOperator.None, SearchOperator.Any },
                         Enum.GetValues<SearchOperator>().Where(o => o.IsUnary()));
        }

        [Fact]
        public void NullArgumentsThrow()
        {
            Assert.Throws<ArgumentNullException>(() => new SearchFilterGroup(SearchGroupType.Or, null));
            Assert.Throws<ArgumentNullException>(() => EnumSearchFilterTerm.RegisterEnumAssembly(null));
        }

        [Fact]
        public void EnumTypeInNoRegisteredAssemblyThrows()
        {
            // The member name is set first, so the exception comes from setting an unknown type
            // name.
            EnumSearchFilterTerm term = new EnumSearchFilterTerm { EnumStringValue = "Red" };
            Assert.Throws<InvalidOperationException>(() => term.EnumTypeName = "Nowhere.Color");
        }

        [Fact]
        public void LambdaThatIsNotAPropertyAccessThrows()
        {
            // Field is not a PropertyInfo, so reading the property name throws ArgumentException.
            Assert.Throws<ArgumentException>(() => SearchFilterModel.CreateStringSearchFilter<Item>(x => x.Field, SearchOperator.Equals, "a"));
        }
    }
}
