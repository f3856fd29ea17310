using System.Windows.Controls;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow
{
  /// <summary>
  /// Interaction logic for BreadCrumbs.xaml
  /// </summary>
  public partial class BreadCrumbs : UserControl
  {
    /// <summary>
    /// Must call InitializeComponent first; named XAML elements stay null until it runs.
    /// </summary>
    public BreadCrumbs()
    {
      InitializeComponent();
    }
  }
}
