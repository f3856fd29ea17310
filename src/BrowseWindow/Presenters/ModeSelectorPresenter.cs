using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    public class ModeSelectorPresenter : Presenter
    {
        public ModeSelectorViewModel VM { get;}

        public ModeSelectorPresenter(PresenterEvents event_manager) : base(event_manager)
        {
            // Starting with an empty list lets UpdateModeButtons run before any modes are built.
            VM = new ModeSelectorViewModel
            {
                Buttons = new List<ModeSelectorButton>()
            };

            VM.PropertyChanged += VM_PropertyChanged;
            PresenterEvents.ViewerNavigateDeep.Subscribe(ViewerNavigateDeepHandler);
        }

        // The mode selector presenter handles events on mode selector buttons.
        public void BuildModesFromRootItems(IList<ViewerItem> modes)
        {
            // Create a mode selector button from each mode.
            VM.Buttons = modes.Select(x => new ModeSelectorButton(x)
            {
                BrowseModeSetCommand = new DelegateCommand(() => VM.BrowseMode = x)
            }).ToList();
        }

        private void VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When a new mode is set we must re-determine which button is active.
            if (e.PropertyName == nameof(VM.BrowseMode))
            {
                // Update the appearance of the mode buttons
                UpdateModeButtons();
                // Inform all other interested parties of the existence of the new browse mode
                PresenterEvents.ModeChanged.PublishAsync(VM.BrowseMode);
            }
        }

        public void ViewerNavigateDeepHandler(List<IViewerItem> items)
        {
            // Writes the backing field instead of BrowseMode, so VM_PropertyChanged does not run
            // and ModeChanged is not published again after a deep navigation. The first item
            // becomes the mode, and an empty list throws.
            VM._browseMode = items.First();
            UpdateModeButtons();
        }

        // Determines which button is active and marks it as such for the user.
        private void UpdateModeButtons()
        {
            foreach (var button in VM.Buttons)
            {
                // Buttons match on ContainerType and Id rather than on the same instance, so a
                // mode item that arrives from navigation still marks its button. BrowseMode must
                // be non-null here.
                button.Active = VM.BrowseMode.ContainerType == button.BrowseMode.ContainerType && VM.BrowseMode.Id == button.BrowseMode.Id;
            }
        }
    }
}
