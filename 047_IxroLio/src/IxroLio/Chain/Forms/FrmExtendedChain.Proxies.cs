using System;
using System.Collections.Generic;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using galdaLio.Strategies;

namespace IxroLio.Chain.Forms
{
    public partial class FrmExtendedChain
    {
        internal static double GetAbsoluteValue(double value, int key, char salt)
        {
            return Math.Abs(value);
        }

        internal static bool IsSecurityConnected<T0>(T0 security, int key, int salt) where T0 : Security
        {
            return security.Connected;
        }

        internal static int GetPriceDecimals<T0>(T0 security, int key, int salt) where T0 : Security
        {
            return security.PriceDecimalDigits;
        }

        internal static Security FindSecurityByName<T0, T1>(T1 context, T0 name, int key, int salt) where T1 : StrategyContext
        {
            return context.FindSecurity(name as string);
        }

        internal static string GetSymbolIdentifier<T0>(T0 symbol, int key = 0, char salt = '\0') where T0 : SymbolSelection
        {
            return symbol.Identifier;
        }

        internal static GridCell GetEventCell<T0>(T0 e, int key, int salt) where T0 : GridCellEventArgs
        {
            return e.GridCell;
        }

        internal static string CombinePaths<T0, T1, T2>(T0 first, T1 second, T2 third, int key, int salt)
        {
            return System.IO.Path.Combine(first as string, second as string, third as string);
        }

        internal static StrategySettings GetStrategySettings(StrategyContext context)
        {
            return context.Settings;
        }

        internal static StrategySettings GetStrategySettings<T0>(T0 context, int key, char salt) where T0 : StrategyContext
        {
            return context.Settings;
        }

        internal static GridColumnCollection GetGridColumns<T0>(T0 panel, int key, int salt) where T0 : GridPanel
        {
            return panel.Columns;
        }
    
        internal static string GetSecurityName<T0>(T0 security, int key, int salt) where T0 : Security
        {
            return security.Name;
        }

        internal static string GetOptionTradingClass<T0>(T0 option, int key, int salt) where T0 : galdaLio.Options.Option
        {
            return option.TradingClass;
        }

        // key ^ salt picks the flag: 28 CanTrade (the underlying checks). 29, the Bid columns' flag (ctlChain.ComparisonRow.cs), is not written.
        internal static bool CanTradeSecurity<T0>(T0 security, int key, int salt) where T0 : Security
        {
            switch (key ^ salt)
            {
            case 28:
                return security.CanTrade;
            default:
                return false;
            }
        }

        internal static void SetFont<T0, T1>(T0 control, T1 font, char key, int salt) where T0 : System.Windows.Forms.Control where T1 : class
        {
            control.Font = font as System.Drawing.Font;
        }

        internal static void SetControlFont(System.Windows.Forms.Control control, System.Drawing.Font font, char key, int salt)
        {
            control.Font = font;
        }

        internal static IntPtr ConvertToIntPtr(int value, int key, int salt)
        {
            return new IntPtr(value);
        }

        internal static int GetYear(ref DateTime date, char key, int salt)
        {
            return date.Year;
        }

        internal static void SetThreadSafeValue(calneVo.ThreadSafeBool flag, bool value, int key, int salt)
        {
            flag.Value = value;
        }

        internal static void SetStrategyName(StrategyContext context, string name, char key, char salt)
        {
            context.Name = name;
        }

        internal static galdaLio.Strategies.StrategyExtension FindStrategyExtension(StrategyContext context, Type type, int key, int salt)
        {
            return context.FindExtension(type);
        }

        internal static void SetCurrencySymbol<T0, T1>(T0 cell, T1 symbol, char key, int salt) where T0 : beeUI.CurrencyGridCell
        {
            cell.CurrencySymbol = symbol as string;
        }

        internal static string GetDownloadMessage(galdaLio.Underlyings.ChainDownloadStatus status, int key, int salt)
        {
            return status.Message;
        }
        internal static galdaLio.WhatIf.WhatIfPlanItemSnapshots GetChildSnapshots(galdaLio.WhatIf.WhatIfPlanItemSnapshots snapshots, int key = 0, int salt = 0)
        {
            return snapshots.Child;
        }

        internal static void SetGroupWatermark<T0, T1>(T0 row, T1 text, char key, int salt) where T0 : GridGroupByRow where T1 : class
        {
            row.WatermarkText = text as string;
        }
}
}
