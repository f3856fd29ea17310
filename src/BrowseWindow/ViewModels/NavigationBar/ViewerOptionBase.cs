/*
 * Base for a selectable option: a label, the option value it stands for, and a command. None of
 * these notify on change.
 */
using System.Windows.Input;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public abstract class ViewerOptionBase<TObject> : ObservableObject
    {
        #region Properties
      
        public string Name { get; set; }

        public TObject Type { get; set; }

        public ICommand SetOptionCommand { get; set; }

        #endregion
    }
}
