using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IB.SerializationSupport;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace SymbolGrid {
    internal sealed partial class BookSettingsPanel : UserControl
    {
        public SymbolSelection CurrentSelection;
        public Func<BrokerOrderParameters> BrokerOrderFactory;

        private IContainer components;
        private ButtonX btnUTCSessions;
        internal Label strikeLabel;
        private Label symbolLabel;
        internal Label ExpiryLabel;
        internal Label ExchangeLabel;
        internal Label multiplierLabel;
        private Label currencyLabel;
        internal Label contractLabel;
        internal Label StrikeLabel;
        internal Label RightLabel;
        internal Label MultiplierLabel;
        private Label pointValueLabel;
        private TextBoxX txtSymbol;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.Editors.ComboItem comboItem6;
        private DevComponents.Editors.ComboItem comboItem7;
        private DevComponents.Editors.ComboItem comboItem8;
        private DevComponents.Editors.ComboItem comboItem9;
        private beeDoubleInput txtLotSize;
        private beeDoubleInput txtTradeSizeIncrement;
        private beeDoubleInput txtMinimumTradeSize;
        private TextBoxX txtCurrency;
        private Label contractIdLabel;
        private TextBoxX txtContractID;
        private ControlSet controls;

        public event EventHandler DataChanged;

        public event EventHandler SettingsChanged
        {
            add { controls.SettingsChangedHandler += value; }
            remove { controls.SettingsChangedHandler -= value; }
        }

        /// <summary>
        /// Panel editing one instrument's contract fields; values are pushed in by LoadSelection
        /// and the combo lists are filled by RefreshLists.
        /// </summary>
        public BookSettingsPanel()
        {
            controls = new ControlSet();
            InitializeComponent();
            DoubleBuffered = true;

            // Runs after InitializeComponent so the designer-created child controls already exist
            // when they are prepared.
            StringDecoder.PrepareControl(this, 823, '\u0366');

            // Creating the handle here lets InvokeRequired and Invoke work before the panel is
            // first shown, so calls from feed threads can marshal onto the UI thread.
            if (!IsDisposed)
                CreateHandle();

            controls.ctlSecType.SelectedIndexChanged += new EventHandler(ResetFields);
            // A minimum of double.Epsilon keeps all three sizes strictly above zero while still
            // allowing any positive fraction.
            txtLotSize.MinValue = double.Epsilon;
            txtTradeSizeIncrement.MinValue = double.Epsilon;
            txtMinimumTradeSize.MinValue = double.Epsilon;
            controls.ctlRight.SelectedIndex = 0;
            controls.ctlSecType.SelectedIndex = 0;
            // The contract id stays read-only for everyone except administrators; this is checked
            // once, when the panel is constructed.
            txtContractID.ReadOnly = !calneVo.UserInfo.Admin;
            controls.lblContractID.Click += new EventHandler(RaiseChanged);
            btnUTCSessions.Click += new EventHandler(ConfirmSelection);
        }

        /// <summary>
        /// Fills every field from the given selection. Calls from other threads are re-dispatched
        /// to the UI thread, and a null selection leaves the fields as they are.
        /// </summary>
        public void LoadSelection(SymbolSelection objSymbolDetail)
        {
            if (IsDisposed || Disposing)
                return;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => LoadSelection(objSymbolDetail)));
                return;
            }
            if (objSymbolDetail == null)
                return;
            try
            {
                controls.SymbolDetail = objSymbolDetail;
                double decLotSize;
                // A multiplier that does not parse falls back to 1; parsing with the invariant
                // culture reads "0.5" the same way in every locale.
                if (double.TryParse(objSymbolDetail.Multiplier, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out decLotSize) == false)
                    decLotSize = 1;
                txtSymbol.Text = objSymbolDetail.Symbol;
                // FindStringExact returns -1 when nothing matches, which leaves the combo with no
                // selection.
                controls.ctlSecType.SelectedIndex = controls.ctlSecType.FindStringExact(objSymbolDetail.SecurityType);
                controls.ctlExpiry.Text = objSymbolDetail.strExpiry;
                // Formatting with the invariant culture keeps the decimal point as "." whatever
                // the user's locale is.
                controls.ctlStrike.Text = objSymbolDetail.Strike.ToString(CultureInfo.InvariantCulture);
                controls.ctlRight.SelectedIndex = controls.ctlRight.FindStringExact(objSymbolDetail.Right);
                txtLotSize.Value = decLotSize;
                txtTradeSizeIncrement.Value = objSymbolDetail.PointValue;
                txtMinimumTradeSize.Value = objSymbolDetail.LotSize;
                controls.txtExchange.Text = objSymbolDetail.Exchange;
                controls.txtPrimaryExchange.Text = objSymbolDetail.PrimaryExchange;
                txtCurrency.Text = objSymbolDetail.Currency;
                beeUI.ComboItem.SetComboItem(controls.ctlContractType, objSymbolDetail.TickID);
                controls.txtLocalSymbol.Text = objSymbolDetail.LocalSymbol;
                beeUI.ComboItem.SetComboItem(controls.symbolContractBrokerCosts, objSymbolDetail.BrokerCostsID);
                txtContractID.Text = objSymbolDetail.ContractID.ToString();
                // Display formats are applied after all three values are set, so each one is
                // formatted using its final value.
                txtLotSize.SetDisplayFormat();
                txtTradeSizeIncrement.SetDisplayFormat();
                txtMinimumTradeSize.SetDisplayFormat();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces both combo lists from the cache, but only when both cached lists are present
        /// and non-empty; otherwise the current items are kept.
        /// </summary>
        public void RefreshLists()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshLayout));
                return;
            }

            if (SymbolCache.SecurityComboItems != null && SymbolCache.ContractComboItems != null)
            {
                if (SymbolCache.SecurityComboItems.Count > 0 && SymbolCache.ContractComboItems.Count > 0)
                {
                    try
                    {
                        // BeginUpdate and EndUpdate wrap the Clear and Add calls so the combo
                        // redraws only once.
                        controls.ctlContractType.BeginUpdate();
                        controls.ctlContractType.Items.Clear();
                        foreach (var obj in SymbolCache.SecurityComboItems)
                            controls.ctlContractType.Items.Add(obj);
                        controls.ctlContractType.EndUpdate();

                        controls.symbolContractBrokerCosts.BeginUpdate();
                        controls.symbolContractBrokerCosts.Items.Clear();
                        foreach (var obj in SymbolCache.ContractComboItems)
                            controls.symbolContractBrokerCosts.Items.Add(obj);
                        controls.symbolContractBrokerCosts.EndUpdate();
                    }
                    catch (Exception ex)
                    {
                        // Errors while filling the lists are logged rather than shown to the user,
                        // so a failure can leave a list only partly filled.
                        zalneBex.Logger.DFIB.Error(ex);
                    }
                }
            }
        }
    }
}
