// The proxy members of IxroLio.Strategy.Resources.Forms.frmStrategySettings
// and of the settings form frmStrategySettings that ctlStrategy and its pieces call and no file holds. Each does what its
// name, arguments and the callers say (the hosted views' plain members of the same name; PositionImportControl.9's
// order for the option calculation's values; ctlStrategy.ChainCommands, whose ApplyChartsSettings call is followed by the payoff
// view's ApplyPayoffTemplate, for the charts' template).
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Chain.Controls;
using IxroLio.Hedging.Views;
using IxroLio.Payoff.Controls;
using IxroLio.Strategy.UI;
using IxroLio.UI.Controls.Parts;

namespace IxroLio.Strategy.Resources.Forms
{
    internal sealed partial class frmStrategySettings
    {
        internal static void SetIsoCurrencyCode<T0, T1>(T0 exchangeInfo, T1 code, char key1, int key2) where T0 : StrategyMonetaryExchangeInfo where T1 : class
        {
            exchangeInfo.ISOCurrencyCode = code as string;
        }

        internal static void SetDeltaTimeFrame<T0, T1>(T0 view, T1 timeFrame, char key1, char key2) where T0 : ctlViewHedging where T1 : PeriodicityPair
        {
            view.DeltaTimeFrame = timeFrame;
        }

        internal static void SetContractsLeg<T0, T1>(T0 view, T1 leg, int key1, int key2) where T0 : ctlViewHedging where T1 : Security
        {
            view.ContractsLeg = leg;
        }

        internal static void SetCurrentStrategyIndex<T0>(T0 comparison, int index, char key1, char key2) where T0 : ctlComparison
        {
            comparison.CurrentStrategyIndex = index;
        }

        // The callers turn snapshots on, then look for existing ones.
        internal static void ApplyStrategySettings<T0>(T0 settings, bool snapshotsEnabled, char key1, int key2) where T0 : StrategySettings
        {
            settings.SnapshotsEnabled = snapshotsEnabled;
        }

        internal static void AddUnderlyingFuture(Underlying underlying, UnderlyingFuture future, char key1, char key2)
        {
            underlying.AddFuture(future);
        }

        internal static bool IsContainerDeleted(GridRow row, char key1, int key2)
        {
            return row.IsDeleted;
        }

        internal static bool IsManuallyAdded(Option option, char key1, char key2)
        {
            return option.ManuallyAdded;
        }

        internal static void OpenOrderManager<T0>(T0 dataPanel, int key1, int key2) where T0 : CtlStrategyDataCompound
        {
            dataPanel.ShowOrderManager();
        }

        internal static CtlStrategyTrades GetStrategyTrades<T0>(T0 dataPanel, int key1, int key2) where T0 : CtlStrategyDataCompound
        {
            return dataPanel.Trades;
        }

        // The key XOR 50 (StrategyPanel's ApplyChartsSettings) applies the template, 51 (ctlStrategy's print command) prints.
        internal static void ApplyAndPrintChart(ctlChartsCompound charts, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 50:
                    charts.ApplyTemplate();
                    break;
                case 51:
                    charts.PrintChart();
                    break;
            }
        }

        // The obfuscator's set-up that BasketWarningForm's static constructor runs before its decoders are used; its
        // tables are not in the source, so there is nothing to set up.
        internal static void Ⴓ()
        {
        }

        // the third step of StrategyPanel.Construction's chain setup, as the plain twin StrategyPartControl.2
        internal static void SetChainRealTime(ctlChain chain, bool value, int key1, char key2)
        {
            chain.CanHaveRealTime = value;
        }
    }
}

namespace IxroLio.Strategy.Forms.Settings
{
    public partial class frmStrategySettings
    {
        internal static bool IsReadyToFinalize<T0>(T0 comparison, char key1, char key2) where T0 : ctlComparison
        {
            return comparison.CanFinalize;
        }

        internal static void BindChainData(ctlChain chain, Underlying underlying, OptionChain optionChain, bool forced, char key1, int key2)
        {
            chain.SetChainData(underlying, optionChain, forced);
        }

        // The option calculation's values in the twin's order (PositionImportControl.9): the key XOR 34 gives the
        // volatility, 35 the price.
        internal static double GetOptionValue<T0>(T0 optionCalc, int key1, char key2) where T0 : OptionCalc
        {
            switch (key1 ^ key2)
            {
                case 34:
                    return optionCalc.Volatility;
                case 35:
                    return optionCalc.Price;
                default:
                    return 0d;
            }
        }

        // Each caller skips the security when this is true (ctlStrategy.TabChanging/.EventHandlers/.Redraw, ctlBasket.Nested, StrategyPanel.ImportContext,
        // StrategySettingsPanel2.OrderParameters; one key, 94, and 95 on the tab check); which state of the security it reads no
        // call, name or twin settles (the twin loop of StrategyPartControl.9 asks ctlBasket.IsBasket, in no file),
        // so it answers false and no security is skipped.
        internal static bool IsTradable<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            return false;
        }

        internal static bool IsAdmin()
        {
            return global::calneVo.UserInfo.Admin;
        }

        // Key 9 (ComparisonClearAll and WhatIfClearAll, "clear the comparison") clears every strategy of the view.
        internal static void ResetStrategies<T0>(T0 comparison, char key1, int key2) where T0 : ctlComparison
        {
            if ((key1 ^ key2) == 9)
                comparison.ClearAllStrategies();
        }
    }
}
