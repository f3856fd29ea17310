/*
 * View model for a modal text prompt: it exposes the title, hint and entered text as
 * change-notifying properties, and two commands that end the dialog by setting the view's
 * DialogResult to true or false.
 */
using System.Windows;
using System.Windows.Input;
using PriraTor.UI.Wpf.Framework;

namespace PriraTor.Connectors.Sdk.UI.TextInputWindow.ViewModels
{
  public class TextInputWindowViewModel : ObservableObject
  {
    private string _windowTitle;

    private string _inputTerm;

    private string _inputHint;

    /// <summary>
    /// Setters return early on an equal value, so NotifyPropertyChanged runs only for real changes.
    /// </summary>
    public string WindowTitle
    {
      get => _windowTitle;
      set
      {
        if (value == _windowTitle) return;
        _windowTitle = value;
        NotifyPropertyChanged(nameof(WindowTitle));
      }
    }

    public string InputTerm
    {
      get => _inputTerm;
      set
      {
        if (value == _inputTerm) return;
        _inputTerm = value;
        NotifyPropertyChanged(nameof(InputTerm));
      }
    }

    public string InputHint
    {
      get => _inputHint;
      set
      {
        if (value == _inputHint) return;
        _inputHint = value;
        NotifyPropertyChanged(nameof(InputHint));
      }
    }

    public Window View { get; set; }

    public ICommand OkCommand { get; set; }

    public ICommand CancelCommand { get; set; }

    public TextInputWindowViewModel(Window view, string window_title, string input_hint)
    {
      OkCommand = new DelegateCommand(OkCommandDelegate);
      CancelCommand = new DelegateCommand(CancelCommandDelegate);
      View = view;
      WindowTitle = window_title;
      InputHint = input_hint;
    }

    /// <summary>
    /// Setting DialogResult closes the window only when it was opened with ShowDialog; otherwise
    /// WPF throws InvalidOperationException.
    /// </summary>
    public void OkCommandDelegate()
    {
      View.DialogResult = true;
    }

    public void CancelCommandDelegate()
    {
      View.DialogResult = false;
    }
  }
}
