using System;
using System.Windows;
using System.Windows.Interop;

namespace PriraTor.Connectors.Sdk.UI.Shared.Common.Presenters
{
  /// <summary>
  /// Abstract presenter class.
  /// </summary>
  public abstract class PresenterBase
  {

    /// <summary>
    /// Return the view being managed by this presenter.
    /// </summary>
    public Window View { get; private set; }

    /// <summary>
    /// Attach a WPF view to this presenter.
    /// </summary>
    public void AttachView(Window view)
    {
      // Setting DataContext makes the view's bindings resolve against this presenter.
      View = view ?? throw new ArgumentNullException(nameof(view));
      View.DataContext = this;
    }

    /// <summary>
    /// Detach the currently attached view.
    /// </summary>
    public void DetachView()
    {
      if (View != null)
      {
        // Clears the binding link so the old view no longer points at this presenter.
        View.DataContext = null;
        View = null;
      }
    }

    protected IntPtr GetViewHandle()
    {
      if (View == null)
      {
        throw new InvalidOperationException("No view attached.");
      }

      // EnsureHandle creates the Win32 handle even if the window has not been shown yet.
      return new WindowInteropHelper(View).EnsureHandle();
    }
  }
}
