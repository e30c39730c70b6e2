/*
 * Thin generic wrappers set or read single properties on DotNetBar tab, ribbon, button and style
 * objects, on WinForms forms and splitters, on a volatility surface form and on a strategy
 * context, each forwarding one call to the object passed in. Three of them pick which property to
 * touch from two key arguments: the keys are XORed, a constant is subtracted, and the result
 * selects a switch case. A result outside the listed cases makes those setters do nothing and the
 * getter return null. No state is kept between calls.
 */
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using galdaLio.Strategies;
using beeTheoreticalsUI.Forms;
using DevComponents.DotNetBar;

namespace ForwardTestUi
{
  internal static partial class ChartHelper
  {
    [SecuritySafeCritical]
    internal static void SetTabItem<T0, T1>(T0 panel, T1 tabItem, int keyA, char keyB) where T0 : SuperTabControlPanel where T1 : SuperTabItem
    {
      panel.TabItem = tabItem;
    }

    /// <summary>
    /// Picks the flag from (keyA ^ keyB) - 61: an XOR of 61 sets CanCustomize, 62 GlobalItem, 63
    /// Visible and 64 BeginGroup. For example, keyA 'A' (65) with keyB 2 gives 67, which leaves 6
    /// and matches no case, so nothing changes.
    /// </summary>
    [SecuritySafeCritical]
    internal static void SetBaseItemFlags<T0>(T0 item, bool value, char keyA, int keyB) where T0 : BaseItem
    {
      switch ((keyA ^ keyB) - 61)
      {
        case 0:
          item.CanCustomize = value;
          break;
        case 1:
          item.GlobalItem = value;
          break;
        case 2:
          item.Visible = value;
          break;
        case 3:
          item.BeginGroup = value;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static void SetCloseButtonVisible<T0>(T0 tabItem, bool visible, int keyA, int keyB) where T0 : SuperTabItem
    {
      tabItem.CloseButtonVisible = visible;
    }

    [SecuritySafeCritical]
    internal static void SetPredefinedColor<T0>(T0 tabItem, eTabItemColor color, char keyA, int keyB) where T0 : SuperTabItem
    {
      tabItem.PredefinedColor = color;
    }

    [SecuritySafeCritical]
    internal static void SetTabStop<T0>(T0 splitter, bool tabStop, char keyA, char keyB) where T0 : Splitter
    {
      splitter.TabStop = tabStop;
    }

    /// <summary>
    /// Picks the side from (keyA ^ keyB) - 51: an XOR of 51 sets BorderBottom, 52 BorderLeft, 53
    /// BorderRight and 54 BorderTop, so setting all four sides takes four calls with different
    /// keys.
    /// </summary>
    [SecuritySafeCritical]
    internal static void SetBorderSides<T0>(T0 style, eStyleBorderType border, char keyA, short keyB) where T0 : ElementStyle
    {
      switch ((keyA ^ keyB) - 51)
      {
        case 0:
          style.BorderBottom = border;
          break;
        case 1:
          style.BorderLeft = border;
          break;
        case 2:
          style.BorderRight = border;
          break;
        case 3:
          style.BorderTop = border;
          break;
      }
    }

    /// <summary>
    /// Goes through Form.Close, so the form's FormClosing handlers run and can cancel the close.
    /// </summary>
    [SecuritySafeCritical]
    internal static void CloseForm<T0>(T0 form, int keyA, short keyB) where T0 : Form
    {
      form.Close();
    }

    [SecuritySafeCritical]
    internal static void SetButtonImage<T0, T1>(T0 button, T1 image, char keyA, int keyB) where T0 : ButtonItem where T1 : Image
    {
      button.Image = image;
    }

    [SecuritySafeCritical]
    internal static bool GetButtonChecked<T0>(T0 button, int keyA, char keyB) where T0 : ButtonItem
    {
      return button.Checked;
    }

    [SecuritySafeCritical]
    internal static Size GetFormSize<T0>(T0 form, int keyA, short keyB) where T0 : Form
    {
      return form.Size;
    }

    /// <summary>
    /// Passes the form's OpenFromFile result back to the caller unchanged.
    /// </summary>
    [SecuritySafeCritical]
    internal static bool OpenSurfaceFile<T0>(T0 surfaceForm, short keyA, int keyB) where T0 : frmVolatilitySurface
    {
      return surfaceForm.OpenFromFile();
    }

    [SecuritySafeCritical]
    internal static void SetCaptionVisible<T0>(T0 ribbon, bool visible, int keyA, short keyB) where T0 : RibbonControl
    {
      ribbon.CaptionVisible = visible;
    }

    [SecuritySafeCritical]
    internal static void SetRibbonStyle<T0>(T0 ribbonBar, eDotNetBarStyle style, int keyA, int keyB) where T0 : RibbonBar
    {
      ribbonBar.Style = style;
    }

    /// <summary>
    /// An XOR of the keys minus 53 picks the style: 53 returns TitleMouseOverStyle, 54 returns
    /// TitleStyle and any other value returns null, so callers need a null check before using the
    /// result.
    /// </summary>
    [SecuritySafeCritical]
    internal static ElementStyle GetTitleStyle<T0>(T0 container, short keyA, short keyB) where T0 : ItemContainer
    {
      switch ((keyB ^ keyA) - 53)
      {
        case 0:
          return container.TitleMouseOverStyle;
        case 1:
          return container.TitleStyle;
        default:
          return null;
      }
    }

    [SecuritySafeCritical]
    internal static void SetImagePosition<T0>(T0 button, eImagePosition position, short keyA, int keyB) where T0 : ButtonItem
    {
      button.ImagePosition = position;
    }

    [SecuritySafeCritical]
    internal static void SetEnabled<T0>(T0 item, bool enabled, int keyA, int keyB) where T0 : BaseItem
    {
      item.Enabled = enabled;
    }

    /// <summary>
    /// The type parameters are ordered extension then context, while the arguments are ordered
    /// context then extension.
    /// </summary>
    [SecuritySafeCritical]
    internal static void AddStrategyExtension<T0, T1>(T1 context, T0 extension, char keyA, char keyB) where T0 : StrategyExtension where T1 : StrategyContext
    {
      context.AddExtension(extension);
    }
  }
}
