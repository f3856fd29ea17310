using System.Windows.Controls;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow
{
  /// <summary>
  /// Interaction logic for ModeSelector.xaml
  /// </summary>
  public partial class ModeSelector : UserControl
  {
    /// <summary>
    /// Must call InitializeComponent first; named XAML elements stay null until it runs.
    /// </summary>
    public ModeSelector()
    {
      InitializeComponent();
    }
  }
}
