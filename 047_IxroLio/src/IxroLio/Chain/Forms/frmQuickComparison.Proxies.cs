using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Options;

namespace IxroLio.Chain.Forms
{
    internal sealed partial class frmQuickComparison
    {
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessageNative(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        internal static void PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int key, char salt)
        {
            PostMessageNative(hWnd, msg, wParam, lParam);
        }

        // Another decoder of the same missing table: no text.
        internal static string Ⴜ(object table, int index, int length, int key)
        {
            return "";
        }

        // The colour tables these read are not in the source: no colour.
        internal static Color ႣႼ(int key, int salt)
        {
            return Color.Empty;
        }

        internal static Color GetPaletteColor(int key, int salt)
        {
            return Color.Empty;
        }

        internal static SymbolSelection GetSymbolSelection<T0>(T0 security, char salt = '\0', int key = 0) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }

        internal static SymbolSelection GetSymbol<T0>(T0 security, char salt, int key) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }

        // ctlWhatIf adds and removes WhatIfPlanItemSnapshots: the plan that holds them.
        internal static galdaLio.WhatIf.WhatIfPlanSnapshots GetWhatIfPlan(galdaLio.Strategies.StrategyContext context)
        {
            return context.WhatIfPlanWithSnapshots;
        }

        internal static OptionSeries GetOptionSeries<T0>(T0 option, int key, char salt) where T0 : Option
        {
            return option.Series;
        }

        internal static void SetItemVisible<T0>(ToolStripItem item, bool visible, int key, char salt)
        {
            item.Visible = visible;
        }
    
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageNative(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        internal static void SendMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int key = 0, char salt = '\0')
        {
            SendMessageNative(hWnd, msg, wParam, lParam);
        }

        internal static void SendWindowMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int key, char salt)
        {
            SendMessageNative(hWnd, msg, wParam, lParam);
        }

        internal static void ClearColumns<T0>(T0 columns, int key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnCollection
        {
            columns.Clear();
        }

        internal static void ClearTrades(galdaLio.Trades.TradeList trades, char key, char salt)
        {
            trades.Clear();
        }

        internal static void ClearWhatIfTrades<T0>(T0 trades, char key, char salt) where T0 : galdaLio.Trades.TradeList
        {
            trades.RemoveAllWhatIfTrades();
        }

        internal static string GetSurfaceName<T0>(T0 surface, int key, int salt) where T0 : beeTheoreticals.TheoreticalSurface
        {
            return surface.Name;
        }

        internal static void SetCellReadOnly<T0>(T0 cell, bool readOnly, int key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
        {
            cell.ReadOnly = readOnly;
        }

        internal static double Power(double value, int exponent)
        {
            return Math.Pow(value, exponent);
        }

        internal static System.Threading.Tasks.Task RunTask<T0>(T0 action, int key, int salt) where T0 : Delegate
        {
            return System.Threading.Tasks.Task.Run(action as Action);
        }

        internal static void SetRowAllowEdit<T0>(T0 row, bool allowEdit, char key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridRow
        {
            row.AllowEdit = allowEdit;
        }

        internal static void SetRowSelected<T0>(T0 row, bool selected, char key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)(object)row).IsSelected = selected;
        }

        internal static void SetRowSelected<T0>(T0 row, bool selected, char key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            ((DevComponents.DotNetBar.SuperGrid.GridContainer)(object)row).IsSelected = selected;
        }

        internal static void SetWhatIfMode<T0>(T0 security, bool whatIf, char key, int salt) where T0 : galdaLio.Security
        {
            security.WhatIfAnalysis = whatIf;
        }

        // Key-switched (ctlWhatIf.OptionCalculation, its only caller): 98 reads the option's volatility (compared there
        // with the theoretical volatility ChainHelpers.CalculateOptionVolatility gives), 99 its
        // underlying price (compared with the strike).
        internal static double GetUnderlyingPrice<T0>(T0 option, char key, char salt) where T0 : Option
        {
            switch ((key ^ salt) - 98)
            {
                case 0:
                    return option.Volatility;
                case 1:
                    return option.UnderlyingPrice;
            }
            return 0d;
        }

        // ctlWhatIf.OptionCalculation hands it the theoretical volatility it read the option's volatility against.
        internal static void SetUnderlyingPrice<T0>(T0 option, double price, int key, char salt) where T0 : Option
        {
            option.Volatility = price;
        }

        internal static void RemoveOptionSetZeroHandler(galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.StrategyContext.OnOptionSetZeroDelegate handler, int key, int salt)
        {
            context.OnOptionSetZero -= handler;
        }

        internal static string GetCurrencyText<T0>(T0 security, int key, int salt) where T0 : galdaLio.Security
        {
            return security.CurrencySymbol;
        }

        internal static void SetSecurityLastPrice(galdaLio.Security security, double price, int key, int salt)
        {
            security.Last = price;
        }

        internal static bool TryGetExpiryPrices<T0, T1>(T0 underlying, T1 tradingClass, DateTime expiry, ref double lower, ref double upper, ref bool active, char key, char salt)
            where T0 : galdaLio.Underlyings.Underlying
        {
            return underlying.GetPutCallParity(tradingClass as string, expiry, out lower, out upper, out active);
        }

        internal static void ႣႨ(System.Runtime.InteropServices.HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int key, char salt)
        {
            beeUI.UIExtensions.PostMessage(hWnd, msg, wParam, lParam);
        }

        // key ^ salt picks the member, named by the chain column it fills (ctlChain): 101 the break
        // even percent. 98 (the Theoretical columns) is not known: NaN, so those cells fall back to
        // the theoretical quote.
        internal static double GetOptionValue<T0>(T0 option, char key, char salt) where T0 : galdaLio.Options.Option
        {
            switch (key ^ salt)
            {
                case 101: return option.BreakEvenPercent;
            }
            return double.NaN;
        }

        internal static DataFeed.SymbolSelection GetContract<T0>(T0 security, char key, int salt) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }

        internal static void SetMaxVolume<T0>(T0 cell, double maxVolume, int key, int salt) where T0 : beeUI.DailyVolumeCell
        {
            cell.MaxVolume = maxVolume;
        }
}
}
