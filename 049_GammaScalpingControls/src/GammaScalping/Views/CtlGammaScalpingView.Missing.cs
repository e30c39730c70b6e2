using System;
using System.ComponentModel;
using System.Windows.Forms;
using elbeRen;
using galdaLio.Strategies;
using IxroLio.Payoff.Controls;
using IxroLio.Strategy.UI;
using IxroLio.UI;

namespace IxroLio.GammaScalping.Views
{
    // The gamma scalping part's main view, in no file: 049's FuturesPartControl pieces name it (as a holder of
    // Proxies) and 056's ctlStrategy hosts it on its summary tab. from ctlStrategy's calls only: it
    // hands its strategy on, keeps the crosshair, zoom and image actions of its payoff charts, and raises the two
    // events the strategy panel listens to. Its content follows the part's own wrappers (GammaScalpingPanel.ResourceProxies and
    // .StyleProxies: a ctlChartsCompound whose payoff shows gamma scalping) and its sibling, the hedging view: the settings
    // and status panel above, the charts below. Its legs grid, 057's CtlStrategyDataCompound (the StrategyDataView
    // of its field holder, GammaScalpingPanel.CalculationHelpers's StrategyLayoutControls), stands between them: the two events are
    // that grid's, handed on as ctlStrategy's other strategy panels hand on the same pair from it.
    public partial class CtlGammaScalpingView : AbstractPartControl
    {
        private readonly GammaScalpingControls.GammaScalpingPanel settings;
        private readonly ctlChartsCompound charts;
        private readonly CtlStrategyDataCompound strategyData;

        public event EventHandler OnRequestOpenStrategySettings;
        public event OptionCalc.OnCreateOptionsEvaluatorDelegate OnCreateOptionsEvaluator;

        public CtlGammaScalpingView()
        {
            charts = new ctlChartsCompound { Dock = DockStyle.Fill };
            charts.payoff.HasGammaScalping = true;
            strategyData = new CtlStrategyDataCompound { Dock = DockStyle.Top };
            strategyData.OnRequestOpenStrategySettings += InvokeRequestOpenStrategySettings;
            strategyData.OnCreateOptionsEvaluator += InvokeCreateOptionsEvaluator;
            settings = new GammaScalpingControls.GammaScalpingPanel { Dock = DockStyle.Top };
            Controls.Add(charts);
            Controls.Add(strategyData);
            Controls.Add(settings);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override StrategyContext Strategy
        {
            get => base.Strategy;
            set
            {
                base.Strategy = value;
                settings.Strategy = value;
                strategyData.Strategy = value;
                charts.Strategy = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCrosshair
        {
            get => charts.HasCrosshair;
            set => charts.HasCrosshair = value;
        }

        public void ResetPayoffZoomPan()
        {
            charts.ResetPayoffZoomPan();
        }

        public void PayoffSaveAsImage()
        {
            charts.SaveAsImage();
        }

        private void InvokeRequestOpenStrategySettings(object sender, EventArgs e)
        {
            EventHandler eventHandler = OnRequestOpenStrategySettings;
            if (eventHandler == null)
                return;
            eventHandler(sender, e);
        }

        private void InvokeCreateOptionsEvaluator(object sender, OptionCalc optionCalc, int quantity, int measurementMultiplier)
        {
            if (OnCreateOptionsEvaluator != null) OnCreateOptionsEvaluator(sender, optionCalc, quantity, measurementMultiplier);
        }
    }
}
