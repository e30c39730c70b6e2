/*
 * Gathers thin static wrappers that each read or write one property of a WinForms, DotNetBar or
 * strategy object, plus a method that posts a message to this panel's window. Most wrappers take
 * two key arguments and act only when their XOR equals a fixed constant. On any other key pair,
 * setters do nothing and getters return a fallback such as null, false, 0, 1 or an empty Color.
 * ReadAxisX and ReadExpiryDate ignore their keys and always act. The static constructor runs
 * before any of these members is first used.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

using calneVo;
using galdaLio.Strategies;
using beeUI;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

using DataFeed;

using IxroLio.Tools.Resources;
using IxroLio.UI;

namespace PremiumIntelligenceUi
{
  internal sealed partial class AnalysisGridPanel : AbstractPartControl
  {
    /// <summary>
    /// Returns without posting when either check on this panel is true; otherwise posts message
    /// 1025 to HWND without waiting for it to be handled. The parameter order is reversed: lParam
    /// comes first here but is sent as the message's last argument.
    /// </summary>
    void PostNotification(int lParam, int wParam)
    {
      if (ctlStrategyEvaluator.IsControlActive<Control>(this, '\u030D', '\u0317'))
        return;
      if (ctlMontecarlo.IsControlDisposing<Control>(this, 146, 247))
        return;
      UIExtensions.PostMessage(HWND, 1025u, (IntPtr)wParam, (IntPtr)lParam);
    }

    [SecuritySafeCritical]
    static AnalysisGridPanel()
    {
      // Runs once, before the first static member access or instance creation of this type, so the
      // entry list is ready for every member below.
      PremiumEntryList.EnsureInitialized();
    }

    [SecuritySafeCritical]
    internal static void SetDialogResult<TButton>(TButton button, DialogResult result, int key1, int key2)
      where TButton : ButtonX
    {
      // Acts only when key1 ^ key2 is 52. For example, keys 48 and 4 give 52, so the switch value
      // is 0 and the result is assigned; any other pair leaves the button unchanged.
      switch ((key1 ^ key2) - 52)
      {
        case 0:
          button.DialogResult = result;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static void SetControlColor<TControl>(TControl control, Color color, short key1, short key2)
      where TControl : Control
    {
      // One wrapper covers two properties: an XOR of 28 sets BackColor, 29 sets ForeColor, and any
      // other value changes nothing.
      switch ((key2 ^ key1) - 28)
      {
        case 0:
          control.BackColor = color;
          break;
        case 1:
          control.ForeColor = color;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static Assembly GetCurrentAssembly(int key1, int key2)
    {
      switch ((key2 ^ key1) - 104)
      {
        case 0:
          // The executing assembly here is the one containing this panel; mismatched keys yield
          // null, which callers must handle.
          return Assembly.GetExecutingAssembly();
        default:
          return null;
      }
    }

    [SecuritySafeCritical]
    internal static bool AreAssembliesDifferent<TFirst, TSecond>(TFirst first, TSecond second, char key1, char key2)
      where TFirst : Assembly
      where TSecond : Assembly
    {
      switch ((key1 ^ key2) - 76)
      {
        case 0:
          // Compares the two assemblies with the Assembly inequality operator; mismatched keys
          // also return false, so a false result cannot tell equal assemblies from a key mismatch.
          return first != second;
        default:
          return false;
      }
    }

    [SecuritySafeCritical]
    internal static int GetSelectedIndex<TList>(TList list, int key1, char key2)
      where TList : ListControl
    {
      switch ((key1 ^ key2) - 28)
      {
        case 0:
          return list.SelectedIndex;
      }
      // The fallback 0 is also a valid index, so a caller cannot tell a key mismatch from a real
      // selection of the first item.
      return 0;
    }

    [SecuritySafeCritical]
    internal static GridCell GetEventCell<TArgs>(TArgs args, short key1, int key2)
      where TArgs : GridCellEventArgs
    {
      switch ((key1 ^ key2) - 86)
      {
        case 0:
          return args.GridCell;
      }
      // Mismatched keys yield null instead of the event's cell.
      return null;
    }

    [SecuritySafeCritical]
    internal static string GetSelectionName<TSelection>(TSelection selection, char key1, char key2)
      where TSelection : SymbolSelection
    {
      switch ((key1 ^ key2) - 97)
      {
        case 0:
          return (selection.Name);
      }
      return null;
    }

    [SecuritySafeCritical]
    internal static int GetDefaultRowHeight<TPanel>(TPanel panel, char key1, short key2)
      where TPanel : GridPanel
    {
      switch ((key1 ^ key2) - 104)
      {
        case 0:
          return panel.DefaultRowHeight;
      }
      // Mismatched keys return 1 rather than the panel's real default row height.
      return 1;
    }

    [SecuritySafeCritical]
    internal static void SetBackgroundColor1<TBackground>(TBackground background, Color color, int key1, char key2)
      where TBackground : Background
    {
      switch ((key2 ^ key1) - 37)
      {
        case 0:
          background.Color1 = color;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static void SetFilterPopupCancel<TArgs>(TArgs args, bool cancel, int key1, int key2)
      where TArgs : GridFilterPopupLoadEventArgs
    {
      switch ((key1 ^ key2) - 50)
      {
        case 0:
          // Setting Cancel to true on these event arguments is how the handler stops the filter
          // popup from loading.
          args.Cancel = cancel;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static void SetShowPanelFilterExpr<TFilter>(TFilter filter, bool show, int key1, int key2)
      where TFilter : GridFilter
    {
      switch ((key2 ^ key1) - 60)
      {
        case 0:
          filter.ShowPanelFilterExpr = show;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static int GetFrozenColumnCount<TPanel>(TPanel panel, short key1, int key2)
      where TPanel : GridPanel
    {
      switch ((key1 ^ key2) - 2)
      {
        case 0:
          return panel.FrozenColumnCount;
      }
      // As with the row height, the fallback is 1, which can look like a genuine frozen column
      // count.
      return 1;
    }

    [SecuritySafeCritical]
    internal static Color GetInverseColor(Color color, char key1, char key2)
    {
      switch ((key1 ^ key2) - 76)
      {
        case 0:
          return color.InverseBW();
      }
      // Mismatched keys return the default Color value instead of an inverted colour.
      return new Color();
    }

    [SecuritySafeCritical]
    internal static void SetMoneynessMode<TSettings>(TSettings settings, StrategyMoneynessMode mode, int key1, short key2)
      where TSettings : galdaLio.Strategies.StrategySettings
    {
      switch ((key1 ^ key2) - 94)
      {
        case 0:
          settings.MoneynessMode = mode;
          break;
      }
    }

    [SecuritySafeCritical]
    internal static string ConcatStrings<TSecond, TThird, TFirst>(TFirst first, TSecond second, TThird third, char key1, char key2)
      where TSecond : class
      where TThird : class
      where TFirst : class
    {
      switch ((key1 ^ key2) - 32)
      {
        case 0:
          // The as string casts turn any non-string object into null, which string.Concat treats
          // as empty. For example, ("a", boxed 5, "c") yields "ac".
          return string.Concat(first as string, second as string, third as string);
      }
      return null;
    }

    [SecuritySafeCritical]
    internal static void SetSplitterDistance<TContainer>(TContainer container, int distance, short key1, short key2)
      where TContainer : SplitContainer
    {
      switch ((key1 ^ key2) - 122)
      {
        case 0:
          container.SplitterDistance = distance;
          break;
      }
    }

    // also in AnalysisGridPanel.ChartProxies.cs; the 2D option evaluator chart calls it
    [System.Security.SecuritySafeCritical]
    internal static System.Windows.Forms.DataVisualization.Charting.Axis ReadAxisX<TArea>(TArea chartArea, int key1, int key2) where TArea : System.Windows.Forms.DataVisualization.Charting.ChartArea
    {
        // The keys are unused, so this always returns the area's X axis.
        return chartArea.AxisX;
    }

    [System.Security.SecuritySafeCritical]
    internal static DateTime ReadExpiryDate<TCalc>(TCalc calc, char key1, char key2) where TCalc : elbeRen.OptionCalc
    {
        // As with ReadAxisX, the keys are ignored and the calculator's expiry date is always
        // returned.
        return calc.ExpiryDate;
    }
  }
}
