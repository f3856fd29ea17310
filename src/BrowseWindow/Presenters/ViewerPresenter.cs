/*
 * Drives the browse window's item viewer. It builds the view model and its commands, and a
 * breadcrumbs presenter on the same event manager. It then reacts to presenter events. Navigation
 * requests from mode changes, breadcrumbs, deep navigation and down navigation all pass through
 * ChangePath. ChangePath updates the search contexts and publishes ViewerNavigated, whose handler
 * records the current item and asks for data or a search. Item lists arrive through
 * WindowDataResponse and are shown through a sorted collection view. View model property changes
 * keep the Ok command's enabled state and the sort order in step with the selection and the chosen
 * sort option.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.UI.Wpf;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    public class ViewerPresenter : Presenter
    {
        /// <summary>
        /// Single view model for the viewer; every command below is bound to a delegate on this
        /// presenter.
        /// </summary>
        public ViewerViewModel VM { get; }

        public BreadCrumbsPresenter BreadCrumbsPresenter { get; }

        /// <summary>
        /// The view model is built before any subscription, because every handler reads or writes
        /// VM.
        /// </summary>
        public ViewerPresenter(PresenterEvents event_manager) : base(event_manager)
        {
            VM = new ViewerViewModel()
            {
                OkCommand = new DelegateCommand<IViewerItem>(OkCommandDelegate, OkPermittedDelegate),
                CancelCommand = new DelegateCommand(CancelCommandDelegate),
                DownCommand = new DelegateCommand<IViewerItem>(DownCommandDelegate),
                DownOrOkCommand = new DelegateCommand<IViewerItem>(DownOrOkCommandDelegate),

                ViewerContextMenuCommand = new DelegateCommand(ViewerContextMenuCommandDelegate),
                ViewerItemContextMenuCommand = new DelegateCommand<IViewerItem>(ViewerItemContextMenuCommandDelegate),

                DeleteCommand = new DelegateCommand<IViewerItem>(DeleteCommandDelegate),
                RenameCommand = new DelegateCommand<IViewerItem>(RenameCommandDelegate)
            };

            BreadCrumbsPresenter = new BreadCrumbsPresenter(event_manager);
            // The viewer's view model exposes the breadcrumbs view model, so both can be bound
            // from one data context.
            VM.BreadCrumbs = BreadCrumbsPresenter.VM;
            
            PresenterEvents.WindowDataResponse.Subscribe(WindowDataResponseHandler);

            PresenterEvents.SearchBarSearchRequest.Subscribe(SearchRequestHandler);

            PresenterEvents.ModeChanged.Subscribe(ModeChangedHandler);

            PresenterEvents.ViewerNavigated.Subscribe(ViewerNavigatedHandler);

            PresenterEvents.ViewerNavigateDeep.Subscribe(ViewerNavigateDeepHandler);

            PresenterEvents.ViewerNavigateDown.Subscribe(ViewerNavigateDownHandler);

            PresenterEvents.ViewerDisplay.Subscribe(ViewerDisplayHandler);

            PresenterEvents.ViewerSort.Subscribe(ViewerSortHandler);

            PresenterEvents.BreadCrumbsChanged.Subscribe(BreadCrumbsChangedHandler);

            PresenterEvents.ViewerContextMenuResponse.Subscribe(ViewerContextMenuResponseHandler);
            PresenterEvents.ViewerItemContextMenuResponse.Subscribe(ViewerItemContextMenuResponseHandler);

            PresenterEvents.NavigateRefresh.Subscribe(NavigateRefreshHandler);

            // This hook keeps SubmitPermitted, the Ok command's CanExecute state and the custom
            // sort in step with the view model.
            VM.PropertyChanged += VM_PropertyChanged;
        }

        private void VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case (nameof(ViewerViewModel.SelectedItem)):
                    // A null selection, such as after navigation or a display change clears it,
                    // always disables submitting; otherwise the item's own CanSelect decides.
                    if (VM.SelectedItem != null)
                    {
                        VM.SubmitPermitted = VM.SelectedItem.CanSelect;
                    }
                    else
                    {
                        VM.SubmitPermitted = false;

                    }

                    // Make sure to let the Ok button know if it should be enabled or not
                    (VM.OkCommand as DelegateCommand<IViewerItem>)?.RaiseCanExecuteChanged();

                    break;
                // OkPermittedDelegate only reads SubmitPermitted, so any change to it must raise
                // CanExecuteChanged or the Ok button keeps its old state.
                case (nameof(ViewerViewModel.SubmitPermitted)):
                    // Make sure to let the Ok button know if it should be enabled or not
                    (VM.OkCommand as DelegateCommand<IViewerItem>)?.RaiseCanExecuteChanged();

                    break;
                case (nameof(ViewerViewModel.CurrentSortOption)):
                    // The sorter is rebuilt even when no items are loaded yet, so that
                    // WindowDataResponseHandler can apply the current option when the list
                    // arrives.
                    VM.ItemSorter = new ViewSorter(VM.CurrentSortOption);
                    if (VM.SortedItems != null)
                    {
                        VM.SortedItems.CustomSort = VM.ItemSorter;
                        VM.SortedItems.Refresh();
                    }
                    break;
                default:
                    break;
            }
        }

        public void WindowDataResponseHandler(List<IViewerItem> items)
        {
            VM.CurrentItems = items;
            // The default view of a List is a ListCollectionView, which is what allows a
            // CustomSort comparer; the current sorter is reapplied to each new list.
            VM.SortedItems = (ListCollectionView)CollectionViewSource.GetDefaultView(VM.CurrentItems);
            VM.SortedItems.CustomSort = VM.ItemSorter;
            VM.SortedItems.Refresh();
        }

        /// <summary>
        /// Entering a container clears the selection, which also disables Ok. A search-results
        /// container asks for a search, and any other container asks for its data.
        /// </summary>
        public void ViewerNavigatedHandler(IViewerItem item)
        {
            VM.CurrentItem = item;
            VM.SelectedItem = null;

            // The item must not be null, because its ContainerType is read here.
            if (VM.CurrentItem.ContainerType != Shared.Common.ContainerTypes.SearchResults)
                PresenterEvents.WindowDataRequest.PublishAsync(VM.CurrentItem);
            else
                PresenterEvents.WindowSearchRequest.PublishAsync(VM.CurrentItem);
        }

        /// <summary>
        /// The search becomes a navigable item and is published straight to ViewerNavigated, so
        /// ChangePath is skipped and the search contexts are left unchanged.
        /// </summary>
        public void SearchRequestHandler(Search search)
        {
            // Construct the search item and navigate to it
            var args = new ViewerItemSearch(search);

            PresenterEvents.ViewerNavigated.PublishAsync(args);
        }

        public void ModeChangedHandler(IViewerItem item)
        {
            // A mode change may carry no item; in that case the path stays where it is.
            if (item != null)
            {
                ChangePath(item);
            }
        }

        /// <summary>
        /// The list must be non-empty, because an empty list yields null and ChangePath reads
        /// item.ContainerType.
        /// </summary>
        public void ViewerNavigateDeepHandler(List<IViewerItem> items)
        {
            // Change path to the last element in the list
            ChangePath(items.LastOrDefault());
        }

        /// <summary>
        /// Repeats the request for the current container without clearing the selection or changing
        /// the current item; CurrentItem must already be set.
        /// </summary>
        public void NavigateRefreshHandler(object args)
        {
            if (VM.CurrentItem.ContainerType != Shared.Common.ContainerTypes.SearchResults)
                PresenterEvents.WindowDataRequest.PublishAsync(VM.CurrentItem);
            else
                PresenterEvents.WindowSearchRequest.PublishAsync(VM.CurrentItem);
        }

        public void ViewerNavigateDownHandler(IViewerItem item)
        {
            ChangePath(item);
        }

        /// <summary>
        /// Switching the display clears the selection, which in turn sets SubmitPermitted to false
        /// through VM_PropertyChanged.
        /// </summary>
        public void ViewerDisplayHandler(DisplayTypes type)
        {
            VM.CurrentDisplayOption = type;
            VM.SelectedItem = null;
        }

        public void ViewerSortHandler(SortTypes type)
        {
            // The sort itself is applied in VM_PropertyChanged when CurrentSortOption changes.
            VM.CurrentSortOption = type;
        }

        public void BreadCrumbsChangedHandler(IViewerItem item)
        {
            ChangePath(item);
        }

        public void ViewerContextMenuResponseHandler(List<ViewerContextMenuViewModel> items)
        {
            // A null or empty response leaves the menu closed and keeps the previous items.
            if (items != null && items.Any())
            {
                VM.ViewerContextMenuItems = items;
                VM.ViewerContextMenuOpen = true;
            }
        }

        public void ViewerItemContextMenuResponseHandler(List<ViewerContextMenuViewModel> items)
        {
            if (items != null && items.Any())
            {
                VM.ViewerItemContextMenuItems = items;
                VM.ViewerItemContextMenuOpen = true;
            }
        }

        /// <summary>
        /// Maps a target container to navigation. A root overwrites the search contexts and a
        /// folder adds one, so search scope follows the path. Search results only navigate. Any
        /// other container type is ignored, and nothing is published. The context is published
        /// before ViewerNavigated in both context cases.
        /// </summary>
        public void ChangePath(IViewerItem item)
        {
            switch (item.ContainerType)
            {
                case Shared.Common.ContainerTypes.Root: //Top Branches
                    var rootContext = new SearchContext
                    {
                        Context = item.Tag,
                        ContextId = item.Id
                    };

                    PresenterEvents.SearchBarOverwriteContexts.PublishAsync(rootContext);
                    PresenterEvents.ViewerNavigated.PublishAsync(item);
                    break;

                case Shared.Common.ContainerTypes.Folder:
                    //Need to tell the search engine this folder is selected
                    var folderContext = new SearchContext
                    {
                        Context = item.Tag,
                        ContextId = item.Id
                    };

                    PresenterEvents.SearchBarAddContext.PublishAsync(folderContext);
                    PresenterEvents.ViewerNavigated.PublishAsync(item);
                    break;

                case Shared.Common.ContainerTypes.SearchResults:
                    PresenterEvents.ViewerNavigated.PublishAsync(item);
                    break;

                default:
                    break;
            }
        }

        public void OkCommandDelegate(IViewerItem item)
        {
            // The command parameter takes precedence, and the current selection is used when the
            // view passes none.
            PresenterEvents.WindowOk.PublishAsync(item ?? VM.SelectedItem);
        }

        public bool OkPermittedDelegate(IViewerItem item)
        {
            // The parameter is ignored; only the flag derived from the selected item counts.
            return VM.SubmitPermitted;
        }

        public void CancelCommandDelegate()
        {
            PresenterEvents.WindowCancel.PublishAsync(null);
        }

        public void DownCommandDelegate(IViewerItem item)
        {
            PresenterEvents.ViewerNavigateDown.PublishAsync(item);
        }

        /// <summary>
        /// SubmitPermitted reflects the selected item, not the passed one. For example, a
        /// selectable selection submits the passed item, while an unselectable selection navigates
        /// into it.
        /// </summary>
        public void DownOrOkCommandDelegate(IViewerItem item)
        {
            if (VM.SubmitPermitted)
                PresenterEvents.WindowOk.PublishAsync(item);
            else
                PresenterEvents.ViewerNavigateDown.PublishAsync(item);
        }

        public void ViewerContextMenuCommandDelegate()
        {
            // The request carries the container being viewed, not a selected item.
            PresenterEvents.ViewerContextMenuRequest.PublishAsync(VM.CurrentItem);
        }

        public void ViewerItemContextMenuCommandDelegate(IViewerItem item)
        {
            PresenterEvents.ViewerItemContextMenuRequest.PublishAsync(item);
        }

        public void DeleteCommandDelegate(IViewerItem item)
        {
            PresenterEvents.ViewerItemDeleteRequest.PublishAsync(item);
        }

        public void RenameCommandDelegate(IViewerItem item)
        {
            PresenterEvents.ViewerItemRenameRequest.PublishAsync(item);
        }
    }
}
