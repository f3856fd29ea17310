/*
 * Wraps an arbitrary object as a viewer item with no extra initialisation.
 */
namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class ViewerItem : ViewerItemViewModel<object>
    {
        public ViewerItem(object document) : base(document)
        {
        }
    }
}
