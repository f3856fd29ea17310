/*
 * Keeps a breadcrumb trail of viewer items in step with navigation events and republishes whether
 * back and forward moves are possible. Viewer navigation events rebuild or trim the trail held in
 * the view model, then SetCurrentCrumb marks the active crumb and recomputes the two permission
 * flags. Changes to those flags reach other presenters through the view model's PropertyChanged
 * handler. Back and forward requests, and each crumb's own command, publish BreadCrumbsChanged
 * with the chosen crumb's item. The handlers assume CurrentCrumb is an entry of Crumbs.
 */
using System.Collections.Generic;
using System.Linq;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    public class BreadCrumbsPresenter : Presenter
    {
        //
        // PROPERTIES
        //

        public BreadCrumbsViewModel VM { get; }

        //
        // CONSTRUCTORS
        //

        public BreadCrumbsPresenter(PresenterEvents event_manager) : base(event_manager)
        {
            //
            // Initialise ViewModel
            //

            VM = new BreadCrumbsViewModel();

            //
            // Subscribe to events
            //

            PresenterEvents.NavigateBack.Subscribe(NavigateBackHandler);
            PresenterEvents.NavigateForward.Subscribe(NavigateForwardHandler);

            PresenterEvents.ViewerNavigated.Subscribe(ViewerNavigatedHandler);
            PresenterEvents.ViewerNavigateDeep.Subscribe(ViewerNavigateDeepHandler);

            // Listening to the view model's own notifications means any code that sets a
            // permission flag also causes it to be published.
            VM.PropertyChanged += VM_PropertyChanged;
        }

        private void VM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the two permission flags are forwarded, and any other property change is
            // ignored.
            switch (e.PropertyName)
            {
                case nameof(VM.NavigateBackPermitted):
                    {
                        PresenterEvents.BreadCrumbsBackPermitted.PublishAsync(VM.NavigateBackPermitted);
                        break;
                    }

                case nameof(VM.NavigateForwardPermitted):
                    {
                        PresenterEvents.BreadCrumbsForwardPermitted.PublishAsync(VM.NavigateForwardPermitted);
                        break;
                    }
                default: { break; }
            }
        }

        //
        // METHODS
        //

        public void SetCurrentCrumb(IBreadCrumbsButton new_button)
        {
            // The previous crumb is deactivated even when new_button is null, and in that case it
            // stays as CurrentCrumb.
            if (VM.CurrentCrumb != null)
            {
                VM.CurrentCrumb.Active = false;
            }

            if(new_button != null)
            { 
                VM.CurrentCrumb = new_button;
                VM.CurrentCrumb.Active = true;
            }

            // Permissions come from the current crumb's position in the trail. With three crumbs
            // and the current one at index 1, back (1 > 0) and forward (1 < 2) are both allowed,
            // but at index 2 only back is allowed. IndexOf returns -1 when the current crumb is
            // not in the list, which disables both.
            int current_index = VM.Crumbs.IndexOf(VM.CurrentCrumb);
            VM.NavigateBackPermitted = current_index > 0;
            VM.NavigateForwardPermitted = current_index >= 0 && current_index < VM.Crumbs.Count - 1;
        }

        //
        // EVENTS
        //

        public void NavigateBackHandler(object args)
        {
            // The flag was computed from the same list, so index - 1 is in range here. This
            // handler only publishes the earlier item and does not move the current crumb itself.
            if(VM.NavigateBackPermitted)
            {
                PresenterEvents.BreadCrumbsChanged.PublishAsync(VM.Crumbs[VM.Crumbs.IndexOf(VM.CurrentCrumb) - 1].WrappedViewerItem);
            }
        }

        public void NavigateForwardHandler(object args)
        {
            if(VM.NavigateForwardPermitted)
            {
                // Mirrors the back handler, publishing the next crumb's item, which the forward
                // flag keeps within range.
                PresenterEvents.BreadCrumbsChanged.PublishAsync(VM.Crumbs[VM.Crumbs.IndexOf(VM.CurrentCrumb) + 1].WrappedViewerItem);
            }
        }
        
        //
        // RESPONSE/REFACTOR
        //

        public void ViewerNavigateDeepHandler(List<IViewerItem> items)
        {
            // Replaces the whole trail with one crumb per item, in the given order, and makes the
            // last one current. An empty list makes Last() throw.
            VM.Crumbs = items.Select(x => Breadcrumbify(x)).ToList();
            SetCurrentCrumb(VM.Crumbs.Last());
        }

        public void ViewerNavigatedHandler(IViewerItem item)
        {
            IBreadCrumbsButton newCrumb = null;

            // Crumbs are matched by container type and Id, not by reference, so a newly built item
            // for a folder that is already shown finds its existing crumb.
            IEnumerable<IBreadCrumbsButton> result = VM.Crumbs.Where(x => x.WrappedViewerItem.ContainerType == item.ContainerType && x.WrappedViewerItem.Id == item.Id);

            // A new crumb is built when nothing matches, or when a search result is reached from a
            // crumb that is not a search result. In that second case a fresh search crumb is
            // appended rather than jumping back to the older one.
            if (!result.Any() || (item.ContainerType == Shared.Common.ContainerTypes.SearchResults && VM.CurrentCrumb.WrappedViewerItem.ContainerType != Shared.Common.ContainerTypes.SearchResults))
            {
                //
                // SAVED -> Add Breadcrumb
                //

                List<IBreadCrumbsButton> newCrumbs = VM.Crumbs.Take(VM.Crumbs.IndexOf(VM.CurrentCrumb) + 1).ToList();

                switch(item.ContainerType)
                {
                    case Shared.Common.ContainerTypes.Root:
                    case Shared.Common.ContainerTypes.Folder:
                        {
                            // The lambda captures item, so invoking this crumb later republishes
                            // that exact item.
                            newCrumb = new BreadCrumbsButton(item)
                            {
                                BrowsePathSetCommand = new DelegateCommand(() => { PresenterEvents.BreadCrumbsChanged.PublishAsync(item); })
                            };
                            break;
                        }
                    case Shared.Common.ContainerTypes.SearchResults:
                        {
                            newCrumb = new BreadCrumbsButtonSearchResults((ViewerItemSearch)item)
                            {
                                BrowsePathSetCommand = new DelegateCommand(() => { PresenterEvents.BreadCrumbsChanged.PublishAsync(item); })
                            };
                            break;
                        }
                    // Any other container type returns early, leaving the trail, the current crumb
                    // and both permissions untouched.
                    default:
                        {
                            return;
                        }
                }

                // is root (search/autocomplete mode)
                if (item.ContainerType == Shared.Common.ContainerTypes.Root)
                {
                    // A Root item starts a new trail that holds only itself.
                    newCrumbs = new List<IBreadCrumbsButton>();
                }

                // Because the list was cut at the current crumb, forward history is dropped. For
                // example, trail A,B,C with B current becomes A,B,D when D is reached.
                newCrumbs.Add(newCrumb);

                VM.Crumbs = newCrumbs;
            }
            else
            {
                //
                // EXISTS -> Set Current By Reference
                //

                newCrumb = result.First();

                // is search result
                if (newCrumb is BreadCrumbsButtonSearchResults existingCrumb)
                {
                    // A matching search crumb is reused: its stored search term is overwritten
                    // with the new one and its label is refreshed.
                    string new_search_term = ((ViewerItemSearch)item).BaseObject.SearchTerm;

                    ((ViewerItemSearch)existingCrumb.WrappedViewerItem).BaseObject.SearchTerm = new_search_term;
                    existingCrumb.SetName("", new_search_term);
                }
            }

            // Both branches end here, so every handled navigation recomputes the permissions.
            SetCurrentCrumb(newCrumb);
        }

        //
        // HELPERS
        //

        private IBreadCrumbsButton Breadcrumbify(IViewerItem item)
        {
            // Only Root and Folder produce a crumb, so deep navigation never builds search-result
            // crumbs.
            switch(item.ContainerType)
            {
                case Shared.Common.ContainerTypes.Root:
                case Shared.Common.ContainerTypes.Folder:
                    {
                        return new BreadCrumbsButton(item)
                        {
                            BrowsePathSetCommand = new DelegateCommand(() => { PresenterEvents.BreadCrumbsChanged.PublishAsync(item); })
                        };
                    }
                default:
                    {
                        return null; // wrong type
                    }
            }
        }
    }
}
