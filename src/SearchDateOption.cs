/*
 * Relative time windows a DateSearchFilterTerm can hold; each is stored and printed by member
 * name, not as a computed date.
 */
using System;

namespace Obrotro.Console.SearchModels
{
    /// <summary>
    /// The valid search date options
    /// </summary>
    public enum SearchDateOption
    {
        LastMinute,
        Last5Minutes,
        Last30Minutes,
        LastHour,
        Last12Hours,
        Last24Hours,
        Today,
        Yesterday,
        LastMonth,
        LastSixMonths,
        LastThreeMonths,
        Last28Days,
        Last7Days
    }
}
