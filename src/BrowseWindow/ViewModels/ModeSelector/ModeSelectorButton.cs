/*
 * Represents one choice in the mode selector. It wraps a ViewerItem as its BrowseMode and takes
 * its label from that item's Name. Active and Name are notifying properties, and the command is
 * set from outside.
 */
using System.Windows.Input;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    using PriraTor.UI.Wpf.Framework;

    public class ModeSelectorButton : ObservableObject
    {
        private IViewerItem _browseMode;
        private bool _active;
        private string _name;


        public IViewerItem BrowseMode => _browseMode;


        public bool Active
        {
            get => _active;

            set
            {
                if (value != _active)
                {
                    _active = value;
                    NotifyPropertyChanged(nameof(Active));
                }
            }
        }


        public string Name
        {
            get => _name;

            set
            {
                if (value != _name)
                {
                    _name = value;
                    NotifyPropertyChanged(nameof(Name));
                }
            }
        }


        public ICommand BrowseModeSetCommand { get; set; }


        /// <summary>
        /// The parameter is dereferenced for Name, so a null item throws NullReferenceException.
        /// BrowseMode cannot be changed afterwards.
        /// </summary>
        public ModeSelectorButton(ViewerItem viewer_item)
        {
            _browseMode = viewer_item;
            Name = viewer_item.Name;
        }
    }
}
