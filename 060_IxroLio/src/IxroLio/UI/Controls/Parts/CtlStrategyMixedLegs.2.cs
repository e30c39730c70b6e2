/*
 * Keeps the mixed-legs grid and the current strategy in step: it pushes quotes into a strategy's
 * option legs, zeroes them, and saves or restores which tagged columns are shown and in what
 * order. Both leg helpers look a leg up in the strategy by portfolio, class name, series, strike
 * and expiry, and act only when it is an Option. GetColumnsLayout and SetColumnsLayout work as a
 * pair: the list read from the grid can be fed back to rebuild the same visible columns and order,
 * and SetColumnsLayout also stores that list on the strategy. ApplyHighlightSetting turns
 * price-change highlighting on or off for both column tags and existing cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using calneVo;
using renlaVel;
using galdaLio;
using galdaLio.Options;
using DataFeed;
using beeUI;
using zalneBex;
using galdaLio.Strategies;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        #region Strategy

        #region SetStrategyPrices

#region Helpers

#region Option

        /// <summary>
        /// Does nothing without a strategy or when the matched leg is not an Option, so stock or
        /// missing legs keep their prices.
        /// </summary>
        void SetLegPrices(string aPortfolio, OptionSeries aSeries, double aStrike, DateTime expiry, string aClassName, double? bid, double? ask, double? last)
        {
            Security s;

            if (strategy == null)
            {
                return;
            }

            s = strategy.Security( aPortfolio, aClassName, aSeries, aStrike, expiry);

            if (!(s is Option))
            {
                return;
            }

            s.SetPrices(bid, ask, last);
        }

#endregion

#region Security

        /// <summary>
        /// Same lookup as SetLegPrices; the leg is zeroed with a false argument only if it is an
        /// Option.
        /// </summary>
        void ZeroLegOption(string aPortfolio, OptionSeries aSeries, double aStrike, DateTime expiry, string aClassName)
        {
            Security s;

            if (strategy == null)
            {
                return;
            }

            s = strategy.Security(aPortfolio, aClassName, aSeries, aStrike, expiry);

            if (!(s is Option))
            {
                return;
            }

            (s as Option).Zero(false);
        }

#endregion

#endregion

#endregion

#endregion

        /// <summary>
        /// The sorted dictionary orders visible tagged columns by DisplayIndex, so the list is the
        /// on-screen order; two visible tagged columns sharing a DisplayIndex make Add throw.
        /// </summary>
        public List<Security.Properties> GetColumnsLayout()
        {
            SortedDictionary<int, Security.Properties> aDictionary = new SortedDictionary<int, Security.Properties>();

            foreach (GridColumn aCol in grid.PrimaryGrid.Columns)
            {
                if (!aCol.Visible)
                {
                    continue;
                }

                GenericColumnTag aTag = aCol.Tag as GenericColumnTag;

                if (aTag == null || aTag.columnID == null)
                {
                    continue;
                }

                Security.Properties anID = (Security.Properties)aTag.columnID;
                aDictionary.Add(aCol.DisplayIndex, anID);
            }

            return aDictionary.Values.ToList();
        }

        public void SetColumnsLayout(List<Security.Properties> layout)
        {
            // Counts untagged columns first, so layout columns are numbered after them; e.g. two
            // untagged columns and layout [A, B] give A index 2 and B index 3.
            int

                aDisplayIndex = 0;

            if (layout == null)
            {
                return;
            }

            // Every tagged column is hidden first; only those named in the layout are shown again
            // below.
            foreach (GridColumn aCol in grid.PrimaryGrid.Columns)
            {
                GenericColumnTag aTag = aCol.Tag as GenericColumnTag;

                if (aTag == null || aTag.columnID == null)
                {
                    aDisplayIndex++;
                    continue;
                }

                aCol.Visible = false;
            }

            foreach (var aColID in layout)
            {
                // Columns are matched by the string form of their column ID; an ID with no
                // matching column is skipped.
                GridElement col = grid.PrimaryGrid.Columns.Cast<GridColumn>().FirstOrDefault(x =>
                x.Tag is GenericColumnTag && (x.Tag as GenericColumnTag).columnID != null &&
                (x.Tag as GenericColumnTag).columnID.ToString() == aColID.ToString());

                // The three implied-volatility columns stay hidden unless the user has the
                // ImpliedVolatility permission.
                if (col is GridColumn &&
                    (UserPermissionsManager.HasPermission(UserPermissions.ImpliedVolatility) ||
                     (aColID != Security.Properties.ImpliedVolatility &&
                      aColID != Security.Properties.ImpliedVolatilityBid &&
                      aColID != Security.Properties.ImpliedVolatilityAsk)))
                {
                    col.Visible = true;
                    
                    (col as GridColumn).DisplayIndex = aDisplayIndex++;

                }
            }

            // Hidden columns take the indices after all shown ones, keeping every index in use
            // distinct.
            foreach (GridColumn aCol in grid.PrimaryGrid.Columns)
            {
                if (!aCol.Visible)
                {
                    aCol.DisplayIndex = aDisplayIndex++;
                }
            }

            m_autoSize = true;

            // The grid is still laid out without a strategy; only saving the layout needs one.
            if (strategy != null)
            {
                strategy.MixedViewColumns = layout;
            }
        }

        /// <summary>
        /// Unlike the other overload, this one does nothing at all when there is no strategy.
        /// </summary>
        public void SetColumnsLayout(List<int> layout)
        {
            if (layout != null && strategy != null)
            {
                List<Security.Properties> aList;
                aList = new List<Security.Properties>();
                foreach (int i in layout)
                {
                    aList.Add((Security.Properties)i);
                }

                SetColumnsLayout(aList);
            }
        }

        private void ApplyHighlightSetting(bool enable)
        {
            // Stored on the serialization helper as well as applied to the grid.
            serializationHelper.EnableHighlight = enable;

            foreach (GridColumn aCol in grid.PrimaryGrid.Columns)
            {
                GenericColumnTag aTag = aCol.Tag as GenericColumnTag;

                if (aTag == null)
                {
                    continue;
                }

                // Column tags are updated too, not only existing cells, for every column whose
                // cell type is PriceGridCell.
                if (aTag.CellType == typeof(PriceGridCell))
                {
                    aTag.PriceGridCellEnableHighlight = enable;
                }
            }

            // Non-GridRow elements in Rows are skipped; only PriceGridCell cells are changed.
            foreach (GridElement anItem in grid.PrimaryGrid.Rows)
            {
                GridRow aRow = anItem as GridRow;

                if (aRow == null)
                {
                    continue;
                }

                foreach (GridCell aCell in aRow.Cells)
                {
                    PriceGridCell aPriceCell = aCell as PriceGridCell;

                    if (aPriceCell != null)
                    {
                        aPriceCell.EnableHighlight = enable;
                    }
                }
            }
        }
    }
}
