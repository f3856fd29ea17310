/*
 * Holds breadcrumb trail state for binding: the list of crumbs, the crumb currently shown, and
 * whether back and forward navigation are allowed. Each setter notifies only when the value
 * changes. Nothing here links CurrentCrumb to an entry of Crumbs or derives the two permissions
 * from the trail.
 */
using System.Collections.Generic;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class BreadCrumbsViewModel : ObservableObject
    {
        private IBreadCrumbsButton _currentCrumb;
        private IList<IBreadCrumbsButton> _crumbs;
        private bool _navigateBackPermitted;
        private bool _navigateForwardPermitted;

        public IBreadCrumbsButton CurrentCrumb
        {
            get => _currentCrumb;

            set
            {
                // Interface-typed operands compare by reference, so assigning another button with
                // the same name still counts as a change.
                if (value != _currentCrumb)
                {
                    _currentCrumb = value;
                    NotifyPropertyChanged(nameof(CurrentCrumb));
                }
            }
        }


        public IList<IBreadCrumbsButton> Crumbs
        {
            get => _crumbs;

            set
            {
                // Only replacing the whole list passes through here. Adding to or removing from
                // the existing List in place raises no Crumbs notification.
                if (value != _crumbs)
                {
                    _crumbs = value;
                    NotifyPropertyChanged(nameof(Crumbs));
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


        public BreadCrumbsViewModel()
        {
            Crumbs = new List<IBreadCrumbsButton>();
        }
    }
}
