/*
 * Turns text dropped on the strategy legs control into new option legs. Each dropped line holds an
 * underlying key and an option identifier separated by '§'. HandleDrop finds the chain element for
 * each line and calls AddOptionToStrategy for any option the strategy doesn't yet hold.
 * AddOptionToStrategy builds a Black-Scholes call or put priced off the underlying's feed and
 * attaches it to that underlying. GetSelectedUnderlying maps the active grid row to an underlying,
 * and RefreshLegend repaints the legend panel.
 */
using System;

using System.Windows.Forms;

using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;
using elbeRen;

using DevComponents.DotNetBar.SuperGrid;


namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        private void HandleDrop(object sender, DragEventArgs dragEvents)
        {
            // Drops are ignored while grid editing is allowed.
            if (allowGridEdits)
                return;

            if (strategy == null)
                return;

            string strFormat = dragEvents.Data.GetData(typeof(System.String)) as string;
            if (string.IsNullOrEmpty(strFormat))
                return;

            bool fReeval = false;

            string[] lines = strFormat.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length < 1)
                return;

            foreach (string line in lines)
            {
                // Empty fields are dropped, so "ES§ABC" gives ["ES","ABC"], while "§ABC" gives one
                // field and the line is skipped; any fields after the second are ignored.
                string[] pair = line.Split(new char[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
                if (pair.Length < 2)
                    continue;

                string key = pair[0];
                string data = pair[1];

                galdaLio.Underlyings.Underlying underlying = strategy.FindUnderlying(key);

                if (underlying == null || underlying.OptionsChain == null)
                    continue;

                // This version's chain (038 OptionChain) has no lookup by guid and keeps its elements by the option's
                // symbol identifier: the line's second field is looked up as that identifier.
                object element = underlying.OptionsChain.GetBySymbolID(data);

                if (!(element is DataFeed.OptionChainElement))
                    continue;

                // An option already in the strategy is skipped, so a repeated drop neither
                // duplicates it nor marks it as manually added.
                if (strategy.FindOption(key, (DataFeed.OptionChainElement)element) is galdaLio.Options.Option)
                    continue;

                galdaLio.Options.Option security = AddOptionToStrategy(key, (DataFeed.OptionChainElement)element);

                // AddOptionToStrategy returns null when it can't build the option, and only a real
                // option sets the flag.
                if (security != null)
                {
                    security.ManuallyAdded = true;
                    fReeval = true;
                }
            }

            // Changed is set once after the loop, and only if at least one option was added.
            if (fReeval)
                strategy.Changed = true;
        }

        public galdaLio.Options.Option AddOptionToStrategy(string underlyingIdentifier, DataFeed.OptionChainElement elem)
        {
            if (strategy == null)
                return null;

            if (string.IsNullOrEmpty(underlyingIdentifier) || elem == null)
                return null;

            if (elem.Symbol == null)
                return null;

            galdaLio.Options.Option opt = strategy.FindOption(underlyingIdentifier, elem);

            // An existing match is returned instead of creating a duplicate.
            if (opt != null)
                return opt;

            galdaLio.Underlyings.Underlying sec = strategy.FindUnderlying(underlyingIdentifier);

            if (sec == null)
                return null;

            // Any series other than CALL produces a put.
            opt = elem.Series == DataFeed.OptionSeries.CALL
                    ? new OptionBlackScholesCall(sec.DataFeed, elem.Symbol)
                    : new OptionBlackScholesPut(sec.DataFeed, elem.Symbol);

            // The underlying's order settings are copied (CopyFrom). Deposit and order type are then
            // assigned directly, so they match the underlying whatever the copy holds.
            opt.Symbol.BrokerOrderParameters.CopyFrom(sec.Symbol.BrokerOrderParameters);
            opt.Symbol.BrokerOrderParameters.Deposit = sec.Symbol.BrokerOrderParameters.Deposit;

            opt.Symbol.BrokerOrderParameters.OrderTypeIndex = sec.Symbol.BrokerOrderParameters.OrderTypeIndex;
            opt.Strike = elem.Strike;

            opt.ExpiryDate = elem.Expiry;

            opt.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
            // Rate and volatility start at fixed defaults.
            opt.Volatility = 20;

            // AddOption takes opt by ref, so it may replace the reference that is returned.
            opt.StartRealTime(true);

            sec.AddOption(ref opt);

            return opt;
        }

        public galdaLio.Underlyings.Underlying GetSelectedUnderlying()
        {
            // The active row may be null or not a GridRow, and either case yields null.
            var selectedRow = grid.PrimaryGrid.ActiveRow as DevComponents.DotNetBar.SuperGrid.GridRow;

            if (selectedRow == null)
                return null;

            // An option row or future row maps to its own underlying. A row tagged with an
            // underlying returns that underlying. Any other tag gives null.
            var opt = selectedRow.Tag as Option;
            if (opt != null && opt.Underlying != null)
                return opt.Underlying;

            var fut = selectedRow.Tag as UnderlyingFuture;
            if (fut != null && fut.Underlying != null)
                return fut.Underlying;

            Underlying und = selectedRow.Tag as Underlying;
            if (und is Underlying)
                return und;

            return null;
        }

        private void RefreshLegend(object sender, EventArgs e)
        {
            // Passing false repaints the panel without invalidating its child controls.
            pnlLegend.Invalidate(false);
        }
    }
}
