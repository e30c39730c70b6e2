/*
 * Builds and configures an order entry panel tied to one Obbeno broker. The constructor fills the
 * deposit, account, order type, exchange order type and bracket mode lists from the broker and
 * fixed values. It also picks a dark or light palette from the theme's canvas luminance and wires
 * dragging and quantity shortcuts. Initialize then loads one order's selection, side, price and
 * quantity, sets the price format and tick step, and styles the submit button for buy or sell. It
 * finally applies the bracket section state. The overridden properties give the base class the
 * current inputs, falling back to base values when the inputs are empty or non-positive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using DataFeed;
using beeUI;
using calneVo;

namespace OrderFeed
{
    internal sealed partial class OrderEntryPanel : ChartOrderParameters
    {
        /// <summary>
        /// These fixed entries fill cbOrderType, whose selected index is sent as OrderTypeIndex and
        /// set from selection.OrderType in Initialize.
        /// </summary>
        private static readonly string[]  m_BrokerOrderTypes = new string[]
                                                               {
                                                                   Obbeno.Resources.Obbeno.BrokerOrderType1,
                                                                   Obbeno.Resources.Obbeno.BrokerOrderType2,
                                                                   Obbeno.Resources.Obbeno.BrokerOrderType3
                                                               };

        private          Color                        m_BaseColor;
        private          Obbeno.Obbeno?               m_Broker;
        private          SymbolSelection?             m_Selection;
        private readonly SymbolEditor.EditorControls  m_Controls = new SymbolEditor.EditorControls();

        /// <summary>
        /// A price at or below double.Epsilon, such as an unset 0, falls back to the base class's
        /// price.
        /// </summary>
        public override double         Price =>
                    uDoubleInputPrice.Value   is var price   && price   > double.Epsilon ? price   : base.Price;

        /// <summary>
        /// A zero or negative quantity falls back to the base class's quantity.
        /// </summary>
        public override double         Quantity =>
                    m_Controls.QuantityInput.Value is var quantity && quantity > 0 ? quantity : base.Quantity;

        public override double         BracketStopLossPriceAmount    => m_StopPrice.Value;
        public override double         BracketTakeProfitPriceAmount  => m_TakeProfitPrice.Value;

        /// <summary>
        /// Uses the same index rule as SubmitOrder: collapsed gives None, index 0 gives Amount, and
        /// any other index gives Prices.
        /// </summary>
        public override BracketMode    BracketMode
                                                             => exbTemplates.Expanded
                                                                 ? cbBracketMode.SelectedIndex != 0
                                                                     ? BracketMode.Prices
                                                                     : BracketMode.Amount
                                                                 : BracketMode.None;

        /// <summary>
        /// Requires a broker: GetDeposits is called on it directly, with no null check.
        /// </summary>
        public OrderEntryPanel(Obbeno.Obbeno broker)
        {
            m_BaseColor = Color.FromArgb(220, 231, 236);
            m_Controls.AccentColor = Color.FromArgb(236, 241, 244);
            InitializeComponent();

            Show();

            // Forces a window handle to exist now, so BeginInvoke in Templates_ExpandedChanged can
            // be used during setup and Initialize.
            if(!IsHandleCreated)
                CreateHandle();

            var _ = Handle;

            var metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
            // A canvas luminance above 127 switches the base and accent colours to the darker
            // pair.
            if(metroColorGeneratorParameters.CanvasColor.Luminance() > 127)
            {
                m_BaseColor = Color.FromArgb(30, 33, 36);
                m_Controls.AccentColor = Color.FromArgb(46, 51, 56);
            }

            m_Broker = broker;

            foreach(var deposit in m_Broker.GetDeposits())
                m_Controls.TypeCombo.Items.Add(deposit as string);

            if(m_Controls.TypeCombo.Items.Count > 0)
                m_Controls.TypeCombo.SelectedIndex = 0;

            // Runs after a deposit is selected, so the account list matches it; with no deposits
            // it loads accounts for empty deposit text.
            LoadPositions(null, null);

            this.cbOrderType.Items.Clear();

            foreach(var item in m_BrokerOrderTypes)
                cbOrderType.Items.Add(item);

            m_Controls.ExchangeCombo.Items.Clear();

            // Auto is left out, so SubmitOrder always receives an explicit order type.
            foreach(OrderType item in Enum.GetValues(typeof(OrderType)))
                if(item != OrderType.Auto)
                    m_Controls.ExchangeCombo.Items.Add(item);

            if(m_Controls.ExchangeCombo.Items.Count > 0)
                m_Controls.ExchangeCombo.SelectedIndex = 0;

            cbBracketMode.Items.Clear();
            // The insertion order fixes index 0 as Amount and index 1 as Prices, which the index
            // checks elsewhere rely on. Prices is the default.
            cbBracketMode.Items.Add(new ComboItem(Obbeno.Resources.Obbeno.BracketModeAmount, BracketMode.Amount));
            cbBracketMode.Items.Add(new ComboItem(Obbeno.Resources.Obbeno.BracketModePrices, BracketMode.Prices));
            cbBracketMode.SelectedIndex = 1;

            exbTemplates.Expanded = false;

            // Immediate triggering raises ValueChanged on each edit rather than on commit.
            m_Controls.QuantityInput.ValueChangedTrigger = eTriggerType.Immediate;
            m_Controls.QuantityInput.ValueChanged += NumericInput_ValueChanged;
            SetupDrag(new Control[]
                      {
                          PriceLabel,
                          QuantityLabel,
                          m_FocusCtrlName,
                          BracketLabel,
                          AccountLabel,
                          m_Controls.StatusLabel,
                          m_Controls.NameLabel,
                          m_Controls.PriceLabel,
                          m_Controls.ValueLabel
                      });

            uDoubleInputPrice.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            m_Controls.QuantityInput.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            m_StopPrice.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            m_TakeProfitPrice.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
            SetQuantityShortcutsToControls(new IntegerInput[] { m_Controls.QuantityInput });
        }

        /// <summary>
        /// Loads one order into the panel. Run it after construction, since it uses the broker and
        /// the controls built there.
        /// </summary>
        public override void Initialize(SymbolSelection? selection,
                                        Side             side,
                                        double           orderPrice,
                                        double           quantity,
                                        bool             enableBrackets,
                                        double           lastPrice)
        {
            m_Selection = selection;
            m_Controls.Side = side;
            uDoubleInputPrice.Value = orderPrice;

            // Finds the smallest number of decimals, up to 15, at which the price has no
            // fractional part beyond 1e-07. For 1.25, 0 and 1 decimals leave .25 and .5, and 2
            // gives 125, so digits is 2.
            var digits = 0;
            for(; digits <= 15; digits++)
            {
                var scaled = orderPrice * Math.Pow(10.0, digits);
                if(scaled - (int)scaled > 1e-07)
                    continue;

                break;
            }

            // The display format gets one '0' per decimal found, so the input shows the price at
            // its own precision.
            if(digits > 0)
                uDoubleInputPrice.DisplayFormat = "" + new string('0', digits);
            else
                uDoubleInputPrice.DisplayFormat = "";

            double minTick;
            // The broker's minimum tick becomes the spin step for the price and both bracket
            // inputs, but only when it is positive. Otherwise the existing increments stay.
            if(m_Broker != null && (minTick = m_Broker.GetMinTick(selection, orderPrice)) > double.Epsilon)
            {
                uDoubleInputPrice.Increment = minTick;
                m_StopPrice.Increment = minTick;
                m_TakeProfitPrice.Increment = minTick;
            }

            // The quantity input holds integers, so a fractional quantity is rounded, for example
            // 2.5 to 2 under banker's rounding.
            m_Controls.QuantityInput.Value = (int)Math.Round(quantity);
            cbOrderType.SelectedIndex = selection.OrderType;
            m_Submit.ColorTable = eButtonColor.Flat;

            switch(side)
            {
                case Side.Buy:
                case Side.BuyToCover:
                case Side.BuyToOpen:
                    // A bright canvas, luminance above 127, gets the light green with dark text.
                    // Each branch attaches the hover pair whose Leave colour matches the colour
                    // set here.
                    if(StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                    {
                        m_Submit.BackColor = Color.LightGreen;
                        m_Submit.TextColor = Color.FromArgb(46, 51, 56);
                        m_Submit.HotTrackingStyle = eHotTrackingStyle.Color;
                        m_Submit.MouseLeave += BuyButtonBright_MouseLeave;
                        m_Submit.MouseEnter += BuyButtonBright_MouseEnter;
                    }
                    else
                    {
                        m_Submit.BackColor = Color.ForestGreen;
                        m_Submit.TextColor = Color.White;
                        m_Submit.HotTrackingStyle = eHotTrackingStyle.Color;
                        m_Submit.MouseLeave += BuyButtonDark_MouseLeave;
                        m_Submit.MouseEnter += BuyButtonDark_MouseEnter;
                    }

                    m_Submit.Text = Obbeno.Resources.Obbeno.BuyButtonText;
                    // A buy priced above the last trade defaults to Stop, and otherwise to Limit.
                    // Buying at 105 with a last of 100 gives Stop.
                    SetOrderTypeCombo(m_Controls.ExchangeCombo, orderPrice > lastPrice ? OrderType.Stop : OrderType.Limit);
                    break;

                case Side.Sell:
                case Side.SellShort:
                case Side.SellToOpen:
                case Side.SellToClose:
                    if(StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127)
                    {
                        m_Submit.BackColor = Color.Maroon;
                        m_Submit.TextColor = Color.White;
                        m_Submit.HotTrackingStyle = eHotTrackingStyle.Color;
                        m_Submit.MouseEnter += SellButtonBright_MouseEnter;
                        m_Submit.MouseLeave += SellButtonBright_MouseLeave;
                    }
                    else
                    {
                        m_Submit.BackColor = Color.Coral;
                        m_Submit.TextColor = Color.Black;
                        m_Submit.HotTrackingStyle = eHotTrackingStyle.Color;
                        m_Submit.MouseEnter += SellButtonDark_MouseEnter;
                        m_Submit.MouseLeave += SellButtonDark_MouseLeave;
                    }

                    m_Submit.Text = Obbeno.Resources.Obbeno.SellButtonText;
                    // A sell is mirrored: a price below the last trade defaults to Stop.
                    SetOrderTypeCombo(m_Controls.ExchangeCombo, orderPrice < lastPrice ? OrderType.Stop : OrderType.Limit);
                    break;
            }

            // The resize handler is called directly, so the panel size and position follow the
            // bracket state even if ExpandedChanged is not raised for this assignment.
            exbTemplates.Expanded = enableBrackets;
            Templates_ExpandedChanged(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            // The shared controls' component container is disposed only on an explicit dispose and
            // only when it exists.
            if(disposing && m_Controls.Components != null)
                m_Controls.Components.Dispose();

            base.Dispose(disposing);
        }
    }
}
