/*
 * Shows the details of a selected symbol as read-only text. ShowSymbol copies the fields of a
 * DataFeed.SymbolSelection into text boxes laid out in a label/value table. Some of those boxes
 * live directly on the control and others on a shared ControlRegistry instance.
 * InitializeComponent must run first, because it creates every box that ShowSymbol writes to, and
 * a null selection leaves the boxes unchanged. The static helpers at the end each do a single
 * property access or call only when their two key arguments XOR to a fixed constant, and otherwise
 * fall back to null, the input price, true, or no action.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using renlaVel;
using calneVo;

using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.OptionStrategyEditors
{
    internal sealed partial class SecurityDetailsControl
		: UserControl
    {
		//
		#region Members
		private beeUI.beeTableLayoutPanel tableLayoutPanel;
		#endregion // Members

		#region Controls
		private Label categoryLabel;
		private Label descriptionLabel;
		private Label localSymbolLabel;
		private Label tradingClassLabel;
		private Label exchangeLabel;
		private TextBoxX symbolBox;
		private TextBoxX securityTypeBox;
		private TextBoxX categoryBox;
		private TextBoxX descriptionBox;
		private PanelEx contentPanel;
		#endregion /// Controls

		/// <summary>
		/// Created at field initialization, so it already exists when the constructor's
		/// InitializeComponent assigns its label and box fields; Dispose relies on its components
		/// member.
		/// </summary>
		UnderlyingSettingsPanel.ControlRegistry controlRegistry = new UnderlyingSettingsPanel.ControlRegistry();

		#region -- public SecurityDetailsControl() --

		public SecurityDetailsControl()
		{
			// Must be the first call, since ShowSymbol and Dispose reach controls that are only
			// created here.
			InitializeComponent();
		}
		#endregion

		#region --  Metodi di aggiornamento dell'interfaccia UI ---
		#region Metodi pubblici

		#region public void ShowSymbol(DataFeed.SymbolSelection d)

		/// <summary>
		/// Aggiorna le informazioni sul sottostante
		/// </summary>
		/// <param name="d"></param>
		public void ShowSymbol(DataFeed.SymbolSelection d)
		{
			//
			if (null == d)
				return;
			//
			controlRegistry.volatilityBox.Text = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetSymbolLabel(d, 334, 322).TrimExt();
			// Each displayed string goes through TrimExt first; the data-feed name is shown in
			// stdDevBox.
			controlRegistry.stdDevBox.Text = d.DataFeed.TrimExt();
			symbolBox.Text = d.Symbol.TrimExt();
			securityTypeBox.Text = d.SecurityType.TrimExt();
			// The category text comes from DividendsForm.GetSymbolCategory rather than from a
			// field of the selection.
			categoryBox.Text = DividendsForm.GetSymbolCategory(d, 514, 'Ȅ').TrimExt();
			descriptionBox.Text = IxroLio.UI.Controls.CtlPortfolioHistoryDataChart.ChartStatus.GetSymbolLabel(d, 326, 331).TrimExt();
			//
			if (d.Expiry != DateTime.MinValue && d.Expiry != DateTime.MaxValue && d.Expiry.Year != 1970)
				controlRegistry.lotSizeBox.Text = d.Expiry.ToString("dd-MMM-yyyy");
			else
				controlRegistry.lotSizeBox.Text = d.strExpiry.TrimExt();

			// Above, the expiry is formatted as dd-MMM-yyyy only when it is not DateTime.MinValue,
			// not DateTime.MaxValue and not in year 1970; in every other case the raw strExpiry
			// text is shown instead.
			controlRegistry.pointValueBox.Text = d.LocalSymbol.TrimExt();
			controlRegistry.strikeBox.Text = d.TradingClass.TrimExt();

			// Exchange goes into expiryBox and PrimaryExchange into valueBox.
			controlRegistry.expiryBox.Text = d.Exchange.TrimExt();
			// Below, the notes box reads "CODE (SYM)" when CurrencySymbol is non-empty, for
			// example "USD ($)"; otherwise it shows only the currency code.
			controlRegistry.valueBox.Text = d.PrimaryExchange.TrimExt();
			//
			if (!string.IsNullOrEmpty(d.CurrencySymbol))
				controlRegistry.notesBox.Text = string.Format("{0} ({1})", d.CurrencyCode.TrimExt(), d.CurrencySymbol.TrimExt());
			else
				controlRegistry.notesBox.Text = d.CurrencyCode.TrimExt();
		}
		#endregion // public void ShowSymbol(DataFeed.SymbolSelection d)
		#endregion // Metodi pubblici
		#endregion // --  Metodi di aggiornamento dell'interfaccia UI ---

		#region -- protected override void Dispose(bool disposing) --
		/// <summary>
		/// Disposes the registry's component container only when disposing is true and the
		/// container is not null, then lets the base class release the child controls.
		/// </summary>
		protected override void Dispose(bool d)
		{
			if (d && (null != this.controlRegistry.components))
				this.controlRegistry.components.Dispose();
			base.Dispose(d);
		}
        #endregion

		#region -- private void InitializeComponent() --

		/// <summary>
		/// Builds every control, puts labels in column 1 and text boxes in column 3 across rows 1
		/// to 12, and marks all boxes read-only. Layout stays suspended until every control is
		/// configured, so the table is laid out once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityDetailsControl));
			this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			this.controlRegistry.volatilityLabel = new Label();
			this.controlRegistry.stdDevLabel = new Label();
			this.controlRegistry.strikeLabel = new Label();
			this.controlRegistry.expiryLabel = new Label();
			this.categoryLabel = new Label();
			this.descriptionLabel = new Label();
			this.controlRegistry.lotSizeLabel = new Label();
			this.localSymbolLabel = new Label();
			this.tradingClassLabel = new Label();
			this.exchangeLabel = new Label();
			this.controlRegistry.pointValueLabel = new Label();
			this.controlRegistry.valueLabel = new Label();
			this.controlRegistry.volatilityBox = new TextBoxX();
			this.controlRegistry.stdDevBox = new TextBoxX();
			this.symbolBox = new TextBoxX();
			this.securityTypeBox = new TextBoxX();
			this.categoryBox = new TextBoxX();
			this.descriptionBox = new TextBoxX();
			this.controlRegistry.lotSizeBox = new TextBoxX();
			this.controlRegistry.pointValueBox = new TextBoxX();
			this.controlRegistry.strikeBox = new TextBoxX();
			this.controlRegistry.expiryBox = new TextBoxX();
			this.controlRegistry.valueBox = new TextBoxX();
			this.controlRegistry.notesBox = new TextBoxX();
			this.contentPanel = new PanelEx();
			this.tableLayoutPanel.SuspendLayout();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = DividendsEditor.ChooseColor('|', 48);
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.volatilityLabel, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.stdDevLabel, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.strikeLabel, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.expiryLabel, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.categoryLabel, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.descriptionLabel, 1, 6);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.lotSizeLabel, 1, 7);
			this.tableLayoutPanel.Controls.Add(this.localSymbolLabel, 1, 8);
			this.tableLayoutPanel.Controls.Add(this.tradingClassLabel, 1, 9);
			this.tableLayoutPanel.Controls.Add(this.exchangeLabel, 1, 10);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.pointValueLabel, 1, 11);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.valueLabel, 1, 12);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.volatilityBox, 3, 1);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.stdDevBox, 3, 2);
			this.tableLayoutPanel.Controls.Add(this.symbolBox, 3, 3);
			this.tableLayoutPanel.Controls.Add(this.securityTypeBox, 3, 4);
			this.tableLayoutPanel.Controls.Add(this.categoryBox, 3, 5);
			this.tableLayoutPanel.Controls.Add(this.descriptionBox, 3, 6);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.lotSizeBox, 3, 7);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.pointValueBox, 3, 8);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.strikeBox, 3, 9);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.expiryBox, 3, 10);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.valueBox, 3, 11);
			this.tableLayoutPanel.Controls.Add(this.controlRegistry.notesBox, 3, 12);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// volatilityLabel
			// 
			resources.ApplyResources(this.controlRegistry.volatilityLabel, "volatilityLabel");
			this.controlRegistry.volatilityLabel.Name = "volatilityLabel";
			// 
			// stdDevLabel
			// 
			resources.ApplyResources(this.controlRegistry.stdDevLabel, "stdDevLabel");
			this.controlRegistry.stdDevLabel.Name = "stdDevLabel";
			// 
			// strikeLabel
			// 
			resources.ApplyResources(this.controlRegistry.strikeLabel, "strikeLabel");
			this.controlRegistry.strikeLabel.Name = "strikeLabel";
			// 
			// expiryLabel
			// 
			resources.ApplyResources(this.controlRegistry.expiryLabel, "expiryLabel");
			this.controlRegistry.expiryLabel.Name = "expiryLabel";
			// 
			// categoryLabel
			// 
			resources.ApplyResources(this.categoryLabel, "categoryLabel");
			this.categoryLabel.Name = "categoryLabel";
			// 
			// descriptionLabel
			// 
			resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
			this.descriptionLabel.Name = "descriptionLabel";
			// 
			// lotSizeLabel
			// 
			resources.ApplyResources(this.controlRegistry.lotSizeLabel, "lotSizeLabel");
			this.controlRegistry.lotSizeLabel.Name = "lotSizeLabel";
			// 
			// localSymbolLabel
			// 
			resources.ApplyResources(this.localSymbolLabel, "localSymbolLabel");
			this.localSymbolLabel.Name = "localSymbolLabel";
			// 
			// tradingClassLabel
			// 
			resources.ApplyResources(this.tradingClassLabel, "tradingClassLabel");
			this.tradingClassLabel.Name = "tradingClassLabel";
			// 
			// exchangeLabel
			// 
			resources.ApplyResources(this.exchangeLabel, "exchangeLabel");
			this.exchangeLabel.Name = "exchangeLabel";
			// 
			// pointValueLabel
			// 
			resources.ApplyResources(this.controlRegistry.pointValueLabel, "pointValueLabel");
			this.controlRegistry.pointValueLabel.Name = "pointValueLabel";
			// 
			// valueLabel
			// 
			resources.ApplyResources(this.controlRegistry.valueLabel, "valueLabel");
			this.controlRegistry.valueLabel.Name = "valueLabel";
			// 
			// volatilityBox
			// 
			this.controlRegistry.volatilityBox.Border.Class = "TextBoxBorder";
			this.controlRegistry.volatilityBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controlRegistry.volatilityBox, "volatilityBox");
			this.controlRegistry.volatilityBox.Name = "volatilityBox";
			this.controlRegistry.volatilityBox.PreventEnterBeep = true;
			this.controlRegistry.volatilityBox.ReadOnly = true;
			// 
			// stdDevBox
			// 
			this.controlRegistry.stdDevBox.Border.Class = "TextBoxBorder";
			this.controlRegistry.stdDevBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controlRegistry.stdDevBox, "stdDevBox");
			this.controlRegistry.stdDevBox.Name = "stdDevBox";
			this.controlRegistry.stdDevBox.PreventEnterBeep = true;
			this.controlRegistry.stdDevBox.ReadOnly = true;
			// 
			// symbolBox
			// 
			this.symbolBox.Border.Class = "TextBoxBorder";
			this.symbolBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.symbolBox, "symbolBox");
			this.symbolBox.Name = "symbolBox";
			this.symbolBox.PreventEnterBeep = true;
			this.symbolBox.ReadOnly = true;
			// 
			// securityTypeBox
			// 
			this.securityTypeBox.Border.Class = "TextBoxBorder";
			this.securityTypeBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.securityTypeBox, "securityTypeBox");
			this.securityTypeBox.Name = "securityTypeBox";
			this.securityTypeBox.PreventEnterBeep = true;
			this.securityTypeBox.ReadOnly = true;
			// 
			// categoryBox
			// 
			this.categoryBox.Border.Class = "TextBoxBorder";
			this.categoryBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.categoryBox, "categoryBox");
			this.categoryBox.Name = "categoryBox";
			this.categoryBox.PreventEnterBeep = true;
			this.categoryBox.ReadOnly = true;
			// 
			// descriptionBox
			// 
			this.descriptionBox.Border.Class = "TextBoxBorder";
			this.descriptionBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.descriptionBox, "descriptionBox");
			this.descriptionBox.Name = "descriptionBox";
			this.descriptionBox.PreventEnterBeep = true;
			this.descriptionBox.ReadOnly = true;
			// 
			// lotSizeBox
			// 
			this.controlRegistry.lotSizeBox.Border.Class = "TextBoxBorder";
			this.controlRegistry.lotSizeBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controlRegistry.lotSizeBox, "lotSizeBox");
			this.controlRegistry.lotSizeBox.Name = "lotSizeBox";
			this.controlRegistry.lotSizeBox.PreventEnterBeep = true;
			this.controlRegistry.lotSizeBox.ReadOnly = true;
			// 
			// pointValueBox
			// 
			this.controlRegistry.pointValueBox.Border.Class = "TextBoxBorder";
			this.controlRegistry.pointValueBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controlRegistry.pointValueBox, "pointValueBox");
			this.controlRegistry.pointValueBox.Name = "pointValueBox";
			this.controlRegistry.pointValueBox.PreventEnterBeep = true;
			this.controlRegistry.pointValueBox.ReadOnly = true;
			// 
			// strikeBox
			// 
			this.controlRegistry.strikeBox.Border.Class = "TextBoxBorder";
			this.controlRegistry.strikeBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controlRegistry.strikeBox, "strikeBox");
			this.controlRegistry.strikeBox.Name = "strikeBox";
			this.controlRegistry.strikeBox.PreventEnterBeep = true;
			this.controlRegistry.strikeBox.ReadOnly = true;
			// 
			// expiryBox
			// 
			this.controlRegistry.expiryBox.Border.Class = "TextBoxBorder";
			this.controlRegistry.expiryBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controlRegistry.expiryBox, "expiryBox");
			this.controlRegistry.expiryBox.Name = "expiryBox";
			this.controlRegistry.expiryBox.PreventEnterBeep = true;
			this.controlRegistry.expiryBox.ReadOnly = true;
			// 
			// valueBox
			// 
			this.controlRegistry.valueBox.Border.Class = "TextBoxBorder";
			this.controlRegistry.valueBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controlRegistry.valueBox, "valueBox");
			this.controlRegistry.valueBox.Name = "valueBox";
			this.controlRegistry.valueBox.PreventEnterBeep = true;
			this.controlRegistry.valueBox.ReadOnly = true;
			// 
			// notesBox
			// 
			this.controlRegistry.notesBox.Border.Class = "TextBoxBorder";
			this.controlRegistry.notesBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controlRegistry.notesBox, "notesBox");
			this.controlRegistry.notesBox.Name = "notesBox";
			this.controlRegistry.notesBox.PreventEnterBeep = true;
			this.controlRegistry.notesBox.ReadOnly = true;
			// 
			// contentPanel
			// 
			this.contentPanel.CanvasColor = System.Drawing.Color.Empty;
			this.contentPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.contentPanel.Controls.Add(this.tableLayoutPanel);
			this.contentPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.contentPanel, "contentPanel");
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.contentPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.contentPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.contentPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.contentPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.contentPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.contentPanel.Style.GradientAngle = 90;
			// 
			// SecurityDetailsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.contentPanel);
			this.DoubleBuffered = true;
			this.Name = "SecurityDetailsControl";
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Metodi di utilità

        /// <summary>
        /// Returns the clicked GridCell only when key1 XOR key2 is 27; otherwise null.
        /// </summary>
        internal static GridCell GetGridCell<T0>(T0 args, short key1, short key2) where T0 : GridCellMouseEventArgs
        {
            return (key1 ^ key2) == 27 ? args.GridCell : null;
        }

        /// <summary>
        /// The text argument is cast to string, so it must be a string. The method returns null
        /// when the keys do not match.
        /// </summary>
        internal static string ReplaceInText<T0>(T0 text, char oldChar, char newChar, int key1, int key2) where T0 : class
        {
            if ((key2 ^ key1) != 24)
                return null;
            return ((string)(object)text).Replace(oldChar, newChar);
        }

        /// <summary>
        /// Sets CustomFormat only on a key match; otherwise the picker keeps its current format.
        /// </summary>
        internal static void ApplyDateFormat<T0, T1>(T1 picker, T0 format, int key1, short key2) where T0 : class where T1 : System.Windows.Forms.DateTimePicker
        {
            if ((key1 ^ key2) == 93)
                picker.CustomFormat = (string)(object)format;
        }

        internal static void SetShowUpDown<T0>(T0 picker, bool value, char key1, char key2) where T0 : System.Windows.Forms.DateTimePicker
        {
            if ((key1 ^ key2) == 8)
                picker.ShowUpDown = value;
        }

        internal static ItemStyle GetPanelStyle<T0>(T0 panel, int key1, int key2) where T0 : PanelEx
        {
            return (key1 ^ key2) == 4 ? panel.Style : null;
        }

        /// <summary>
        /// Looks up a data feed by name through DataManager.SelectDataFeed; returns null when the
        /// keys differ.
        /// </summary>
        internal static DataFeed.IDataFeed GetDataFeed<T0>(T0 name, char key1, char key2) where T0 : class
        {
            if ((key1 ^ key2) != 98)
                return null;
            return DataFeed.DataManager.SelectDataFeed((string)(object)name);
        }

        internal static void SetFromPosition<T0>(T0 label, double position, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.CustomLabel
        {
            if ((key1 ^ key2) == 121)
                label.FromPosition = position;
        }

        internal static void SetComboStyle<T0>(T0 combo, eDotNetBarStyle style, int key1, char key2) where T0 : ComboBoxEx
        {
            if ((key1 ^ key2) == 23)
                combo.Style = style;
        }

        /// <summary>
        /// Clears the dividends collection only when the keys match; otherwise it is left intact.
        /// </summary>
        internal static void ClearDividends<T0>(T0 dividends, char key1, char key2) where T0 : Dividends
        {
            if ((key2 ^ key1) == 11)
                dividends.Clear();
        }

        internal static string GetOptionTradingClass<T0>(T0 option, short key1, int key2) where T0 : galdaLio.Options.Option
        {
            return (key1 ^ key2) == 96 ? option.TradingClass : null;
        }

        /// <summary>
        /// When the keys do not match, the input price comes back unchanged rather than a net
        /// price.
        /// </summary>
        internal static double GetNetPrice2<T0, T1>(T0 underlying, DateTime date, T1 currency, DateTime settlement, double price, char key1, char key2) where T0 : galdaLio.Underlyings.Underlying where T1 : class
        {
            if ((key1 ^ key2) != 18)
                return price;
            return underlying.GetNetPrice(date, (string)(object)currency, settlement, price);
        }

        internal static InputButtonSettings GetButtonDropDown<T0>(T0 input, char key1, short key2) where T0 : DateTimeInput
        {
            return (key1 ^ key2) == 95 ? input.ButtonDropDown : null;
        }

        /// <summary>
        /// A key mismatch yields true regardless of the two values; only a match performs the real
        /// comparison.
        /// </summary>
        internal static bool IsGreaterThan(decimal left, decimal right, int key1, short key2)
        {
            if ((key2 ^ key1) != 18)
                return true;
            return left > right;
        }
        #endregion // Metodi di utilità

        #region Classes

        /// <summary>
        /// Holds fields for dividends, an initialization flag, a component container, layout,
        /// buttons, tab controls and a panel, with no behavior of its own.
        /// </summary>
        internal sealed class ControlHolder
        {
            internal renlaVel.Dividends Dividends;

            internal bool IsInitialized;

            internal System.ComponentModel.IContainer Components;

            internal beeUI.beeTableLayoutPanel TableLayout;

            internal DevComponents.DotNetBar.ButtonX PrimaryButton;

            internal DevComponents.DotNetBar.ButtonX SecondaryButton;

            internal DevComponents.DotNetBar.ButtonX TertiaryButton;

            internal DevComponents.DotNetBar.SuperTabControl TabControl;

            internal DevComponents.DotNetBar.SuperTabControlPanel TabPanel;

            internal DevComponents.DotNetBar.SuperTabItem TabItem;

            internal DevComponents.DotNetBar.SuperTabControlPanel DetailsTabPanel;

            internal DevComponents.DotNetBar.PanelEx ContentPanel;
        }

        #endregion // Classes
    }
}
