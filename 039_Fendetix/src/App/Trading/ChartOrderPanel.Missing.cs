// Written from its callers: the chart order panel's fields, its constructor and its Initialize are in no file.
// The fields are those its designer (ChartOrderPanel.Components.Designer.cs) creates, its holder is ChartOrderPanel.ControlSet;
// the constructor fills the order types and bracket modes as the sibling panel of 037 (ChartOrderEditor) does.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Trading
{
    internal sealed partial class ChartOrderPanel
    {
        private readonly ControlSet controls = new ControlSet();
        private IContainer components;
        private beeTableLayoutPanel layoutPanel;
        private Label BlockSizeLabel;
        private Label StopLossLabel;
        private Label TakeProfitLabel;
        private ComboBoxEx BracketModeCombo;
        private ComboBoxEx OrderTypeCombo;
        private beeDoubleInput StopLossInput;
        private beeDoubleInput TakeProfitInput;
        private ButtonX SubmitButton;
        private SymbolSelection selectedSymbol;
        private readonly global::Fendetix.Fendetix Exchange;

        public ChartOrderPanel(global::Fendetix.Fendetix exchange)
        {
            InitializeComponents();
            Exchange = exchange;
            foreach (OrderType orderType in Enum.GetValues(typeof(OrderType)))
                OrderTypeCombo.Items.Add(orderType);
            if (OrderTypeCombo.Items.Count > 0)
                OrderTypeCombo.SelectedIndex = 0;
            // Index 0 is the offset mode, 1 the absolute prices (SubmitOrderClick reads them so).
            BracketModeCombo.Items.Add(BracketMode.Amount);
            BracketModeCombo.Items.Add(BracketMode.Price);
            BracketModeCombo.SelectedIndex = 1;
            controls.QuantityInput.Validating += OnValidating;
            SetupDrag(new Control[] { ChartLabel, BlockSizeLabel, controls.StatusLabel, controls.TitleLabel, StopLossLabel, TakeProfitLabel });
        }

        public override double BracketStopLossPriceAmount => StopLossInput.Value;

        public override double BracketTakeProfitPriceAmount => TakeProfitInput.Value;

        public override void Initialize(SymbolSelection symbol, Side orderSide, double orderPrice, double orderQuantity, bool withBrackets, double lastPrice)
        {
            selectedSymbol = symbol;
            controls.OrderSide = orderSide;
            controls.PriceInput.Value = orderPrice;
            controls.QuantityInput.Value = Math.Abs(orderQuantity);
            bool buy = orderSide == Side.Buy || orderSide == Side.BuyToCover || orderSide == Side.BuyToOpen;
            // A buy above the last price is a stop, at or below it a limit; a sell the other way round.
            OrderType orderType = (buy ? orderPrice > lastPrice : orderPrice < lastPrice) ? OrderType.STOP : OrderType.LIMIT;
            if (OrderTypeCombo.Items.Contains(orderType))
                OrderTypeCombo.SelectedItem = orderType;
            controls.DetailsPanel.Expanded = withBrackets;
            OnPanelExpandedChanged(null, null);
        }
    }
}
