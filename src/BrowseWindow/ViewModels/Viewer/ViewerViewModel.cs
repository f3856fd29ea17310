/*
 * Holds the state of the item viewer: the current items and a sorted view over them, the current
 * and selected item, breadcrumb state, display and sort choices with a comparer, whether
 * submitting is allowed, two context menus with open flags, and the viewer's commands. Backed
 * properties other than CurrentItem notify only when the value changes. Collections compare by
 * reference, so edits made in place are not announced. Nothing in this class builds SortedItems
 * from CurrentItems or applies ItemSorter, so code that replaces one must keep the others in step.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Input;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class ViewerViewModel : ObservableObject
    {
        /// <summary>
        /// A WPF ListCollectionView, whose CustomSort accepts an IComparer such as ViewSorter.
        /// </summary>
        private ListCollectionView _sortedItems;
        
        /// <summary>
        /// Starts null and stays null until assigned, so readers must handle a null list.
        /// </summary>
        private List<IViewerItem> _currentItems;

        private IViewerItem _currentItem;
        private IViewerItem _selectedItem;

        private DisplayTypes _currentDisplayOption;
        
        private SortTypes _currentSortOption;

        private IComparer _itemSorter;

        private bool _submitPermitted;

        private List<ViewerContextMenuViewModel> _viewerContextMenuItems;

        private bool _viewerContextMenuOpen;

        private List<ViewerContextMenuViewModel> _viewerItemContextMenuItems;

        private bool _viewerItemContextMenuOpen;

        #region Properties

        public ListCollectionView SortedItems
        {
            get => _sortedItems;

            set
            {
                if (value != _sortedItems)
                {
                    _sortedItems = value;
                    NotifyPropertyChanged(nameof(SortedItems));
                }
            }
        }

        public List<IViewerItem> CurrentItems
        {
            get => _currentItems;

            set
            {
                if (value != _currentItems)
                {
                    _currentItems = value;
                    NotifyPropertyChanged(nameof(CurrentItems));
                }
            }
        }


        public IViewerItem CurrentItem
        {
            get => _currentItem;
            
            // Unlike the other backed properties, this setter raises no notification, so bindings
            // do not see a new CurrentItem.
            set => _currentItem = value;
        }

        public IViewerItem SelectedItem
        {
            get => _selectedItem;
            
            set
            {
                // Compared by reference, so selecting the same instance again is not announced.
                if (value != _selectedItem)
                {
                    _selectedItem = value;
                    NotifyPropertyChanged(nameof(SelectedItem));
                }
            }
        }

        /// <summary>
        /// Not created here and not notifying, so it is null until assigned, and a later
        /// replacement is not announced.
        /// </summary>
        public BreadCrumbsViewModel BreadCrumbs { get; set; }
        public DisplayTypes CurrentDisplayOption
        {
            get => _currentDisplayOption;

            set
            {
                if (value != _currentDisplayOption)
                {
                    _currentDisplayOption = value;
                    NotifyPropertyChanged(nameof(CurrentDisplayOption));
                }
            }
        }


        public SortTypes CurrentSortOption
        {
            get => _currentSortOption;

            set
            {
                if (value != _currentSortOption)
                {
                    _currentSortOption = value;
                    NotifyPropertyChanged(nameof(CurrentSortOption));
                }
            }
        }


        /// <summary>
        /// Kept apart from CurrentSortOption; changing one does not update the other.
        /// </summary>
        public IComparer ItemSorter
        {
            get => _itemSorter;

            set
            {
                if (value != _itemSorter)
                {
                    _itemSorter = value;
                    NotifyPropertyChanged(nameof(ItemSorter));
                }
            }
        }


        public bool SubmitPermitted
        {
            get => _submitPermitted;
            
            set
            {
                if (value != _submitPermitted)
                {
                    _submitPermitted = value;
                    NotifyPropertyChanged(nameof(SubmitPermitted));
                }
            }
        }


        /// <summary>
        /// The viewer menu and the item menu each have their own entry list and open flag. Nothing
        /// here closes one when the other opens.
        /// </summary>
        public List<ViewerContextMenuViewModel> ViewerContextMenuItems
        {
            get => _viewerContextMenuItems;

            set
            {
                if (value != _viewerContextMenuItems)
                {
                    _viewerContextMenuItems = value;
                    NotifyPropertyChanged(nameof(ViewerContextMenuItems));
                }
            }
        }


        public bool ViewerContextMenuOpen
        {
            get => _viewerContextMenuOpen;
            
            set
            {
                if (value != _viewerContextMenuOpen)
                {
                    _viewerContextMenuOpen = value;
                    NotifyPropertyChanged(nameof(ViewerContextMenuOpen));
                }
            }
        }


        public List<ViewerContextMenuViewModel> ViewerItemContextMenuItems
        {
            get => _viewerItemContextMenuItems;

            set
            {
                if (value != _viewerItemContextMenuItems)
                {
                    _viewerItemContextMenuItems = value;
                    NotifyPropertyChanged(nameof(ViewerItemContextMenuItems));
                }
            }
        }


        public bool ViewerItemContextMenuOpen
        {
            get => _viewerItemContextMenuOpen;

            set
            {
                if (value != _viewerItemContextMenuOpen)
                {
                    _viewerItemContextMenuOpen = value;
                    NotifyPropertyChanged(nameof(ViewerItemContextMenuOpen));
                }
            }
        }

        #endregion


        #region Commands

        public ICommand OkCommand { get; set; }

        public ICommand CancelCommand { get; set; }

        public ICommand DownCommand { get; set; }

        /// <summary>
        /// Commands are supplied from outside and do not notify, so they must be in place before
        /// the view reads them.
        /// </summary>
        public ICommand DownOrOkCommand { get; set; }

        public ICommand ViewerContextMenuCommand { get; set; }

        public ICommand ViewerItemContextMenuCommand { get; set; }

        public ICommand DeleteCommand { get; set; }

        public ICommand RenameCommand { get; set; }

        #endregion


        public ViewerViewModel()
        {
            // The field is already null, so this assignment changes nothing and raises no
            // notification.
            CurrentItems = null;
        }
    }

}
