/*
 * Static generic helpers that each read a property of their first argument, assign their second
 * argument to one or two of its properties, or call one of its methods with the second argument.
 * They keep no state of their own and need no particular call order, so any can be called alone.
 */
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using IxroLio.UI.Controls;
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace IxroLio.Chain.Controls {
  public partial class CtlSimpleChain : AbstractPartControl {

    internal static string GetContextName<T0>(T0 c, short e, int m) where T0 : StrategyContext {
      return c.Name;
    }

    internal static void SetCellImagePadding<T0, T1>(T0 c, T1 e, char m, short u)
      where T0 : CellVisualStyle
      where T1 : DevComponents.DotNetBar.SuperGrid.Style.Padding {
      c.ImagePadding = e;
    }

    internal static GridPanelVisualStyle GetGridPanelStyle<T0>(T0 c, int e, char m) where T0 : DefaultVisualStyles {
      return c.GridPanelStyle;
    }

    internal static void SetGridPanelHorizontalLinePattern<T0>(T0 c, DevComponents.DotNetBar.SuperGrid.Style.LinePattern e, short m, int u) where T0 : GridPanelVisualStyle {
      c.HorizontalLinePattern = e;
    }

    /// <summary>
    /// The result is exactly what c.CompareTo(e) returns, with c as the left operand, so swapping
    /// the arguments reverses the comparison.
    /// </summary>
    internal static int CompareExpirySelection<T0, T1>(T1 c, T0 e, short m, short u) where T1 : OptionChainTradingClassExpirySelection {
      return c.CompareTo(e);
    }

    internal static ColumnGroupHeaderCollection GetColumnGroupHeaders<T0>(T0 c, int e, short m) where T0 : GridColumnHeader {
      return c.GroupHeaders;
    }

    /// <summary>
    /// Enum.HasFlag is true when every bit set in e is also set in c, for example c = Read|Write
    /// and e = Write gives true; an e of zero always gives true, and an e of a different enum type
    /// than c throws ArgumentException.
    /// </summary>
    internal static bool HasEnumFlag<T0, T1>(T0 c, T1 e, char m, short u) where T0 : System.Enum where T1 : System.Enum {
      return c.HasFlag(e);
    }

    internal static ChainDownloadStatus GetOptionsChainDownloadStatus<T0>(T0 c, short e, short m) where T0 : Underlying {
      return c.OptionsChainDownloadStatus;
    }

    /// <summary>
    /// Giving the hover color the same value as the normal back color keeps the splitter from
    /// changing color under the mouse.
    /// </summary>
    internal static void ApplySplitterColors<T0>(T0 c, Color e, short m, int u) where T0 : ExpandableSplitter {
      c.BackColor = e;
      c.HotBackColor = e;
    }

    internal static void SetPanelCanvasColor<T0>(T0 c, Color e, short m, int u) where T0 : PanelEx {
      c.CanvasColor = e;
    }

    internal static TableLayoutControlCollection GetTableLayoutControls<T0>(T0 c, short e, int m) where T0 : TableLayoutPanel {
      return c.Controls;
    }

    internal static void SetControlColumnSpan<T0, T1>(T0 c, T1 e, int m, char u, int span) where T0 : TableLayoutPanel where T1 : Control {
      c.SetColumnSpan(e, m);
    }

    internal static CellVisualStyles GetCellStyles<T0>(T0 c, int e, char m) where T0 : GridCell {
      return c.CellStyles;
    }

    internal static ExpressionColors GetFilterExpressionColors<T0>(T0 c, int e, int m) where T0 : SuperGridControl {
      // The as cast yields null rather than throwing when FilterExprColors is not an
      // ExpressionColors, so callers must check for null.
      return c.FilterExprColors as ExpressionColors;
    }

    /// <summary>
    /// The defaults let callers pass only the item.
    /// </summary>
    internal static object GetToolStripItemTag<T0>(T0 c, short e = 0, short m = 0) where T0 : ToolStripItem {
      return c.Tag;
    }

    internal static FormWindowState GetRibbonWindowState<T0>(T0 c, char e, char m) where T0 : RibbonForm {
      return c.WindowState;
    }
  }
}
