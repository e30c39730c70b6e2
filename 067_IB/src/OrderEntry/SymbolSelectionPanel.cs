/*
 * Shows a contract's stored values in input controls and fills two of its combo boxes from
 * ContractCache lists. The constructor builds the window handle first so that LoadSelection and
 * RefreshComboBoxes can marshal calls from other threads onto the UI thread with Invoke.
 * LoadSelection copies each value into a control in turn and keeps the last loaded selection in
 * symbolSelection. The type box, action button and OK button are wired to OnTypeChanged,
 * RaiseSelectionChanged and ConfirmSelection.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using DataFeed;
using beeUI;
using calneVo;
using zalneBex;

namespace OrderEntry
{
    /// <summary>
    /// This control manages securities.
    /// </summary>
    internal sealed partial class SymbolSelectionPanel : UserControl
    {
        /// <summary>
        /// The selected symbol.
        /// </summary>
        private SymbolSelection symbolSelection;

        /// <summary>
        /// The updated symbol.
        /// </summary>
        public SymbolSelection Selection;

        /// <summary>
        /// Provides the broker order parameters for the current settings.
        /// </summary>
        public Func<BrokerOrderParameters> BrokerOrderParametersProvider;

        private EventHandler clickHandler;

        private beeTableLayoutPanel layoutPanel;
        private DevComponents.DotNetBar.ButtonX actionButton;
        internal Label symbolLabel;
        private Label exchangeLabel;
        internal Label LotSizeLabel;
        internal Label CurrencyLabel;
        internal Label ExchangeLabel;
        internal Label multiplierLabel;
        internal Label StatusLabel;
        internal Label StartLabel;
        internal Label EndLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX symbolTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX strikeTextBox;
        private DevComponents.Editors.ComboItem defaultItem;
        private DevComponents.Editors.ComboItem stockItem;
        private DevComponents.Editors.ComboItem optionItem;
        private DevComponents.Editors.ComboItem futureItem;
        private DevComponents.Editors.ComboItem forexItem;
        private DevComponents.Editors.ComboItem indexItem;
        private DevComponents.DotNetBar.Controls.ComboBoxEx rightComboBox;
        private DevComponents.Editors.ComboItem callItem;
        private DevComponents.Editors.ComboItem putItem;
        private DevComponents.Editors.ComboItem americanItem;
        private beeDoubleInput multiplierInput;
        private beeDoubleInput pointValueInput;
        private DevComponents.DotNetBar.Controls.TextBoxX localSymbolTextBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx brokerCostsComboBox;
        private ContractQuote.FormControls controls;

        /// <summary>
        /// Constructor
        /// </summary>
        public SymbolSelectionPanel()
        {
            InitializeComponent();

            //always set double buffered flag in control constructor
            DoubleBuffered = true;

            // Forcing the handle to exist here lets InvokeRequired and Invoke work before the
            // panel is shown, so calls from a feed thread are marshalled to the UI thread.
            this.CreateControl();
            if (!this.IsHandleCreated) this.CreateHandle();

            // The handler is subscribed before the type box is set to index 0 below, so that first
            // selection change also runs OnTypeChanged.
            controls.TypeComboBox.SelectedIndexChanged += OnTypeChanged;

            // double.Epsilon is the smallest positive double, so this lower bound excludes zero
            // and negatives.
            multiplierInput.MinValue = double.Epsilon;

            pointValueInput.MinValue = double.Epsilon;

            controls.AmountInput.MinValue = double.Epsilon;

            this.rightComboBox.SelectedIndex = 0;
            this.controls.TypeComboBox.SelectedIndex = 0;

            // Only admin users can edit the notes box.
            this.controls.NotesTextBox.ReadOnly = !UserInfo.Admin;
            this.actionButton.Click += RaiseSelectionChanged;
            this.controls.OkButton.Click += ConfirmSelection;
        }

        /// <summary>
        /// Shows the values of the given symbol in the controls.
        /// </summary>
        /// <param name="s">The symbol to show.</param>
        public void LoadSelection(SymbolSelection s)
        {
            // This is checked before the Invoke below, because invoking on a disposed control
            // would fail.
            if (Disposing || IsDisposed) return;

            // Invoke blocks until the recursive call has run on the UI thread, where
            // InvokeRequired is false.
            if (InvokeRequired) { Invoke(new MethodInvoker(() => { LoadSelection(s); })); return; }

            if (s == null) return;

            try
            {
                // The stored selection is replaced before any control is filled. If a later step
                // throws, the empty catch leaves the controls only partly updated while
                // symbolSelection already holds s.
                symbolSelection = s;

                double multi;
                // An empty or unparsable multiplier falls back to 1.0. For example "12.5" gives
                // 12.5, while "abc" gives 1.0.
                if (string.IsNullOrEmpty(s.Multiplier) || !double.TryParse(s.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out multi))
                    multi = 1.0;

                symbolTextBox.Text = s.Symbol;

                // FindStringExact returns -1 when no item matches the text, which leaves the type
                // box with no selection.
                controls.TypeComboBox.SelectedIndex = controls.TypeComboBox.FindStringExact(s.SecurityType);

                controls.InputTextBox.Text = s.strExpiry;

                strikeTextBox.Text = s.Strike.ToString(CultureInfo.InvariantCulture);

                rightComboBox.SelectedIndex = rightComboBox.FindStringExact(s.Right);

                multiplierInput.Value = multi;
                pointValueInput.Value = s.PointValue;

                controls.AmountInput.Value = s.LotSize;

                // The exchange, primary exchange and currency go into the quantity, stop and price
                // text boxes of the shared controls, in that order.
                controls.QuantityTextBox.Text = s.Exchange;

                controls.StopTextBox.Text = s.PrimaryExchange;

                controls.PriceTextBox.Text = s.Currency;

                beeUI.ComboItem.SetComboItem(controls.SideComboBox, s.TickID);
                localSymbolTextBox.Text = s.LocalSymbol;

                beeUI.ComboItem.SetComboItem(brokerCostsComboBox, s.BrokerCostsID);
                // The notes box shows the contract ID as text.
                controls.NotesTextBox.Text = s.ContractID.ToString();

                multiplierInput.SetDisplayFormat();
                pointValueInput.SetDisplayFormat();

                controls.AmountInput.SetDisplayFormat();
            }
            catch { }
        }

        /// <summary>
        /// Updates the forms controls.
        /// </summary>
        public void RefreshComboBoxes()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshComboBoxes));
                return;
            }

            // The refresh runs only when both cache lists exist and hold at least one item.
            // Otherwise both combo boxes keep their current items.
            if (ContractCache.CategoryItems != null && ContractCache.CurrencyItems != null
                && ContractCache.CategoryItems.Count > 0 && ContractCache.CurrencyItems.Count > 0)
            {
                try
                {
                    // BeginUpdate stops the combo box from redrawing while it is cleared and
                    // refilled. EndUpdate then draws it once.
                    controls.SideComboBox.BeginUpdate();
                    controls.SideComboBox.Items.Clear();

                    // The side combo box gets the category items, and the broker-costs box below
                    // gets the currency items.
                    foreach (beeUI.ComboItem item in ContractCache.CategoryItems)
                        controls.SideComboBox.Items.Add(item);

                    controls.SideComboBox.EndUpdate();

                    brokerCostsComboBox.BeginUpdate();
                    brokerCostsComboBox.Items.Clear();

                    foreach (beeUI.ComboItem item in ContractCache.CurrencyItems)
                        brokerCostsComboBox.Items.Add(item);

                    brokerCostsComboBox.EndUpdate();
                }

                catch (Exception ex)
                {
                    // A failure is logged instead of thrown, so a bad cache entry does not break
                    // the caller.
                    Logger.DFIB.Error(ex);
                }
            }
        }
    }
}
