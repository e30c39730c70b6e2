/*
 * Maintains watchlist grid columns and per-item state for scripted indicators and alerts.
 * AddIndicator can add indicator columns after the highest current display index, then registers
 * the indicator on each non-null selected item. AttachIndicator reverses this: it unregisters the
 * indicator from the items, can remove its columns, and drops it from the host's active
 * indicators. Indicator columns are matched by a Tuple Tag whose first item is the indicator, and
 * alert columns by a Tag holding the alert itself.
 */
#region Using Directives

using lorreRia;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Support;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region Methods
        
        /// <summary>
        /// Does nothing when either argument is null; columns whose Tag is not such a Tuple, or
        /// names another indicator, are kept.
        /// </summary>
        private static void RemoveIndicatorColumns(GridPanel relativeTo, DataManagerScriptedIndicator addedIndicator)
        {
            if (relativeTo == null)
                return;

            if (addedIndicator == null)
                return;
         
            // Matches are gathered first and removed in the second loop, so the Columns collection
            // is never changed while it is being enumerated.
            var alertColumns = new List<GridColumn>();
            foreach (var columnX in relativeTo.Columns.OfType<GridColumn>())
            {
                var tuple = columnX.Tag as Tuple<DataManagerScriptedIndicator, int>;
                
                if (tuple == null)
                    continue;

                if (tuple.Item1 != addedIndicator)
                    continue;

                alertColumns.Add(columnX as GridColumn);
            }

            foreach (var columnX in alertColumns)
            {
                relativeTo.Columns.Remove(columnX as GridColumn);
            }
        }
        
        public override void AddIndicator(DataManagerScriptedIndicator Indicator, bool addColumns = true)
        {
            var indicatorScriptOutputs = 0;

            if (addColumns)
            {
                // Display indexes start one past the current maximum and increase only for shown
                // outputs: if the maximum is 7 and outputs 0 and 2 are shown, they get 8 and 9.
                indicatorScriptOutputs = GetMaxDisplayIndex() + 1;

                // The second ToggleUpdate in finally undoes this one even when column creation
                // throws; the exception is swallowed, and columns created before it stay.
                ControlHelpers.ToggleUpdate(gridHost.MainGrid);
                try
                {
                    for (var i = 0; i < Indicator.Script.script.Outputs.Count; i++)
                    {
                        if (Indicator.Script.script.Outputs[i].ShowInWatchlist)
                        {
                            string indicatorParameters = Indicator.Script.GetScriptOutputName(i, false, false);

                            CreateIndicatorColumn(i, indicatorParameters, gridHost.MainGrid.PrimaryGrid, Indicator,
                                indicatorScriptOutputs++);
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    ControlHelpers.ToggleUpdate(gridHost.MainGrid);
                }
            }

            try
            {
                var i = 0;
                // i counts only non-null entries, so with 45 of them refreshes happen after the
                // 20th and 40th and the last five get none here.
                foreach (var entry in selectedItems)
                {
                    if (entry == null)
                        continue;

                    WatchlistItemIndicators watchlistItemIndicators = entry.ScriptedIndicators;

                    if (watchlistItemIndicators != null)
                        watchlistItemIndicators.AddIndicator(Indicator);

                    // Do not refresh every single time because it can be too slow.
                    // Refresh every 20th time.
                    if (++i%20 == 0)
                    {
                        Refresh();
                        Update();
                    }
                }

                // Runs once after all items have the indicator, so the view settles on the
                // complete data.
                ScrollToMidpoint();

                UIExtensions.PostMessage(gridHost.WindowHandle, 1041u, IntPtr.Zero, IntPtr.Zero);
            }
            catch
            {
            }
            finally
            {
                // In finally, so column widths are reapplied even if registering the indicator on
                // an item throws.
                ApplyColumnWidth();
            }
        }
        
        /// <summary>
        /// Removes the indicator from each non-null selected item's indicator set, skipping items
        /// without one. Optionally it also removes the indicator's grid columns.
        /// </summary>
        private void AttachIndicator(DataManagerScriptedIndicator Indicator, bool removeColumns = true)
        {
            if (Indicator == null)
                return;

            foreach (WatchlistItem o in selectedItems)
            {
                if (o == null)
                    continue;

                WatchlistItemIndicators watchlistItemIndicators = o.ScriptedIndicators;
                
                if (watchlistItemIndicators == null)
                    continue;

                watchlistItemIndicators.RemoveIndicator(Indicator);
            }

            if (removeColumns)
            {
                RemoveIndicatorColumns(gridHost.MainGrid.PrimaryGrid, Indicator);

                // Widths are reapplied only when columns were actually removed.
                ApplyColumnWidth();
            }

            // This runs whether or not columns were removed, so with removeColumns false the
            // columns stay but the indicator is no longer active.
            gridHost.ActiveIndicators.Remove(Indicator);
        }
        
        /// <summary>
        /// Adds alert column
        /// </summary>
        private GridColumn CreateColumn(string name, GridPanel table, DataManagerAlert alert, int position)
        {
            // Returns null without adding a column, so callers must handle a null result.
            if (table == null)
                return null;

            if (alert == null)
                return null;

            string headerText = name;
            // Only a '(' after the first character splits the name. For "RSI(14)", len is 3: the
            // header is "RSI" when ShowParametersInTitle is false. Otherwise it is "RSI" followed
            // by a decoded string and then "(14)". A name with no '(' or a leading '(' keeps its
            // full text.
            var len = name.IndexOf('(');

            if (len > 0)
            {
                if (alert.ShowParametersInTitle)
                    headerText = name.Substring(0, len) + Resources.DataManager.DecodeString(1, 94397495, 10) + name.Substring(len);
                else
                    headerText = name.Substring(0, len);
            }

            GridColumn gCol = new GridColumn();

            gCol.Name = name;
            gCol.HeaderText = headerText;
            gCol.Visible = true;
            gCol.DisplayIndex = position;
            gCol.ReadOnly = true;

            gCol.AutoSizeMode = ColumnAutoSizeMode.None;

            gCol.Width = 20;
            // The alert itself is the Tag, which RemoveAlertColumns compares against.
            gCol.Tag = alert;
            gCol.Width = 50;

            VisualStyles visualStyles;

            visualStyles = gCol.CellStyles;

            // Every visual state is centred, so the alignment does not shift on hover, selection
            // or read-only display.
            visualStyles.Default.Alignment = Alignment.MiddleCenter;
            visualStyles.Empty.Alignment = Alignment.MiddleCenter;
            visualStyles.MouseOver.Alignment = Alignment.MiddleCenter;
            visualStyles.NotSelectable.Alignment = Alignment.MiddleCenter;
            visualStyles.ReadOnly.Alignment = Alignment.MiddleCenter;
            visualStyles.ReadOnlyMouseOver.Alignment = Alignment.MiddleCenter;
            visualStyles.ReadOnlySelected.Alignment = Alignment.MiddleCenter;
            visualStyles.ReadOnlySelectedMouseOver.Alignment = Alignment.MiddleCenter;
            visualStyles.Selected.Alignment = Alignment.MiddleCenter;
            visualStyles.SelectedMouseOver.Alignment = Alignment.MiddleCenter;

            // The column is already in the table when returned.
            table.Columns.Add(gCol);

            return gCol;
        }

        /// <summary>
        /// Removes alert column from control
        /// </summary>
        private static void RemoveAlertColumns(GridPanel relativeTo, DataManagerAlert Alert)
        {
            if (relativeTo == null)
                return;

            if (Alert == null)
                return;

            List<GridColumn> alertColumns = new List<GridColumn>();

            foreach (var columnX in relativeTo.Columns.OfType<GridColumn>())
            {
                // The as cast gives null for non-alert tags, so those columns never equal the
                // non-null Alert.
                if (columnX.Tag as DataManagerAlert == Alert)
                {
                    alertColumns.Add(columnX as GridColumn);
                }
            }

            // As with indicator columns, removal waits until enumeration of Columns has finished.
            foreach (var columnX in alertColumns)
            {
                relativeTo.Columns.Remove(columnX as GridColumn);
            }
        }

        #endregion Methods
    }
}
