/*
 * Thin wrappers around SuperGrid, WinForms, charting, printing, delegate and monitor operations,
 * each gated by a pair of integer arguments. Every method computes key XOR check and subtracts its
 * own constant. A result of zero runs the action; in the switch-based methods, the result picks a
 * branch instead. Otherwise the method does nothing or returns a fixed fallback such as null, 12,
 * false or an empty Rectangle. The methods share no state and need no call order, but callers must
 * pass matching pairs for anything to happen.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;

using DevComponents.DotNetBar.SuperGrid;

namespace ForwardTestUi
{
  internal sealed partial class ControlHelpers : AbstractPartControl
  {
    [System.Security.SecuritySafeCritical]
    static internal void SetColumnHeaderRowHeight<T0>(T0 header, int height, int key, int check)
    where T0 : GridColumnHeader
    {
      // Example: key 0 and check 84 give 84 - 84 = 0, so the height is applied; any other pair
      // leaves the header unchanged.
      if ((check ^ key) - 84 == 0)
      {
        header.RowHeight = height;
      }
    }

    [System.Security.SecuritySafeCritical]
    static internal int AddColumn<T0, T1>(
    T1 columns, 
    T0 column, 
    int key, 
    short check)
    where T0 : GridColumn
    where T1 : GridColumnCollection
    {
      if ((key ^ check) - 103 == 0)
      {
        return columns.Add(column);
      }
      // When the check fails, no column is added and 12 is returned in place of the value from
      // Add, so the return value alone cannot show whether the column was added.
      return 12;
    }

    [System.Security.SecuritySafeCritical]
    static internal void SetExpandButtonType<T0>(
    T0 panel, 
    ExpandButtonType buttonType, 
    int key, 
    char check)
    where T0 : GridPanel
    {
      if ((key ^ check) - 28 == 0)
      {
        panel.ExpandButtonType = buttonType;
      }
    }

    [System.Security.SecuritySafeCritical]
    static internal GridGroupByRow GetGroupByRow<T0>(
    T0 panel, 
    int key, 
    short check)
    where T0 : GridPanel
    {
      if ((key ^ check) - 60 == 0)
      {
        // The as cast yields null when the group-by row is not a GridGroupByRow, so null can mean
        // either a failed check or a different row type.
        return panel.GroupByRow as GridGroupByRow;
      }
      return null;
    }

    [System.Security.SecuritySafeCritical]
    static internal void ApplyRowHeaderLayout<T0>(T0 panel, int value, short key, short check)
    where T0 : GridPanel
    {
      // Result 0 sets the index offset and 1 sets the width. For example, key 91 and check 1 give
      // 90 - 91 = -1, which matches neither case and changes nothing.
      switch ((key ^ check) - 91)
      {
        case 0:
          panel.RowHeaderIndexOffset = value;
          break;
        case 1:
          panel.RowHeaderWidth = value;
          break;
      }
    }

    [System.Security.SecuritySafeCritical]
    static internal void ReleaseLock<T0>(T0 lockObject, char key, char check)
    {
      if ((key ^ check) - 18 == 0)
      {
        // Monitor.Exit requires the calling thread to already hold lockObject's monitor, so this
        // must pair with an earlier enter on the same object from the same thread.
        Monitor.Exit(lockObject);
      }
    }

    [System.Security.SecuritySafeCritical]
    static internal Delegate CombineDelegates<T0, T1>(
    T1 first, 
    T0 second, 
    int key, 
    short check)
    where T0 : Delegate
    where T1 : Delegate
    {
      if ((check ^ key) - 54 == 0)
      {
        // A null result can come from a failed check or from combining two null delegates.
        return Delegate.Combine(first, second);
      }
      return null;
    }

    [System.Security.SecuritySafeCritical]
    static internal Delegate RemoveDelegate<T0, T1>(
    T1 source, 
    T0 value, 
    char key, 
    char check)
    where T0 : Delegate
    where T1 : Delegate
    {
      if ((key ^ check) - 117 == 0)
      {
        return Delegate.Remove(source, value);
      }
      return null;
    }

    [System.Security.SecuritySafeCritical]
    static internal bool IsControlReady<T0>(
    T0 control, 
    char key, 
    int check)
    where T0 : Control
    {
      switch ((key ^ check) - 55)
      {
        case 0:
          return control.IsHandleCreated;
        case 1:
          // Unlike case 0, which only reads state, this moves input focus as a side effect and
          // reports whether that succeeded.
          return control.Focus();
        default:
          return false;
      }
    }

    [System.Security.SecuritySafeCritical]
    static internal ChartAreaCollection GetChartAreas<T0>(
    T0 chart, 
    int key, 
    int check)
    where T0 : Chart
    {
      if ((key ^ check) - 97 == 0)
      {
        return chart.ChartAreas;
      }
      return null;
    }

    [System.Security.SecuritySafeCritical]
    static internal string FormatDateTime<T0>(
    ref DateTime value, 
    T0 format, 
    short key, 
    short check)
    where T0 : class
    {
      if ((key ^ check) - 40 == 0)
      {
        // format must be a string or null, or the cast throws; a null format gives the default
        // general date format.
        return value.ToString((string)(object)format);
      }
      return null;
    }

    [System.Security.SecuritySafeCritical]
    static internal void SetInitialDirectory<T0, T1>(T0 dialog, T1 directory, int key, short check)
    where T0 : FileDialog
    where T1 : class
    {
      if ((key ^ check) - 75 == 0)
      {
        // directory must be a string or null, or the cast throws InvalidCastException.
        dialog.InitialDirectory = (string)(object)directory;
      }
    }

    [System.Security.SecuritySafeCritical]
    static internal PageSettings GetDefaultPageSettings<T0>(
    T0 document, 
    int key, 
    char check)
    where T0 : PrintDocument
    {
      if ((check ^ key) - 93 == 0)
      {
        return document.DefaultPageSettings;
      }
      return null;
    }

    [System.Security.SecuritySafeCritical]
    static internal void SetLandscape<T0>(T0 settings, bool landscape, short key, short check)
    where T0 : PageSettings
    {
      if ((key ^ check) - 14 == 0)
      {
        settings.Landscape = landscape;
      }
    }

    [System.Security.SecuritySafeCritical]
    static internal Rectangle GetMarginBounds<T0>(
    T0 args, 
    int key, 
    short check)
    where T0 : PrintPageEventArgs
    {
      if ((check ^ key) - 6 == 0)
      {
        return args.MarginBounds;
      }
      // A failed check returns an all-zero rectangle, which callers cannot tell apart from real
      // zero-sized margins.
      return default(Rectangle);
    }

    [System.Security.SecuritySafeCritical]
    static internal bool CompareDates(
    DateTime first, 
    DateTime second, 
    int key, 
    char check)
    {
      // Results 0, 1 and 2 select less-than, not-equal and greater-or-equal. Any other result
      // returns false, so false does not by itself mean the dates failed a comparison.
      switch ((key ^ check) - 117)
      {
        case 0:
          return first < second;
        case 1:
          return first != second;
        case 2:
          return first >= second;
        default:
          return false;
      }
    }

    [System.Security.SecuritySafeCritical]
    static internal void SetCalloutAnchorCap<T0>(
    T0 annotation, 
    LineAnchorCapStyle capStyle, 
    int key, 
    int check)
    where T0 : CalloutAnnotation
    {
      if ((check ^ key) - 22 == 0)
      {
        annotation.CalloutAnchorCap = capStyle;
      }
    }
  }
}
