/*
 * Lets XAML mouse bindings name the XButton1 and XButton2 side buttons. ExtendedMouseBinding sends
 * its Gesture attribute through ExtendedMouseGestureConverter, which turns those two names into an
 * ExtendedMouseGesture and passes any other string to the standard converter. The resulting
 * gesture then checks incoming mouse events against its button.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace PriraTor.Connectors.Sdk.UI.Shared.XamlExtensions
{
  public class ExtendedMouseBinding : MouseBinding
  {
    [TypeConverter(typeof(ExtendedMouseGestureConverter))]
    [ValueSerializer(typeof(MouseGestureValueSerializer))]
    public override InputGesture Gesture { get => base.Gesture; set => base.Gesture = value; }
  }

  public class ExtendedMouseGestureConverter : MouseGestureConverter
  {
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object source)
    {
      var s = source.ToString();
      switch (s)
      {
        case "XButton1":
          return new ExtendedMouseGesture(MouseButton.XButton1);
        case "XButton2":
          return new ExtendedMouseGesture(MouseButton.XButton2);
        default:
          return base.ConvertFrom(context, culture, source);
      }
    }
  }

  public class ExtendedMouseGesture : MouseGesture
  {
    private readonly MouseButton _mouseButton;

    public ExtendedMouseGesture(MouseButton mouseButton)
    {
      _mouseButton = mouseButton;
    }

    /// <summary>
    /// Matches only a button event whose changed button is the stored one while the device reports
    /// that button pressed, so a press fires and a release does not; a gesture built for any button
    /// other than the two X buttons never matches.
    /// </summary>
    public override bool Matches(object targetElement, InputEventArgs inputEventArgs)
    {
      if (inputEventArgs is MouseButtonEventArgs args && args.ChangedButton == _mouseButton && args.Device is MouseDevice mouse)
      {
        switch (_mouseButton)
        {
          case MouseButton.XButton1:
            if (mouse.XButton1 == MouseButtonState.Pressed) return true;
            break;
          case MouseButton.XButton2:
            if (mouse.XButton2 == MouseButtonState.Pressed) return true;
            break;
        }
      }

      return false;
    }
  }
}
