using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;

namespace IxroLio.Chain.Resources
{
    internal sealed partial class Images
    {
        internal static string GetTradingClass<T0>(T0 selection, char salt, int key) where T0 : OptionChainTradingClassExpirySelection
        {
            return selection.TradingClass;
        }

        internal static System.DateTime GetExpiry<T0>(T0 selection, char salt, int key) where T0 : OptionChainTradingClassExpirySelection
        {
            return selection.Expiry;
        }

        internal static void SetSettlementMethod(galdaLio.Strategies.StrategySettings settings, WhatIfSettlementMethod method)
        {
            settings.WhatIfSettlementMethod = method;
        }

        internal static Thread GetCurrentThread(char salt, int key)
        {
            return Thread.CurrentThread;
        }

        internal static void SetMultiSelect<T0>(T0 panel, bool value, char salt, int key) where T0 : GridPanel
        {
            panel.MultiSelect = value;
        }

        internal static void SetMinimumWidth<T0>(T0 column, int width, int key, char salt) where T0 : GridColumn
        {
            column.MinimumWidth = width;
        }

        internal static void LogError<T0>(T0 logger, string message, int key, char salt) where T0 : Logger
        {
            logger.Error(message);
        }

        internal static void LogError<T0, T1>(T1 logger, T0 message, int key, char salt) where T1 : Logger
        {
            logger.Error(message?.ToString());
        }

        internal static double ReadBidPrice<T0>(T0 tick, int key, char salt) where T0 : Tick
        {
            return tick.BidPrice;
        }

        internal static object FindParentForm<T0>(T0 control, int key, int salt) where T0 : Control
        {
            return control.FindForm();
        }

        // The bitmaps are in the resource file, which is not in the source: no image.
        internal static Image LoadChainBitmap() { return null; }
        internal static Image LoadComparisonBitmap() { return null; }
        internal static Image LoadQuickBitmap() { return null; }
        internal static Image LoadWhatIfBitmap() { return null; }
    
        internal static double ReadOptionUnderlyingPrice<T0>(T0 option, int key, char salt) where T0 : galdaLio.Options.Option
        {
            return option.UnderlyingPrice;
        }

        internal static System.DateTime ReadCreationTime(galdaLio.WhatIf.WhatIfPlanItem item, int key, int salt)
        {
            return item.CreationDateTime;
        }

        internal static galdaLio.Strategies.StrategyMoneynessMode GetMoneynessMode(galdaLio.Strategies.StrategySettings settings, int key, char salt)
        {
            return settings.MoneynessMode;
        }

        internal static void SetUnderlyingPrice<T0>(T0 conditions, double price, int key, int salt) where T0 : galdaLio.WhatIf.WhatIfPlanConditions
        {
            conditions.UnderlyingPrice = price;
        }
}
}
