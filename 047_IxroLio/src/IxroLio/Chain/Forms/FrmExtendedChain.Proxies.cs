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
    }
}
