using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace IxroLio.Chain.Resources
{
    internal sealed partial class FrmMissingUnderlyingPrice
    {
        // The colour table GetStatusColor reads is not in the source: no colour.
        internal static Color GetStatusColor(int key = 0, int salt = 0)
        {
            return Color.Empty;
        }

        internal static GridCellCollection GetCellCollection<T0>(T0 row, int key, int salt) where T0 : GridRow
        {
            return row.Cells;
        }

        internal static bool IsOptionHidden<T0>(T0 option, int key = 0, int salt = 0) where T0 : Option
        {
            return option.Hidden;
        }

        internal static double GetAskPrice<T0>(T0 tick, char salt, int key) where T0 : Tick
        {
            return tick.AskPrice;
        }

        internal static double GetHourOfDay(ref DateTime value, char salt, int key)
        {
            return value.TimeOfDay.TotalHours;
        }

        internal static bool IsToolItemVisible(ToolStripMenuItem item, char salt, int key)
        {
            return item.Visible;
        }

        internal static bool IsVisible<T0>(T0 element, char salt, int key) where T0 : GridElement
        {
            return element.Visible;
        }

        internal static void StopSecurityRealTime<T0>(T0 security, bool wait, char salt = '\0', int key = 0) where T0 : Security
        {
            security.StopRealTime(wait);
        }

        internal static void SetUnderlyingOptionChain(Underlying underlying, OptionChain chain, int key, char salt)
        {
            underlying.SetOptionsChain(chain);
        }

        internal static void SetUnderlyingPrice<T0>(T0 calc, double price, int key, char salt) where T0 : OptionCalc
        {
            calc.UnderlyingPrice = price;
        }
    
        internal static void SetControlNameAndText<T0, T1>(T1 control, T0 text, int key, int salt) where T1 : Control
        {
            control.Name = text as string;
            control.Text = text as string;
        }

        internal static double GetAveragePrice(galdaLio.WhatIf.WhatIfPlanElement element, int key, int salt)
        {
            return element.AveragePrice;
        }

        internal static Option FindOptionSeries<T0, T1, T2>(T0 context, T1 underlying, T2 tradingClass, OptionSeries series, double strike, DateTime expiry, int key, char salt)
            where T0 : galdaLio.Strategies.StrategyContext where T1 : Underlying
        {
            return context.FindOption(underlying, tradingClass as string, series, strike, expiry);
        }

        internal static void ClearBasketTrades<T0>(T0 security, int key, int salt) where T0 : Security
        {
            security.RemoveAllBasketTrades();
        }

        internal static void SetDailyVolume<T0>(T0 cell, double volume, int key, int salt) where T0 : beeUI.DailyVolumeCell
        {
            cell.Value = volume;
        }

        // The selections' own != (the caller keeps only rows whose expiry is not null).
        internal static bool CompareExpirySelections<T0, T1>(T0 first, T1 second, char key, char salt)
            where T0 : DataFeed.OptionChainTradingClassExpirySelection where T1 : DataFeed.OptionChainTradingClassExpirySelection
        {
            DataFeed.OptionChainTradingClassExpirySelection left = first;
            DataFeed.OptionChainTradingClassExpirySelection right = second;
            return left != right;
        }
}
}
