/*
 * Lets the user add a hedging underlying picked from the data feed, opens a futures selection
 * dialog for the strategy's main underlying, builds the suggestion grid's columns from the
 * ColumnId enum and formats the Call and Put cells as prices. Both selection paths check two
 * control flags and end any pending asynchronous invocation before they touch the strategy. When
 * an underlying with the chosen symbol is already in the strategy, it is only marked for hedging
 * and the control is refreshed. Otherwise a new underlying is created, started in real time, added
 * to the strategy and shown by repopulating the underlying list.
 */
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;
using IxroLio.UI.Forms.Securities;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace GammaScalpingControls
{
    internal sealed partial class GammaScalpingPanel
        : AbstractPartControl
    {
        // ---------------------------------------------------------------------
        #region Events
        // ---------------------------------------------------------------------

        /// <summary>
        /// Lets the user pick an underlying from the data feed and adds it
        /// to the strategy as the hedging underlying.
        /// </summary>
        private void AddUnderlyingFromSymbols()
        {
            // Returns before any pending invocation is ended if either flag reads true.
            if (ReadControlFlag(this, 121, 2) || ReadControlFlag(this, 811, 855))
                return;

            // The pending result is collected before a new selection starts, then cleared so it is
            // not ended twice.
            if (gridState.PendingResult != null)
            {
                EndInvoke(gridState.PendingResult);
                gridState.PendingResult = null;
            }

            if (Strategy is null)
                return;

            var dataFeed = DataProvider.DataFeed as IDataFeed;

            if (dataFeed is null)
                return;

            // Only the first selected symbol is used, and any further selections are ignored.
            var symbols = dataFeed.SelectSymbols(SymbolSelectionFlags.UnderlyingsOnly, null, null);

            #region Symbol selection succeeded

            if (symbols is null)
				return;

			if (symbols.Count < 1)
				return;

			if (symbols[0] == null)
				return;

            #endregion

            #region Reuse an underlying that is already in the strategy

			// The first underlying whose symbol equals the selection wins, so a second underlying
			// for the same symbol is never added. This path leaves the trade underlying unchanged.
			foreach (var s in Strategy.Securities)
			{
                if (s is null)
                    continue;

                if (!(s is Underlying))
                    continue;

                if (s.Symbol == null)
					continue;

                if (!s.Symbol.Equals(symbols[0]))
					continue;

                s.UseForHedge = true;
                Calculations.ControlHelpers.RefreshControl(this, 39, 87);

                return;
			}

            #endregion

            // If creation does not yield an Underlying, nothing is added.
            var security = StrategyContext.CreateUnderlying(dataFeed, symbols[0]);

			if (!(security is Underlying))
				return;

			// The strategy and hedge flag are set before real-time data starts and before the
			// security joins the strategy.
			security.Strategy = Strategy;
			security.UseForHedge = true;
			security.StartRealTime(true);

			Strategy.AddSecurity(security);

            // The trade underlying is replaced only when gamma scalping settings exist.
            if (Strategy.GammaScalping != null)
			    Strategy.GammaScalping.TradeUnderlying = security;

			PopulateUnderlyings();
		}

        #endregion

        // ---------------------------------------------------------------------
        #region Main Data Grid
        // ---------------------------------------------------------------------

        /// <summary>
        /// Selects an "Underlying", used to link greeks
        /// on this strategy.
        /// </summary>
        private void ShowFuturesSelector()
        {
            // The context is built before the flag checks, so an early return simply discards it.
            var context = new FuturesSelectionContext();
            context.Owner = this;

            if (ReadControlFlag(this, 726, 685) || ReadControlFlag(this, 90, 38))
                return;

            if (asyncResult != null)
            {
                EndInvoke(asyncResult);
                asyncResult = null;
            }

            if (strategy is null)
                return;

            // The dialog is seeded with the main underlying's symbol, so nothing opens without
            // one.
            if (Strategy.MainUnderlying is null)
                return;

            // Already selected an underlying - open dialog
            context.SelectFuturesForm = new frmSelectFutures(
                Strategy.MainUnderlying.Symbol,
                null,
                true,
                true);

            context.SelectFuturesForm.Show();
            // When the dialog is submitted, the selected futures go to the context's
            // AddSelectedFutures.
            context.SelectFuturesForm.OnSubmit += context.AddSelectedFutures;
        }

        private void BuildGridColumns()
        {
            // Each ColumnId value becomes one read-only, auto-sized, centred column. Its header is
            // the enum name and its tooltip is the enum description.
            var tagsEnumNames = Extensions.GetEnumValues<ColumnId>();
            if (tagsEnumNames is null)
                return;

            var tags = new List<GenericColumnTag>();
            foreach (var tagEn in tagsEnumNames)
            {
                var tag = Extensions.EnumToString(tagEn);
                var desc = Extensions.EnumDescription(tagEn);

                tags.Add(new GenericColumnTag
                {
                    columnID = tagEn,

                    AutoSize = true,

                    Alignment = Alignment.MiddleCenter,

                    HeaderText = tag,

                    ReadOnly = true,

                    Tooltip = desc,
                });
            }

            // Clearing first lets the columns be rebuilt repeatedly without duplicates.
            gridState.SuggestionGrid.PrimaryGrid.Columns.Clear();

            #region Add columns

            var i = 0;
            foreach (var t in tags)
            {
                var gridColumn = Calculations.GetGridColumn(t, 869, '\u034F') as GridColumn;
                // Display indexes follow enum order, starting at 0.
                SetDisplayIndex(gridColumn, i++, '\u03EC', '\u03F1');

                gridState.SuggestionGrid.PrimaryGrid.Columns.Add(gridColumn);
            }

            #endregion
        }

        /// <summary>
        /// The '#' placeholders make trailing decimals optional, so 1.5 with 3 decimals gives "1.5"
        /// and 2.0 gives "2". A decimals value of zero or less rounds to a whole number. The
        /// invariant culture always uses a dot separator.
        /// </summary>
        private static string FormatDecimal(double value, int decimals = 3)
        {
            var format = decimals > 0
                ? "0." + new string('#', decimals)
                : "0";

            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        private void OnGridCellFormatting(object sender, GridGetCellFormattedValueEventArgs e)
        {
            var underlying = Strategy?.MainUnderlying;
            var symbol = underlying == null
                ? null
                : underlying.Symbol;

            // Cells stay unformatted unless the main underlying has a symbol, the cell has a value
            // and the column carries a GenericColumnTag.
            if (symbol == null)
                return;

            if (e?.GridCell?.Value is null)
                return;

            if (!(e.GridCell.GridColumn?.Tag is GenericColumnTag tag))
                return;

            switch ((ColumnId)tag.columnID)
            {
                case ColumnId.Call:
                case ColumnId.Put:
                    var price = e.GridCell.Value.ConvertToDouble();
                    // Infinite or NaN prices show as blank. Other prices use the symbol's own
                    // price formatting.
                    e.FormattedValue = double.IsInfinity(price) || double.IsNaN(price)
                        ? string.Empty
						: Strategy.UserDefinedMainUnderlying.Symbol.GetPriceString(price);
                    break;

                // All other columns keep the grid's default formatting.
                default:
                    break;
            }
        }

        #endregion
    }
}
