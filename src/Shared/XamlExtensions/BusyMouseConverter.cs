/*
 * Value converter and markup extension that maps a true busy flag to the wait cursor and any other
 * value to null; when used in markup, ProvideValue hands out one shared static instance.
 */
using System;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

namespace PriraTor.Connectors.Sdk.UI.Shared.XamlExtensions
{
  [ValueConversion(typeof(bool), typeof(Cursors))]
  public class BusyMouseConverter : MarkupExtension, IValueConverter
  {
    private static readonly BusyMouseConverter instance = new BusyMouseConverter();

    public BusyMouseConverter()
    {
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (!(value is bool))
        return null;

      if ((bool)value == true)
        return Cursors.Wait;
      else
        return null;
    }

    /// <summary>
    /// Reverse mapping: the wait cursor gives true, any other Cursor gives false, and a value that
    /// is not a Cursor gives null.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (!(value is Cursor))
        return null;

      if (value == Cursors.Wait)
        return true;
      else
        return false;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      return instance;
    }
  }
}
