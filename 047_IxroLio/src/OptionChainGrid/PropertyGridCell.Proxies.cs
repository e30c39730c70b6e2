using System.Drawing;
using System.Windows.Forms;

namespace OptionChainGrid
{
    internal sealed partial class PropertyGridCell
    {
        internal static DevComponents.DotNetBar.SuperGrid.Style.Background GetStyleBackground<T0>(T0 style, int key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.VisualStyle
        {
            return style.Background;
        }

        internal static void DisposeCursor<T0>(Cursor cursor, int key, char salt)
        {
            cursor.Dispose();
        }

        internal static Font GetControlFont<T0>(T0 control, int key, int salt) where T0 : Control
        {
            return control.Font;
        }
    
        internal static void SetColumnSortMode<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.ColumnSortMode mode, int key, char salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.ColumnSortMode = mode;
        }

        internal static int CountTrades<T0>(T0 trades, char key, int salt) where T0 : galdaLio.Trades.TradeList
        {
            return trades.NumberOfTrades;
        }

        internal static void BeginPanelUpdate<T0>(T0 panel, int key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.BeginDataUpdate();
        }

        internal static System.AppDomain GetCurrentAppDomain(int key, int salt)
        {
            return System.AppDomain.CurrentDomain;
        }

        internal static Size GetFormSize(Form form, int key, char salt)
        {
            return form.Size;
        }

        internal static galdaLio.Options.Option LocateOption<T0, T1, T2>(T0 context, T1 symbol, T2 tradingClass, DataFeed.OptionSeries series, double strike, System.DateTime expiry, int key, char salt)
            where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.FindOption(symbol as string, tradingClass as string, series, strike, expiry);
        }

        internal static galdaLio.Options.Option AddOptionToChain<T0, T1, T2>(T1 context, T0 symbol, T2 tradingClass, DataFeed.OptionSeries series, double strike, System.DateTime expiry, bool a, bool b, char key, int salt)
            where T1 : galdaLio.Strategies.StrategyContext
        {
            return context.AddOption(symbol as string, tradingClass as string, series, strike, expiry, a, b);
        }

        internal static double GetProfitLoss<T0>(T0 security, DataFeed.ProfitLossPrice priceType, int key, char salt) where T0 : galdaLio.Security
        {
            return security.GetProfitLossPrice(priceType);
        }

        internal static System.Drawing.Color GetLegColor<T0>(T0 security, char key, int salt) where T0 : galdaLio.Security
        {
            return security.LegColor;
        }

        // The selections' own == (every call compares with null, to skip empty entries).
        internal static bool SameTradingClass<T0, T1>(T0 first, T1 second, char key, char salt)
            where T0 : DataFeed.OptionChainTradingClassExpirySelection where T1 : DataFeed.OptionChainTradingClassExpirySelection
        {
            DataFeed.OptionChainTradingClassExpirySelection left = first;
            DataFeed.OptionChainTradingClassExpirySelection right = second;
            return left == right;
        }
}
}
