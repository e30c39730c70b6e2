using System;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private void OnVolatilityViewSkewRealTimeClick(object p, EventArgs e)
        {
            // Every real-time skew start/stop handler needs the active control to be a ctlStrategy
            // and to yield a non-null strategy context; otherwise the click does nothing.
            IxroLio.UI.AbstractPartControl current = this.GetStrategy();

            // A type pattern rather than a null check: a null or non-strategy control fails the
            // match, so no separate null guard is needed.
            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                // A null context means the strategy has nothing to run skew on yet, so the start
                // call is skipped instead of being made without a context.
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<IxroLio.UI.AbstractPartControl>(cs, 'ω', 949) == null) return;

                // The three start handlers differ only in which RealTime slot (1, 2 or 3) they
                // start; each slot has a matching stop handler below.
                cs.VolatilityViewSkewByStrikeStartRealTime1();
            }
        }

        private void OnVolatilityViewSkewSecondClick(object p, EventArgs e)
        {
            object current = this.GetStrategy();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<IxroLio.UI.AbstractPartControl>(cs, '̾', 834) == null) return;

                cs.VolatilityViewSkewByStrikeStartRealTime2();
            }
        }

        private void OnVolatilityViewSkewThirdClick(object p, EventArgs e)
        {
            object current = GetStrategy();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<IxroLio.UI.AbstractPartControl>(cs, 'ˎ', 690) == null) return;

                cs.VolatilityViewSkewByStrikeStartRealTime3();
            }
        }

        private void OnVolatilityViewSkewStopClick(object p, EventArgs e)
        {
            IxroLio.UI.AbstractPartControl current = this.GetStrategy();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<IxroLio.UI.AbstractPartControl>(cs, 'ʪ', 726) == null) return;

                // Stops only slot 1. Slots 2 and 3 keep running until their own stop buttons are
                // pressed.
                cs.VolatilityViewSkewByStrikeStopRealTime1();
            }
        }

        private void OnVolatilityViewSkewStopSecondClick(object p, EventArgs e)
        {
            object current = this.GetStrategy();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<IxroLio.UI.AbstractPartControl>(cs, '2', 78) == null) return;

                cs.VolatilityViewSkewByStrikeStopRealTime2();
            }
        }

        private void OnVolatilityViewSkewStopThirdClick(object p, EventArgs e)
        {
            object current = GetStrategy();

            if (current is IxroLio.Strategy.Controls.ctlStrategy cs)
            {
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.GetStrategyContext<IxroLio.UI.AbstractPartControl>(cs, '\u001B', 103) == null) return;

                cs.VolatilityViewSkewByStrikeStopRealTime3();
            }
        }

        private void OnStrategyPlanningClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();

            if (strategy == null) return;
            ResourceLookup.InvokeStrategyCommand(strategy, 708, 664);
        }

        private void OnSkewActionClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();

            if (strategy == null) return;
            ResourceLookup.InvokeStrategyCommand(strategy, 877, 816);
        }

        private void OnChartActionClick(object p, EventArgs e)
        {
            IxroLio.Strategy.Controls.ctlStrategy strategy = GetStrategy();
            if (strategy == null) return;
            brameDor.Resources.Forms.Ribbon.RibbonChart.InvokeChartCommand(strategy, 'ʨ', 714);
        }
    }
}
