// Proxy wrappers the chain controls name on WhatIfPlannerForm, written from their calls (name and argument
// types say what each does; the trailing key arguments are obfuscation and are ignored).
using DevComponents.DotNetBar.SuperGrid;

namespace OptionChainGrid
{
    public partial class WhatIfPlannerForm
    {
        internal static void SetKeyboardEditMode<T0>(T0 panel, KeyboardEditMode mode, int key, int salt) where T0 : GridPanel
        {
            panel.KeyboardEditMode = mode;
        }

        internal static double GetVolatility<T0>(T0 calc, int key, int salt) where T0 : elbeRen.OptionCalc
        {
            return calc.Volatility;
        }

        internal static double GetRho<T0>(T0 calc, int key, char salt) where T0 : elbeRen.OptionCalc
        {
            return calc.Rho;
        }

        internal static double GetVega<T0>(T0 quote, int key, int salt) where T0 : beeTheoreticals.TheoreticalQuotation
        {
            return quote.Vega;
        }

        internal static DataFeed.WhatIfSettlementMethod GetSettlementMethod<T0>(T0 settings, char key, char salt) where T0 : galdaLio.Strategies.StrategySettings
        {
            return settings.WhatIfSettlementMethod;
        }

        internal static void SetBid<T0>(T0 security, double bid, int key, char salt) where T0 : galdaLio.Security
        {
            security.Bid = bid;
        }
    
        internal static void SetBackgroundColor2<T0>(T0 background, System.Drawing.Color color, int key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            background.Color2 = color;
        }

        // The Ask columns' theoretical switch (as Bid and Last use BidExpired and LastExpired).
        internal static bool IsAskTheoretical<T0>(T0 security, int key, int salt) where T0 : galdaLio.Security
        {
            return security.AskExpired;
        }

        // key ^ salt picks the ratio, named by the chain column it fills (ctlChain): 77 time value
        // to strike, 78 its annual form.
        internal static double GetStrikeRatio<T0>(T0 option, int key, int salt) where T0 : galdaLio.Options.Option
        {
            switch (key ^ salt)
            {
                case 77: return option.TimeValueStrikeRatio;
                case 78: return option.AnnualTimeValueStrikeRatio;
            }
            return double.NaN;
        }

        internal static void ResetHighlight<T0>(T0 cell, char key, int salt) where T0 : beeUI.PriceGridCell
        {
            cell.ResetHighlight();
        }
}
}
