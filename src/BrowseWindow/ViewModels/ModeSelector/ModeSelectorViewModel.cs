/*
 * Tracks which browse mode is current and the buttons offered for choosing it; both properties
 * notify on change.
 */
using System.Collections.Generic;
using PriraTor.Connectors.Sdk.UI.Shared.Common;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class ModeSelectorViewModel : ObservableObject
    {
        /// <summary>
        /// Internal, so code in the same assembly can assign the field directly and skip the
        /// notification.
        /// </summary>
        internal IViewerItem _browseMode;
        private IList<ModeSelectorButton> _buttons;

        public IViewerItem BrowseMode
        {
            get => _browseMode;

            set
            {
                // Modes count as equal when ContainerType and Id both match. A different instance
                // with the same pair is neither stored nor announced, and a null value throws
                // here.
                if (value.ContainerType != _browseMode?.ContainerType || value.Id != _browseMode?.Id)
                {
                    _browseMode = value;
                    NotifyPropertyChanged(nameof(BrowseMode));
                }
            }
        }

        public IList<ModeSelectorButton> Buttons
        {
            get => _buttons;
            
            set
            {
                if (value != _buttons)
                {
                    _buttons = value;
                    NotifyPropertyChanged(nameof(Buttons));
                }
            }
        }
    }
}
