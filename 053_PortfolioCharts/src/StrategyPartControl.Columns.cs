using galdaLio.Strategies;
using galdaLio.Portfolio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : IxroLio.UI.AbstractPartControl
    {
      /// <summary>
      /// Returns the list of strategy properties present in PortfolioLayout, or the default layout.
      /// </summary>
        public static System.Collections.Generic.List<StrategyContext.Properties> GetStrategyColumns()
        {
          System.Collections.Generic.List<StrategyContext.Properties> returnList;
          object             elem;
          returnList = null;

      //1206. Reads the current layout.
          elem = PortfolioExposureSettingsControl.LoadDefaultLayout('\u028A', 729);

      //1209. If valid.
          if (elem is PortfolioLayout)
          {
            returnList = (elem as PortfolioLayout).StrategiesColumns;
          }

      //1220. Else, fallback.
          if (returnList == null || returnList.Count < 1)
          {
            // Covers both a missing layout and an empty saved column list, so an empty saved set
            // never reaches the grid.
            returnList = StrategyContext.GetDefaultLayout(false);
          }

      //1236. Assert not null.
          if (returnList == null)  return null;

          //1242. Removes specific properties from the list.
          PortfolioCharts.StrategyPartControl.EnsureDefaultColumns(returnList);
          return returnList;
        }


        /// <summary>
        /// Removes specific properties from the specified list and puts them back at its head.
        /// </summary>
        private static void EnsureDefaultColumns(System.Collections.Generic.List<StrategyContext.Properties> inputList)
        {
                      /*no return value*/
      //1263. Assert not null.
          if (inputList == null)  return   ;

      //1266. Removes ID.
          if (inputList.Contains(StrategyContext.Properties.ID))
          {
            inputList.Remove(StrategyContext.Properties.ID);
          }

      //1270. Parent
          if (inputList.Contains(StrategyContext.Properties.Parent))
          {
            inputList.Remove(StrategyContext.Properties.Parent);
          }

      //1274. DISPLAY_NAME
          if (inputList.Contains(StrategyContext.Properties.DISPLAY_NAME))
          {
            inputList.Remove(StrategyContext.Properties.DISPLAY_NAME);
          }

      //1278. Reset list with desired ordering.
          inputList.Insert(0, StrategyContext.Properties.DISPLAY_NAME);
          inputList.Insert(0, StrategyContext.Properties.ID);
          // Inserting at index 0 in reverse order leaves the head as Parent, ID, DISPLAY_NAME,
          // whatever the input held; each removal drops only one occurrence, so a duplicated key
          // would survive further down.
          inputList.Insert(0, StrategyContext.Properties.Parent);
        }


        /// <summary>
        /// Reads the visible strategy columns of the grid, ordered by their display position.
        /// </summary>
        public System.Collections.Generic.List<StrategyContext.Properties> ReadColumnsFromGrid()
        {
          SortedDictionary<int, Tuple<StrategyContext.Properties, string>> orderedColumns;
          System.Collections.Generic.List<StrategyContext.Properties> returnList;
          orderedColumns = new SortedDictionary<int, Tuple<StrategyContext.Properties, string>>();

      //Collects the visible columns by display index.
          foreach (GridColumn column in IxroLio.Portfolio.Resources.Controls.Simulation.GetColumns<GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.ResultGrid, 283, 347), 719, '\u02B2'))
          {
            GenericColumnTag tag = PortfolioHistoryControl.GetTag<GridElement>(column, 'b', 3) as GenericColumnTag;
            if (tag == null)  continue;

            // A tag without a column ID would fail this cast, unlike in ApplyColumnsToGrid where
            // such columns are counted as fixed.
            StrategyContext.Properties property = (StrategyContext.Properties)tag.columnID;
            // The indexer throws for a property missing from PropertiesHeaders, even though the
            // header is never read after this point.
            string header = StrategyContext.PropertiesHeaders[property];
            Tuple<StrategyContext.Properties, string> entry = new Tuple<StrategyContext.Properties, string>(property, header);

            if (HedgeSettingsPanel2.IsVisible<GridElement>(column, 199, 172))
            {
              // Keys are display indices, so two visible columns sharing an index make Add throw;
              // the sorted keys give the on-screen order.
              orderedColumns.Add(PortfolioSimulationWizard.GetColumnDisplayIndex<GridColumn>(column, '\u0194', 442), entry);
            }
          }

      //Builds the ordered list.
          returnList = new System.Collections.Generic.List<StrategyContext.Properties>();
          foreach (KeyValuePair<int, Tuple<StrategyContext.Properties, string>> pair in orderedColumns)
          {
            returnList.Add(pair.Value.Item1);
          }

          // Reorders in place, so the fixed columns come first even when the grid shows them
          // elsewhere.
          EnsureDefaultColumns(returnList);
          return returnList;
        }


        /// <summary>
        /// Shows the specified strategy columns in the given order and hides the others.
        /// </summary>
        public void ApplyColumnsToGrid(System.Collections.Generic.List<StrategyContext.Properties> inputList)
        {
      //Assert not null.
          if (inputList == null)  return   ;

          // Changes the caller's list, and that same list is stored in the layout below.
          EnsureDefaultColumns(inputList);
          int displayIndex = 0;

      //Hides the strategy columns, counts the fixed ones.
          foreach (GridColumn column in IxroLio.Portfolio.Resources.Controls.Simulation.GetColumns<GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.ResultGrid, 146, 210), 453, '\u01B8'))
          {
            GenericColumnTag tag = PortfolioHistoryControl.GetTag<GridElement>(column, '\u0371', 784) as GenericColumnTag;

            if (PortfolioHistoryControl.IsColumnFrozen<GridColumn>(column, 806, 888) || tag == null || tag.columnID == null)
            {
              // Frozen and untagged columns keep their slots, so requested columns are numbered
              // after them; with two such columns the first requested one gets index 2.
              displayIndex++;
            }
            else
            {
              IxroLio.Portfolio.Resources.Import.ApplyVisibility<GridElement>(column, false, '\u0358', 846);
            }
          }

      //Shows the requested columns in order.
          foreach (StrategyContext.Properties property in inputList)
          {
            GridColumn column = PortfolioChartControl.FindGridColumn<beeSuperGrid, object, GridPanel>(gridHost.ResultGrid, property, null, '\u032B', 843) as GridColumn;
            if (column == null)  continue;

            // Frozen columns stay as they are, so a fixed property asked for again takes no new
            // index.
            if (!PortfolioHistoryControl.IsColumnFrozen<GridColumn>(column, 321, 287))
            {
              IxroLio.Portfolio.Resources.Import.ApplyVisibility<GridElement>(column, true, '\u0101', 279);
              ImportHelper.SetDisplayIndex<GridColumn>(column, displayIndex++, 611, 531);
            }
          }

      //Moves the hidden columns to the end.
          foreach (GridColumn column in IxroLio.Portfolio.Resources.Controls.Simulation.GetColumns<GridPanel>(ColorSettingsControl.GetPrimaryGridPanel<SuperGridControl>(gridHost.ResultGrid, 881, 817), 81, ','))
          {
            if (!HedgeSettingsPanel2.IsVisible<GridElement>(column, 252, 151))
            {
              // Continues the same counter, so hidden columns follow every visible one and the
              // indices never collide.
              column.DisplayIndex = displayIndex++;
            }
          }

      //Stores the layout.
          if (gridHost.Portfolio != null && gridHost.Portfolio.PortfolioLayout != null && inputList.Count > 0)
          {
            gridHost.Portfolio.PortfolioLayout.StrategiesColumns = inputList;
          }
        }
    }
}
