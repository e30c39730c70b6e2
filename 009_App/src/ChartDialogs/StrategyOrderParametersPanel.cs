/*
 * Hosts an order-parameters control supplied by the symbol's data feed and passes broker order
 * parameters between it and the symbol. The constructor docks that control into Panel8 and seeds
 * it from the symbol. RefreshSettings then copies the edited parameters back onto the symbol and
 * shows a warning when order confirmation is turned off.
 */
using System.Windows.Forms;
using DataFeed;

namespace ChartDialogs
{
    internal sealed partial class StrategyOrderParametersPanel : System.Windows.Forms.UserControl
    {
        public SymbolSelection Symbol;

        public calneVo.StrategySettings Settings;

        /// <summary>
        /// This must be created as a field initializer, because InitializeComponent assigns its
        /// label, layout and groupPanel, and field initializers run before the constructor body.
        /// </summary>
        private StrategySettingsPanel.ParameterControls parameterControls = new StrategySettingsPanel.ParameterControls();

        public StrategyOrderParametersPanel(calneVo.StrategySettings rule, SymbolSelection symbol, bool sc)
        {
            InitializeComponent();

            Symbol = symbol;

            // The cast is direct, so a control of another type throws. A null result is allowed
            // and leaves Panel8 empty.
            this.parameterControls.orderParameters = (StrategyOrderParameters)symbol.DataFeed.GetStrategyOrderParametersControl();
            if (this.parameterControls.orderParameters != null)
            {
                this.Panel8.Controls.Add(this.parameterControls.orderParameters);
                this.parameterControls.orderParameters.Dock = DockStyle.Fill;
                if ((Symbol != null))
                {
                    this.parameterControls.orderParameters.BrokerOrderParameters = Symbol.BrokerOrderParameters;
                }
            }

            Settings = rule;
            this.parameterControls.isEnabled = sc;
            this.parameterControls.layout.BackColor = System.Drawing.Color.Transparent;
            this.pnlManualEntry.BackColor = System.Drawing.Color.Transparent;
            this.parameterControls.groupPanel.BackColor = System.Drawing.Color.Transparent;
        }

        public bool HasOrderParametersControl()
        {
            return (this.parameterControls.orderParameters != null);
        }

        private calneVo.StrategySettings GetStrategyRule()
        {
            if (Settings == null)
            {
                return null;
            }
            else if (this.parameterControls.orderParameters != null)
            {
                // The order type is read from the parameters just copied, so these two lines must
                // stay in this order.
                Symbol.BrokerOrderParameters = this.parameterControls.orderParameters.BrokerOrderParameters;
                Symbol.OrderType = Symbol.BrokerOrderParameters.OrderType;
            }

            if (Symbol.BrokerOrderParameters != null && Symbol.BrokerOrderParameters.DontAskOrderConfirmation)
            {
                beeUI.beeDialogs.ShowTaskMessage(miraFen.Resources.frmStrategySettings.StopLossWarningText(), miraFen.Resources.frmStrategySettings.WarningTitleText(), true);
            }

            return Settings;
        }

        public void RefreshSettings()
        {
            // GetStrategyRule returns Settings unchanged, so this call is made for its effect on
            // Symbol and for the warning.
            this.Settings = GetStrategyRule();
        }
    }
}
