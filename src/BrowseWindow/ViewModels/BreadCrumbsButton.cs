/*
 * Represents one breadcrumb as a bindable item wrapping an IViewerItem. The wrapped item is set
 * only in the constructor, while Active and Name can change and call NotifyPropertyChanged only
 * when the new value differs. The navigation command is assigned from outside.
 */
using System.Windows.Input;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    using PriraTor.UI.Wpf.Framework;

    internal class BreadCrumbsButton : ObservableObject, IBreadCrumbsButton
    {
        private IViewerItem _viewer_item;
        private bool _active;
        private string _name;


        public virtual IViewerItem WrappedViewerItem => _viewer_item;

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


        public ICommand BrowsePathSetCommand { get; set; }


        #region Constructor

        /// <summary>
        /// The item may be null. Name then starts as null because of the ?. access, and
        /// WrappedViewerItem returns null.
        /// </summary>
        public BreadCrumbsButton(IViewerItem viewer_item = null)
        {
            _viewer_item = viewer_item;
            Name = viewer_item?.Name;
        }

        #endregion
    }
}
