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

        internal static Security FindSecurityByName(StrategyContext context, string name, int key, int salt)
        {
            return context.FindSecurity(name);
        }

        internal static string GetSymbolIdentifier<T0>(T0 symbol, int key, char salt) where T0 : SymbolSelection
        {
            return symbol.Identifier;
        }

        internal static GridCell GetEventCell<T0>(T0 e, int key, int salt) where T0 : GridCellEventArgs
        {
            return e.GridCell;
        }

        internal static string CombinePaths(string first, string second, string third, int key, int salt)
        {
            return System.IO.Path.Combine(first, second, third);
        }

        internal static StrategySettings GetStrategySettings(StrategyContext context)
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

        internal static bool CanTradeSecurity(Security security, int key, int salt)
        {
            return security.CanTrade;
        }

        internal static void SetFont<T0>(T0 control, System.Drawing.Font font, char key, int salt) where T0 : System.Windows.Forms.Control
        {
            control.Font = font;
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
}
}
