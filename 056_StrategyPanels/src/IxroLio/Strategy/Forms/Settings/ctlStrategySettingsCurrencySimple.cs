/*
 * Lets the user choose between two currencies for valuing a strategy: the main underlying symbol's
 * own currency and a second currency that FuturesOptionsWarningForm.GetCurrencyId derives from
 * that symbol. Setting Strategy fills the combo box from the shared
 * SymbolManagerConnector.Connection.currencies dictionary and selects the entry that matches the
 * context's current exchange mode. ApplySettings later writes the chosen entry back into the
 * context's MonetaryExchangeInfo. Both methods return silently when the context, its exchange
 * info, its main underlying or that underlying's symbol is null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using StrategyPanels;
using SymbolManagerConnector;

namespace IxroLio.Strategy.Forms.Settings
{
    /// <summary>
    /// UI to choose the currency in which the strategy is valued
    /// </summary>
    public partial class ctlStrategySettingsCurrencySimple : UserControl
    {
        #region Members
        /// <summary>
        /// The context being edited, read by LoadSettings and changed by ApplySettings; it stays
        /// null until Strategy is set.
        /// </summary>
        StrategyContext _StrategyContext = null;

        private IContainer components = null;
        private PanelEx panelEx;
        private beeTableLayoutPanel tableLayout;
        private System.Windows.Forms.Label lblCurrency;
        private ComboBoxEx cboCurrency;
        #endregion
        #region Constructors
        public ctlStrategySettingsCurrencySimple()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Kept out of the property grid and out of designer-generated code, so the context can
        /// only be supplied from code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StrategyContext Strategy
        {
            get
            {
                return _StrategyContext;
            }
            set
            {
                _StrategyContext = value;
                // Every assignment rebuilds the list, even when the same context is set again, so
                // reassigning refreshes the selection after the exchange mode has changed
                // elsewhere.
                LoadSettings();
            }
        }

        #endregion

        #region Public methods
        public void ApplySettings()
        {
            if (_StrategyContext == null)
                return;
            if (_StrategyContext.MonetaryExchangeInfo == null)
                return;
            if (_StrategyContext.MainUnderlying == null)
                return;
            if (_StrategyContext.MainUnderlying.Symbol == null)
                return;

            // Because the list is DropDownList, this is either one of the two entries LoadSettings
            // added or null when the list is empty.
            SymbolManagerConnector.CurrencyDescription currency = this.cboCurrency.SelectedItem as SymbolManagerConnector.CurrencyDescription;
            if (currency == null)
                return; 

            SymbolManagerConnector.CurrencyDescription exchangeCurrency;
            // Repeats the lookup from LoadSettings so that the selection is compared with the
            // currency currently registered for that id.
            if (!SymbolManagerConnector.Connection.currencies.TryGetValue(FuturesOptionsWarningForm.GetCurrencyId(_StrategyContext.MainUnderlying.Symbol, 889, '\u030E'), out exchangeCurrency))
                exchangeCurrency = null;

            // Matching by Name rather than by reference; any selection that is not the tied
            // currency, including the underlying's own, falls back to mode NONE.
            if (exchangeCurrency != null && exchangeCurrency.Name == currency.Name)
            {
                _StrategyContext.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.UNDERLYING;
                _StrategyContext.MonetaryExchangeInfo.UnderlyingID = _StrategyContext.UserDefinedMainUnderlying.ID;
                _StrategyContext.MonetaryExchangeInfo.ReciprocatePrice = false;
                _StrategyContext.MonetaryExchangeInfo.ISOCurrencyCode = exchangeCurrency.Name;
            }
            else
            {
                // Only the mode is reset here; UnderlyingID, ReciprocatePrice and ISOCurrencyCode
                // keep their earlier values.
                _StrategyContext.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.NONE;
            }
        }
        #endregion

        #region Private methods
        private void LoadSettings()
        {
            if (_StrategyContext == null)
                return;
            if (_StrategyContext.MonetaryExchangeInfo == null)
                return;
            if (_StrategyContext.MainUnderlying == null)
                return;
            if (_StrategyContext.MainUnderlying.Symbol == null)
                return;

            // The list is cleared only after the null checks pass. If a currency lookup below then
            // fails, the list stays empty, and ApplySettings sees no selection and changes
            // nothing.
            cboCurrency.Items.Clear();

            CurrencyDescription underlyingCurrency;
            CurrencyDescription exchangeCurrency;
            if (!SymbolManagerConnector.Connection.currencies.TryGetValue(_StrategyContext.MainUnderlying.Symbol.CurrencyID, out underlyingCurrency))
            {
                underlyingCurrency = null;
            }

            if (!SymbolManagerConnector.Connection.currencies.TryGetValue(FuturesOptionsWarningForm.GetCurrencyId(_StrategyContext.MainUnderlying.Symbol, 889, '\u030E'), out exchangeCurrency))
            {
                exchangeCurrency = null;
            }

            // Both entries are needed, since the selection below addresses them by index.
            if (underlyingCurrency == null || exchangeCurrency == null)
                return;

            // Order matters: index 0 is the underlying's own currency (mode NONE) and index 1
            // the tied currency; the selection below relies on it.
            cboCurrency.Items.Add(underlyingCurrency);
            cboCurrency.Items.Add(exchangeCurrency);

            // Any mode other than NONE shows the tied currency.
            if (_StrategyContext.MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.NONE)
            {
                cboCurrency.SelectedIndex = 0;
            }
            else
            {
                cboCurrency.SelectedIndex = 1;
            }
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            // The components field is never assigned in this class, so this branch only runs if
            // something else sets it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the resource file. The label sits in table cell
        /// (1,1) and the combo box in cell (2,1). The combo box displays each CurrencyDescription
        /// by its Name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlStrategySettingsCurrencySimple));
            this.panelEx = new PanelEx();
            this.tableLayout = new beeTableLayoutPanel();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.cboCurrency = new ComboBoxEx();
            this.panelEx.SuspendLayout();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.tableLayout);
            this.panelEx.DisabledBackColor = Color.Empty;
            resources.ApplyResources(this.panelEx, nameof(panelEx));
            this.panelEx.Name = nameof(panelEx);
            this.panelEx.Style.Alignment = StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, nameof(tableLayout));
            this.tableLayout.Controls.Add(this.lblCurrency, 1, 1);
            this.tableLayout.Controls.Add(this.cboCurrency, 2, 1);
            this.tableLayout.Name = nameof(tableLayout);
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, nameof(lblCurrency));
            this.lblCurrency.Name = nameof(lblCurrency);
            // 
            // cboCurrency
            // 
            this.cboCurrency.DisplayMember = nameof(CurrencyDescription.Name);
            resources.ApplyResources(this.cboCurrency, nameof(cboCurrency));
            this.cboCurrency.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCurrency.ForeColor = Color.Black;
            this.cboCurrency.FormattingEnabled = true;
            this.cboCurrency.Name = nameof(cboCurrency);
            this.cboCurrency.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // ctlStrategySettingsCurrencySimple
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.Name = nameof(ctlStrategySettingsCurrencySimple);
            this.panelEx.ResumeLayout(false);
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
