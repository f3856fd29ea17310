/*
 * Keeps the navigation bar's sort and display choices and back/forward state, and publishes
 * changes as events. One option entry is built for each value of SortTypes and DisplayTypes; an
 * entry's command sets the matching current option on the view model, whose PropertyChanged
 * handler marks the matching entry active and publishes ViewerSort or ViewerDisplay. Back and
 * forward permission flags arrive from the breadcrumb events and serve as the CanExecute checks
 * for the back and forward commands.
 */
using System.Linq;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    public partial class NavigationBarPresenter : Presenter
    {
        public NavigationBarViewModel VM { get; }

        public NavigationBarPresenter(PresenterEvents event_manager) : base(event_manager)
        {
            VM = new NavigationBarViewModel
            {
                // Handler for forward navigation from within the navigation bar.
                ForwardCommand = new DelegateCommand(ForwardCommand, ForwardPermitted),
                BackCommand = new DelegateCommand(BackCommand, BackPermitted),
                RefreshCommand = new DelegateCommand(RefreshCommand),
                SortSelectCommand = new DelegateCommand(SortSelectCommand),
                DisplaySelectCommand = new DelegateCommand(DisplaySelectCommand),

                SortOptions = System.Enum.GetValues(typeof(SortTypes)).Cast<SortTypes>().Select(x => new ViewerOptionSort(x)
                {
                    SetOptionCommand = new DelegateCommand(() => VM.CurrentSortOption = x)
                }).ToList(),
                DisplayOptions = System.Enum.GetValues(typeof(DisplayTypes)).Cast<DisplayTypes>().Select(x => new ViewerOptionDisplay(x)
                {
                    SetOptionCommand = new DelegateCommand(() => VM.CurrentDisplayOption = x)
                }).ToList(),
            };

            // Breadcrumb permission events keep the flags read by BackPermitted and
            // ForwardPermitted current.
            PresenterEvents.BreadCrumbsBackPermitted.Subscribe(UpdateBackPermitted);
            PresenterEvents.BreadCrumbsForwardPermitted.Subscribe(UpdateForwardPermitted);
            // Subscribing after the view model is fully initialised means the initial assignments
            // do not trigger the handler, so the two calls below set the initial active entries
            // and publish the starting choices once.
            VM.PropertyChanged += VM_PropertyChanged;

            UpdateSortOption();
            UpdateDisplayOption();
        }

        private void VM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes to the current sort or display option matter; other property changes
            // are ignored.
            switch (e.PropertyName)
            {
                case nameof(VM.CurrentSortOption):
                    UpdateSortOption();
                    break;
                case nameof(VM.CurrentDisplayOption):
                    UpdateDisplayOption();
                    break;
            }
        }

        private void UpdateSortOption()
        {
            foreach (var option in VM.SortOptions)
            {
                // The entry whose Type equals the current option becomes active and every other
                // entry is cleared, so exactly one is active whenever the current value appears in
                // the list.
                option.Active = VM.CurrentSortOption == option.Type;
            }

            // Every change is republished, which is how the viewer learns the new sort.
            PresenterEvents.ViewerSort.PublishAsync(VM.CurrentSortOption);
        }

        private void UpdateDisplayOption()
        {
            foreach (var option in VM.DisplayOptions)
            {
                option.Active = VM.CurrentDisplayOption == option.Type;
            }

            PresenterEvents.ViewerDisplay.PublishAsync(VM.CurrentDisplayOption);
        }

        public void UpdateBackPermitted(bool permitted)
        {
            VM.NavigateBackPermitted = permitted;
        }

        public void BackCommand()
        {
            PresenterEvents.NavigateBack.PublishAsync();
        }

        /// <summary>
        /// Used as the back command's CanExecute, so the command follows the last published
        /// BreadCrumbsBackPermitted value.
        /// </summary>
        public bool BackPermitted()
        {
            return VM.NavigateBackPermitted;
        }
        public void UpdateForwardPermitted(bool permitted)
        {
            VM.NavigateForwardPermitted = permitted;
        }

        public void ForwardCommand()
        {
            PresenterEvents.NavigateForward.PublishAsync();
        }

        public bool ForwardPermitted()
        {
            return VM.NavigateForwardPermitted;
        }

        public void RefreshCommand()
        {
            PresenterEvents.NavigateRefresh.PublishAsync();
        }

        /// <summary>
        /// Only opens the menu; the choice itself is made by an option's SetOptionCommand.
        /// </summary>
        public void SortSelectCommand()
        {
            VM.SortContextMenuOpen = true;
        }

        public void DisplaySelectCommand()
        {
            VM.DisplayContextMenuOpen = true;
        }
    }
}
