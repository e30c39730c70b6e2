/*
 * Runs a small buy/sell order dialog for one Security. The constructor sets up the price and
 * quantity inputs from the security's symbol, fills in a first limit price, amount and bid/ask
 * quote, and starts a timer that refreshes them. Each refresh method checks whether it is running
 * on the thread that built the form. If it is not, it sends a WM_USER message to the form's own
 * handle, and WndProc runs the same method again on that thread. The Buy and Sell clicks pass
 * quantity, order type and limit price to the security, then close the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using calneVo;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;

using beeUI;
using beeBook;

using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using DataFeed;
using DataFeedUI;
using SymbolManagerConnector;

using App.OptionStrategyEditors;
using App.MarketSessions;

using IxroLio.UI.Controls;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Chain;
using IxroLio.UI.Forms.Portfolio;
using IxroLio.UI.Forms.Securities;
using Res = IxroLio.UI.Resources;



namespace IxroLio.UI.Forms.Basket
{

    public class frmBuySell : MetroForm
    {

        /// <summary>
        /// The form's own window handle, captured in the constructor. Update methods called from
        /// another thread send their WM_USER messages here, and the Shown task posts its TopMost
        /// release here.
        /// </summary>
        private readonly HandleRef _ParentWindowHandle;
        /// <summary>
        /// Starts as true. When false, trades returned by Buy or Sell are not passed on to the
        /// follow-up call in the click handlers.
        /// </summary>
        private bool _AutoPlace;

        public bool AutoPlace { get { return _AutoPlace; } set { _AutoPlace = value; } }

        private Label _LblSecurityName;
        private Label _LblLimitPrice;
        private TextBoxPriceControl _TxtLimitPrice;
        private ButtonX _BtnBuy;
        private System.Windows.Forms.Timer _Timer;
        private Panel _PanelBid;
        private PanelEx _Panel;
        private beeDoubleInput _NudQuantity;
        /// <summary>
        /// Holds most of the dialog's shared state: the selected security, the owning thread id
        /// (kept in RowIndex), the buy/sell button styles, the components container, and several of
        /// the controls.
        /// </summary>
        private StrategyEditorControl.EditorControls _my_Parts;

        [System.Security.SecuritySafeCritical]
        static frmBuySell()
        {
            frmSetSettlement.RegisterResourceResolver();
            FrmAnalysisOutputSetup.InitializeButtonStyles('\u0238', '\u0259');
        }



        public frmBuySell(Security security)
        {
            _my_Parts = new StrategyEditorControl.EditorControls();
            _AutoPlace = true;
            InitializeComponent();
            PortfolioHistoryDialog.ShowControl<Control>(this, 282, 351);
            // Forces the native window to exist so that Handle is valid before the HandleRef is
            // captured. Cross-thread update messages can then be delivered even before the form is
            // shown.
            if (!IsHandleCreated) { CreateHandle(); }
            _ParentWindowHandle = new HandleRef(this, Handle);
            // Records the constructing thread's managed id. Every Update method compares the
            // current thread against it to decide whether to run directly or go through a window
            // message.
            _my_Parts.RowIndex = Thread.CurrentThread.ManagedThreadId;
            string iconPath = SecurityDetailsControl.ResolveFilePath<string, string, string>(
                AppDomain.CurrentDomain.BaseDirectory,
                Res.CtlFuturesTermStructure.ResolveText(null, 1909685228, 2),
                Res.ctlEditUnderlyingOtherSettings.DecodeString(2031247021, 5L, 4, 7),
                '\u0335', 807);
            // The icon is replaced only when the resolved file exists; otherwise the form keeps
            // its default icon.
            if (File.Exists(iconPath)) { this.Icon = new System.Drawing.Icon(iconPath); }
            _my_Parts.SelectedSecurity = security;
            // All symbol-dependent setup, the first refresh and the timer start happen only when a
            // security was given. With null, the timer is never enabled here and the quote boxes
            // stay empty.
            if (_my_Parts.SelectedSecurity != null)
            {
                Security selected = _my_Parts.SelectedSecurity;
                _LblSecurityName.Text = DividendsForm.GetSecurityName<Security>(selected, '^', '\u000B');

                SettlementGridControl.SetSymbol<TextBoxPriceControl, SymbolSelection>(_TxtLimitPrice, selected.Symbol, 915, 997);
                frmPortfolioHistoryDataEditor.SetAcceptNegatives<TextBoxPriceControl>(_TxtLimitPrice, false, 345, '\u0147');
                _TxtLimitPrice.TextAlign = HorizontalAlignment.Center;
                _TxtLimitPrice.CurrentValueChanged += TxtLimitPrice_CurrentValueChanged;

                SettlementGridControl.SetSymbol<TextBoxPriceControl, SymbolSelection>(_my_Parts.LowerPriceBox, selected.Symbol, 391, 497);
                frmPortfolioHistoryDataEditor.SetAcceptNegatives<TextBoxPriceControl>(_my_Parts.LowerPriceBox, false, 955, '\u03A5');
                _my_Parts.LowerPriceBox.TextAlign = HorizontalAlignment.Center;

                SettlementGridControl.SetSymbol<TextBoxPriceControl, SymbolSelection>(_my_Parts.UpperPriceBox, selected.Symbol, 878, 792);
                frmPortfolioHistoryDataEditor.SetAcceptNegatives<TextBoxPriceControl>(_my_Parts.UpperPriceBox, false, 593, '\u024F');
                _my_Parts.UpperPriceBox.TextAlign = HorizontalAlignment.Center;

                if (selected.Symbol != null)
                {
                    // When the symbol's quantity block size passes the validity check, the
                    // quantity input starts at one block. Its display format then gets as many '0'
                    // digits as the helper reports for the block size, or a fixed format when that
                    // count is 0.
                    double blockSize = selected.Symbol.OrdersQuantityBlockSize;
                    if (Res.frmEditDividends.IsValidPriceValue(blockSize, 413, 481))
                    {
                        _NudQuantity.Value = blockSize;
                        CtlPortfolioHistoryDataInfoPanel.ConfigureDoubleInput<DoubleInput>(_NudQuantity, blockSize, 730, 753);
                        CtlPortfolioHistoryDataInfoPanel.ConfigureDoubleInput<DoubleInput>(_NudQuantity, blockSize, 847, 867);
                        _NudQuantity.AutoSetDisplayFormat = false;
                        _NudQuantity.AutoSetIncrement = false;
                        int decimals = Res.ctlPortfolioHistoryDataChart.DecimalDigitsOf(blockSize, 777, '\u0357');
                        _NudQuantity.DisplayFormat = decimals > 0
                            ? CtlPortfolioHistoryDataInfoPanel.JoinPathOrText<string, string>(UnderlyingEditor.LookupText(null, 351886389, 7, null), new string('0', decimals), 892, '\u032E')
                            : CtlPortfolioHistoryDataChart.DecodeString(5, 11, 1119915183, 1);
                    }
                    // Picks the quantity caption. A non-blank hint on the symbol wins. Otherwise,
                    // with a valid block size, the caption is formatted with that size; failing
                    // both, a default text is used.
                    if (!OptionStrategyEditor.IsBlank<string>(selected.Symbol.QuantityFieldHint, 871, '\u0371'))
                    {
                        _my_Parts.TitleLabel.Text = selected.Symbol.QuantityFieldHint;
                    }
                    else if (Res.frmEditDividends.IsValidPriceValue(selected.Symbol.OrdersQuantityBlockSize, 494, 402))
                    {
                        _my_Parts.TitleLabel.Text = SecurityDetailsControl.FormatText<object, string>(
                            Res.frmBuySell.GetLocalizedCaption(),
                            selected.Symbol.OrdersQuantityBlockSize.ToString(
                                frmUnderlyingInfo.DecryptString(1690285133, typeof(CtlChainPreview.LegPair), null, 5),
                                CtlPortfolioHistoryDataChart.ResolveCulture('M', 'X')),
                            748, 753);
                    }
                    else
                    {
                        _my_Parts.TitleLabel.Text = Res.frmBuySell.GetLocalizedText();
                    }
                }
                // First fill on the UI thread. The limit price is set before the amount so that
                // the amount is computed from it.
                UpdateLimitPrice(); UpdateAmount(); UpdatePrices();
                this._Timer.Interval = StrategyContext.RECALC_TIME;
                _Timer.Enabled = true;
            }
            // Starting at index 1 raises SelectedIndexChanged, which is wired in
            // InitializeComponent, so OnOrderTypeChanged enables the limit price fields. The
            // quantity handlers are attached only after the value was set above, so that initial
            // value does not trigger them.
            _my_Parts.StrategyComboBox.SelectedIndex = 1; _NudQuantity.ValueChangedTrigger = (eTriggerType)2;
            _NudQuantity.ValueChanged += new EventHandler(NudQuantity_ValueChanged); _NudQuantity.Validating += new CancelEventHandler(NudQuantity_Validating);
            this._BtnBuy.ColorTable = (eButtonColor)8; _my_Parts.ApplyButton.ColorTable = (eButtonColor)8;
            this._BtnBuy.HotTrackingStyle = (eHotTrackingStyle)2; _my_Parts.ApplyButton.HotTrackingStyle = (eHotTrackingStyle)2;
            MetroColorGeneratorParameters metroColorParam = StyleManager.MetroColorGeneratorParameters;
            // A canvas luminance above 127 selects the light buy/sell button styles; otherwise the
            // dark styles are used.
            if (metroColorParam.CanvasColor.Luminance() > 127)
            {
                _my_Parts.PrimaryButtonStyle = ButtonsStyles.BUTTONS_STYLES.BuyLightNormal;
                _my_Parts.SecondaryButtonStyle = ButtonsStyles.BUTTONS_STYLES.SellLightNormal;
            }
            else
            {
                _my_Parts.PrimaryButtonStyle = ButtonsStyles.BUTTONS_STYLES.BuyDarkNormal;
                _my_Parts.SecondaryButtonStyle = ButtonsStyles.BUTTONS_STYLES.SellDarkNormal;
            }
            this._BtnBuy.MouseEnter += OnMouseEnterBuy; this._BtnBuy.MouseLeave += OnMouseLeaveBuy; _my_Parts.ApplyButton.MouseEnter += OnMouseEnterSell; _my_Parts.ApplyButton.MouseLeave += OnMouseLeaveSell;
            // Calling the leave handlers directly paints both buttons in their default style
            // colours before any mouse movement.
            OnMouseLeaveBuy(null, EventArgs.Empty); OnMouseLeaveSell(null, EventArgs.Empty);
            // The bid and ask boxes are display-only; clicking them copies their quote into the
            // limit price (see PriceBox_Click).
            _my_Parts.LowerPriceBox.ReadOnly = true; _my_Parts.UpperPriceBox.ReadOnly = true;
            // The form stays top-most only until message 0x405, which ready() posts shortly after
            // the form is shown, clears this flag.
            this.TopMost = true;
        }

        /// <summary>
        /// Disposing the components container also disposes the timer, because the timer was
        /// created with that container. Clearing the security makes later Update calls take their
        /// null-security branches.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_my_Parts.Components != null) { _my_Parts.Components.Dispose(); _my_Parts.Components = null; }
                _my_Parts.SelectedSecurity = null;
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Message 0x401 to 0x404 each run one Update method on the window's thread; these are the
        /// messages those methods send to themselves when called from another thread. Message 0x405
        /// ends the initial top-most state. Handled messages return without calling the base
        /// procedure.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x401: // WM_USER+1
                    UpdateButtonTexts(); return;
                case 0x402: // WM_USER+2
                    UpdatePrices(); return;
                case 0x403: // WM_USER+3
                    UpdateAmount(); return;
                case 0x404: // WM_USER+4
                    UpdateLimitPrice(); return;
                case 0x405: // WM_USER+5
                    TopMost = false; return;
                default:
                    base.WndProc(ref m); return;
            }
        }

        /// <summary>
        /// Combo index 0 means a market order. For index 0 the limit price label and box are
        /// disabled; any other index enables them.
        /// </summary>
        private void OnOrderTypeChanged(object sender, EventArgs e)
        {
            _LblLimitPrice.Enabled = _my_Parts.StrategyComboBox.SelectedIndex != 0;
            _TxtLimitPrice.Enabled = _my_Parts.StrategyComboBox.SelectedIndex != 0;
            UpdateButtonTexts();
        }

        /// <summary>
        /// Looks up the property's getter in the security's PropertiesMap. It falls back to
        /// defaultValue when there is no security, no entry, a null getter, or a null value. The
        /// explicit cast only unboxes a boxed double, so a boxed value of another type (for example
        /// an int) throws and is caught, which also yields defaultValue.
        /// </summary>
        private double GetPropertyValue(Security.Properties property, double defaultValue)
        {
            double result;
            if (_my_Parts.SelectedSecurity == null) return defaultValue;
            if (!_my_Parts.SelectedSecurity.PropertiesMap.TryGetValue(property, out var getter)) getter = null;
            if (getter == null) return defaultValue;
            var value = getter();
            if (value == null) return defaultValue;
            try
            {
                result = (double)value;
            }
            catch
            {
                result = defaultValue;
            }

            return result;
        }

        /// <summary>
        /// Uses the mid of bid and ask, replacing either side with the last price when it fails the
        /// validity check. For example, bid 10.00 and ask 10.20 give (10.20 + 10.00) * 0.5 = 10.10.
        /// If either side is still not a valid price after the substitution, the last price is
        /// returned as-is.
        /// </summary>
        private double GetMidPrice()
        {
            if (_my_Parts.SelectedSecurity == null) return 0d;
            double bid = GetPropertyValue(Security.Properties.Bid, Res.CtlFuturesTermStructure.GetPriceValue<Security>(_my_Parts.SelectedSecurity, 969, 1014));
            double ask = GetPropertyValue(Security.Properties.Ask, Res.CtlFuturesTermStructure.GetPriceValue<Security>(_my_Parts.SelectedSecurity, 655, 719));
            double last = GetPropertyValue(Security.Properties.Last, CtlStrategyPropertiesHorizontal.GetSecurityValue<Security>(_my_Parts.SelectedSecurity, 875, '\u031D'));
            if (!Res.frmEditDividends.IsValidPriceValue(bid, 897, 1021)) { bid = last; }
            if (!Res.frmEditDividends.IsValidPriceValue(ask, 59, 71)) { ask = last; }
            if (bid.IsValidPrice() && ask.IsValidPrice())
            {
                return (ask + bid) * 0.5;
            }

            return last;
        }

        /// <summary>
        /// Returns the raw value in the limit box, with no tick rounding; only SetLimitPrice
        /// rounds.
        /// </summary>
        private double GetLimitPrice()
        {
            return _TxtLimitPrice.CurrentValue;
        }

        /// <summary>
        /// Chooses the button captions in this order: market order, then no security, then a
        /// non-positive limit, then the market price compared with the limit. Each case sets both
        /// buttons together.
        /// </summary>
        private void UpdateButtonTexts()
        {
            if (IsDisposed) return;
            if (_my_Parts.RowIndex != Thread.CurrentThread.ManagedThreadId)
            {
                UnderlyingDetailsPanel.SendWindowMessage(_ParentWindowHandle, 0x401u, IntPtr.Zero, IntPtr.Zero, '\u0144', 295);
                return;
            }

            if (_my_Parts.StrategyComboBox.SelectedIndex == 0)
            {
                _BtnBuy.Text = CtlPortfolioHistoryDataChart.DecodeString(26, 7, 1119914367, 6);
                _my_Parts.ApplyButton.Text = CtlDailyRealizedGeneric.DecodeString(2, null, null, 823596514);
                return;
            }

            if (_my_Parts.SelectedSecurity == null)
            {
                _BtnBuy.Text = CtlPortfolioHistoryDataChart.DecodeString(4, 17, 1119914366, 7);
                _my_Parts.ApplyButton.Text = CtlDailyRealizedGeneric.DecodeString(1, null, null, 823596513);
                return;
            }

            double marketPrice = CtlStrategyPropertiesHorizontal.GetSecurityValue<Security>(_my_Parts.SelectedSecurity, 647, '\u02F1');
            double limitPrice = GetLimitPrice();
            // The negated comparison is also true for NaN, so zero, negative and NaN limits all
            // take this branch.
            if (!(limitPrice > double.Epsilon))
            {
                _BtnBuy.Text = CtlPortfolioHistoryDataChart.DecodeString(24, 25, 1119914364, 5);
                _my_Parts.ApplyButton.Text = CtlDailyRealizedGeneric.DecodeString(1, null, null, 823596513);
                return;
            }

            // A market price above the limit selects one pair of captions; a market price at or
            // below the limit selects the other pair.
            if (marketPrice > limitPrice)
            {
                _BtnBuy.Text = CtlDailyRealizedGeneric.DecodeString(4, null, null, 823596525);
                _my_Parts.ApplyButton.Text = frmUnderlyingInfo.DecryptString(1690284724, typeof(Res.frmCustomFilterExpiries), null, 7);
            }
            else
            {
                _BtnBuy.Text = Res.CtlFuturesTermStructure.ResolveText(null, 1909686239, 5);
                _my_Parts.ApplyButton.Text = UnderlyingEditor.LookupText(null, 351885719, 6, null);
            }
        }

        /// <summary>
        /// Shows bid and ask in the two quote boxes and colours the panels beside them with the
        /// security's bid and ask status colours. With no security, the boxes are emptied and the
        /// panels made transparent.
        /// </summary>
        private void UpdatePrices()
        {
            if (IsDisposed) return;
            if (_my_Parts.RowIndex != Thread.CurrentThread.ManagedThreadId)
            {
                UnderlyingDetailsPanel.SendWindowMessage(_ParentWindowHandle, 0x402u, IntPtr.Zero, IntPtr.Zero, '\u0371', 786);
                return;
            }

            if (_my_Parts.SelectedSecurity == null)
            {
                _my_Parts.LowerPriceBox.Text = string.Empty;
                _my_Parts.UpperPriceBox.Text = string.Empty;
                _PanelBid.BackColor = Color.Transparent;
                _my_Parts.ContentPanel.BackColor = Color.Transparent;
                return;
            }

            _my_Parts.LowerPriceBox.CurrentValue = GetPropertyValue(Security.Properties.Bid, Res.CtlFuturesTermStructure.GetPriceValue<Security>(_my_Parts.SelectedSecurity, 719, 752));
            _my_Parts.UpperPriceBox.CurrentValue = GetPropertyValue(Security.Properties.Ask, Res.CtlFuturesTermStructure.GetPriceValue<Security>(_my_Parts.SelectedSecurity, 640, 704));
            _PanelBid.BackColor = _my_Parts.SelectedSecurity.BidStatusColor;
            _my_Parts.ContentPanel.BackColor = _my_Parts.SelectedSecurity.AskStatusColor;
        }

        /// <summary>
        /// Uses the limit price, or the mid price for a market order (index 0), to compute the
        /// order amount for the current quantity. The currency symbol from the helper is replaced
        /// by the one registered in Connection.currencies for the symbol's quantity currency id,
        /// when that id is found.
        /// </summary>
        private void UpdateAmount()
        {
            if (IsDisposed) return;
            if (_my_Parts.RowIndex != Thread.CurrentThread.ManagedThreadId)
            {
                UnderlyingDetailsPanel.SendWindowMessage(_ParentWindowHandle, 0x403u, IntPtr.Zero, IntPtr.Zero, '\u01D0', 435);
                return;
            }

            if (_my_Parts.SelectedSecurity == null)
            {
                _my_Parts.HintLabel.Text = string.Empty;
                return;
            }

            double price = GetLimitPrice();
            if (_my_Parts.StrategyComboBox.SelectedIndex == 0)
            {
                price = GetMidPrice();
            }

            double amount = CtlPortfolioHistoryDataChart.ChartStatus.ComputeSecurityAmount<Security>(_my_Parts.SelectedSecurity, price, _NudQuantity.Value, '\u01DB', '\u01A7');
            string currencySymbol = CtlChainPreview.GetCurrencySymbol<Security>(_my_Parts.SelectedSecurity, '\u009F', 234);
            if (_my_Parts.SelectedSecurity.Symbol != null)
            {
                CurrencyDescription currency;
                if (!Connection.currencies.TryGetValue(_my_Parts.SelectedSecurity.Symbol.OrdersQuantityCurrencyID, out currency))
                {
                    currency = null;
                }

                if (currency != null)
                {
                    currencySymbol = currency.Symbol;
                }
            }

            _my_Parts.HintLabel.Text = amount.ToCurrencyString(currencySymbol);
        }

        /// <summary>
        /// Resets the limit price to the rounded mid price. It runs only from the constructor and
        /// through message 0x404, not from the timer, so a price the user typed is not overwritten
        /// by periodic refreshes.
        /// </summary>
        private void UpdateLimitPrice()
        {
            if (IsDisposed) return;
            if (_my_Parts.RowIndex != Thread.CurrentThread.ManagedThreadId)
            {
                UnderlyingDetailsPanel.SendWindowMessage(_ParentWindowHandle, 0x404u, IntPtr.Zero, IntPtr.Zero, '\u00C8', 171);
                return;
            }

            if (_my_Parts.SelectedSecurity == null) return;
            double price = GetMidPrice();
            SetLimitPrice(price);
        }

        /// <summary>
        /// Leaves the box unchanged when the security, its data feed or its symbol is missing.
        /// Otherwise the price is rounded with a tick of 0.0001, or with the feed's minimum tick
        /// for this symbol at this price when a feed is returned.
        /// </summary>
        private void SetLimitPrice(double price)
        {
            if (_my_Parts.SelectedSecurity == null) return;
            if (DividendsEditor.GetSecurityDataFeed<Security>(_my_Parts.SelectedSecurity, 'j', 'x') == null) return;
            if (_my_Parts.SelectedSecurity.Symbol == null) return;

            double tick = 0.0001;
            if (DividendsEditor.GetSecurityDataFeed<Security>(_my_Parts.SelectedSecurity, '\u01A7', '\u01B5') != null)
            {
                tick = DividendsEditor.GetSecurityDataFeed<Security>(_my_Parts.SelectedSecurity, '\u037A', '\u0368').GetMinTick(_my_Parts.SelectedSecurity.Symbol, price);
            }

            price = price.RoundTick(tick);
            _TxtLimitPrice.CurrentValue = price;
        }

        /// <summary>
        /// A market order sends a limit of 0; otherwise the value in the limit box is sent. If
        /// either check on that limit is true, the method returns and the dialog stays open. In
        /// every other path, including no security or no trades returned, the dialog closes with
        /// OK.
        /// </summary>
        private void OnClickBuy(object sender, EventArgs e)
        {
            if (_my_Parts.SelectedSecurity != null)
            {
                TradeLimitPrice type = _my_Parts.StrategyComboBox.SelectedIndex != 0 ? TradeLimitPrice.USER_DEFINED_PRICE : TradeLimitPrice.MARKET;
                double limitPrice = _my_Parts.StrategyComboBox.SelectedIndex != 0 ? GetLimitPrice() : 0d;
                if (BrokerAccountsPanel.IsInvalidValue(limitPrice, '\u014C', 376)) return;
                if (CtlStrategyPropertiesHorizontalSnapshot.IsInfiniteValue(limitPrice, 653, 640)) return;

                List<Trade> trades = _my_Parts.SelectedSecurity.Buy(_NudQuantity.Value, type, limitPrice, OrderSource.Portfolio);
                // Only a non-empty trade list, and only while AutoPlace is set, leads to each
                // returned trade being passed to the follow-up call.
                if (trades != null && trades.Count > 0 && AutoPlace)
                {
                    foreach (Trade trade in trades)
                    {
                        DividendsEditor.IsPaperTrading<Trade>(trade, 34, 70);
                    }
                }
            }

            this.DialogResult = DialogResult.OK; this.Close();
        }

        /// <summary>
        /// Mirrors OnClickBuy but calls Sell; the same early returns apply, and the dialog closes
        /// with OK in all other paths.
        /// </summary>
        private void OnClickSell(object sender, EventArgs e)
        {
            if (_my_Parts.SelectedSecurity != null)
            {
                TradeLimitPrice type = _my_Parts.StrategyComboBox.SelectedIndex != 0 ? TradeLimitPrice.USER_DEFINED_PRICE : TradeLimitPrice.MARKET;
                double limitPrice = _my_Parts.StrategyComboBox.SelectedIndex != 0 ? GetLimitPrice() : 0d;
                if (BrokerAccountsPanel.IsInvalidValue(limitPrice, '\u0300', 820)) return;
                if (CtlStrategyPropertiesHorizontalSnapshot.IsInfiniteValue(limitPrice, 899, 910)) return;

                List<Trade> trades = _my_Parts.SelectedSecurity.Sell(_NudQuantity.Value, type, limitPrice, OrderSource.Portfolio);
                if (trades != null && trades.Count > 0 && AutoPlace)
                {
                    foreach (Trade trade in trades)
                    {
                        DividendsEditor.IsPaperTrading<Trade>(trade, 682, 718);
                    }
                }
            }

            this.DialogResult = DialogResult.OK; this.Close();
        }

        /// <summary>
        /// The timer is stopped while refreshing so a slow refresh cannot overlap with the next
        /// tick, then restarted. The limit price is deliberately not refreshed here.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            this._Timer.Enabled = false; UpdateButtonTexts(); UpdateAmount();
            UpdatePrices();
            _Timer.Enabled = true;
        }

        /// <summary>
        /// The quote boxes are not tab stops but can still take focus through a click. On entry,
        /// focus handling goes to the helper for the limit box when that box is enabled; otherwise
        /// focus moves to the quantity input.
        /// </summary>
        private void PriceBox_Enter(object sender, EventArgs e)
        {
            if (_TxtLimitPrice.Enabled)
            {
                CtlFuturesTermStructure.EvaluateControlState<Control>(_TxtLimitPrice, 715, 742);
                return;
            }

            _NudQuantity.Focus();
        }

        /// <summary>
        /// Clicking the bid or ask box switches to a limit order (index 1, which enables the limit
        /// fields through OnOrderTypeChanged) and copies that side's price into the limit box. The
        /// amount is then recomputed.
        /// </summary>
        private void PriceBox_Click(object sender, EventArgs e)
        {
            if (sender == _my_Parts.LowerPriceBox)
            {
                if (_my_Parts.StrategyComboBox.SelectedIndex != 1)
                {
                    _my_Parts.StrategyComboBox.SelectedIndex = 1;
                }

                if (_my_Parts.SelectedSecurity == null) return;
                _TxtLimitPrice.CurrentValue = GetPropertyValue(Security.Properties.Bid, Res.CtlFuturesTermStructure.GetPriceValue<Security>(_my_Parts.SelectedSecurity, 296, 279));
                UpdateAmount();
            }
            else if (sender == _my_Parts.UpperPriceBox)
            {
                if (_my_Parts.StrategyComboBox.SelectedIndex != 1)
                {
                    _my_Parts.StrategyComboBox.SelectedIndex = 1;
                }

                if (_my_Parts.SelectedSecurity == null) return;
                _TxtLimitPrice.CurrentValue = GetPropertyValue(Security.Properties.Ask, _my_Parts.SelectedSecurity.Ask);
                UpdateAmount();
            }
        }

        #region GUI : look & feel

        /// <summary>
        /// Applies the given background and text colors to the button
        /// </summary>
        internal static void ApplyButtonColors(ButtonX button, beeBook.ButtonColorsPair colors)
        {
            // Returns without doing anything when the button or the colour pair is null.
            if (button == null || colors == null) return;

            bool changed = false;
            int argb = colors.BackGround.ToArgb();
            // An ARGB of 0, which is what Color.Empty and fully transparent black give, is treated
            // as "not set" and skipped. An equal colour is skipped too, so no repaint happens when
            // nothing changed.
            if (argb != 0 && argb != button.BackColor.ToArgb())
            {
                button.BackColor = colors.BackGround;
                changed = true;
            }

            argb = colors.ForeGround.ToArgb();
            if (argb != 0 && argb != button.TextColor.ToArgb())
            {
                button.TextColor = colors.ForeGround;
                changed = true;
            }

            if (changed)
            {
                // Invalidate followed by Update paints the button at once, instead of waiting for
                // the next paint message.
                button.Invalidate();
                button.Update();
            }
        }

        /// <summary>
        /// These hover handlers swap between each style's MouseOver and Default colour pairs. A
        /// missing style passes null, which ApplyButtonColors ignores.
        /// </summary>
        private void OnMouseEnterBuy(object d1, EventArgs e1) { ApplyButtonColors(_BtnBuy, _my_Parts.PrimaryButtonStyle == null ? null : _my_Parts.PrimaryButtonStyle.MouseOver); }
        private void OnMouseLeaveBuy(object d1, EventArgs e1) { ApplyButtonColors(this._BtnBuy, this._my_Parts.PrimaryButtonStyle == null ? null : this._my_Parts.PrimaryButtonStyle.Default); }
        private void OnMouseEnterSell(object d1, EventArgs e1) { ApplyButtonColors(_my_Parts.ApplyButton, _my_Parts.SecondaryButtonStyle == null ? null : _my_Parts.SecondaryButtonStyle.MouseOver); }
        private void OnMouseLeaveSell(object d1, EventArgs e1) { ApplyButtonColors(_my_Parts.ApplyButton, _my_Parts.SecondaryButtonStyle == null ? null : _my_Parts.SecondaryButtonStyle.Default); }
        #endregion // #GUI

        #region Forms Init

        /// <summary>
        /// Initialize all components
        /// </summary>
        private void InitializeComponent()
        {
            this._my_Parts.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuySell));
            this._my_Parts.TableLayout = new beeUI.beeTableLayoutPanel();
            this._my_Parts.ApplyButton = new ButtonX();
            this._BtnBuy = new ButtonX();
            this._LblSecurityName = new Label();
            this._my_Parts.TitleLabel = new Label();
            this._LblLimitPrice = new Label();
            this._my_Parts.SubtitleLabel = new Label();
            this._my_Parts.StrategyComboBox = new ComboBoxEx();
            this._TxtLimitPrice = new TextBoxPriceControl();
            this._my_Parts.LowerLimitLabel = new Label();
            this._my_Parts.UpperLimitLabel = new Label();
            this._my_Parts.ValueLabel = new Label();
            this._my_Parts.LowerPriceBox = new TextBoxPriceControl();
            this._my_Parts.UpperPriceBox = new TextBoxPriceControl();
            this._my_Parts.StatusLabel = new Label();
            this._my_Parts.HintLabel = new Label();
            this._PanelBid = new Panel();
            this._my_Parts.ContentPanel = new Panel();
            this._NudQuantity = new beeDoubleInput();
            this._Timer = new System.Windows.Forms.Timer(this._my_Parts.Components);
            this._Panel = new PanelEx();
            this._my_Parts.TableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NudQuantity)).BeginInit();
            this._Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this._my_Parts.TableLayout.BackColor = DividendsEditor.ChooseColor('\u027B', 567);
            resources.ApplyResources(this._my_Parts.TableLayout, frmUnderlyingInfo.DecryptString(1690285984, typeof(SettlementGridControl), null, 7));
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.ApplyButton, 2, 11);
            this._my_Parts.TableLayout.Controls.Add(this._BtnBuy, 1, 11);
            this._my_Parts.TableLayout.Controls.Add(this._LblSecurityName, 0, 1);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.TitleLabel, 0, 6);
            this._my_Parts.TableLayout.Controls.Add(this._LblLimitPrice, 0, 8);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.SubtitleLabel, 0, 7);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.StrategyComboBox, 2, 7);
            this._my_Parts.TableLayout.Controls.Add(this._TxtLimitPrice, 2, 8);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.LowerLimitLabel, 1, 12);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.UpperLimitLabel, 1, 3);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.ValueLabel, 2, 3);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.LowerPriceBox, 1, 4);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.UpperPriceBox, 2, 4);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.StatusLabel, 1, 9);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.HintLabel, 2, 9);
            this._my_Parts.TableLayout.Controls.Add(this._PanelBid, 0, 4);
            this._my_Parts.TableLayout.Controls.Add(this._my_Parts.ContentPanel, 3, 4);
            this._my_Parts.TableLayout.Controls.Add(this._NudQuantity, 2, 6);
            this._my_Parts.TableLayout.Name = frmUnderlyingInfo.DecryptString(1690285991, typeof(CtlPortfolioHistoryDataInfoPanel), null, 0);
            // 
            // btnSell
            // 
            this._my_Parts.ApplyButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this._my_Parts.ApplyButton, UnderlyingEditor.LookupText(null, 351885609, 3, null));
            this._my_Parts.ApplyButton.Name = UnderlyingEditor.LookupText(null, 351885612, 6, null);
            this._my_Parts.ApplyButton.Style = (eDotNetBarStyle)9;
            this._my_Parts.ApplyButton.Click += new EventHandler(this.OnClickSell);
            // 
            // btnBuy
            // 
            this._BtnBuy.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this._BtnBuy, Res.CtlFuturesTermStructure.ResolveText(null, 1909685525, 0));
            this._BtnBuy.Name = Res.CtlFuturesTermStructure.ResolveText(null, 1909685533, 8);
            this._BtnBuy.Style = (eDotNetBarStyle)9;
            this._BtnBuy.Click += new EventHandler(this.OnClickBuy);
            // 
            // lblSecurityName
            // 
            resources.ApplyResources(this._LblSecurityName, CtlDailyRealizedGeneric.DecodeString(7, null, null, 823595650));
            this._my_Parts.TableLayout.SetColumnSpan(this._LblSecurityName, 4);
            this._LblSecurityName.Name = CtlDailyRealizedGeneric.DecodeString(6, null, null, 823595651);
            // 
            // lblQuantity
            // 
            resources.ApplyResources(this._my_Parts.TitleLabel, frmUnderlyingInfo.DecryptString(1690285889, typeof(CtlPortfolioHistoryDataChart.ChartSelectors), null, 6));
            this._my_Parts.TableLayout.SetColumnSpan(this._my_Parts.TitleLabel, 2);
            this._my_Parts.TitleLabel.Name = frmUnderlyingInfo.DecryptString(1690285893, typeof(StrategyLegsPanel), null, 2);
            // 
            // lblLimitPrice
            // 
            resources.ApplyResources(this._LblLimitPrice, frmUnderlyingInfo.DecryptString(1690284961, typeof(WorkflowSerializable), null, 3));
            this._my_Parts.TableLayout.SetColumnSpan(this._LblLimitPrice, 2);
            this._LblLimitPrice.Name = frmUnderlyingInfo.DecryptString(1690284964, typeof(frmCustomFilterStrikes.StrikeFilterItem), null, 6);
            // 
            // lblOrderType
            // 
            resources.ApplyResources(this._my_Parts.SubtitleLabel, CtlDailyRealizedGeneric.DecodeString(2, null, null, 823596189));
            this._my_Parts.TableLayout.SetColumnSpan(this._my_Parts.SubtitleLabel, 2);
            this._my_Parts.SubtitleLabel.Name = CtlDailyRealizedGeneric.DecodeString(0, null, null, 823596191);
            // 
            // cboType
            // 
            this._my_Parts.StrategyComboBox.DisplayMember = frmUnderlyingInfo.DecryptString(1690285368, typeof(frmCustomFilterStrikes.StrikeRange), null, 8);
            resources.ApplyResources(this._my_Parts.StrategyComboBox, CtlPortfolioHistoryDataChart.DecodeString(0, 9, 1119914069, 0));
            this._my_Parts.StrategyComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            this._my_Parts.StrategyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this._my_Parts.StrategyComboBox.ForeColor = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(865, '\u0326');
            this._my_Parts.StrategyComboBox.FormattingEnabled = true;
            this._my_Parts.StrategyComboBox.Items.AddRange(new object[] {
                resources.GetString(CtlPortfolioHistoryDataChart.DecodeString(25, 3, 1119914356, 7)),
                resources.GetString(Res.ctlEditUnderlyingOtherSettings.DecodeString(2031245395, 9L, 7, 4))});
            this._my_Parts.StrategyComboBox.Name = CtlPortfolioHistoryDataChart.DecodeString(18, 0, 1119914068, 1);
            this._my_Parts.StrategyComboBox.Style = (eDotNetBarStyle)9;
            this._my_Parts.StrategyComboBox.SelectedIndexChanged += new EventHandler(this.OnOrderTypeChanged);
            // 
            // txtLimitPrice
            // 
            this._TxtLimitPrice.BackColor = AbstractPartControl.GetDefaultColor(712, 691);
            this._TxtLimitPrice.Border.CornerType = eCornerType.Square;
            this._TxtLimitPrice.DisabledBackColor = AbstractPartControl.GetDefaultColor(346, 289);
            resources.ApplyResources(this._TxtLimitPrice, CtlDailyRealizedGeneric.DecodeString(4, null, null, 823596176));
            this._TxtLimitPrice.ForeColor = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(1004, '\u03AB');
            this._TxtLimitPrice.Name = CtlDailyRealizedGeneric.DecodeString(2, null, null, 823596182);
            // 
            // lowerLimitLabel
            // 
            resources.ApplyResources(this._my_Parts.LowerLimitLabel, Res.ctlEditUnderlyingOtherSettings.DecodeString(2031245547, 13L, 4, 5));
            this._my_Parts.TableLayout.SetColumnSpan(this._my_Parts.LowerLimitLabel, 2);
            this._my_Parts.LowerLimitLabel.Name = Res.ctlEditUnderlyingOtherSettings.DecodeString(2031245551, 2L, 6, 1);
            // 
            // lblBid
            // 
            resources.ApplyResources(this._my_Parts.UpperLimitLabel, CtlPortfolioHistoryDataChart.DecodeString(1, 14, 1119914061, 6));
            this._my_Parts.UpperLimitLabel.Name = CtlPortfolioHistoryDataChart.DecodeString(12, 20, 1119914061, 6);
            // 
            // lblAsk
            // 
            resources.ApplyResources(this._my_Parts.ValueLabel, UnderlyingEditor.LookupText(null, 351885602, 3, null));
            this._my_Parts.ValueLabel.Name = UnderlyingEditor.LookupText(null, 351885607, 6, null);
            // 
            // txtBid
            // 
            this._my_Parts.LowerPriceBox.BackColor = AbstractPartControl.GetDefaultColor(203, 176);
            this._my_Parts.LowerPriceBox.Border.CornerType = eCornerType.Square;
            this._my_Parts.LowerPriceBox.Cursor = Cursors.Hand;
            this._my_Parts.LowerPriceBox.DisabledBackColor = AbstractPartControl.GetDefaultColor(878, 789);
            resources.ApplyResources(this._my_Parts.LowerPriceBox, Res.CtlFuturesTermStructure.ResolveText(null, 1909684427, 4));
            this._my_Parts.LowerPriceBox.ForeColor = CtlStrategyPropertiesHorizontalSnapshot.GetStatusColor(1023, '\u03B8');
            this._my_Parts.LowerPriceBox.Name = Res.CtlFuturesTermStructure.ResolveText(null, 1909684429, 2);
            this._my_Parts.LowerPriceBox.PreventEnterBeep = true;
            this._my_Parts.LowerPriceBox.ReadOnly = true;
            this._my_Parts.LowerPriceBox.TabStop = false;
            this._my_Parts.LowerPriceBox.Click += new EventHandler(this.PriceBox_Click);
            this._my_Parts.LowerPriceBox.Enter += new EventHandler(this.PriceBox_Enter);
            // 
            // txtAsk
            // 
            this._my_Parts.UpperPriceBox.BackColor = AbstractPartControl.GetDefaultColor(163, 216);
            this._my_Parts.UpperPriceBox.Border.CornerType = eCornerType.Square;
            this._my_Parts.UpperPriceBox.Cursor = Cursors.Hand;
            this._my_Parts.UpperPriceBox.DisabledBackColor = AbstractPartControl.GetDefaultColor(189, 198);
            resources.ApplyResources(this._my_Parts.UpperPriceBox, frmUnderlyingInfo.DecryptString(1690286012, typeof(SymbolSelectionPanel), null, 7));
            this._my_Parts.UpperPriceBox.ForeColor = Color.Black;
            this._my_Parts.UpperPriceBox.Name = frmUnderlyingInfo.DecryptString(1690286009, typeof(Properties.Resources), null, 2);
            this._my_Parts.UpperPriceBox.PreventEnterBeep = true;
            this._my_Parts.UpperPriceBox.ReadOnly = true;
            this._my_Parts.UpperPriceBox.TabStop = false;
            this._my_Parts.UpperPriceBox.Click += new EventHandler(this.PriceBox_Click);
            this._my_Parts.UpperPriceBox.Enter += new EventHandler(this.PriceBox_Enter);
            // 
            // lblAmount
            // 
            resources.ApplyResources(this._my_Parts.StatusLabel, UnderlyingEditor.LookupText(null, 351886494, 4, null));
            this._my_Parts.StatusLabel.Name = UnderlyingEditor.LookupText(null, 351886482, 8, null);
            // 
            // lblAmountValue
            // 
            resources.ApplyResources(this._my_Parts.HintLabel, Res.ctlEditUnderlyingOtherSettings.DecodeString(2031246437, 9L, 14, 4));
            this._my_Parts.HintLabel.Name = Res.ctlEditUnderlyingOtherSettings.DecodeString(2031246441, 6L, 3, 8);
            // 
            // panelBid
            // 
            resources.ApplyResources(this._PanelBid, frmUnderlyingInfo.DecryptString(1690285690, typeof(frmCustomFilterStrikes.StrikesItem), null, 2));
            this._PanelBid.Name = frmUnderlyingInfo.DecryptString(1690285689, typeof(DividendsForm.DateSelector), null, 1);
            // 
            // panelAsk
            // 
            resources.ApplyResources(this._my_Parts.ContentPanel, Res.CtlFuturesTermStructure.ResolveText(null, 1909684430, 4));
            this._my_Parts.ContentPanel.Name = Res.CtlFuturesTermStructure.ResolveText(null, 1909684427, 1);
            // 
            // nudQuantity
            // 
            this._NudQuantity.AllowEmptyState = false;
            this._NudQuantity.AutoSetDisplayFormat = true;
            this._NudQuantity.AutoSetIncrement = false;
            this._NudQuantity.BackgroundStyle.Class = UnderlyingEditor.LookupText(null, 351887228, 4, null);
            this._NudQuantity.BackgroundStyle.CornerType = eCornerType.Square;
            this._NudQuantity.ButtonFreeText.Shortcut = eShortcut.F2;
            this._NudQuantity.DisplayFormat = frmUnderlyingInfo.DecryptString(1690285135, typeof(OptionStrategyEditor), null, 7);
            resources.ApplyResources(this._NudQuantity, CtlDailyRealizedGeneric.DecodeString(1, null, null, 823595708));
            this._NudQuantity.Increment = 1d;
            this._NudQuantity.Name = CtlDailyRealizedGeneric.DecodeString(8, null, null, 823595701);
            this._NudQuantity.ShowUpDown = true;
            this._NudQuantity.ValueChangedTrigger = (eTriggerType)2;
            // 
            // timer
            // 
            this._Timer.Tick += new EventHandler(this.OnTimerTick);
            // 
            // panel
            // 
            this._Panel.CanvasColor = Color.Empty;
            this._Panel.ColorSchemeStyle = (eDotNetBarStyle)9;
            this._Panel.Controls.Add(this._my_Parts.TableLayout);
            this._Panel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this._Panel, UnderlyingEditor.LookupText(null, 351886491, 4, null));
            this._Panel.Name = UnderlyingEditor.LookupText(null, 351886487, 8, null);
            this._Panel.Style.Alignment = StringAlignment.Center;
            this._Panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this._Panel.Style.Border = eBorderType.SingleLine;
            this._Panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this._Panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this._Panel.Style.GradientAngle = 90;
            // 
            // frmBuySell
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, CtlPortfolioHistoryDataChart.DecodeString(17, 17, 1119915162, 8));
            this.Controls.Add(this._Panel);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Res.CtlFuturesTermStructure.ResolveText(null, 1909686213, 4);
            this.Shown += new EventHandler(this.OnShown);
            this._my_Parts.TableLayout.ResumeLayout(false);
            this._my_Parts.TableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NudQuantity)).EndInit();
            this._Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Editing the limit price, by the user or by SetLimitPrice and PriceBox_Click, recomputes
        /// the amount right away.
        /// </summary>
        private void TxtLimitPrice_CurrentValueChanged(object sender, EventArgs e) { this.UpdateAmount(); }

        /// <summary>
        /// This handler does not recompute the amount; the amount label catches up with a new
        /// quantity on the next timer tick.
        /// </summary>
        private void NudQuantity_ValueChanged(object sender, EventArgs e)
        {
            CtlStrategyGreeksChart.ResetVisualControl<VisualControlBase>(_NudQuantity, '\u035F', '\u0361');
        }


        /// <summary>
        /// Validation passes unchanged when there is no security, no symbol, or no valid block
        /// size. Otherwise the quantity is rounded with the block size through the helper. A result
        /// below the input's MinValue cancels validation, which in WinForms keeps focus in the
        /// input. The value is written back only when it really changed, which avoids a needless
        /// ValueChanged.
        /// </summary>
        private void NudQuantity_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
            if (_my_Parts.SelectedSecurity == null) return;
            if (_my_Parts.SelectedSecurity.Symbol == null) return;
            if (!Res.frmEditDividends.IsValidPriceValue(_my_Parts.SelectedSecurity.Symbol.OrdersQuantityBlockSize, 905, 1013)) return;

            double quantity = Res.ctlEditOptionGeneral.RoundToTick(_NudQuantity.Value, _my_Parts.SelectedSecurity.Symbol.OrdersQuantityBlockSize, 936, 989);
            if (quantity < _NudQuantity.MinValue)
            {
                e.Cancel = true;
                return;
            }

            if (Math.Abs(quantity - _NudQuantity.Value) > double.Epsilon)
            {
                _NudQuantity.Value = quantity;
            }
        }

        #endregion

        #region Aux method

        /// <summary>
        /// Enlarges the form to at least 440 by 330 pixels, keeping any larger size, then starts
        /// the delayed task that releases TopMost.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            int width = Math.Max(Width, 440);
            int height = Math.Max(Height, 330);
            this.Size = new Size(width, height);
            Task.Run(new Action(ready));
        }

        /// <summary>
        /// Runs on a thread-pool thread. After about 100 ms it posts (does not send) message 0x405,
        /// so the form's own thread clears TopMost in WndProc. The form therefore stays on top only
        /// briefly after it first appears.
        /// </summary>
        private void ready()
        {
            Task.Delay(100).Wait();
            UIExtensions.PostMessage(_ParentWindowHandle, 0x405u, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion
    }
}
