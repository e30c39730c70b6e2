/*
 * Lets the user pick futures for the strategy and sets up the grid that shows them.
 * OpenFuturesSelector and InitializeUnderlying both end any pending asynchronous invoke held on
 * the control before asking the user anything. InitializeUnderlying either flags an existing
 * futures security for hedging or creates, starts and registers a new underlying. BuildGridColumns
 * makes one read-only column per GridColumnId value, and FormatCellValue shows Call and Put cells
 * as prices of the strategy's main underlying.
 */
using galdaLio;
using System;
using System.Linq;
using IxroLio.Payoff;
using System.Collections.Generic;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using beeUI;
using DevComponents.Editors;
using IxroLio.Chain;
using zalneBex;
using elbeRen;
using DataFeed;
using calneVo;
using IxroLio.UI;
using IxroLio.UI.Forms.Securities;
using DevComponents.DotNetBar.Metro;
using IxroLio.GammaScalping.Resources;
using IxroLio.GammaScalping.Properties;
using System.Globalization;
using DevComponents.DotNetBar;
using System.ComponentModel.DataAnnotations;
using System.Collections;

namespace GammaScalping.Views
{
    internal sealed partial class FuturesPartControl : AbstractPartControl
    {
        private void OpenFuturesSelector()
        {
            FuturesSelectionHandler handler = new FuturesSelectionHandler();
            handler.Owner = this;

            if (IsDisposed || Disposing)
                return;

            // A previous selector invoke is ended and cleared before another form opens, so a
            // stale one is not left in viewState.
            if (viewState.SelectorInvoke != null)
            {
                EndInvoke(viewState.SelectorInvoke);
                viewState.SelectorInvoke = null;
            }

            // Without a user-defined main underlying no form opens; its symbol seeds the selector,
            // and a submit reaches handler.OnSelectionChanged.
            if (Strategy != null && Strategy.UserDefinedMainUnderlying != null)
            {
                handler.SelectFuturesForm = new frmSelectFutures(((Security)Strategy.UserDefinedMainUnderlying).Symbol, null, true, true);
                handler.SelectFuturesForm.Show();
                handler.SelectFuturesForm.OnSubmit += handler.OnSelectionChanged;
            }
        }

        private void InitializeUnderlying()
        {
            if (IsDisposed || Disposing)
                return;

            if (pendingInvoke != null)
            {
                EndInvoke(pendingInvoke);
                pendingInvoke = null;
            }

            if (Strategy == null) return;

            IDataFeed feed = DataFeedHelper.SelectDataFeed("Source of Underlying and Hedge:");

            if (feed == null) return;

            // Only the first returned symbol is used; a null or empty list, or a null first entry,
            // ends the call with no change.
            List<SymbolSelection> symbols = feed.SelectSymbols(SymbolSelectionFlags.Futures, null, null);

            if (symbols == null || symbols.Count < 1 || symbols[0] == null) return;

            // If a futures security with the chosen symbol (compared with ==) is already in the
            // strategy, it is only flagged for hedging and settings-changed is raised; no
            // underlying is created, TradeUnderlying is left as is and the list is not refreshed.
            foreach (Security sec in Strategy.Securities)
            {
                if (sec == null)
                    continue;

                if (!sec.IsFutures)
                    continue;

                if (sec.Symbol == null)
                    continue;

                if (sec.Symbol == symbols[0])
                {
                    sec.UseForHedge = true;
                    OnSettingsChanged();
                    return;
                }
            }

            Underlying asset = StrategyContext.CreateUnderlying(feed, symbols[0]);

            if (asset == null) return;

            // The asset is linked to the strategy and marked for hedging before real-time data
            // starts and before it is added to the strategy.
            asset.Strategy = Strategy;
            asset.UseForHedge = true;
            asset.StartRealTime(true);

            Strategy.AddSecurity(asset);

            // It also becomes the gamma scalping trade underlying when that part exists.
            if (Strategy.GammaScalping != null)
                Strategy.GammaScalping.TradeUnderlying = asset;

            RefreshUnderlyings();
        }

        static string FormatNumber(double value, int decimals = 3) => value.ToString(decimals <= 0 ? ToStringPercentConstantFormatter.InstanceFor(3) : ToStringPercentConstantFormatter.InstanceFor(2) + new string('#', decimals), CultureInfo.InvariantCulture);

        private void BuildGridColumns()
        {
            // Each GridColumnId value yields one right-aligned, auto-sized, read-only column whose
            // header is the enum name and whose tooltip is its description.
            if (calneVo.Extensions.GetEnumValues<GridColumnId>() is IEnumerable<GridColumnId> columnIds)
            {
                List<GenericColumnTag> tags = new List<GenericColumnTag>();

                foreach (GridColumnId columnId in columnIds)
                {
                    IEnumerable<char> name = columnId.EnumToString();
                    object description = columnId.EnumDescription();

                    beeUI.GenericColumnTag tag = new beeUI.GenericColumnTag()
                    {
                        columnID = (object)columnId,
                        AutoSize = true,
                        Alignment = Alignment.MiddleRight,
                        HeaderText = name as string,
                        ReadOnly = true,
                        Tooltip = (string)(object)description
                    };

                    tags.Add(tag);
                }

                // Existing columns are cleared first, so a rebuild does not duplicate them;
                // columns are then added in enum order with VisibleIndex 0, 1, 2 and so on.
                viewState.PrimaryGrid.PrimaryGrid.Columns.Clear();

                int index = 0;

                foreach (GenericColumnTag columnTag in tags)
                {
                    object column = (GridColumn)columnTag;
                    (column as GridColumn).VisibleIndex = index++;

                    viewState.PrimaryGrid.PrimaryGrid.Columns.Add(column as GridColumn);
                }
            }
        }

        /// <summary>
        /// Grid formatting handler; with no main underlying symbol, no cell column or no column
        /// tag, the default text stays.
        /// </summary>
        private void FormatCellValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            SymbolSelection symbol = (Strategy?.UserDefinedMainUnderlying as Security)?.Symbol;
            if (symbol == null)
                return;

            if (e == null)
                return;

            GridCell cell = (e as GridCellEventArgs)?.GridCell;

            object valCol = cell?.GridColumn;
            if (valCol == null)
                return;

            GenericColumnTag columnTag = (e as GridCellEventArgs)?.GridCell?.GridColumn?.Tag as GenericColumnTag;
            if (columnTag == null)
                return;

            switch ((GridColumnId)columnTag.columnID)
            {
                case GridColumnId.Call:
                case GridColumnId.Put:
                    {
                        var val = (e as GridCellEventArgs).GridCell.Value.ConvertToDouble();
                        // A NaN or infinite value shows blank; any other value is formatted by the
                        // main underlying symbol's price format.
                        e.FormattedValue = double.IsInfinity(val) || double.IsNaN(val) ? string.Empty : ((Security)Strategy.UserDefinedMainUnderlying).Symbol.GetPriceString(val);
                        return;
                    }
                // Other columns keep their default text.
                default:
                    return;
            }
        }
    }
}
