/*
 * Holds the state of the navigation bar: the current sort and display choices, the option lists
 * they are picked from, open flags for the two drop-down menus, back and forward permissions, and
 * the commands behind the bar's buttons. Value properties notify only on change, while the
 * commands and option lists are plain auto-properties. Nothing in this class ties
 * CurrentSortOption or CurrentDisplayOption to the Active flag of an entry in SortOptions or
 * DisplayOptions, so code that changes one must update the other.
 */
using System.Collections.Generic;
using System.Windows.Input;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class NavigationBarViewModel : ObservableObject
    {
        private SortTypes _currentSortOption;
        private DisplayTypes _currentDisplayOption;
        
        /// <summary>
        /// The two menu flags are independent. Opening one does not close the other here.
        /// </summary>
        private bool _sortContextMenuOpen;
        
        private bool _displayContextMenuOpen;

        /// <summary>
        /// These hold the same kind of permissions as BreadCrumbsViewModel, but in separate fields
        /// that are not synced here.
        /// </summary>
        private bool _navigateBackPermitted;
        private bool _navigateForwardPermitted;

        #region Commands

        public ICommand BackCommand { get; set; }

        public ICommand ForwardCommand { get; set; }

        public ICommand RefreshCommand { get; set; }

        public ICommand SortSelectCommand { get; set; }

        public ICommand DisplaySelectCommand { get; set; }

        #endregion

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
        /// Assigned whole from outside with no notification, so a replacement list is not seen by a
        /// view bound before the assignment.
        /// </summary>
        public IList<ViewerOptionSort> SortOptions { get; set; }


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

        public IList<ViewerOptionDisplay> DisplayOptions { get; set; }


        public bool SortContextMenuOpen
        {
            get => _sortContextMenuOpen;

            set
            {
                if (value != _sortContextMenuOpen)
                {
                    _sortContextMenuOpen = value;
                    NotifyPropertyChanged(nameof(SortContextMenuOpen));
                }
            }
        }

        public bool DisplayContextMenuOpen
        {
            get => _displayContextMenuOpen;

            set
            {
                if (value != _displayContextMenuOpen)
                {
                    _displayContextMenuOpen = value;
                    NotifyPropertyChanged(nameof(DisplayContextMenuOpen));
                }
            }
        }


        public bool NavigateBackPermitted
        {
            get => _navigateBackPermitted;

            set
            {
                if (value != _navigateBackPermitted)
                {
                    _navigateBackPermitted = value;
                    NotifyPropertyChanged(nameof(NavigateBackPermitted));
                }
            }
        }


        public bool NavigateForwardPermitted
        {
            get => _navigateForwardPermitted;

            set
            {
                if (value != _navigateForwardPermitted)
                {
                    _navigateForwardPermitted = value;
                    NotifyPropertyChanged(nameof(NavigateForwardPermitted));
                }
            }
        }


        public NavigationBarViewModel()
        {
            // Set through the setters, so a notification fires only if these differ from the
            // fields' default enum values.
            CurrentSortOption = SortTypes.ByType;
            CurrentDisplayOption = DisplayTypes.Tiles;
        }
    }
}
