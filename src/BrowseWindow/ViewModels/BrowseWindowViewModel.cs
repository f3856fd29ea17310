/*
 * Carries window-level state for the browse window: a busy flag, the title text and four commands.
 * The two values notify on change. The command properties are plain auto-properties, so a command
 * assigned after a view has read them is not announced.
 */
using System.Windows.Input;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    using PriraTor.UI.Wpf.Framework;

    public class BrowseWindowViewModel : ObservableObject
    {
        #region Member Variables

        private bool _isBusy;
        private string _windowTitle;

        #endregion

        #region Properties

        public bool IsBusy
        {
            get => _isBusy;

            set
            {
                if (value != _isBusy)
                {
                    _isBusy = value;
                    NotifyPropertyChanged(nameof(IsBusy));
                }
            }
        }


        public string WindowTitle
        {
            get => _windowTitle;

            set
            {
                if (value != _windowTitle)
                {
                    _windowTitle = value;
                    NotifyPropertyChanged(nameof(WindowTitle));
                }
            }
        }


        /// <summary>
        /// These are supplied from outside; while one is null, its bound control has nothing to
        /// run.
        /// </summary>
        public ICommand BackCommand { get; set; }
        public ICommand ForwardCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        public ICommand CancelCommand { get; set; }

        #endregion
    }
}
