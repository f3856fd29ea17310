/*
 * The orderings for browse items: none, or by type, name or id.
 */
namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public enum SortTypes
    {
        None,
        ByType,
        ByName,
        ById
    }
}
