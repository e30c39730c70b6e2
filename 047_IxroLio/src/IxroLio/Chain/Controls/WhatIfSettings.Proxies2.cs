using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;
using galdaLio.WhatIf;
using IxroLio.UI;

namespace IxroLio.Chain.Controls
{
    public partial class WhatIfSettings
    {
        internal static void SetStrategy<T0, T1>(T1 part, T0 strategy, int key, char salt) where T0 : StrategyContext where T1 : AbstractPartControl
        {
            part.Strategy = strategy;
        }

        internal static void SetPayoffStrategy<T0, T1>(T1 payoff, T0 strategy, int key, char salt) where T0 : StrategyContext where T1 : AbstractPartControl
        {
            payoff.Strategy = strategy;
        }

        internal static void SetPartStrategy(AbstractPartControl part, StrategyContext strategy)
        {
            part.Strategy = strategy;
        }

        // The XOR of the keys picks the quote: 64 the bid and 65 the ask, as the closing trades'
        // BID and ASK cases (ctlWhatIf) pin it.
        internal static double GetLimitPrice<T0>(T0 security, int key, int salt) where T0 : galdaLio.Security
        {
            switch (key ^ salt)
            {
            case 64:
                return security.Bid;
            case 65:
                return security.Ask;
            default:
                return 0d;
            }
        }

        // Each plan item snapshot links to the next one through Child.
        internal static void AddChildSnapshot<T0, T1>(T0 parent, T1 child, int key, int salt) where T0 : WhatIfPlanItemSnapshots where T1 : WhatIfPlanItemSnapshots
        {
            parent.Child = child;
        }

        internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, int key, int salt) where T0 : GridPanel
        {
            return panel.GroupByRow;
        }

        internal static Size GetPanelSize(GridPanel panel, int key, int salt)
        {
            return panel.Size;
        }
    }
}
