/*
 * Converts a dictionary of open positions keyed by symbol into ImportPosition entries for one
 * underlying and hands them to ImportContext.Import on the control's thread. Each non-empty
 * position whose account string equals the underlying's is matched, in order, against the
 * underlying itself, then the datafeed's futures chain, then the underlying's option chain, and
 * the first match adds one entry to context.positions. Positions that match none of the three are
 * dropped without an entry. The callback receives ImportStage.None when validation fails and
 * ImportStage.Cancelled if the panel was disposed during the scan; otherwise Import takes over.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using beeUI;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio.Options;
using zalneBex;
using DataFeed;
using IxroLio.Strategy.Classes;
using IxroLio.Strategy.Forms.Securities;
using IxroLio.Strategy.Forms.Settings;
using IxroLio.Strategy.Forms.Strategy;
using IxroLio.Strategy.Resources;
using IxroLio.Strategy.Resources.Forms;
using IxroLio.UI;

namespace StrategyPanels
{
    internal sealed partial class StrategyPanel : AbstractPartControl {

        #region Events handlers

        private void ImportPositions(bool keepevent, IDataFeed datafeed, Underlying underlying, ConcurrentDictionary<SymbolSelection, OpenPosition> dictPositionPerFuture, Action<ImportStage> delegateAction)
		{
            // The context carries the callback, owning panel and underlying so that Import can
            // finish the work after this scan returns.
            var context = new ImportContext();
            context.callback = delegateAction;
            context.Owner = this;
            context.underlying = underlying;

            // Validation needs at least one position, an underlying, and a non-null resolved
            // symbol for that underlying; later lines dereference that symbol without further
            // checks.
            if (dictPositionPerFuture == null || dictPositionPerFuture.Count < 1 || context.underlying == null
                || ImportPosition.ResolveSymbol<Security>(context.underlying, 561, 622) == null)
            {
                IxroLio.Strategy.Properties.Resources.ShowTaskForm<string, IWin32Window, string>(ctlGeneral.GetLocalizedText10(), ctlGeneral.GetLocalizedText09(), false, null, 961, '\u03a7');
                ExposureGridControl.LogDebug<object, Logger>(ctlGeneral.GetIcebergLogger('\u02b3', 728), PriceFilterDialog.DecodeString(null, 652988304, 3, 2), '\u009a', '\u00c2');

                // Every early return still calls the callback so that the caller is never left
                // waiting on a stage.
                if (delegateAction != null)
                    delegateAction.Invoke(ImportStage.None);
                return;
            }

            // The reference account comes from the underlying's own broker parameters first, and
            // from its datafeed only when that gives null or empty. Every leg is compared against
            // this value.
            string accountString = string.Empty;
            if (ImportPosition.ResolveSymbol<Security>(context.underlying, 631, 552).BrokerOrderParameters != null)
                accountString = FrmAddOTCVanilla.GetAccountString<BrokerOrderParameters>(ImportPosition.ResolveSymbol<Security>(context.underlying, 979, 908).BrokerOrderParameters, 226, 164);

            if (string.IsNullOrEmpty(accountString) && FrmFutureOptionWarning.GetDataFeed<Security>(context.underlying, 633, 561) != null)
                accountString = FrmFutureOptionWarning.GetDataFeed<Security>(context.underlying, 713, 641).GetAccountString(ImportPosition.ResolveSymbol<Security>(context.underlying, 1, 94).BrokerOrderParameters);

            // The option chain elements are the candidates for the third matching step below.
            var positions = SecurityBasketControl.GetOptionChain<Underlying>(context.underlying, 522, '\u0251').GetElementsAsList();

            var y = new List<SymbolSelection>();

            StrategySummaryControl.PumpMessages(8, '_');
            // The futures chain is copied into y only when it is a list of SymbolSelection; a null
            // result fails the is test, so y stays empty and no future can match.
            var v = datafeed.GetFuturesChain(ImportPosition.ResolveSymbol<Security>(context.underlying, 247, 168), false);

            if (v is IList<SymbolSelection>)
                y.AddRange(v);

            // The is test on the next line is false for null as well as for any other collection
            // type, so a missing option chain ends the import with ImportStage.None after
            // hasPending has been cleared.
            context.hasPending = false;
            if (!(positions is List<OptionChainElement>))
            {
                if (delegateAction != null)
                    delegateAction.Invoke(ImportStage.None);
                return;
            }

            context.positions = new List<ImportPosition>();

            var n = 0;

            // m is the total used for progress. n counts every entry, including skipped ones, so n
            // reaches m only when the last entry is processed.
            var m = dictPositionPerFuture.Count;
            // frm may be null, so every use of the progress form below is guarded.
            frmProgress frm = IxroLio.Strategy.Resources.Forms.frmEnterWhatIfVolatilityMessage.CreateProgressForm<Action, string>(ctlGeneral.GetLocalizedText10(), false, null, 43, '7');

            if (frm != null)
            {
                StrategySettingsPanel2.NotifyProgressSetup(frm, m, 815, 779);
                ExposureGridControl.ShowProgress(frm, 425, 406);
                ctlStrategyLegs.SetProgressStayOnTop(frm, 76, 80);
            }

            foreach (var pos in dictPositionPerFuture)
            {
                n++;

                var symbol = pos.Key;
                var position = pos.Value;

                if (symbol == null)
                    continue;

                if (position == null)
                    continue;

                // double.Epsilon is the smallest positive double, so this skips only a quantity of
                // exactly zero (or negative zero); a quantity such as 0.0001 is still imported.
                if (Math.Abs(position.Quantity) < double.Epsilon)
                    continue;

                var brokerLeg = symbol.BrokerOrderParameters != null
                    ? FrmAddOTCVanilla.GetAccountString<BrokerOrderParameters>(symbol.BrokerOrderParameters, 815, 873)
                    : string.Empty;

                // When the leg has no account string of its own, it is taken from the leg's
                // datafeed. If broker parameters exist, the value is also written back into them,
                // so the symbol object is changed for later readers.
                if (string.IsNullOrEmpty(brokerLeg))
                {
                    var legDatafeed = frmPendingOrdersWarning.FindDataFeed<SymbolSelection>(symbol, 412, 458);
                    if (legDatafeed != null)
                    {
                        brokerLeg = legDatafeed.GetAccountString(symbol.BrokerOrderParameters);
                        if (symbol.BrokerOrderParameters != null)
                            PriceFilterDialog.SetAccountString<string, BrokerOrderParameters>(symbol.BrokerOrderParameters, brokerLeg, '\u0357', 779);
                    }
                }

                // A leg booked to a different account is logged with both account strings and
                // skipped. Two empty strings compare equal, so a leg passes when neither side has
                // an account.
                if (brokerLeg != accountString)
                {
                    StrategySettingsPanel3.LogDebug<Logger, string>(ctlGeneral.GetIcebergLogger('\u02cc', 679), StrategySettingsPanel.DecodeString(1232473115, 0, typeof(IxroLio.Strategy.Controls.ctlStrategy.ResultHolder), null), new object[] { accountString, brokerLeg, symbol.Identifier, symbol.Name, position.Quantity.ToString(ctlStrategy.GetCultureFromKey('\u022b', '\u025e')), position.AveragePrice.ToString(ctlStrategy.GetCultureFromKey('\u0234', '\u0241')) }, 841, '\u037b');
                    continue;
                }

                StrategySettingsPanel3.LogDebug<Logger, string>(ctlGeneral.GetIcebergLogger('\u02cf', 676), ctlStrategySettingsCurrencySimple.DecodeString(5, '\u0095', 9663532), new object[] { symbol.Identifier, symbol.Name, position.Quantity.ToString(ctlStrategy.GetCultureFromKey('\u0120', '\u0155')), position.AveragePrice.ToString(ctlStrategy.GetCultureFromKey('\u02e3', '\u0296')) }, 351, '\u016d');

                var found = false;
                // A position in the underlying itself becomes an entry with Security set and no
                // future or chain element. Its continue bypasses the futures and options search
                // and the progress update at the end of the loop body.
                if (ctlStrategy.CompareSymbolSelections<SymbolSelection, SymbolSelection>(symbol, ImportPosition.ResolveSymbol<Security>(context.underlying, 239, 176), 547, 521) == 0)
                {
                    var elem = new ImportPosition()
                    {
                        Datafeed = datafeed,
                        ChainElement = null,
                        Position = position,
                        Security = context.underlying,
                        Future = null
                    };

                    context.positions.Add(elem);
                    StrategySettingsPanel3.LogDebug<Logger, string>(ctlGeneral.GetIcebergLogger('\u031e', 885), FrmAccountMismatch.DecodeString(997734960, 4L, 15, 4), new object[] { symbol.Identifier, symbol.Name, position.Quantity.ToString(ctlStrategy.GetCultureFromKey('\u03b9', '\u03cc')), position.AveragePrice.ToString(ctlStrategy.GetCultureFromKey('\u01d6', '\u01a3')) }, 534, '\u0224');
                    continue;
                }

                // Futures are matched with CompareSymbolSelections, and the break keeps the first
                // match only, so each position yields at most one future entry.
                foreach (var fut in y)
                {
                    if (fut == null)
                        continue;

                    if (ctlStrategy.CompareSymbolSelections<SymbolSelection, SymbolSelection>(fut, symbol, 496, 474) != 0)
                        continue;

                    var leg = new ImportPosition()
                    {
                        Datafeed = datafeed,
                        ChainElement = null,
                        Position = position,
                        Security = null,
                        Future = fut
                    };

                    // The position's broker parameters overwrite those on the future object taken
                    // from the datafeed's chain.
                    if (position.BrokerParameters != null)
                        leg.Future.BrokerOrderParameters = position.BrokerParameters;

                    context.positions.Add(leg);

                    ctlGeneral.GetIcebergLogger('\u0017', 124).DebugFormat(PriceFilterDialog.DecodeString(null, 652987943, 4, 6), new object[] { symbol.Identifier, symbol.Name, position.Quantity.ToString(ctlStrategy.GetCultureFromKey('\u03ff', '\u038a')), position.AveragePrice.ToString(CultureInfo.InvariantCulture) });

                    found = true;
                    break;
                }

                // The option chain is searched only when no future matched. It uses the symbol's
                // CompareForRealtime rather than CompareSymbolSelections.
                if (!found)
                {
                    foreach (var chain in positions)
                    {
                        if (chain == null)
                            continue;

                        if (chain.Symbol == null)
                            continue;

                        if (chain.Symbol.CompareForRealtime(symbol) != 0)
                            continue;

                        // The option security is resolved from the chain element's trading class,
                        // series, strike and expiry. The chain element itself is also kept on the
                        // entry.
                        var w = Strategy.FindOption(context.underlying, chain.TradingClass,
                            chain.Series,
                            chain.Strike, chain.Expiry);

                        var leg = new ImportPosition()
                        {
                            Datafeed = datafeed,
                            ChainElement = chain,
                            Position = position,
                            Security = w,
                            Future = null
                        };

                        context.positions.Add(leg);

                        Logger.Iceberg.DebugFormat(ctlStrategySettingsCurrencySimple.DecodeString(0, '\u00c8', 9663888), new object[] { symbol.Identifier, symbol.Name, position.Quantity.ToString(CultureInfo.InvariantCulture), position.AveragePrice.ToString(CultureInfo.InvariantCulture) });

                        break;
                    }
                }

                // This is reached only by entries that fall through the loop body. Entries that
                // hit a continue, including underlying matches, do not update the progress text.
                if (frm != null)
                    frm.NotifyProgress(n, m, symbol != null ? symbol.Name : null);
            }

            if (frm != null)
                frm.Close();

            // Control.Invoke on a disposed control throws, so a panel closed during the scan
            // reports ImportStage.Cancelled instead of running Import.
            if (base.IsDisposed || base.Disposing)
            {
                if (delegateAction != null)
                    delegateAction.Invoke(ImportStage.Cancelled);
                return;
            }

            // Control.Invoke runs Import synchronously on the thread that owns the panel and
            // blocks this method until it finishes.
            base.Invoke(new MethodInvoker(context.Import));
        }

        #endregion

    }
}
