/*
 * Event handlers for the option chain grid control. Grid refreshes and refresh requests re-apply
 * the chain layout. An item action opens the window returned by CreateDOM for the option behind
 * the selected row and sort column. Menu clicks switch filters or the default layout, and a layout
 * file sets which columns show and in what order. Most handlers end by raising FireOnLayoutChanged
 * or FireOnFiltersChanged, and they share visibleColumns, hiddenColumns and columnMap with the
 * rest of the partial class.
 */
using calneVo;
using galdaLio.Options;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using galdaLio.Underlyings;
using DataFeed;

namespace IxroLio.Chain.Controls
{
    public partial class ctlChain
    {

        /// <summary>
        /// ApplyChainLayout runs only when HasHiddenChainColumn is false. Afterwards every visible
        /// tagged column whose ID is in visibleColumns is hidden, and columns outside that set keep
        /// their current visibility.
        /// </summary>
        private void HandleGridRefresh(object c, EventArgs e)
        {
            ResetCachedRow();
            if (!HasHiddenChainColumn())
            {
                ApplyChainLayout();
            }

            foreach (GridColumn gridColumn in superGrid.PrimaryGrid.Columns)
            {
                if (gridColumn is GridColumn)
                {
                    if (!gridColumn.Visible)
                    {
                        continue;
                    }

                    // Columns without a GenericColumnTag are left untouched.
                    var tag = gridColumn.Tag as GenericColumnTag;
                    if (tag != null)
                    {
                        var columnID = (ChainColumns)tag.columnID;

                        if (!visibleColumns.Contains(columnID))
                        {
                            continue;
                        }

                        gridColumn.Visible = false;
                    }
                }
            }

            FireOnLayoutChanged();
        }

        private void HandleRefreshRequest(object c, EventArgs e)
        {
            ResetCachedRow();
            // When both visible and hidden chain columns already exist, the handler stops after
            // resetting the cached row and raises no layout event.
            if (HasVisibleChainColumn() && HasHiddenChainColumn())
            {
                return;
            }

            ApplyChainLayout();
            FireOnLayoutChanged();
        }

        private void HandleItemAction(object c, EventArgs e)
        {
            // In Comparison mode the action only raises the finalize request and opens no window.
            if (controlMode == ChainControlMode.Comparison)
            {
                FireOnFinalizeRealMarketRequest();
                return;
            }

            if (underlying == null)
            {
                return;
            }

            // The row and sort column are read before ResetCachedRow runs.
            var row = selectedRow;
            var column = planner.SortColumn as GridColumn;
            ResetCachedRow();

            if (row == null || column == null)
            {
                return;
            }

            // The row Tag holds a pair of options. Item1 is used when the column ID is in
            // visibleColumns and Item2 when it is in hiddenColumns. An ID in both sets takes Item2
            // because it is assigned second, and an ID in neither leaves newOption null, so the
            // method returns.
            var options = row.Tag as Tuple<Option, Option>;
            if (options == null || options.Item1 == null || options.Item2 == null)
            {
                return;
            }

            var tag = column.Tag as GenericColumnTag;
            if (tag == null)
            {
                return;
            }

            var columnID = (ChainColumns)tag.columnID;
            object newOption = null;

            if (visibleColumns.Contains(columnID))
            {
                // With no addOptionHandler set, newOption stays null and nothing opens.
                newOption = addOptionHandler?.Invoke(underlying, options.Item1.Symbol?.TradingClass, options.Item1.Series, options.Item1.Strike, options.Item1.ExpiryDate);
            }

            if (hiddenColumns.Contains(columnID))
            {
                newOption = addOptionHandler?.Invoke(underlying, options.Item2.Symbol?.TradingClass, options.Item2.Series, options.Item2.Strike, options.Item2.ExpiryDate);
            }

            var option = newOption as Option;
            if (option == null)
            {
                return;
            }

            var dom = option.CreateDOM(FormStartPosition.WindowsDefaultLocation);
            if (dom == null)
            {
                return;
            }

            // The micro chart symbol is set only when the option has an underlying; the border
            // color and order-manager callback are always assigned before showing.
            if (option.Underlying != null)
            {
                dom.SetMicroChartSymbol(option.Underlying.Symbol);
            }

            dom.BorderColor = option.LegColor;
            dom.OnOpenOrderManager = DelegateCache.Instance.ResetSettings;
            dom.Show();
            dom.BringToFront();
        }

