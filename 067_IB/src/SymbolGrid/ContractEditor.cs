/*
 * Edits one contract description as a user control. LoadSelection copies a SymbolSelection into
 * the inputs, the user edits them, and ReadSelectionFromControls checks them and builds a new
 * SymbolSelection. Most inputs are held in a HistoricalDataProgressForm.DesignerControls instance,
 * so the security type, expiry, strike, right, point value, exchange, tick and broker-costs values
 * sit in controls whose names describe other roles. Choosing a security type enables or clears the
 * inputs that depend on it. The cancel button publishes the rebuilt selection through Selection
 * and SelectionChanged, while the OK button only forwards its click as ContractChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using IB;
using IB.Properties;
using ComboItem = beeUI.ComboItem;
using Label = System.Windows.Forms.Label;

namespace SymbolGrid;

internal sealed class ContractEditor : UserControl
{
	/// <summary>
	/// Holds the selection last passed to LoadSelection; ReadSelectionFromControls clones it so
	/// that fields with no input control carry over.
	/// </summary>
	private SymbolSelection loadedSelection;

	/// <summary>
	/// Set only by the cancel button handler, to the selection read from the controls, just before
	/// SelectionChanged is raised.
	/// </summary>
	public SymbolSelection Selection;

	/// <summary>
	/// Optional callback whose result is stored in BrokerOrderParameters of each built selection;
	/// null is stored while it is unset.
	/// </summary>
	public Func<BrokerOrderParameters> BrokerOrderParametersProvider;

	internal Label ExpiryLabel;

	private Label tickLabel;

	internal Label SecurityTypeLabel;

	internal Label StrikeLabel;

	internal Label RightLabel;

	private Label lotSizeLabel;

	internal Label ExchangeLabel;

	internal Label PrimaryExchangeLabel;

	internal Label CurrencyLabel;

	internal Label LocalSymbolLabel;

	private TextBoxX txtSymbol;

	private DevComponents.Editors.ComboItem securityTypeItem0;

	private DevComponents.Editors.ComboItem securityTypeItem1;

	private DevComponents.Editors.ComboItem securityTypeItem2;

	private DevComponents.Editors.ComboItem securityTypeItem3;

	private DevComponents.Editors.ComboItem securityTypeItem4;

	private DevComponents.Editors.ComboItem securityTypeItem5;

	private DevComponents.Editors.ComboItem securityTypeItem7;

	private DevComponents.Editors.ComboItem rightItem1;

	private beeDoubleInput dblMultiplier;

	private beeDoubleInput dblLotSize;

	private TextBoxX txtCurrency;

	private TextBoxX txtPrimaryExchange;

	private TextBoxX txtLocalSymbol;

	private Label lblContractID;

	private TextBoxX txtContractID;

	private HistoricalDataProgressForm.DesignerControls designer;

	public event EventHandler ContractChanged;

	public event EventHandler SelectionChanged;

	public ContractEditor()
	{
		// Must exist before InitializeComponent runs, because that method assigns every designer
		// control through it.
		designer = new HistoricalDataProgressForm.DesignerControls();
		this.InitializeComponent();
		DoubleBuffered = true;
		Refresh();
		if (!base.DesignMode)
		{
			// Forcing the handle lets InvokeRequired and Invoke in LoadSelection and
			// RefreshComboLists work before the control is first shown.
			CreateHandle();
		}
		// Subscribing before SelectedIndex is set below makes the initial security type apply the
		// enable rules at once.
		designer.currencyComboBox.SelectedIndexChanged += SecurityType_SelectedIndexChanged;
		// With double.Epsilon as the minimum, multiplier, point value and lot size must stay
		// strictly positive.
		dblMultiplier.MinValue = double.Epsilon;
		designer.quantityInput.MinValue = double.Epsilon;
		dblLotSize.MinValue = double.Epsilon;
		designer.exchangeComboBox.SelectedIndex = 0;
		// Index 0 fires SecurityType_SelectedIndexChanged, which disables the expiry-dependent
		// inputs and resets them to 1 or empty.
		designer.currencyComboBox.SelectedIndex = 0;
		// Only admins can edit the contract ID, and ReadSelectionFromControls reads it back only
		// for admins.
		txtContractID.ReadOnly = !UserInfo.Admin;
		designer.okButton.Click += OkButton_Click;
		designer.cancelButton.Click += CancelButton_Click;
	}

	public void LoadSelection(SymbolSelection value)
	{
		if (IsDisposed || Disposing)
		{
			return;
		}
		if (InvokeRequired)
		{
			// Re-enters on the UI thread and blocks until done; the inner call checks disposal
			// again.
			Invoke(new MethodInvoker(delegate
			{
				LoadSelection(value);
			}));
		}
		else if (value != null)
		{
			try
			{
				loadedSelection = value;
				double multiplier;
				// The multiplier is stored as text, and text that does not parse invariantly
				// becomes 1.
				if (!double.TryParse(value.Multiplier, NumberStyles.Any, CultureInfo.InvariantCulture, out multiplier))
				{
					multiplier = 1.0;
				}
				txtSymbol.Text = value.Symbol;
				// The security type must be set before the fields below. Its handler clears
				// expiry, strike, right and the numeric inputs when the index is 0 or -1, and -1
				// is what FindStringExact gives when there is no exact match.
				designer.currencyComboBox.SelectedIndex = designer.currencyComboBox.FindStringExact(value.SecurityType);
				// This box holds the expiry and the next one holds the strike, written invariantly
				// so that ReadSelectionFromControls can parse it back.
				designer.symbolTextBox.Text = value.strExpiry;
				designer.expiryTextBox.Text = value.Strike.ToString(CultureInfo.InvariantCulture);
				designer.exchangeComboBox.SelectedIndex = designer.exchangeComboBox.FindStringExact(value.Right);
				dblMultiplier.Value = multiplier;
				designer.quantityInput.Value = value.PointValue;
				dblLotSize.Value = value.LotSize;
				designer.priceTextBox.Text = value.Exchange;
				txtPrimaryExchange.Text = value.PrimaryExchange;
				txtCurrency.Text = value.Currency;
				ComboItem.SetComboItem(designer.sideComboBox, value.TickID);
				txtLocalSymbol.Text = value.LocalSymbol;
				ComboItem.SetComboItem(designer.tifComboBox, value.BrokerCostsID);
				txtContractID.Text = value.ContractID.ToString();
				dblMultiplier.SetDisplayFormat();
				designer.quantityInput.SetDisplayFormat();
				dblLotSize.SetDisplayFormat();
			}
			catch
			{
			}
		}
	}

	public void RefreshComboLists()
	{
		if (base.InvokeRequired)
		{
			Invoke(new MethodInvoker(RefreshComboLists));
			return;
		}
		// Both cached lists must exist and be non-empty; otherwise the combos keep their current
		// items.
		if (SymbolCacheStore.FutureComboItems == null || SymbolCacheStore.ComboItems == null || SymbolCacheStore.FutureComboItems.Count <= 0 || SymbolCacheStore.ComboItems.Count <= 0)
		{
			return;
		}
		try
		{
			designer.sideComboBox.BeginUpdate();
			designer.sideComboBox.Items.Clear();
			foreach (ComboItem current in SymbolCacheStore.FutureComboItems)
			{
				designer.sideComboBox.Items.Add(current);
			}
			designer.sideComboBox.EndUpdate();
			designer.tifComboBox.BeginUpdate();
			designer.tifComboBox.Items.Clear();
			foreach (ComboItem current2 in SymbolCacheStore.ComboItems)
			{
				designer.tifComboBox.Items.Add(current2);
			}
			((ComboBox)designer.tifComboBox).EndUpdate();
		}
		catch (Exception e)
		{
			Logger.DFIB.Error(e);
		}
	}

	/// <summary>
	/// Returns null after showing an error if symbol, multiplier, exchange or currency is empty. It
	/// also returns null, after logging, if a conversion throws.
	/// </summary>
	private SymbolSelection ReadSelectionFromControls()
	{
		if (string.IsNullOrEmpty(txtSymbol.Text))
		{
			MessageForm.ShowError(Resources.T("Parameter Symbol cannot be empty."));
			return null;
		}
		if (string.IsNullOrEmpty(dblMultiplier.Text))
		{
			MessageForm.ShowError(Resources.T("Parameter 'Multiplier' cannot be empty"));
			return null;
		}
		if (string.IsNullOrEmpty(designer.priceTextBox.Text))
		{
			MessageForm.ShowError(Resources.T("Parameter 'Exchange' cannot be empty"));
			return null;
		}
		if (string.IsNullOrEmpty(txtCurrency.Text))
		{
			MessageForm.ShowError(Resources.T("Parameter 'Currency' cannot be empty"));
			return null;
		}
		try
		{
			string dataFeed = "IB";
			// -1 marks that no tick or broker-costs item is selected.
			int tickId = -1;
			if (designer.sideComboBox.SelectedItem is ComboItem tickItem)
			{
				tickId = (int)tickItem.Value;
			}
			int brokerCostsId = -1;
			if (designer.tifComboBox.SelectedItem is ComboItem costsItem)
			{
				brokerCostsId = (int)costsItem.Value;
			}
			double strike = 0.0;
			if (designer.expiryTextBox.Enabled && !string.IsNullOrEmpty(designer.expiryTextBox.Text))
			{
				// Non-numeric strike text throws, and the catch below then returns null. NaN is
				// stored as 0, and the strike is read only while its input is enabled.
				double parsed = Convert.ToDouble(designer.expiryTextBox.Text, CultureInfo.InvariantCulture);
				strike = double.IsNaN(parsed) ? 0.0 : parsed;
			}
			int categoryId = -1;
			// Takes the key of the first category whose abbreviation equals the security-type
			// text; with no match it stays -1. The currency lookup below works the same way by
			// name.
			foreach (var category in SymbolManagerConnector.Connection.categories)
			{
				if (category.Value is SymbolManagerConnector.CategoryDescription description && description.Abbreviation == designer.currencyComboBox.Text)
				{
					categoryId = category.Key;
					break;
				}
			}
			int currencyId = -1;
			foreach (var currency in SymbolManagerConnector.Connection.currencies)
			{
				if (currency.Value is SymbolManagerConnector.CurrencyDescription description && description.Name == txtCurrency.Text)
				{
					currencyId = currency.Key;
					break;
				}
			}
			double pointValue = designer.quantityInput.Value;
			double lotSize = dblLotSize.Value;
			double multiplier = dblMultiplier.Value;
			SymbolSelection result;
			if (loadedSelection != null)
			{
				// Cloning keeps the fields that this editor does not show; ID is cleared and
				// SecurityID reset to -1.
				result = (SymbolSelection)loadedSelection.Clone();
				result.ID = string.Empty;
			}
			else
			{
				result = new SymbolSelection();
			}
			result.SecurityID = -1;
			result.Symbol = txtSymbol.Text;
			result.SecurityType = designer.currencyComboBox.Text;
			// Disabled inputs give fixed values. For security type index 0, expiry and right are
			// empty, Multiplier is "1", and PointValue and LotSize are 1.0.
			result.strExpiry = (designer.symbolTextBox.Enabled ? designer.symbolTextBox.Text : string.Empty);
			result.Strike = strike;
			result.Right = (designer.exchangeComboBox.Enabled ? designer.exchangeComboBox.Text : string.Empty);
			result.Multiplier = (dblMultiplier.Enabled ? multiplier.ToString(CultureInfo.InvariantCulture) : "1");
			result.PointValue = (designer.quantityInput.Enabled ? pointValue : 1.0);
			result.LotSize = (dblLotSize.Enabled ? lotSize : 1.0);
			result.Exchange = designer.priceTextBox.Text;
			result.PrimaryExchange = txtPrimaryExchange.Text;
			result.Currency = txtCurrency.Text;
			result.LocalSymbol = txtLocalSymbol.Text;
			result.TickID = tickId;
			result.IncludeExpired = false;
			result.BrokerCostsID = brokerCostsId;
			result.DataFeed = dataFeed;
			result.CategoryID = categoryId;
			result.CurrencyID = currencyId;
			result.BrokerOrderParameters = BrokerOrderParametersProvider?.Invoke();
			if (UserInfo.Admin)
			{
				// A contract ID that parses as an int replaces the cloned one; otherwise the
				// existing value is kept.
				if (!string.IsNullOrEmpty(txtContractID.Text) && int.TryParse(txtContractID.Text, out int contractId))
				{
					result.ContractID = contractId;
				}
				IBDataFeed.AdjustFTMIBFutures(result);
			}
			return result;
		}
		catch (Exception e)
		{
			Logger.DFIB.Error(e);
			return null;
		}
	}

	private void CancelButton_Click(object sender, EventArgs e)
	{
		// Invalid input raises no event and leaves Selection as it was.
		SymbolSelection selection = ReadSelectionFromControls();
		if (selection != null)
		{
			Selection = selection;
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		// Passes the click's sender and arguments on unchanged; nothing is read from the controls
		// here.
		ContractChanged?.Invoke(sender, e);
	}

	private void SecurityType_SelectedIndexChanged(object sender, EventArgs e)
	{
		int index = designer.currencyComboBox.SelectedIndex;
		// Any type after the first enables the expiry, multiplier, lot size and point value
		// inputs, and index 1 or 8 also enables right and strike. For example, index 8 sets both
		// flags true, while 0 or -1 sets both false.
		bool hasExpiry = index > 0;
		bool isOption = index == 1 || index == 8;
		designer.symbolTextBox.Enabled = hasExpiry;
		designer.exchangeComboBox.Enabled = isOption;
		designer.expiryTextBox.Enabled = isOption;
		dblMultiplier.Enabled = hasExpiry;
		dblLotSize.Enabled = hasExpiry;
		StrikeLabel.Enabled = hasExpiry;
		PrimaryExchangeLabel.Enabled = isOption;
		CurrencyLabel.Enabled = isOption;
		LocalSymbolLabel.Enabled = hasExpiry;
		lotSizeLabel.Enabled = hasExpiry;
		designer.valueLabel.Enabled = hasExpiry;
		designer.quantityInput.Enabled = hasExpiry;
		// Clearing the inputs makes a later switch back to an expiring type start from 1 and empty
		// fields.
		if (!hasExpiry)
		{
			designer.symbolTextBox.Text = string.Empty;
			designer.exchangeComboBox.SelectedIndex = -1;
			designer.expiryTextBox.Text = string.Empty;
			dblMultiplier.Text = "1";
			dblLotSize.Text = "1";
			designer.quantityInput.Text = "1";
		}
	}

	protected override void Dispose(bool disposing)
	{
		// Releases the designer's components container, if there is one, before the base class
		// disposes the child controls.
		if (disposing && designer.components != null)
		{
			designer.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Fills the security-type combo with nine fixed entries and the right combo with three. The
	/// index checks in SecurityType_SelectedIndexChanged depend on this order.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ContractEditor));
		designer.mainPanel = new PanelEx();
		designer.contentLayout = new beeTableLayoutPanel();
		designer.messageLabel = new Label();
		designer.cancelButton = new ButtonX();
		designer.okButton = new ButtonX();
		ExpiryLabel = new Label();
		designer.titleLabel = new Label();
		tickLabel = new Label();
		SecurityTypeLabel = new Label();
		StrikeLabel = new Label();
		RightLabel = new Label();
		lotSizeLabel = new Label();
		ExchangeLabel = new Label();
		PrimaryExchangeLabel = new Label();
		CurrencyLabel = new Label();
		LocalSymbolLabel = new Label();
		designer.hintLabel = new Label();
		designer.valueLabel = new Label();
		txtSymbol = new TextBoxX();
		designer.symbolTextBox = new TextBoxX();
		designer.expiryTextBox = new TextBoxX();
		designer.currencyComboBox = new ComboBoxEx();
		securityTypeItem0 = new DevComponents.Editors.ComboItem();
		securityTypeItem1 = new DevComponents.Editors.ComboItem();
		securityTypeItem2 = new DevComponents.Editors.ComboItem();
		securityTypeItem3 = new DevComponents.Editors.ComboItem();
		securityTypeItem4 = new DevComponents.Editors.ComboItem();
		securityTypeItem5 = new DevComponents.Editors.ComboItem();
		designer.currencyItem = new DevComponents.Editors.ComboItem();
		securityTypeItem7 = new DevComponents.Editors.ComboItem();
		designer.exchangeItem = new DevComponents.Editors.ComboItem();
		designer.exchangeComboBox = new ComboBoxEx();
		designer.typeItem = new DevComponents.Editors.ComboItem();
		rightItem1 = new DevComponents.Editors.ComboItem();
		designer.classItem = new DevComponents.Editors.ComboItem();
		dblMultiplier = new beeDoubleInput();
		designer.quantityInput = new beeDoubleInput();
		dblLotSize = new beeDoubleInput();
		txtCurrency = new TextBoxX();
		designer.priceTextBox = new TextBoxX();
		txtPrimaryExchange = new TextBoxX();
		txtLocalSymbol = new TextBoxX();
		designer.sideComboBox = new ComboBoxEx();
		designer.tifComboBox = new ComboBoxEx();
		lblContractID = new Label();
		txtContractID = new TextBoxX();
		designer.mainPanel.SuspendLayout();
		designer.contentLayout.SuspendLayout();
		((ISupportInitialize)dblMultiplier).BeginInit();
		((ISupportInitialize)designer.quantityInput).BeginInit();
		((ISupportInitialize)dblLotSize).BeginInit();
		SuspendLayout();
		designer.mainPanel.CanvasColor = SystemColors.Control;
		designer.mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		designer.mainPanel.Controls.Add(designer.contentLayout);
		designer.mainPanel.DisabledBackColor = Color.Empty;
		resources.ApplyResources(designer.mainPanel, "mainPanel");
		designer.mainPanel.Name = "mainPanel";
		designer.mainPanel.Style.Alignment = StringAlignment.Center;
		designer.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
		designer.mainPanel.Style.Border = eBorderType.SingleLine;
		designer.mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
		designer.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
		designer.mainPanel.Style.GradientAngle = 90;
		designer.contentLayout.BackColor = Color.Transparent;
		resources.ApplyResources(designer.contentLayout, "contentLayout");
		designer.contentLayout.Controls.Add(designer.messageLabel, 0, 1);
		designer.contentLayout.Controls.Add(designer.cancelButton, 6, 10);
		designer.contentLayout.Controls.Add(designer.okButton, 7, 10);
		designer.contentLayout.Controls.Add(ExpiryLabel, 0, 7);
		designer.contentLayout.Controls.Add(designer.titleLabel, 4, 1);
		designer.contentLayout.Controls.Add(tickLabel, 4, 5);
		designer.contentLayout.Controls.Add(SecurityTypeLabel, 4, 6);
		designer.contentLayout.Controls.Add(StrikeLabel, 0, 2);
		designer.contentLayout.Controls.Add(RightLabel, 0, 6);
		designer.contentLayout.Controls.Add(lotSizeLabel, 4, 4);
		designer.contentLayout.Controls.Add(ExchangeLabel, 0, 5);
		designer.contentLayout.Controls.Add(PrimaryExchangeLabel, 4, 2);
		designer.contentLayout.Controls.Add(CurrencyLabel, 0, 3);
		designer.contentLayout.Controls.Add(LocalSymbolLabel, 4, 3);
		designer.contentLayout.Controls.Add(designer.hintLabel, 4, 7);
		designer.contentLayout.Controls.Add(designer.valueLabel, 0, 4);
		designer.contentLayout.Controls.Add(txtSymbol, 1, 1);
		designer.contentLayout.Controls.Add(designer.symbolTextBox, 1, 2);
		designer.contentLayout.Controls.Add(designer.expiryTextBox, 1, 3);
		designer.contentLayout.Controls.Add(designer.currencyComboBox, 5, 1);
		designer.contentLayout.Controls.Add(designer.exchangeComboBox, 5, 2);
		designer.contentLayout.Controls.Add(dblMultiplier, 5, 3);
		designer.contentLayout.Controls.Add(designer.quantityInput, 1, 4);
		designer.contentLayout.Controls.Add(dblLotSize, 5, 4);
		designer.contentLayout.Controls.Add(txtCurrency, 1, 5);
		designer.contentLayout.Controls.Add(designer.priceTextBox, 1, 6);
		designer.contentLayout.Controls.Add(txtPrimaryExchange, 5, 6);
		designer.contentLayout.Controls.Add(txtLocalSymbol, 1, 7);
		designer.contentLayout.Controls.Add(designer.sideComboBox, 5, 5);
		designer.contentLayout.Controls.Add(designer.tifComboBox, 5, 7);
		designer.contentLayout.Controls.Add(lblContractID, 0, 8);
		designer.contentLayout.Controls.Add(txtContractID, 1, 8);
		designer.contentLayout.Name = "contentLayout";
		resources.ApplyResources(designer.messageLabel, "messageLabel");
		designer.messageLabel.Name = "messageLabel";
		designer.cancelButton.AccessibleRole = AccessibleRole.PushButton;
		resources.ApplyResources(designer.cancelButton, "cancelButton");
		designer.cancelButton.Name = "cancelButton";
		designer.cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
		designer.okButton.AccessibleRole = AccessibleRole.PushButton;
		designer.okButton.DialogResult = DialogResult.Cancel;
		resources.ApplyResources(designer.okButton, "okButton");
		designer.okButton.Name = "okButton";
		designer.okButton.Style = eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(ExpiryLabel, "ExpiryLabel");
		ExpiryLabel.Name = "ExpiryLabel";
		resources.ApplyResources(designer.titleLabel, "titleLabel");
		designer.titleLabel.Name = "titleLabel";
		resources.ApplyResources(tickLabel, "tickLabel");
		tickLabel.Name = "tickLabel";
		resources.ApplyResources(SecurityTypeLabel, "SecurityTypeLabel");
		SecurityTypeLabel.Name = "SecurityTypeLabel";
		resources.ApplyResources(StrikeLabel, "StrikeLabel");
		StrikeLabel.Name = "StrikeLabel";
		resources.ApplyResources(RightLabel, "RightLabel");
		RightLabel.Name = "RightLabel";
		resources.ApplyResources(lotSizeLabel, "lotSizeLabel");
		lotSizeLabel.Name = "lotSizeLabel";
		resources.ApplyResources(ExchangeLabel, "ExchangeLabel");
		ExchangeLabel.Name = "ExchangeLabel";
		resources.ApplyResources(PrimaryExchangeLabel, "PrimaryExchangeLabel");
		PrimaryExchangeLabel.Name = "PrimaryExchangeLabel";
		resources.ApplyResources(CurrencyLabel, "CurrencyLabel");
		CurrencyLabel.Name = "CurrencyLabel";
		resources.ApplyResources(LocalSymbolLabel, "LocalSymbolLabel");
		LocalSymbolLabel.Name = "LocalSymbolLabel";
		resources.ApplyResources(designer.hintLabel, "hintLabel");
		designer.hintLabel.Name = "hintLabel";
		resources.ApplyResources(designer.valueLabel, "valueLabel");
		designer.valueLabel.Name = "valueLabel";
		txtSymbol.Border.Class = "TextBoxBorder";
		txtSymbol.Border.CornerType = eCornerType.Square;
		designer.contentLayout.SetColumnSpan(txtSymbol, 3);
		resources.ApplyResources(txtSymbol, "txtSymbol");
		txtSymbol.Name = "txtSymbol";
		txtSymbol.PreventEnterBeep = true;
		designer.symbolTextBox.Border.Class = "TextBoxBorder";
		designer.symbolTextBox.Border.CornerType = eCornerType.Square;
		designer.contentLayout.SetColumnSpan(designer.symbolTextBox, 3);
		resources.ApplyResources(designer.symbolTextBox, "symbolTextBox");
		designer.symbolTextBox.Name = "symbolTextBox";
		designer.symbolTextBox.PreventEnterBeep = true;
		designer.expiryTextBox.Border.Class = "TextBoxBorder";
		designer.expiryTextBox.Border.CornerType = eCornerType.Square;
		designer.contentLayout.SetColumnSpan(designer.expiryTextBox, 3);
		resources.ApplyResources(designer.expiryTextBox, "expiryTextBox");
		designer.expiryTextBox.Name = "expiryTextBox";
		designer.expiryTextBox.PreventEnterBeep = true;
		designer.contentLayout.SetColumnSpan(designer.currencyComboBox, 3);
		designer.currencyComboBox.DisplayMember = "Text";
		resources.ApplyResources(designer.currencyComboBox, "currencyComboBox");
		designer.currencyComboBox.DrawMode = DrawMode.OwnerDrawFixed;
		designer.currencyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		designer.currencyComboBox.FormattingEnabled = true;
		designer.currencyComboBox.Items.AddRange(new object[9] { securityTypeItem0, securityTypeItem1, securityTypeItem2, securityTypeItem3, securityTypeItem4, securityTypeItem5, designer.currencyItem, securityTypeItem7, designer.exchangeItem });
		designer.currencyComboBox.Name = "currencyComboBox";
		designer.currencyComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(securityTypeItem0, "securityTypeItem0");
		resources.ApplyResources(securityTypeItem1, "securityTypeItem1");
		resources.ApplyResources(securityTypeItem2, "securityTypeItem2");
		resources.ApplyResources(securityTypeItem3, "securityTypeItem3");
		resources.ApplyResources(securityTypeItem4, "securityTypeItem4");
		resources.ApplyResources(securityTypeItem5, "securityTypeItem5");
		resources.ApplyResources(designer.currencyItem, "currencyItem");
		resources.ApplyResources(securityTypeItem7, "securityTypeItem7");
		resources.ApplyResources(designer.exchangeItem, "exchangeItem");
		designer.contentLayout.SetColumnSpan(designer.exchangeComboBox, 3);
		designer.exchangeComboBox.DisplayMember = "Text";
		resources.ApplyResources(designer.exchangeComboBox, "exchangeComboBox");
		designer.exchangeComboBox.DrawMode = DrawMode.OwnerDrawFixed;
		designer.exchangeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		designer.exchangeComboBox.FormattingEnabled = true;
		designer.exchangeComboBox.Items.AddRange(new object[3] { designer.typeItem, rightItem1, designer.classItem });
		designer.exchangeComboBox.Name = "exchangeComboBox";
		designer.exchangeComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(designer.typeItem, "typeItem");
		resources.ApplyResources(rightItem1, "rightItem1");
		resources.ApplyResources(designer.classItem, "classItem");
		dblMultiplier.AutoSetDisplayFormat = true;
		dblMultiplier.AutoSetIncrement = false;
		dblMultiplier.BackgroundStyle.Class = "DateTimeInputBackground";
		dblMultiplier.BackgroundStyle.CornerType = eCornerType.Square;
		dblMultiplier.ButtonFreeText.Shortcut = eShortcut.F2;
		designer.contentLayout.SetColumnSpan(dblMultiplier, 3);
		resources.ApplyResources(dblMultiplier, "dblMultiplier");
		dblMultiplier.Increment = 1.0;
		dblMultiplier.Name = "dblMultiplier";
		dblMultiplier.ShowUpDown = true;
		dblMultiplier.Value = 1.0;
		dblMultiplier.ValueChangedTrigger = (eTriggerType)2;
		designer.quantityInput.AutoSetDisplayFormat = true;
		designer.quantityInput.AutoSetIncrement = false;
		designer.quantityInput.BackgroundStyle.Class = "DateTimeInputBackground";
		designer.quantityInput.BackgroundStyle.CornerType = eCornerType.Square;
		designer.quantityInput.ButtonFreeText.Shortcut = eShortcut.F2;
		designer.contentLayout.SetColumnSpan(designer.quantityInput, 3);
		resources.ApplyResources(designer.quantityInput, "quantityInput");
		designer.quantityInput.Increment = 1.0;
		designer.quantityInput.Name = "quantityInput";
		designer.quantityInput.ShowUpDown = true;
		designer.quantityInput.Value = 1.0;
		designer.quantityInput.ValueChangedTrigger = (eTriggerType)2;
		dblLotSize.AutoSetDisplayFormat = true;
		dblLotSize.AutoSetIncrement = false;
		dblLotSize.BackgroundStyle.Class = "DateTimeInputBackground";
		dblLotSize.BackgroundStyle.CornerType = eCornerType.Square;
		dblLotSize.ButtonFreeText.Shortcut = eShortcut.F2;
		designer.contentLayout.SetColumnSpan(dblLotSize, 3);
		resources.ApplyResources(dblLotSize, "dblLotSize");
		dblLotSize.Increment = 1.0;
		dblLotSize.Name = "dblLotSize";
		dblLotSize.ShowUpDown = true;
		dblLotSize.Value = 1.0;
		dblLotSize.ValueChangedTrigger = (eTriggerType)2;
		txtCurrency.Border.Class = "TextBoxBorder";
		txtCurrency.Border.CornerType = eCornerType.Square;
		designer.contentLayout.SetColumnSpan(txtCurrency, 3);
		resources.ApplyResources(txtCurrency, "txtCurrency");
		txtCurrency.Name = "txtCurrency";
		txtCurrency.PreventEnterBeep = true;
		designer.priceTextBox.Border.Class = "TextBoxBorder";
		designer.priceTextBox.Border.CornerType = eCornerType.Square;
		designer.contentLayout.SetColumnSpan(designer.priceTextBox, 3);
		resources.ApplyResources(designer.priceTextBox, "priceTextBox");
		designer.priceTextBox.Name = "priceTextBox";
		designer.priceTextBox.PreventEnterBeep = true;
		txtPrimaryExchange.Border.Class = "TextBoxBorder";
		txtPrimaryExchange.Border.CornerType = eCornerType.Square;
		designer.contentLayout.SetColumnSpan(txtPrimaryExchange, 3);
		resources.ApplyResources(txtPrimaryExchange, "txtPrimaryExchange");
		txtPrimaryExchange.Name = "txtPrimaryExchange";
		txtPrimaryExchange.PreventEnterBeep = true;
		txtLocalSymbol.Border.Class = "TextBoxBorder";
		txtLocalSymbol.Border.CornerType = eCornerType.Square;
		designer.contentLayout.SetColumnSpan(txtLocalSymbol, 3);
		resources.ApplyResources(txtLocalSymbol, "txtLocalSymbol");
		txtLocalSymbol.Name = "txtLocalSymbol";
		txtLocalSymbol.PreventEnterBeep = true;
		designer.contentLayout.SetColumnSpan(designer.sideComboBox, 3);
		designer.sideComboBox.DisplayMember = "Text";
		resources.ApplyResources(designer.sideComboBox, "sideComboBox");
		designer.sideComboBox.DrawMode = DrawMode.OwnerDrawFixed;
		designer.sideComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		designer.sideComboBox.FormattingEnabled = true;
		designer.sideComboBox.Name = "sideComboBox";
		designer.sideComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
		designer.contentLayout.SetColumnSpan(designer.tifComboBox, 3);
		designer.tifComboBox.DisplayMember = "Text";
		resources.ApplyResources(designer.tifComboBox, "tifComboBox");
		designer.tifComboBox.DrawMode = DrawMode.OwnerDrawFixed;
		designer.tifComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		designer.tifComboBox.FormattingEnabled = true;
		designer.tifComboBox.Name = "tifComboBox";
		designer.tifComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(lblContractID, "lblContractID");
		lblContractID.Name = "lblContractID";
		txtContractID.Border.Class = "TextBoxBorder";
		txtContractID.Border.CornerType = eCornerType.Square;
		designer.contentLayout.SetColumnSpan(txtContractID, 3);
		resources.ApplyResources(txtContractID, "txtContractID");
		txtContractID.Name = "txtContractID";
		txtContractID.PreventEnterBeep = true;
		txtContractID.ReadOnly = true;
		resources.ApplyResources(this, "$this");
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(designer.mainPanel);
		base.Name = "ContractEditor";
		designer.mainPanel.ResumeLayout(false);
		designer.contentLayout.ResumeLayout(false);
		designer.contentLayout.PerformLayout();
		((ISupportInitialize)dblMultiplier).EndInit();
		((ISupportInitialize)designer.quantityInput).EndInit();
		((ISupportInitialize)dblLotSize).EndInit();
		base.ResumeLayout(false);
	}
}
