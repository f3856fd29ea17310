/*
 * Supplies the browse window with generated items so it can run without a real connector.
 * GetRootsAsync and GotoRootFolderAsync hand out root items, and GetDataAsync and SearchAsync fill
 * a container with between one and nine children, whose kind depends on the container or search
 * scope. Context menus are built from the back and forward flags, which are cached, plus per-item
 * Delete and Rename entries. The create, delete and rename dialogs change nothing; on confirmation
 * they show a message and call Parent.NavigateRefresh. AttachParent must be called before any menu
 * command runs or any dialog is confirmed, because those paths call Parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using PriraTor.Connectors.Sdk.UI.BrowseWindow;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.Connectors.Sdk.UI.Shared.Common;
using PriraTor.Connectors.Sdk.UI.TextInputWindow;
using PriraTor.Connectors.Sdk.UI.TextInputWindow.ViewModels;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Designer.Mediators
{
    /// <summary>
    /// One LogException method satisfies the LogException member of all three interfaces.
    /// </summary>
    public class DesignBrowseWindowMediator : IBrowseWindowBaseMediator, IBrowseWindowSearchMediator, IBrowseWindowMultiRootMediator
    {
        #region Fields
        /// <summary>
        /// Both flags start false, so until an Update call arrives the cached menu holds only
        /// Refresh.
        /// </summary>
        private bool _backPermitted;
        private bool _forwardPermitted;
        /// <summary>
        /// Cached base menu. It is built lazily by ViewerContextItems and replaced on every
        /// UpdateBackPermitted or UpdateForwardPermitted call.
        /// </summary>
        private List<ViewerContextMenuViewModel> _viewerContextItems;
        #endregion

        #region Properties
        /// <summary>
        /// Stays null until AttachParent runs.
        /// </summary>
        public IBrowseWindowPresenter Parent { get; private set; }
        /// <summary>
        /// FromObject checks this set to decide each item's CanSelect, and GetSearchScopeAsync
        /// returns it as the search scope.
        /// </summary>
        public BrowseObjectDefinitions PermittedSelection { get; }
        public string WindowTitle { get; } = "Test Browse Window";

        #endregion

        #region Constructors
        public DesignBrowseWindowMediator(BrowseObjectDefinitions permitted_selection)
        {
            PermittedSelection = permitted_selection;
        }
        #endregion

        #region IBrowseWindowBaseMediator Members
        public void AttachParent(IBrowseWindowPresenter parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// root_folder_id is ignored, and the result is always a one-element list holding a new
        /// folder root; Insert at 0 on the empty list acts like Add.
        /// </summary>
        public Task<List<IViewerItem>> GotoRootFolderAsync(string root_folder_id)
        {
            var result = new List<IViewerItem>();
            try
            {
                var folderRoot = new TestViewerItemFolderRoot();
                result.Insert(0, folderRoot);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// The child kind follows the runtime type of browse_item: a collection root gives
        /// collections, a folder root gives folders, and a collection or folder gives documents.
        /// Anything else gives an empty list, including a document or a null item, since null
        /// matches no type pattern. If an exception is caught, result stays null and a null list is
        /// returned.
        /// </summary>
        public Task<List<IViewerItem>> GetDataAsync(IViewerItem browse_item)
        {
            List<IViewerItem> result = null;
            try
            {
                switch (browse_item)
                {
                    case TestViewerItemCollectionRoot _:
                        result = GetRandomRange()
                            .Select(x => FromObject(DesignBrowseTypes.COLLECTION, x))
                            .ToList();
                        break;

                    case TestViewerItemFolderRoot _:
                        result = GetRandomRange()
                            .Select(x => FromObject(DesignBrowseTypes.FOLDER, x))
                            .ToList();
                        break;

                    case TestViewerItemCollection _:
                        result = GetRandomRange()
                            .Select(x => FromObject(DesignBrowseTypes.DOCUMENT, x))
                            .ToList();
                        break;

                    case TestViewerItemFolder _:
                        result = GetRandomRange()
                            .Select(x => FromObject(DesignBrowseTypes.DOCUMENT, x))
                            .ToList();
                        break;

                    default:
                        result = new List<IViewerItem>();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return Task.FromResult(result);
        }

        /// <summary>
        /// An AggregateException is flattened and its first inner exception is shown instead, so
        /// the user sees the real cause rather than the wrapper text. The message box is modal and
        /// has an empty caption.
        /// </summary>
        public void LogException(Exception ex)
        {
            if (ex is AggregateException aex)
            {
                ex = aex.Flatten().InnerException;
            }

            MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private IEnumerable<int> GetRandomRange()
        {
            // Next(1, 10) excludes the upper bound, so max is 1 to 9 and at least one item is
            // always produced; for example, max 4 yields ids 0, 1, 2, 3. A new Random is created
            // on each call.
            var max = new Random().Next(1, 10);
            return Enumerable.Range(0, max);
        }

        /// <summary>
        /// The int id becomes the item's BaseObject, which the item classes use for their names.
        /// CanSelect is true only when PermittedSelection contains that kind, and a kind other than
        /// the three listed returns null.
        /// </summary>
        private IViewerItem FromObject(object obj, int id)
        {
            if (obj.Equals(DesignBrowseTypes.COLLECTION))
            {
                return new TestViewerItemCollection(id) {CanSelect = PermittedSelection.Contains(DesignBrowseTypes.COLLECTION)};
            }

            if (obj.Equals(DesignBrowseTypes.FOLDER))
            {
                return new TestViewerItemFolder(id) {CanSelect = PermittedSelection.Contains(DesignBrowseTypes.FOLDER)};
            }
            
            if (obj.Equals(DesignBrowseTypes.DOCUMENT))
            {
                return new TestViewerItemDocument(id) {CanSelect = PermittedSelection.Contains(DesignBrowseTypes.DOCUMENT)};
            }

            return null;
        }

        private List<ViewerContextMenuViewModel> MakeViewerContextMenu()
        {
            return MakeViewerContextMenu(_backPermitted, _forwardPermitted);
        }

        /// <summary>
        /// Back and Forward are added only when allowed, and Refresh is always last; for example,
        /// back true and forward false gives [Back, Refresh]. The lambdas read Parent when they
        /// run, not when the menu is built.
        /// </summary>
        private List<ViewerContextMenuViewModel> MakeViewerContextMenu(bool with_back = true, bool with_forward = true)
        {
            var result = new List<ViewerContextMenuViewModel>();
            if (with_back)
            {
                result.Add(new ViewerContextMenuViewModel
                {
                    Name = "Back",
                    ItemCommand = new DelegateCommand(() => { Parent.NavigateBack(); })
                });
            }

            if (with_forward)
            {
                result.Add(new ViewerContextMenuViewModel
                {
                    Name = "Forward",
                    ItemCommand = new DelegateCommand(() => { Parent.NavigateForward(); })
                });
            }

            result.Add(new ViewerContextMenuViewModel
            {
                Name = "Refresh",
                ItemCommand = new DelegateCommand(() => { Parent.NavigateRefresh(); })
            });
            return result;
        }

        /// <summary>
        /// Builds the menu on first read, then returns the same instance until an Update call
        /// replaces it.
        /// </summary>
        private List<ViewerContextMenuViewModel> ViewerContextItems
        {
            get
            {
                if (_viewerContextItems == null)
                {
                    _viewerContextItems = MakeViewerContextMenu();
                }

                return _viewerContextItems;
            }
        }
        
        public List<ViewerContextMenuViewModel> GetViewerContextMenu(IViewerItem browse_item)
        {
            // Copying the cached list keeps the extra entry below out of the shared cache, so it
            // is not added again on every right-click.
            var result = new List<ViewerContextMenuViewModel>(ViewerContextItems);

            // "Create new folder" is offered only on folder and root containers, not on items or
            // search results.
            if (browse_item.ContainerType == ContainerTypes.Folder || browse_item.ContainerType == ContainerTypes.Root)
            {
                result.Add(new ViewerContextMenuViewModel
                {
                    Name = "Create new folder",
                    ItemCommand = new AsyncDelegateCommand(
                        async () => await CreateFolderAsync(browse_item).ConfigureAwait(false))
                });
            }

            return result;
        }

        /// <summary>
        /// A new list is built on each call, and each command captures the clicked item.
        /// </summary>
        public List<ViewerContextMenuViewModel> GetViewerItemContextMenu(IViewerItem browse_item)
        {
            return new List<ViewerContextMenuViewModel>
            {
                new ViewerContextMenuViewModel {Name = "Delete", ItemCommand = new AsyncDelegateCommand(() => DeleteObjectAsync(browse_item))},
                new ViewerContextMenuViewModel {Name = "Rename", ItemCommand = new AsyncDelegateCommand(() => RenameObjectAsync(browse_item))},
            };
        }

        public void UpdateBackPermitted(bool permitted)
        {
            _backPermitted = permitted;
            // Rebuilding right away means the next GetViewerContextMenu call reflects the new
            // flag.
            _viewerContextItems = MakeViewerContextMenu();
        }

        public void UpdateForwardPermitted(bool permitted)
        {
            _forwardPermitted = permitted;
            // Same rebuild as in UpdateBackPermitted, for the Forward entry.
            _viewerContextItems = MakeViewerContextMenu();
        }

        /// <summary>
        /// Runs synchronously and returns a completed task. The entered name is never read; only
        /// the dialog result matters.
        /// </summary>
        private Task<bool> CreateFolderAsync(IViewerItem parent_item)
        {
            try
            {
                var inputWindow = new TextInputWindow.TextInputWindow();
                inputWindow.DataContext = new TextInputWindowViewModel(inputWindow, "New folder name", "Enter a folder name");

                // ShowDialog returns bool?, so a null or false result counts as cancelled and the
                // method returns false.
                if (inputWindow.ShowDialog() == true)
                {
                    MessageBox.Show("Folder created", "Creation confirmation", MessageBoxButton.OK, MessageBoxImage.Information);
                    Parent.NavigateRefresh();
                    return Task.FromResult(true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return Task.FromResult(false);
        }

        /// <summary>
        /// Nothing is removed. Only a Yes answer confirms and refreshes; No, Cancel or a caught
        /// exception returns false.
        /// </summary>
        public Task<bool> DeleteObjectAsync(IViewerItem item)
        {
            try
            {
                var name = item.Name;
                if (MessageBox.Show("Are you sure you want to delete " + name + "?",
                    "Deletion confirmation",
                    MessageBoxButton.YesNoCancel,
                    MessageBoxImage.Warning)
                    == MessageBoxResult.Yes)
                {
                    MessageBox.Show("Thing deleted", "Deletion confirmation", MessageBoxButton.OK, MessageBoxImage.Information);
                    Parent.NavigateRefresh();
                    return Task.FromResult(true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return Task.FromResult(false);
        }

        /// <summary>
        /// The dialog is prefilled with the current name. The edited value is not read, and only a
        /// true dialog result confirms and refreshes.
        /// </summary>
        public Task<bool> RenameObjectAsync(IViewerItem item)
        {
            try
            {
                var name = item.Name;
                var inputWindow = new TextInputWindow.TextInputWindow();
                inputWindow.DataContext = new TextInputWindowViewModel(inputWindow, "New name", "Enter a new name")
                {InputTerm = name};

                if (inputWindow.ShowDialog() == true)
                {
                    MessageBox.Show("Thing renamed", "Renaming confirmation", MessageBoxButton.OK, MessageBoxImage.Information);
                    Parent.NavigateRefresh();
                    return Task.FromResult(true);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return Task.FromResult(false);
        }
        #endregion


        #region IBrowseWindowSearchMediator Members
        /// <summary>
        /// Only a ViewerItemSearch is searched, and its scope is compared as a set, ignoring order.
        /// {FOLDER, DOCUMENT} and {FOLDER} both return folders, and {DOCUMENT} returns documents.
        /// Any other scope, or an item that is not a search, leaves result null, so null is
        /// returned.
        /// </summary>
        public Task<List<IViewerItem>> SearchAsync(IViewerItem browse_item)
        {
            List<IViewerItem> result = null;
            try
            {
                if (browse_item is ViewerItemSearch vis)
                {
                    var search = vis.BaseObject;
                    
                    if (search.Scope.SetEquals(new DesignBrowseTypes(DesignBrowseTypes.FOLDER, DesignBrowseTypes.DOCUMENT)))
                    {
                        result = GetRandomRange()
                            .Select(x => FromObject(DesignBrowseTypes.FOLDER, x))
                            .ToList();
                    }
                    else if (search.Scope.SetEquals(new DesignBrowseTypes(DesignBrowseTypes.FOLDER)))
                    {
                        result = GetRandomRange()
                            .Select(x => FromObject(DesignBrowseTypes.FOLDER, x))
                            .ToList();
                    }
                    else if (search.Scope.SetEquals(new DesignBrowseTypes(DesignBrowseTypes.DOCUMENT)))
                    {
                        result = GetRandomRange()
                            .Select(x => FromObject(DesignBrowseTypes.DOCUMENT, x))
                            .ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return Task.FromResult(result);
        }

        /// <summary>
        /// The context is ignored, so the search scope always equals the permitted selection given
        /// to the constructor.
        /// </summary>
        public Task<BrowseObjectDefinitions> GetSearchScopeAsync(SearchContext context_item)
        {
            return Task.FromResult(PermittedSelection);
        }
        #endregion

        #region IBrowseWindowMultiRootMediator Members
        /// <summary>
        /// Two new roots are created on each call, collections first and then folders.
        /// </summary>
        public Task<List<IViewerItem>> GetRootsAsync()
        {
            return Task.FromResult(new List<IViewerItem>
            {
                new TestViewerItemCollectionRoot(),
                new TestViewerItemFolderRoot()
            });
        }
        #endregion
    }

    /// <summary>
    /// Passes null to the base constructor, so BaseObject is null; Initialise sets a fixed name and
    /// id and marks the item as a root.
    /// </summary>
    public class TestViewerItemCollectionRoot : ViewerItem
    {
        #region Constructors
        public TestViewerItemCollectionRoot() : base(null)
        {
        }
        #endregion

        #region ViewerItem Members
        public override void Initialise()
        {
            Name = "Collections";
            Id = "CollectionRoot";
            Tag = DesignBrowseTypes.COLLECTION_ROOT;
            ContainerType = ContainerTypes.Root;
        }
        #endregion
    }

    public class TestViewerItemFolderRoot : ViewerItem
    {
        #region Constructors
        public TestViewerItemFolderRoot() : base(null)
        {
        }
        #endregion

        #region ViewerItem Members
        public override void Initialise()
        {
            Name = "Folders";
            Id = "FolderRoot";
            Tag = DesignBrowseTypes.FOLDER_ROOT;
            ContainerType = ContainerTypes.Root;
        }
        #endregion
    }

    /// <summary>
    /// BaseObject is the int id from FromObject, so id 2 gives the Name and Id "Collection 2". The
    /// item is a Folder container, which lets GetDataAsync list documents under it.
    /// </summary>
    public class TestViewerItemCollection : ViewerItem
    {
        #region Constructors
        public TestViewerItemCollection(object folder) : base(folder)
        {
        }
        #endregion

        #region ViewerItem Members
        public override void Initialise()
        {
            Name = $"Collection {BaseObject}";
            Id = $"Collection {BaseObject}";
            Tag = DesignBrowseTypes.COLLECTION;
            ContainerType = ContainerTypes.Folder;
        }
        #endregion
    }

    /// <summary>
    /// Like the collection item, with three fixed entries added to Properties.
    /// </summary>
    public class TestViewerItemFolder : ViewerItem
    {
        #region Constructors
        public TestViewerItemFolder(object folder) : base(folder)
        {
        }
        #endregion

        #region ViewerItem Members
        public override void Initialise()
        {
            Name = $"Folder {BaseObject}";
            Id = $"Folder {BaseObject}";
            Properties = new Dictionary<string, object>
            {
                {"Prop 1", "Value 1"},
                {"Prop 2", "Value 2"},
                {"Prop 3", "Value 3"}
            };
            Tag = DesignBrowseTypes.FOLDER;
            ContainerType = ContainerTypes.Folder;
        }
        #endregion
    }

    /// <summary>
    /// No ContainerType is assigned here, and GetDataAsync returns an empty list for documents.
    /// </summary>
    public class TestViewerItemDocument : ViewerItem
    {
        #region Constructors
        public TestViewerItemDocument(object document) : base(document)
        {
        }
        #endregion

        #region ViewerItem Members
        public override void Initialise()
        {
            Name = $"Document {BaseObject}";
            Id = $"Document {BaseObject}";
            Tag = DesignBrowseTypes.DOCUMENT;
        }
        #endregion
    }
}
