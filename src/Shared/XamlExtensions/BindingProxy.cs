/*
 * Freezable that holds one bindable Data value so markup can reach a bound object through a
 * resource; CreateInstanceCore supplies the new instance WPF needs when cloning it.
 */
using System.Windows;

namespace PriraTor.Connectors.Sdk.UI.Shared.XamlExtensions
{
  public class BindingProxy : Freezable
  {
    protected override Freezable CreateInstanceCore()
    {
      return new BindingProxy();
    }

    public object Data
    {
      get => GetValue(DataProperty);
      set => SetValue(DataProperty, value);
    }

    public static readonly DependencyProperty DataProperty = DependencyProperty.Register(nameof(Data), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
  }
}
