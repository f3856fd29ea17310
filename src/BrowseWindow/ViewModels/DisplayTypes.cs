/*
 * The two layouts for showing browse items: tiles or list.
 */
namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public enum DisplayTypes
    {
        Tiles,
        List
    }
}
