/*
 * Declares the named publish/subscribe channels through which the browse-window presenters
 * communicate, each typed by the payload it carries. Every property asks the base class's
 * GetPubSub for a channel of its payload type, and the base class is given the dispatcher passed
 * to the constructor. Properties are expression-bodied, so each access calls GetPubSub again.
 * Because subscribers and publishers reach a channel through separate accesses, GetPubSub must
 * hand back the same channel for the same property for them to meet.
 */
using System.Collections.Generic;
using System.Windows.Threading;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.Connectors.Sdk.UI.Shared.Common;
using PriraTor.Connectors.Sdk.UI.Shared.Common.Presenters;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    public class PresenterEvents : PresenterEventsBase
    {
        /// <summary>
        /// The dispatcher is only passed to the base class, and no state is kept in this class.
        /// </summary>
        public PresenterEvents(Dispatcher dispatcher)
            : base(dispatcher) { }

        //
        // Common
        //

        public PubSubEvent<IViewerItem> BreadCrumbsChanged => GetPubSub<IViewerItem>();

        /// <summary>
        /// These carry the flags that BreadCrumbsPresenter forwards whenever its view model changes
        /// them.
        /// </summary>
        public PubSubEvent<bool> BreadCrumbsBackPermitted => GetPubSub<bool>();

        public PubSubEvent<bool> BreadCrumbsForwardPermitted => GetPubSub<bool>();

        public PubSubEvent<IViewerItem> WindowDataRequest => GetPubSub<IViewerItem>();

        public PubSubEvent<IViewerItem> WindowSearchRequest => GetPubSub<IViewerItem>();

        public PubSubEvent<List<IViewerItem>> WindowDataResponse => GetPubSub<List<IViewerItem>>();

        public PubSubEvent<IViewerItem> WindowOk => GetPubSub<IViewerItem>();

        public PubSubEvent<object> WindowCancel => GetPubSub<object>();

        public PubSubEvent<object> WindowSetBusy => GetPubSub<object>();

        public PubSubEvent<object> WindowSetNormal => GetPubSub<object>();

        public PubSubEvent<System.Exception> UnhandledException => GetPubSub<System.Exception>();

        public PubSubEvent<IViewerItem> ModeChanged => GetPubSub<IViewerItem>();

        /// <summary>
        /// BreadCrumbsPresenter ignores the payload on these two channels and acts only when its
        /// matching permission flag is set.
        /// </summary>
        public PubSubEvent<object> NavigateForward => GetPubSub<object>();

        public PubSubEvent<object> NavigateBack => GetPubSub<object>();

        public PubSubEvent<object> NavigateRefresh => GetPubSub<object>();

        //
        // Search Bar
        //

        public PubSubEvent<Search> SearchBarSearchRequest => GetPubSub<Search>();

        public PubSubEvent<SearchContext> SearchBarAddContext => GetPubSub<SearchContext>();

        public PubSubEvent<SearchContext> SearchBarOverwriteContexts => GetPubSub<SearchContext>();

        public PubSubEvent<BrowseObjectDefinitions> SearchBarSetScope => GetPubSub<BrowseObjectDefinitions>();

        //
        // Viewer
        //

        public PubSubEvent<IViewerItem> ViewerItemDeleteRequest => GetPubSub<IViewerItem>();

        public PubSubEvent<IViewerItem> ViewerItemRenameRequest => GetPubSub<IViewerItem>();

        public PubSubEvent<IViewerItem> ViewerContextMenuRequest => GetPubSub<IViewerItem>();

        public PubSubEvent<List<ViewerContextMenuViewModel>> ViewerContextMenuResponse => GetPubSub<List<ViewerContextMenuViewModel>>();
        
        public PubSubEvent<IViewerItem> ViewerItemContextMenuRequest => GetPubSub<IViewerItem>();

        public PubSubEvent<List<ViewerContextMenuViewModel>> ViewerItemContextMenuResponse => GetPubSub<List<ViewerContextMenuViewModel>>();

        /// <summary>
        /// ViewerNavigated delivers a single item that BreadCrumbsPresenter matches against its
        /// trail, whereas ViewerNavigateDeep delivers a whole path that replaces the trail.
        /// </summary>
        public PubSubEvent<IViewerItem> ViewerNavigated => GetPubSub<IViewerItem>();
        
        public PubSubEvent<List<IViewerItem>> ViewerNavigateDeep => GetPubSub<List<IViewerItem>>();

        public PubSubEvent<IViewerItem> ViewerNavigateDown => GetPubSub<IViewerItem>();

        public PubSubEvent<SortTypes> ViewerSort => GetPubSub<SortTypes>();

        public PubSubEvent<DisplayTypes> ViewerDisplay => GetPubSub<DisplayTypes>();


    }
}