        private void OnCustomExpiriesClicked(object c, EventArgs e)
        {
            CustomFilterExpiries();
        }


        private void OnCustomStrikesClicked(object c, EventArgs e)
        {
            CustomFilterStrikes();
        }
        private void OnDefaultFiltersClicked(object c, EventArgs e)
        {
            // Filters are reset before the event is raised, so listeners see the default filters.
            SetDefaultFilters();

            FireOnFiltersChanged();
        }

        private void OnChainLayoutClicked(object c, EventArgs e)
        {
            // Each layout handler only stores the chosen layout in DefaultLayout and raises the
            // layout event; none of them changes the grid itself.
            DefaultLayout = ChainInitialLayout.CHAIN;

            FireOnLayoutChanged();
        }        
        private void OnComparisonLayoutClicked(object c, EventArgs e)
        {
            DefaultLayout = ChainInitialLayout.COMPARISON;

            FireOnLayoutChanged();
        }

        private void OnExtendedChainLayoutClicked(object c, EventArgs e)
        {
            DefaultLayout = ChainInitialLayout.EXTENDED_CHAIN;

            FireOnLayoutChanged();
        }

        private void OnExtendedComparisonLayoutClicked(object c, EventArgs e)
        {
            DefaultLayout = ChainInitialLayout.EXTENDED_COMPARISON;

            FireOnLayoutChanged();
        }

        private void OnVolumeLayoutClicked(object c, EventArgs e)
        {
            DefaultLayout = ChainInitialLayout.VOLUME;

            FireOnLayoutChanged();
        }
        private void LoadColumnLayout(object c, EventArgs e)
        {
            string loadFileName = Global.ShowOpenDialog("Load layout", Global.layoutFolder, ".layout");
            if (string.IsNullOrWhiteSpace(loadFileName))
            {
                return;
            }

            // The file is first read as a list of ChainColumns. If that yields null, it is read
            // again as a list of integers, each cast to ChainColumns.
            List<ChainColumns> gridColumnsLoaded = LoadSave.LoadFromFile<List<ChainColumns>>(loadFileName);
            if (gridColumnsLoaded == null)
            {
                object lastVisibleColumnsLoaded = LoadSave.LoadFromFile<List<int>>(loadFileName);

                if (!(lastVisibleColumnsLoaded is List<int>))
                {
                    return;
                }

                gridColumnsLoaded = new List<ChainColumns>();

                foreach (var item in (lastVisibleColumnsLoaded as List<int>))
                {
                    try
                    {
                        gridColumnsLoaded.Add((ChainColumns)item);
                    }
                    catch { }
                }

                // If the integer list produces no entries, the grid is left unchanged.
                if (gridColumnsLoaded.Count < 1)
                {
                    return;
                }
            }

            // displayIndex first counts the untagged columns, so loaded columns are numbered after
            // them.
            int displayIndex = 0;

            // hide all known columns, untagged columns keep the first positions
            foreach (GridColumn gridColumn in superGrid.PrimaryGrid.Columns)
            {
                var tag = gridColumn.Tag as GenericColumnTag;
                if (tag != null)
                {
                    // A tagged column with a null ID is neither hidden nor counted.
                    if (tag.columnID == null)
                    {
                        continue;
                    }

                    gridColumn.Visible = false;
                }
                else
                {
                    displayIndex++;
                }
            }

            // IDs are applied in file order. With two untagged columns and a file listing Strike
            // then Bid, Strike gets index 2 and Bid gets 3; IDs missing from columnMap are
            // skipped.
            foreach (var colID in gridColumnsLoaded)
            {
                if (columnMap.ContainsKey(colID))
                {
                    var column = columnMap[colID];
                    if (column is GridColumn)
                    {
                        column.Visible = true;
                        column.DisplayIndex = displayIndex++;
                    }
                }
            }

            // Every column still hidden, tagged or not, is numbered after the loaded ones,
            // continuing from the next free index.
            foreach(GridColumn gridColumn in superGrid.PrimaryGrid.Columns)
            {
                if (gridColumn.Visible)
                {
                    continue;
                }

                gridColumn.DisplayIndex = displayIndex++;
            }

            // A full redraw is flagged before listeners are told the layout changed.
            m_fullRedrawRequired = true;
            FireOnLayoutChanged();
        }
    }
}
