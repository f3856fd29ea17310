/*
 * A breadcrumb entry that wraps a viewer item and has a settable active flag.
 */
namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public interface IBreadCrumbsButton
    {
        bool Active { get; set; }
        IViewerItem WrappedViewerItem { get; }
    }
}
