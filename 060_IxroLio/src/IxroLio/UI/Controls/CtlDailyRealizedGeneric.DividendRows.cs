/*
 * Shows a daily item's dividends as a grid panel with one row per dividend. The panel nests inside
 * a grid container. The constructor attaches the panel to the container when the container has a
 * SuperGrid and reuses that grid's font; otherwise it creates its own font and marks it for
 * disposal. RefreshRows clears and rebuilds the rows inside a data-update bracket, then hides the
 * panel when no rows remain. The static helpers at the top return a resource object, a calendar
 * item's commands background style or a control's back color, using only their first argument.
 */
using App.OptionStrategyEditors;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors.DateTimeAdv;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using static calneVo.Extensions;

namespace IxroLio.UI.Controls
{
 public sealed partial class CtlDailyRealizedGeneric : UserControl
 {
  /// <summary>
  /// If name is not a string, the lookup is given null.
  /// </summary>
  internal static object LookupResource<T0, T1>(T0 resources, T1 name, char check, int seed) where T0 : ResourceManager where T1 : class
  {
   return resources.GetObject(name as string);
  }

  internal static ElementStyle GetCommandsBackgroundStyle<T0>(T0 calendarItem, short check, int seed) where T0 : MonthCalendarItem
  {
   return calendarItem.CommandsBackgroundStyle;
  }

  internal static Color GetControlBackColor<T0>(T0 control, char check, int seed) where T0 : Control
  {
   return control.BackColor;
  }

  private sealed partial class DailyRealizedDetailCells : DevComponents.DotNetBar.SuperGrid.GridPanel
  {
   /// <summary>
   /// This is either the container grid's own font or one this panel created; the two cases are
   /// told apart by useDefaultLayout.
   /// </summary>
   private Font titleFont;
   /// <summary>
   /// True only when the panel created its own font, so Dispose never disposes a font that belongs
   /// to the container grid.
   /// </summary>
   private readonly bool useDefaultLayout;

   private DailyRealizedItem dailyItem;
   private GridContainer gridContainer;
   private CtlDailyRealizedGeneric parent;

   public DailyRealizedDetailCells(DailyRealizedItem _dailyItem, GridContainer _container, CtlDailyRealizedGeneric _parent)
   {
    dailyItem = _dailyItem;
    gridContainer = _container;
    parent = _parent;

    if (gridContainer != null && gridContainer.SuperGrid != null)
    {
     titleFont = gridContainer.SuperGrid.Font;
     _container.Rows.Add(this);
    }
    else
    {
     titleFont = new Font("Segoe UI", 9.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
     useDefaultLayout = true;
    }

    // Any exception from building the columns or setting the cell font is swallowed, so
    // construction always continues.
    try
    {
     CtlPortfolioHistoryDataChart.ChartStatus.BuildGridColumns(this, null, 589, 602);
     DefaultVisualStyles.CellStyles.Default.Font = titleFont;
    }
    catch { }

    MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
    // The canvas red channel serves as a brightness test: below 128 is treated as a dark theme.
    int color = colorParameters.CanvasColor.R;
    Expanded = true;
    ShowRowHeaders = false;
    UnderlyingEditor.ApplyGridPanelOptions(this, false, '\u00F3', 128);
    DividendsEditor.ApplyPanelOptions(this, false, '\u0096', 194);
    // Row headers end up shown, whatever the two option helpers above set.
    ShowRowHeaders = true;
    SelectionGranularity = SelectionGranularity.Cell;
    Title.Visible = true;
    Title.RowHeight = 22;
    Title.Text = UnderlyingEditor.LookupText(null, 351887068, 5, null);

    DefaultVisualStyles.TitleStyles.Default.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold);
    // For example, a canvas with R = 30 gives Sienna blended with the canvas color; R = 200 gives
    // Khaki.
    DefaultVisualStyles.TitleStyles.Default.Background.Color1 = color < 128 ? Color.Sienna.AverageWith(StyleManager.MetroColorGeneratorParameters.CanvasColor) : Color.Khaki;
    // Both gradient colors are equal, so the title background is a flat color.
    DefaultVisualStyles.TitleStyles.Default.Background.Color2 = DefaultVisualStyles.TitleStyles.Default.Background.Color1;

    List<DailyRealizedDividend.Properties> myList = GetDefaultColumnLayout(true);
    ApplyColumnLayout(myList);
   }

   protected override void Dispose(bool disposing)
   {
    if (disposing && useDefaultLayout && titleFont != null)
    {
     titleFont.Dispose();
     titleFont = null;
    }

    gridContainer = null;
    dailyItem = null;

    base.Dispose(disposing);
   }

   public void RefreshRows()
   {
    try
    {
     BeginDataUpdate();
     BuildDividendRows();
    }
    finally
    {
     EndDataUpdate();
    }

    // An item with no dividends, or only null entries, leaves the panel hidden.
    Visible = Rows.Count > 0;
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public void ApplyFont()
   {
    DefaultVisualStyles.CellStyles.Default.Font = titleFont;
   }

   private void BuildDividendRows()
   {
    // Clearing first lets repeated refreshes rebuild the rows without duplicating them.
    Rows.Clear();
    if (dailyItem.Dividends != null)
     foreach (DailyRealizedDividend tmp in dailyItem.Dividends)
     {
      if (tmp == null) continue;

      var container = new GridRow();
      App.MarketSessions.BrokerAccountsPanel.CreateGridRowCells(container, this, 627, 548);
      // The row's Tag carries its dividend. The row is added to the panel before its cells are
      // bound.
      container.Tag = tmp;

      Rows.Add(container);
      BindDividendCells(container);
     }
   }
  }
 }
}
