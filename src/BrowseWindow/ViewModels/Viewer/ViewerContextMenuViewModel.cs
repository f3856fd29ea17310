/*
 * Represents one entry of a viewer context menu: a notifying label and the command it runs, both
 * supplied from outside.
 */
using System.Windows.Input;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class ViewerContextMenuViewModel : ObservableObject
    {
        private string _name;

        #region Properties

        public ICommand ItemCommand { get; set; }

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
        #endregion
    }
}
