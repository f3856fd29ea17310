/*
 * Builds the browse dialog's presenter tree and routes its requests over one shared
 * PresenterEvents bus to a mediator object. The constructors chain in order: the dispatcher
 * constructor creates the bus, the mediator constructor builds the view model and child presenters
 * and subscribes handlers according to which mediator interfaces the object implements, the Window
 * constructor attaches the view and hands the mediator a back reference, and the root-folder
 * constructor queues the first load on the dispatcher. The async data handlers publish busy, await
 * the mediator, publish the result as another event, report exceptions on UnhandledException and
 * publish normal again. Ok and Cancel record SelectedItem and set the dialog result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    // Handles window setup and user events that are cross cutting concerns (e.g. Handles load/done and sets the appropriate
    public class BrowseWindowPresenter : Presenter, IBrowseWindowPresenter
    {
        /// <summary>
        /// The new PresenterEvents is built on the given dispatcher and later handed to every child
        /// presenter, so all of them publish and subscribe on this one instance.
        /// </summary>
        public BrowseWindowPresenter(Dispatcher dispatcher) : base(new PresenterEvents(dispatcher))
        { }

        /// <summary>
        /// Chaining to the dispatcher constructor first makes PresenterEvents exist before the
        /// child presenters below are given it.
        /// </summary>
        public BrowseWindowPresenter(object mediator, Dispatcher dispatcher) : this(dispatcher)
        {
            // These window-level commands only publish events; the actual work happens in
            // whichever handlers are subscribed to those events.
            VM = new BrowseWindowViewModel
            {
                // Handler for navigation requests from elsewhere in the application.
                BackCommand = new DelegateCommand(NavigateBack),
                ForwardCommand = new DelegateCommand(NavigateForward),
                RefreshCommand = new DelegateCommand(NavigateRefresh),
                CancelCommand = new DelegateCommand(WindowCancel)
            };

            // The navigation bar and viewer presenters are created for every mediator, unlike the
            // search bar and mode selector below.
            NavigationBarPresenter = new NavigationBarPresenter(PresenterEvents);
            ViewerPresenter = new ViewerPresenter(PresenterEvents);

            // The mediator is tested against each interface separately, so one object implementing
            // several interfaces enables each matching feature.
            if (mediator is IBrowseWindowBaseMediator baseMediator)
            {
                BaseMediator = baseMediator;
                // The title is read from the mediator once, here at construction.
                VM.WindowTitle = BaseMediator.WindowTitle;
                // Any presenter publishing UnhandledException ends up in the mediator's
                // LogException.
                PresenterEvents.UnhandledException.Subscribe(BaseMediator.LogException);
                PresenterEvents.BreadCrumbsBackPermitted.Subscribe(BaseMediator.UpdateBackPermitted);
                PresenterEvents.BreadCrumbsForwardPermitted.Subscribe(BaseMediator.UpdateForwardPermitted);
            }
            else
            {
                // A mediator lacking the base interface, null included, stops construction here,
                // so later code can use BaseMediator without a null check.
                throw new ArgumentNullException(nameof(mediator));
            }

            if (mediator is IBrowseWindowSearchMediator searchMediator)
            {
                SearchMediator = searchMediator;
                // Without a search mediator SearchBarPresenter stays null and the search events
                // below are never subscribed.
                SearchBarPresenter = new SearchBarPresenter(PresenterEvents);
                PresenterEvents.WindowSearchRequest.Subscribe(Search);
                // Adding or overwriting a search context both lead to a fresh scope request;
                // SearchBarPresenter's constructor, run just above, subscribed its own handlers to
                // these same events.
                PresenterEvents.SearchBarAddContext.Subscribe(GetSearchScope);
                PresenterEvents.SearchBarOverwriteContexts.Subscribe(GetSearchScope);
            }

            if (mediator is IBrowseWindowMultiRootMediator multiRootMediator)
            {
                MultiRootMediator = multiRootMediator;
                // ModeSelectorPresenter is only created here, which is why LoadInitialDataAsync
                // calls GetRootsAsync only when MultiRootMediator is set.
                ModeSelectorPresenter = new ModeSelectorPresenter(PresenterEvents);
            }

            // Link presenters to requests from elsewhere (ultimately, the browse window base Mediator)
            PresenterEvents.WindowDataRequest.Subscribe(GetData);
            // WindowOk and WindowCancel end in Ok and Cancel, which close the dialog; the
            // CancelCommand above reaches Cancel through this subscription.
            PresenterEvents.WindowOk.Subscribe(Ok);
            PresenterEvents.WindowCancel.Subscribe(Cancel);

            // IsBusy is a single flag rather than a count, so whichever of WindowSetBusy or
            // WindowSetNormal is handled last decides its value.
            PresenterEvents.WindowSetBusy.Subscribe(SetBusyHandler);
            PresenterEvents.WindowSetNormal.Subscribe(SetNormalHandler);

            PresenterEvents.ViewerContextMenuRequest.Subscribe(GetViewerContextMenu);
            PresenterEvents.ViewerItemContextMenuRequest.Subscribe(GetViewerItemContextMenu);
            // Delete and rename requests go straight to the mediator's async methods with no busy
            // state or exception routing from this class.
            PresenterEvents.ViewerItemDeleteRequest.Subscribe(BaseMediator.DeleteObjectAsync);
            PresenterEvents.ViewerItemRenameRequest.Subscribe(BaseMediator.RenameObjectAsync);
        }

        /// <summary>
        /// The view is attached before AttachParent so the mediator receives a presenter that
        /// already has its view.
        /// </summary>
        public BrowseWindowPresenter(Window parent, object mediator) : this(mediator, parent.Dispatcher)
        {
            AttachView(parent);
            BaseMediator.AttachParent(this);
        }

        public BrowseWindowPresenter(Window parent, object mediator, string root_folder_id = null) : this(parent, mediator)
        {
            // InvokeAsync queues the load on the window's dispatcher, so it runs after
            // construction has finished; exceptions inside it are caught by GetRootsAsync and
            // GotoRootFolder.
            parent.Dispatcher.InvokeAsync(() => LoadInitialDataAsync(root_folder_id));
        }

        /// <summary>
        /// Creates a fresh BrowseWindow as the view, so callers need only supply a mediator.
        /// </summary>
        public BrowseWindowPresenter(IBrowseWindowBaseMediator mediator, string root_folder_id = null) : this(new BrowseWindow(), mediator, root_folder_id)
        { }

        public async Task LoadInitialDataAsync(string root_folder_id = null)
        {
            // Busy is published before any request and cleared in the finally block, so the window
            // leaves the busy state even if loading throws.
            PresenterEvents.WindowSetBusy.PublishAsync();

            try
            {
                // The navigation bar's current sort and display choices are pushed to the viewer
                // before any data arrives.
                PresenterEvents.ViewerSort.PublishAsync(NavigationBarPresenter.VM.CurrentSortOption);
                PresenterEvents.ViewerDisplay.PublishAsync(NavigationBarPresenter.VM.CurrentDisplayOption);

                // For multi-root mediators the root mode buttons are built before the root folder
                // is opened.
                if (MultiRootMediator != null)
                {
                    await GetRootsAsync();
                }

                await GotoRootFolder(root_folder_id);
            }
            // Reset the busy behaviour, errors be gone.
            finally
            {
                PresenterEvents.WindowSetNormal.PublishAsync();
            }
        }

        // Roots are determined and mode buttons updated.
        public async Task GetRootsAsync()
        {
            // Failures are published rather than rethrown, so LoadInitialDataAsync still goes on
            // to open the root folder.
            try
            {
                // Get all modes provided
                var modes = (await MultiRootMediator.GetRootsAsync()).Cast<ViewerItem>().ToArray();

                // Create the mode buttons and the appropriate viewer behaviours
                ModeSelectorPresenter.BuildModesFromRootItems(modes);
            }
            catch (Exception ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex);
            }
        }

        // Initial data request, typically for the root folder. It is up to the mediator to work out what should be done;
        // the response is handed over to the viewer.
        public async Task GotoRootFolder(string root_folder_id = null)
        {
            try
            {
                // An empty id is turned into null, so the mediator sees one value for "no folder
                // given"; for example "" and null both reach GotoRootFolderAsync as null.
                if (string.IsNullOrEmpty(root_folder_id))
                {
                    root_folder_id = null;
                }

                // The result goes out on ViewerNavigateDeep, which ModeSelectorPresenter also
                // handles by taking the first item as the current browse mode.
                var data_tree = await BaseMediator.GotoRootFolderAsync(root_folder_id);
                // And give the result to the viewer presenter.
                PresenterEvents.ViewerNavigateDeep.PublishAsync(data_tree);
            }
            catch (Exception ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex);
            }
        }

        /// <summary>
        /// Handles WindowDataRequest: asks the mediator for the item's data and publishes it as
        /// WindowDataResponse.
        /// </summary>
        public async Task GetData(IViewerItem item)
        {
            try
            {
                // Flag the window as busy
                PresenterEvents.WindowSetBusy.PublishAsync();

                // Request the data.
                var data_tree = await BaseMediator.GetDataAsync(item);

                // And give the result to the viewer presenter.
                PresenterEvents.WindowDataResponse.PublishAsync(data_tree);
            }
            catch (AggregateException ex)
            {
                // The AggregateException is flattened and only its first inner exception is
                // reported, not the wrapper.
                PresenterEvents.UnhandledException.PublishAsync(ex.Flatten().InnerException);
            }
            catch (Exception ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex);
            }
            finally
            {
                PresenterEvents.WindowSetNormal.PublishAsync();
            }
        }

        /// <summary>
        /// Handles WindowSearchRequest: the search result is published on WindowDataResponse, the
        /// same event used for ordinary data loads.
        /// </summary>
        public async Task Search(IViewerItem item)
        {
            try
            {
                // Flag the window as busy
                PresenterEvents.WindowSetBusy.PublishAsync();

                // Request the data.
                var data_tree = await SearchMediator.SearchAsync(item);

                // And give the result to the viewer presenter.
                PresenterEvents.WindowDataResponse.PublishAsync(data_tree);
            }
            catch (AggregateException ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex.Flatten().InnerException);
            }
            catch (Exception ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex);
            }
            finally
            {
                PresenterEvents.WindowSetNormal.PublishAsync();
            }
        }

        /// <summary>
        /// The new scope is published on SearchBarSetScope, which SearchBarPresenter turns into its
        /// stored scope and hint text.
        /// </summary>
        public async Task GetSearchScope(SearchContext context)
        {
            try
            {
                // Flag the window as busy
                PresenterEvents.WindowSetBusy.PublishAsync();

                // Request the data.
                var new_scope = await SearchMediator.GetSearchScopeAsync(context);

                // And give the result to the search bar presenter.
                PresenterEvents.SearchBarSetScope.PublishAsync(new_scope);
            }
            catch (AggregateException ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex.Flatten().InnerException);
            }
            catch (Exception ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex);
            }
            finally
            {
                PresenterEvents.WindowSetNormal.PublishAsync();
            }
        }

        /// <summary>
        /// Context menu requests run synchronously and do not set the busy state; the options are
        /// published as the response event.
        /// </summary>
        public void GetViewerContextMenu(IViewerItem item)
        {
            try
            {
                var context_options = BaseMediator.GetViewerContextMenu(item);
                PresenterEvents.ViewerContextMenuResponse.PublishAsync(context_options);
            }
            catch (AggregateException ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex.Flatten().InnerException);
            }
            catch (Exception ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex);
            }
        }

        public void GetViewerItemContextMenu(IViewerItem item)
        {
            try
            {
                var context_options = BaseMediator.GetViewerItemContextMenu(item);
                PresenterEvents.ViewerItemContextMenuResponse.PublishAsync(context_options);
            }
            catch (AggregateException ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex.Flatten().InnerException);
            }
            catch (Exception ex)
            {
                PresenterEvents.UnhandledException.PublishAsync(ex);
            }
        }

        // Ok and Cancel record the selection and set the dialog result, which closes the window.
        public void Ok(IViewerItem item)
        {
            SelectedItem = item;
            // Setting DialogResult on a WPF window shown as a dialog closes it; true marks the
            // selection as accepted.
            View.DialogResult = true;
        }

        public void Cancel(object args)
        {
            // Cancel clears the selection so a caller reading SelectedItem after the dialog closes
            // gets null.
            SelectedItem = null;
            View.DialogResult = false;
        }

        public void SetBusyHandler(object args)
        {
            VM.IsBusy = true;
        }

        public void SetNormalHandler(object args)
        {
            VM.IsBusy = false;
        }

        /// <summary>
        /// Holds the item chosen by Ok; null until then and after Cancel.
        /// </summary>
        private IViewerItem _selectedItem = null;
        public IViewerItem SelectedItem { get => _selectedItem; set => _selectedItem = value; }
        public IBrowseWindowBaseMediator BaseMediator { get; }
        public IBrowseWindowSearchMediator SearchMediator { get; }
        /// <summary>
        /// Null unless the mediator implements the multi-root interface; SearchMediator likewise
        /// depends on the search interface.
        /// </summary>
        public IBrowseWindowMultiRootMediator MultiRootMediator { get; }
        public BrowseWindowViewModel VM { get; }
        public NavigationBarPresenter NavigationBarPresenter { get; }
        public SearchBarPresenter SearchBarPresenter { get; }
        /// <summary>
        /// Like the other presenter properties, assigned only in the constructor.
        /// </summary>
        public ModeSelectorPresenter ModeSelectorPresenter { get; private set; }
        public ViewerPresenter ViewerPresenter { get; }

        /// <summary>
        /// The navigation and cancel methods below only forward the window-level commands as
        /// events.
        /// </summary>
        public void WindowCancel()
        {
            PresenterEvents.WindowCancel.PublishAsync();
        }

        public void NavigateRefresh()
        {
            PresenterEvents.NavigateRefresh.PublishAsync();
        }

        public void NavigateForward()
        {
            PresenterEvents.NavigateForward.PublishAsync();
        }

        public void NavigateBack()
        {
            PresenterEvents.NavigateBack.PublishAsync();
        }
    }
}
