// The skew-by-strike view of the volatility view (ctlVolatility's ImpliedSkewByStrike): no file holds it. It follows
// its callers: ctlVolatility reads and sets its three selections, its strike count (Spacing) and its crosshair
// (ShowCurves), and saves, loads, refreshes and marks its three smile charts (spotSeries, callSeries, putSeries, each an
// ImpliedVolatilityChart2, the chart whose data TVolatilityViewData saves as StrikeSkew1..3Data). Laid out and handed its
// strategy as its sibling CtlSkewnessSimplifiedView does with its three skew charts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Strategies;
using IxroLio.UI;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityPanel : AbstractPartControl
    {
        private beeUI.beeTableLayoutPanel layoutPanel;

        internal ImpliedVolatilityChart2 spotSeries;

        internal ImpliedVolatilityChart2 callSeries;

        internal ImpliedVolatilityChart2 putSeries;

        public ImpliedVolatilityPanel()
        {
            InitializeComponent();
            // The strike under the pointer in one chart is marked in the other two.
            spotSeries.AddPriceHandler((s, strike) => { callSeries.RefreshPriceTooltips(strike); putSeries.RefreshPriceTooltips(strike); });
            callSeries.AddPriceHandler((s, strike) => { spotSeries.RefreshPriceTooltips(strike); putSeries.RefreshPriceTooltips(strike); });
            putSeries.AddPriceHandler((s, strike) => { spotSeries.RefreshPriceTooltips(strike); callSeries.RefreshPriceTooltips(strike); });
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionChainTradingClassExpirySelection SpotSelection
        {
            get { return spotSeries?.OptionChainSelection; }
            set { if (spotSeries != null && value != null) spotSeries.OptionChainSelection = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionChainTradingClassExpirySelection CallSelection
        {
            get { return callSeries?.OptionChainSelection; }
            set { if (callSeries != null && value != null) callSeries.OptionChainSelection = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OptionChainTradingClassExpirySelection PutSelection
        {
            get { return putSeries?.OptionChainSelection; }
            set { if (putSeries != null && value != null) putSeries.OptionChainSelection = value; }
        }

        /// <summary>
        /// The number of strikes each of the three charts shows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Spacing
        {
            get { return spotSeries.SelectedIndex; }
            set
            {
                spotSeries.SelectedIndex = value;
                callSeries.SelectedIndex = value;
                putSeries.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Whether the three charts show their crosshair.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowCurves
        {
            get { return spotSeries.IsEnabled; }
            set
            {
                spotSeries.IsEnabled = value;
                callSeries.IsEnabled = value;
                putSeries.IsEnabled = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get { return strategy; }
            set
            {
                if (strategy == value) return;
                strategy = value;
                spotSeries.Strategy = value;
                callSeries.Strategy = value;
                putSeries.Strategy = value;
                // The first three trading class and expiry pairs of the main underlying's chain go to the three charts.
                List<OptionChainTradingClassExpirySelection> list = value?.MainUnderlying?.OptionsChain?.GetTradingClassesAndExpiries();
                if (list == null || list.Count < 1) return;
                var charts = new[] { spotSeries, callSeries, putSeries };
                int index = 0;
                foreach (OptionChainTradingClassExpirySelection selection in list)
                {
                    if (selection == null) continue;
                    charts[index++].OptionChainSelection = selection;
                    if (index >= charts.Length) break;
                }
                m_fullRedrawRequired = true;
            }
        }

        protected override void INT_AutoSize()
        {
            spotSeries.ImmediateAutoSize();
            callSeries.ImmediateAutoSize();
            putSeries.ImmediateAutoSize();
        }

        protected override void INT_FullRedraw()
        {
            spotSeries.FullRedraw();
            callSeries.FullRedraw();
            putSeries.FullRedraw();
        }

        protected override void INT_Redraw()
        {
            spotSeries.FastRedraw();
            callSeries.FastRedraw();
            putSeries.FastRedraw();
        }

        private void InitializeComponent()
        {
            this.layoutPanel = new beeUI.beeTableLayoutPanel();
            this.spotSeries = new ImpliedVolatilityChart2();
            this.callSeries = new ImpliedVolatilityChart2();
            this.putSeries = new ImpliedVolatilityChart2();
            this.layoutPanel.SuspendLayout();
            base.SuspendLayout();
            this.layoutPanel.ColumnCount = 3;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34f));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33f));
            this.layoutPanel.RowCount = 1;
            this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.layoutPanel.Controls.Add(this.spotSeries, 0, 0);
            this.layoutPanel.Controls.Add(this.callSeries, 1, 0);
            this.layoutPanel.Controls.Add(this.putSeries, 2, 0);
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Padding = new Padding(8);
            this.layoutPanel.Size = new System.Drawing.Size(1072, 568);
            this.layoutPanel.TabIndex = 0;
            this.spotSeries.Dock = DockStyle.Fill;
            this.spotSeries.TabIndex = 0;
            this.callSeries.Dock = DockStyle.Fill;
            this.callSeries.TabIndex = 1;
            this.putSeries.Dock = DockStyle.Fill;
            this.putSeries.TabIndex = 2;
            base.Controls.Add(this.layoutPanel);
            base.Size = new System.Drawing.Size(1072, 568);
            this.layoutPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
