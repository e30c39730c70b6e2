using System.Collections;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace IxroLio.Chain.Resources
{
    internal sealed partial class ctlComparison
    {
        // One proxy for several values: key ^ salt picks the member (the chain's columns of the
        // same names at every call site).
        internal static double GetSecurityValue<T0>(T0 security, char key, int salt) where T0 : galdaLio.Security
        {
            switch (key ^ salt)
            {
                case 37: return security.ContractTimeValue;
                case 38: return security.SpreadPercent;
                case 39: return security.ContractExerciseValue;
                case 40: return security.OpenInterest;
                case 41: return security.Rho;
                case 42: return security.IntrinsicValue;
            }
            return double.NaN;
        }

        internal static bool AreCursorsDifferent<T0, T1>(Cursor first, Cursor second, char salt, int key)
        {
            return first != second;
        }

        internal static IEnumerator GetCollectionEnumerator<T0>(T0 collection, int key, int salt) where T0 : IEnumerable
        {
            return collection.GetEnumerator();
        }

        internal static void LogError<T0, T1>(T0 logger, T1 error, int key = 0, char salt = '\0') where T0 : zalneBex.Logger where T1 : System.Exception
        {
            logger.Error(error);
        }

        internal static void SetTextColor<T0>(T0 style, System.Drawing.Color color, int key, int salt) where T0 : VisualStyle
        {
            style.TextColor = color;
        }

        internal static DefaultVisualStyles GetDefaultVisualStyles<T0>(T0 panel, int key, char salt) where T0 : GridPanel
        {
            return panel.DefaultVisualStyles;
        }

        internal static GridColumn GetGridColumn<T0, T1, T2>(T1 grid, T2 columnId, T0 panel, char salt, char key) where T0 : GridPanel where T1 : beeSuperGrid
        {
            return grid.GetColumnByID(columnId, panel);
        }
    
        // Text getters of the same resource table (not in the source): no text.
        internal static string GetButtonText() { return ""; }
        internal static string GetCaptionText() { return ""; }
        internal static string GetHeaderText() { return ""; }
        internal static string GetMenuText() { return ""; }
        internal static string GetMessageText() { return ""; }
        internal static string GetPlaceholderText() { return ""; }
        internal static string GetTitleText() { return ""; }
        internal static string GetTooltipText() { return ""; }

        internal static double GetVolatilityChange(galdaLio.WhatIf.WhatIfPlanConditions conditions, int key, int salt)
        {
            return conditions.VolatilityChange;
        }

        internal static bool ReadHasBasketTrades<T0>(T0 context, int key, char salt) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.HasBasketTrades;
        }

        internal static galdaLio.Options.Option FindOptionForStrategy<T0, T1, T2>(T1 context, T0 underlying, T2 tradingClass, DataFeed.OptionSeries series, double strike, System.DateTime expiry, int key, int salt)
            where T0 : galdaLio.Underlyings.Underlying where T1 : galdaLio.Strategies.StrategyContext
        {
            return context.FindOption(underlying, tradingClass as string, series, strike, expiry);
        }

        // key ^ salt picks the step: 59 counts up (the worker start and the tick counter), 60
        // counts down (the worker stop, which then reads the count); the new value is returned.
        internal static long AdjustThreadSafeLong<T0>(T0 counter, int key, int salt) where T0 : calneVo.ThreadSafeLong
        {
            switch (key ^ salt)
            {
                case 59: return counter.Increment();
                case 60: return counter.Decrement();
            }
            return counter.Value;
        }

        internal static DataFeed.ProfitLossPrice GetProfitLossPriceType<T0>(T0 security, int key = 0, int salt = 0) where T0 : galdaLio.Security
        {
            return security.ProfitLossPriceType;
        }

        // Key 58 at all three callers (FrmSelectChainViewMode, FrmExtendedChain, ctlChain.Construction), each right after
        // InitializeComponent and before the CreateHandle fallback: the same place where 079's keyed twin
        // (SymbolGridPanel.PrepareControl) takes its CreateControl case.
        internal static void PrepareControl<T0>(T0 control, int key, int salt) where T0 : Control
        {
            control.CreateControl();
        }
    }
}
