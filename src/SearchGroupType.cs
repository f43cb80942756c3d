/*
 * Chooses whether a group's children combine as Or or And; ToString uses the name as the joiner.
 */
namespace Obrotro.Console.SearchModels
{
    public enum SearchGroupType
    {
        Or,
        And
    }
}
