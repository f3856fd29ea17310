/*
 * Code-behind for the text input window; it only loads its markup.
 */
using System.Windows;

namespace PriraTor.Connectors.Sdk.UI.TextInputWindow
{
  public partial class TextInputWindow : Window
  {
    public TextInputWindow()
    {
      InitializeComponent();
    }
  }
}
