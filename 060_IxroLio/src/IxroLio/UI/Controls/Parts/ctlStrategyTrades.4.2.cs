/*
 * Maps the trade grid's column layout to and from lists of trade property values, the form a
 * strategy keeps in TradeViewColumns. Layouts come in as enum lists, int lists or tuple lists.
 * Each entry is matched to a grid column by the column's Tag, which decides which columns show and
 * in what order. The grid is then redrawn and flagged for auto-sizing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zalneBex;
using beeUI;
using IxroLio.UI.Resources;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using DevComponents.DotNetBar;

namespace IxroLio.UI.Controls.Parts
{
  public partial class ctlStrategyTrades : AbstractPartControl
  {
    public virtual List<int> GetCurrentLayout()
    {
      List<int> result = new List<int>();
      List<galdaLio.Trades.Trade.Properties> layout = GetColumnsLayout();

      // When GetColumnsLayout returns null, the result stays an empty list.
      if (layout != default(List<galdaLio.Trades.Trade.Properties>)) 
      {
        foreach (galdaLio.Trades.Trade.Properties item in layout) 
        {
          result.Add((int)item);
        }      
      }

      return result;
    }

    public virtual void SetColumnsLayout(List<galdaLio.Trades.Trade.Properties> layout) 
    {
      if ((layout == null) || (layout.Count < 1)) return;

      try 
      {
        int viewIndex = 0;
        // Every column is hidden first, so any column not named in the layout stays hidden.
        foreach (GridColumn column in Grid.PrimaryGrid.Columns)
          column.Visible = false;

        foreach (galdaLio.Trades.Trade.Properties item in layout) 
        {
          // With columns tagged A, B, C and layout [B, A], B gets index 0 and A gets index 1;
          // layout entries with no tagged column are skipped without using an index.
          GridColumn column = Grid.PrimaryGrid.Columns.Cast<GridColumn>().FirstOrDefault(o => Equals(o.Tag, item));
          if (column != null) 
          {
            column.Visible = true;
            column.DisplayIndex = viewIndex++;
          }
        }

        // Hidden columns take the indexes after the visible ones, so C above gets 2.
        foreach (GridColumn column in Grid.PrimaryGrid.Columns)
        {
          if (!column.Visible)
            column.DisplayIndex = viewIndex++;
        }
          
        FastRedraw();
        m_autoSize = true;

        // The layout is saved to the strategy only after the grid is updated; with no strategy,
        // only the grid changes.
        if (strategy != null)
          strategy.TradeViewColumns = layout;
      }
      catch (Exception ex) 
      {
        Logger.Iceberg.Error(ex);
      }
    }

    public virtual void SetColumnsLayout(List<int> layout) 
    {
      if ((layout == null) || (layout.Count < 1)) return;

      try 
      {
        List<galdaLio.Trades.Trade.Properties> _columns = new List<galdaLio.Trades.Trade.Properties>();
        foreach (int item in layout) 
        {
          // Casting an int to the enum does not check that it is a defined value; a value no
          // column is tagged with simply finds no column.
          _columns.Add((galdaLio.Trades.Trade.Properties)item);
        }

        SetColumnsLayout(_columns);
      }
      catch (Exception error) 
      {
        Logger.Iceberg.Error(error);
      }
    }

    private void ApplyColumnsLayout(List<Tuple<object, string>> layout, bool show_hidden)
    {
      if ((layout == null) || (layout.Count < 1)) return;

      int viewIndex = 0;

      foreach (GridColumn column in Grid.PrimaryGrid.Columns)
        column.Visible = false;

      foreach (Tuple<object, string> item in layout) 
      {
        GridColumn column = Grid.PrimaryGrid.Columns.Cast<GridColumn>().FirstOrDefault(o => Equals(o.Tag, item.Item1));
        if (column != null) 
        {
          column.Visible = true;
          column.DisplayIndex = viewIndex++;
        }
      }

      foreach (GridColumn column in Grid.PrimaryGrid.Columns)
      {
        if (!column.Visible)
          column.DisplayIndex = viewIndex++;
      }

      FastRedraw();
      m_autoSize = true;

      // Without show_hidden the grid changes, but the strategy's saved columns are left as they
      // were.
      if (!show_hidden)
        return;

      List<galdaLio.Trades.Trade.Properties> _columns = new List<galdaLio.Trades.Trade.Properties>();
      foreach (var item in layout) 
      {
        _columns.Add((galdaLio.Trades.Trade.Properties)item.Item1);
      }

      if (strategy != null)
        strategy.TradeViewColumns = _columns;
    }
  }
}
