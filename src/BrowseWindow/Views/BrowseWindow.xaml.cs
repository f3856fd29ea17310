/*
 * Loads the window's markup and keeps the constructing thread's synchronization context for
 * subclasses to post work back.
 */
using System.Threading;
using System.Windows;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow
{
  public partial class BrowseWindow : Window
  {
    protected SynchronizationContext SynchronizationContext { get; }

    internal BrowseWindow()
    {
      InitializeComponent();
      SynchronizationContext = SynchronizationContext.Current;
    }

  }
}
