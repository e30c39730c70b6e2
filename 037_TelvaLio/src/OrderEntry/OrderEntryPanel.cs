/*
 * Collects an account, a quantity and an optional second quantity in a WinForms panel, then
 * submits market orders through a broker object. The constructor fills the account list from the
 * broker and wires up the quantity editors. Initialize must be called next with the symbol, an
 * optional quote symbol and a side; it sets the layout, the labels and the submit button colours.
 * On submit, the panel builds one market order for the symbol, signed by side, and, when a quote
 * symbol exists, a second order whose sign flips if the two weights have opposite signs. A block
 * of static helpers at the end each forward their first arguments to one framework or library
 * call.
 */
#region Imports
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;
using DataFeed;
using TelvaLio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using zalneBex;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using TelvaLio.Resources;
#endregion

namespace OrderEntry
{
	/// <summary>
	/// Builds on ChartMarketOrderParameters, whose Quantity, m_Quantity, SubmitOrder and
	/// CancelOrder members it overrides or calls.
	/// </summary>
	internal sealed class OrderEntryPanel : ChartMarketOrderParameters
	{
		#region Fields
		/// <summary>
		/// Source of the account list and of every order object this panel submits; assigned once
		/// in the constructor.
		/// </summary>
		private BririRio aBroker;
		/// <summary>
		/// Primary instrument; null until Initialize runs, and the submit handler dereferences it.
		/// </summary>
		private SymbolSelection aSymbol;
		/// <summary>
		/// Chooses both the sign of the submitted quantity and the submit button palette.
		/// </summary>
		private Side aSide;
		internal Label SymbolLabel;
		internal ButtonX CancelButton;
		internal Label AccountLabel;
		internal Label SideLabel;
		private ButtonX btn_Submit;
		/// <summary>
		/// Quantity for the second order; shown only when a quote symbol is present.
		/// </summary>
		private IntegerInput ni_hidden_Q;
		/// <summary>
		/// Optional second instrument; whether it is null decides the layout, whether the
		/// quantities mirror each other and whether a second order is sent.
		/// </summary>
		private SymbolSelection aQuote;
		private PanelEx panel;
		/// <summary>
		/// While checked and a quote symbol exists, edits in either quantity editor are copied into
		/// the other.
		/// </summary>
		private ButtonX btn_Link;
		private IContainer components;
		private IntegerInput ni_Q;
		private ComboBoxEx cb_Account;
		private beeTableLayoutPanel tableLayoutBase;
		#endregion
		#region Constructor
		public OrderEntryPanel(BririRio broker)
		{
			// Must run first, because every control used below is created inside
			// InitializeComponent.
			this.InitializeComponent();
			this.aQuote = null;
			this.aSymbol = null;
			this.aBroker = broker;
			// Adds each account string returned for an empty-string argument.
			foreach (string account in this.aBroker.GetAccounts(string.Empty))
				this.cb_Account.Items.Add((object)account);
			// Preselects the first account so submit passes validation; with no accounts the index
			// stays -1 and submit shows an error instead of ordering.
			if (this.cb_Account.Items.Count > 0)
				this.cb_Account.SelectedIndex = 0;
			DataBlobAttribute.SetValueChangedTrigger(this.ni_Q, DevComponents.Editors.eTriggerType.LostFocus, 496, 466);
			DataBlobAttribute.SetValueChangedTrigger(this.ni_hidden_Q, DevComponents.Editors.eTriggerType.LostFocus, 237, 207);
			// On focus, each editor is passed to ResetInput.
			this.ni_Q.Enter += new EventHandler(this.DefaultQuantityEvents_Enter);
			this.ni_hidden_Q.Enter += new EventHandler(this.hiddenQuantityEvents_Enter);
			NewOrderRequest.BeginDragSetup(this, new Control[]
			{
				(Control) this.SymbolLabel,
				(Control) this.AccountLabel,
				(Control) this.SideLabel,
				(Control) this.tableLayoutBase
			}, 136, 228);
			this.ni_Q.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			this.ni_hidden_Q.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Right;
			// Applies the same quantity shortcuts to both editors.
			SetQuantityShortcutsToControls(new IntegerInput[] { ni_Q, ni_hidden_Q });
		}
		#endregion
		#region Properties
		/// <summary>
		/// The getter reads the editor, not the base value; the setter clamps negatives to zero,
		/// stores the value in the base, then writes the normalized result truncated toward zero
		/// into the editor, so -5 becomes 0 and a normalized 2.7 would display as 2.
		/// </summary>
		public override double Quantity
		{
			get
			{
				double num = (double)this.ni_Q.Value;
				return num;
			}
			set
			{
				if (value < 0.0)
					value = 0.0d;
				base.Quantity = value;
				this.ni_Q.Value = (int)GuardAttribute.NormalizeValue(value, 472, 435);
			}
		}
		#endregion
		#region Methods
		public override void Initialize(SymbolSelection symbol, SymbolSelection quote, Side side)
		{
			this.aSymbol = symbol;
			// The cast only copies the reference; a null quote stays null and selects the
			// single-order layout.
			this.aQuote = quote as SymbolSelection;
			if (this.aQuote != null)
			{
				// Rows 2 and 3 hold the link button, the quote label and the second editor, as
				// placed in InitializeComponent.
				this.tableLayoutBase.RowStyles[2].Height = 28f;
				this.tableLayoutBase.RowStyles[3].Height = 26f;
				this.ni_hidden_Q.Visible = true;
				this.btn_Link.Checked = true;
				// Both labels use the same resource format, filled with the symbol name and the
				// quote name.
				this.AccountLabel.Text = string.Format(DialogHelpers.GetResourceText35(), GuardAttribute.GetSymbolName(this.aSymbol, 911, 983));
				this.SideLabel.Text = string.Format(DialogHelpers.GetResourceText35(), GuardAttribute.GetSymbolName(this.aQuote, 145, 201));
			}
			else
			{
				// Collapses the second-leg rows.
				this.tableLayoutBase.RowStyles[2].Height = 0f;
				this.tableLayoutBase.RowStyles[3].Height = 0f;
				this.ni_hidden_Q.Visible = false;
				this.btn_Link.Checked = false;
				this.AccountLabel.Text = DialogHelpers.GetResourceText34();
				// The 54 pixels removed equal the two row heights used for the quote layout, 28
				// plus 26.
				this.Height = this.Height - 54;
			}
			this.aSide = side;
			// Buy-type sides get a green-or-blue palette and one caption; sell-type sides get red
			// tones and another; any other side leaves the button as designed.
			switch (this.aSide)
			{
				case Side.Buy:
				case Side.BuyToCover:
				case Side.BuyToOpen:
					this.btn_Submit.ColorTable = eButtonColor.Flat;
					// A canvas luminance of 127 or less picks the first palette; brighter canvases
					// take the second. Each branch hooks a matching MouseEnter and MouseLeave pair
					// that swaps the colours on hover.
					if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) <= 127)
					{
						this.btn_Submit.BackColor = Color.PaleGreen;
						this.btn_Submit.TextColor = Color.Black;
						this.btn_Submit.HotTrackingStyle = eHotTrackingStyle.Color;
						this.btn_Submit.MouseEnter += new EventHandler(this.buttonSubmitStyle_MouseEnter);
						this.btn_Submit.MouseLeave += new EventHandler(this.buttonSubmitStyleLook_MouseLeave);
					}
					else
					{
						this.btn_Submit.BackColor = DataBlobAttribute.GetStatusColor('Ζ', 1010);
						this.btn_Submit.TextColor = DataBlobAttribute.GetDefaultColor('ƹ', 401);
						this.btn_Submit.HotTrackingStyle = eHotTrackingStyle.Color;
						this.btn_Submit.MouseEnter += new EventHandler(this.buttonSubmitStyleLight_MouseEnter);
						this.btn_Submit.MouseLeave += new EventHandler(this.buttonSubmitStyleLightLook_MouseLeave);
					}
					this.btn_Submit.Text = DialogHelpers.GetResourceText07();
					break;
				case Side.Sell:
				case Side.SellShort:
				case Side.SellToClose:
				case Side.SellToOpen:
					this.btn_Submit.ColorTable = eButtonColor.Flat;
					if (calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) <= 127)
					{
						this.btn_Submit.BackColor = Color.Maroon;
						this.btn_Submit.TextColor = Color.White;
						this.btn_Submit.HotTrackingStyle = eHotTrackingStyle.Color;
						this.btn_Submit.MouseEnter += new EventHandler(this.buttonSubmitStyleSale_MouseEnter);
						this.btn_Submit.MouseLeave += new EventHandler(this.buttonSubmitStyleSaleLook_MouseLeave);
					}
					else
					{
						this.btn_Submit.BackColor = Color.Coral;
						this.btn_Submit.TextColor = Color.Black;
						this.btn_Submit.HotTrackingStyle = eHotTrackingStyle.Color;
						this.btn_Submit.MouseEnter += new EventHandler(this.buttonCancelOrderStyle_MouseEnter);
						this.btn_Submit.MouseLeave += new EventHandler(this.buttonCancelOrderStyleLook_MouseLeave);
					}
					this.btn_Submit.Text = DialogHelpers.GetResourceText36();
					break;
			}
		}
		#endregion
		#region Events
		/// <summary>
		/// Validates the account, then sends one order, or two when a quote symbol exists, each
		/// with broker parameters parsed from the selected account text.
		/// </summary>
		private void buttonSubmitStyle_Click(object sender, EventArgs e)
		{
			if (this.cb_Account.SelectedIndex == -1)
			{
				beeDialogs.ShowTaskError(DialogHelpers.GetResourceText19(), DialogHelpers.GetResourceText08(), true, (IWin32Window)null);
				return;
			}
			// Records the submitted quantity in the base class before any order is built.
			this.m_Quantity = (double)this.ni_Q.Value;
			// The sign is -1 for every side except the three buy sides; a Sell of 10 becomes -10.
			int num = -1;
			if (aSide == Side.Buy || aSide == Side.BuyToCover || aSide == Side.BuyToOpen)
				num = 1;
			OrderRequest order = this.aBroker.GetDefaultMarketOrder(this.aSymbol, (double)(num * this.ni_Q.Value));
			order.BrokerParameters = this.aBroker.GetBrokerOrderParametersFromAccountString(this.cb_Account.Text);
			this.SubmitOrder(order);
			// A single-instrument entry stops after the first order.
			if (this.aQuote == null)
				return;
			// Opposite only when one weight is strictly positive and the other strictly negative;
			// a zero weight keeps the sign. Example: a Buy with weights 1 and -1 sends +ni_Q and
			// then -ni_hidden_Q.
			bool opposite = (this.aSymbol.Weight > 0d && this.aQuote.Weight < 0d) || (this.aSymbol.Weight < 0d && this.aQuote.Weight > 0d);
			if (opposite)
				num = -num;
			// The second order takes its size from the second editor, not from ni_Q.
			order = this.aBroker.GetDefaultMarketOrder(this.aQuote, (double)(num * this.ni_hidden_Q.Value));
			order.BrokerParameters = this.aBroker.GetBrokerOrderParametersFromAccountString(this.cb_Account.Text);
			this.SubmitOrder(order);
		}
		/// <summary>
		/// Wired to CancelButton in InitializeComponent and delegates to the base CancelOrder.
		/// </summary>
		private void buttonCancelOrderStyle_Click(object sender, EventArgs e)
		{
			CancelOrder();
		}
		/// <summary>
		/// Copies the second quantity into ni_Q. The other handler is detached during the
		/// assignment so it cannot write back and start an endless exchange of ValueChanged events.
		/// </summary>
		private void hiddenQuantityEvents_ValueChanged(object sender, EventArgs e)
		{
			if (this.aQuote == null || !this.btn_Link.Checked)
				return;
			this.ni_Q.ValueChanged -= new EventHandler(this.ni_Q_ValueChanged);
			this.ni_Q.Value = this.ni_hidden_Q.Value;
			this.ni_Q.ValueChanged += new EventHandler(this.ni_Q_ValueChanged);
		}
		/// <summary>
		/// Mirror of the handler above, with the same detach and reattach around the assignment.
		/// </summary>
		private void ni_Q_ValueChanged(object sender, EventArgs e)
		{
			if (this.aQuote == null || !this.btn_Link.Checked)
				return;
			this.ni_hidden_Q.ValueChanged -= new EventHandler(this.hiddenQuantityEvents_ValueChanged);
			this.ni_hidden_Q.Value = this.ni_Q.Value;
			this.ni_hidden_Q.ValueChanged += new EventHandler(this.hiddenQuantityEvents_ValueChanged);
		}
		private void DefaultQuantityEvents_Enter(object sender, EventArgs e)
		{
			DataBlobAttribute.ResetInput(this.ni_Q, 922, 'ϒ');
		}
		private void hiddenQuantityEvents_Enter(object sender, EventArgs e)
		{
			DataBlobAttribute.ResetInput(this.ni_hidden_Q, 592, 'Ș');
		}
		/// <summary>
		/// Hover pair for the buy side on a dark canvas; the later pairs cover the light-canvas buy
		/// colours and the two sell palettes, each restoring colours on MouseLeave.
		/// </summary>
		private void buttonSubmitStyle_MouseEnter(object sender, EventArgs e)
		{
			this.btn_Submit.BackColor = DataBlobAttribute.GetStatusColor('̺', 862);
			this.btn_Submit.TextColor = Color.White;
		}
		private void buttonSubmitStyleLook_MouseLeave(object sender, EventArgs e)
		{
			this.btn_Submit.BackColor = DialogHelpers.GetStateColor(776, 774);
			this.btn_Submit.TextColor = Color.Black;
		}
		private void buttonSubmitStyleLight_MouseEnter(object sender, EventArgs e)
		{
			this.btn_Submit.BackColor = DialogHelpers.GetStateColor(745, 743);
			this.btn_Submit.TextColor = Color.Black;
		}
		private void buttonSubmitStyleLightLook_MouseLeave(object sender, EventArgs e)
		{
			this.btn_Submit.BackColor = DataBlobAttribute.GetStatusColor('ƹ', 477);
			this.btn_Submit.TextColor = Color.White;
		}
		/// <summary>
		/// Hover pair for the sell side on a dark canvas, hooked by Initialize.
		/// </summary>
		private void buttonSubmitStyleSale_MouseEnter(object sender, EventArgs e)
		{
			this.btn_Submit.BackColor = DialogHelpers.GetAccentColor('ɲ', 617);
			this.btn_Submit.TextColor = Color.Black;
		}
		private void buttonSubmitStyleSaleLook_MouseLeave(object sender, EventArgs e)
		{
			this.btn_Submit.BackColor = DialogHelpers.GetStateColor(274, 285);
			this.btn_Submit.TextColor = Color.White;
		}
		/// <summary>
		/// Despite its name, this pair styles the submit button for the sell side on a light
		/// canvas.
		/// </summary>
		private void buttonCancelOrderStyle_MouseEnter(object sender, EventArgs e)
		{
			this.btn_Submit.BackColor = DialogHelpers.GetStateColor(694, 697);
			this.btn_Submit.TextColor = Color.White;
		}
		private void buttonCancelOrderStyleLook_MouseLeave(object sender, EventArgs e)
		{
			this.btn_Submit.BackColor = DialogHelpers.GetAccentColor('̭', 822);
			this.btn_Submit.TextColor = Color.Black;
		}
		/// <summary>
		/// Disposes the component container only on an explicit dispose and only when it is set,
		/// then lets the base release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Creates the controls, suspends layout while resources, grid positions given as column
		/// then row, and column spans are applied, then resumes layout. Both editors have a minimum
		/// of 0, ni_Q starts at 1, and the ValueChanged and Click handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (OrderEntryPanel));
			this.SymbolLabel = new Label();
			this.CancelButton = new ButtonX();
			this.AccountLabel = new Label();
			this.tableLayoutBase = new beeTableLayoutPanel();
			this.SideLabel = new Label();
			this.btn_Link = new ButtonX();
			this.btn_Submit = new ButtonX();
			this.cb_Account = new ComboBoxEx();
			this.ni_Q = new IntegerInput();
			this.ni_hidden_Q = new IntegerInput();
			this.panel = new PanelEx();
			this.tableLayoutBase.SuspendLayout();
			((ISupportInitialize)this.ni_Q).BeginInit();
			((ISupportInitialize)this.ni_hidden_Q).BeginInit();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			this.SymbolLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources((object)this.SymbolLabel, "lblTicker");
			this.tableLayoutBase.SetColumnSpan((Control)this.SymbolLabel, 2);
			this.SymbolLabel.Name = "lblTicker";
			this.CancelButton.AccessibleRole = AccessibleRole.PushButton;
			this.tableLayoutBase.SetColumnSpan((Control)this.CancelButton, 2);
			componentResourceManager.ApplyResources((object)this.CancelButton, StringDecoder.DecodeString(1830014488, 5, 11));
			this.CancelButton.Name = StringDecoder.DecodeString(1830014490, 7, 14);
			this.CancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
			this.CancelButton.Click += new EventHandler(this.buttonCancelOrderStyle_Click);
			this.AccountLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources((object)this.AccountLabel, "lblShares");
			this.tableLayoutBase.SetColumnSpan((Control)this.AccountLabel, 2);
			this.AccountLabel.Name = "lblShares";
			this.tableLayoutBase.BackColor = DataBlobAttribute.GetStatusColor('ʖ', 757);
			componentResourceManager.ApplyResources((object)this.tableLayoutBase, "tableLayoutBase");
			this.tableLayoutBase.Controls.Add((Control)this.SideLabel, 0, 3);
			this.tableLayoutBase.Controls.Add((Control)this.SymbolLabel, 0, 0);
			this.tableLayoutBase.Controls.Add((Control)this.AccountLabel, 0, 1);
			this.tableLayoutBase.Controls.Add((Control)this.CancelButton, 2, 5);
			this.tableLayoutBase.Controls.Add((Control)this.btn_Link, 3, 2);
			this.tableLayoutBase.Controls.Add((Control)this.btn_Submit, 0, 5);
			this.tableLayoutBase.Controls.Add((Control)this.cb_Account, 2, 0);
			this.tableLayoutBase.Controls.Add((Control)this.ni_Q, 2, 1);
			this.tableLayoutBase.Controls.Add((Control)this.ni_hidden_Q, 2, 3);
			this.tableLayoutBase.Name = "tableLayoutBase";
			this.SideLabel.AutoEllipsis = true;
			componentResourceManager.ApplyResources((object)this.SideLabel, "lblEUR");
			this.tableLayoutBase.SetColumnSpan((Control)this.SideLabel, 2);
			this.SideLabel.Name = "lblEUR";
			this.btn_Link.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources((object)this.btn_Link, AssemblyResolverAttribute.DecodeStringKeyed(4, 'Ø', 197283266, null));
			this.btn_Link.Checked = true;
			this.btn_Link.Image = (Image)componentResourceManager.GetObject(AssemblyResolverAttribute.DecodeStringKeyed(5, '/', 197283294, null));
			this.btn_Link.Name = AssemblyResolverAttribute.DecodeStringKeyed(7, '~', 197283265, null);
			this.btn_Link.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btn_Submit.AccessibleRole = AccessibleRole.PushButton;
			this.tableLayoutBase.SetColumnSpan((Control)this.btn_Submit, 2);
			componentResourceManager.ApplyResources((object)this.btn_Submit, "btn_Submit");
			this.btn_Submit.Name = "btn_Submit";
			this.btn_Submit.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btn_Submit.Click += new EventHandler(this.buttonSubmitStyle_Click);
			this.tableLayoutBase.SetColumnSpan((Control)this.cb_Account, 2);
			this.cb_Account.DisplayMember = AssemblyResolverAttribute.DecodeString(612440467, '$', 7);
			componentResourceManager.ApplyResources((object)this.cb_Account, "cb_Account");
			this.cb_Account.DrawMode = DrawMode.OwnerDrawFixed;
			this.cb_Account.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cb_Account.FormattingEnabled = true;
			this.cb_Account.Name = "cb_Account";
			this.cb_Account.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ni_Q.BackgroundStyle.Class = NewOrderRequest.LookupString(2061514920, '\u0085', 4, 5L);
			this.ni_Q.BackgroundStyle.CornerType = eCornerType.Square;
			this.ni_Q.ButtonFreeText.Shortcut = eShortcut.F2;
			this.tableLayoutBase.SetColumnSpan((Control)this.ni_Q, 2);
			componentResourceManager.ApplyResources((object)this.ni_Q, "ni_Q");
			this.ni_Q.MinValue = 0;
			this.ni_Q.Name = "ni_Q";
			this.ni_Q.ShowUpDown = true;
			this.ni_Q.Value = 1;
			this.ni_Q.ValueChanged += new EventHandler(this.ni_Q_ValueChanged);
			this.ni_hidden_Q.BackgroundStyle.Class = NewOrderRequest.LookupString(2061514925, '"', 1, 1L);
			this.ni_hidden_Q.BackgroundStyle.CornerType = eCornerType.Square;
			this.ni_hidden_Q.ButtonFreeText.Shortcut = eShortcut.F2;
			this.tableLayoutBase.SetColumnSpan((Control)this.ni_hidden_Q, 2);
			componentResourceManager.ApplyResources((object)this.ni_hidden_Q, "ni_hidden_Q");
			this.ni_hidden_Q.MinValue = 0;
			this.ni_hidden_Q.Name = "ni_hidden_Q";
			this.ni_hidden_Q.ShowUpDown = true;
			this.ni_hidden_Q.ValueChanged += new EventHandler(this.hiddenQuantityEvents_ValueChanged);
			this.panel.CanvasColor = SystemColors.Control;
			this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add((Control)this.tableLayoutBase);
			this.panel.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources((object)this.panel, "panel");
			this.panel.Name = "panel";
			this.panel.Style.Alignment = StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panel.Style.Border = eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources((object)this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add((Control)this.panel);
			this.Name = "ChartMarketOrderParameters";
			this.tableLayoutBase.ResumeLayout(false);
			this.tableLayoutBase.PerformLayout();
			((ISupportInitialize)this.ni_Q).EndInit();
			((ISupportInitialize)this.ni_hidden_Q).EndInit();
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#region Helpers
		/// <summary>
		/// Each helper below forwards only to the single call in its body; the trailing key and
		/// check arguments are not read.
		/// </summary>
		internal static void WriteFlag<T0>(T0 writer, bool value, int key, char check) where T0 : BinaryWriter
		{
			writer.Write(value);
		}
		internal static bool ReadFlag<T0>(T0 reader, char check, short key) where T0 : BinaryReader
		{
			return reader.ReadBoolean();
		}
		/// <summary>
		/// Compares with the == operator as it applies to SymbolSelection after the casts.
		/// </summary>
		internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, int key, int check) where T0 : SymbolSelection where T1 : SymbolSelection
		{
			return (SymbolSelection)first == (SymbolSelection)second;
		}
		internal static double DecimalToDouble(decimal value, char check, char key)
		{
			return (double)value;
		}
		internal static Logger GetLogger(short key, char check)
		{
			return Logger.DFRalvezo;
		}
		/// <summary>
		/// Uses the == operator as it applies to BrokerOrderParameters after the casts.
		/// </summary>
		internal static bool AreBrokerParametersEqual<T0, T1>(T1 first, T0 second, char check, short key) where T0 : BrokerOrderParameters where T1 : BrokerOrderParameters
		{
			return (BrokerOrderParameters)first == (BrokerOrderParameters)second;
		}
		internal static Font GetControlFont<T0>(T0 control, char check, short key) where T0 : Control
		{
			return control.Font;
		}
		internal static GridGroupByRow GetGroupByRow<T0>(T0 panel, char check, int key) where T0 : GridPanel
		{
			return ((GridPanel)panel).GroupByRow;
		}
		internal static void SetElementVisible<T0>(T0 element, bool visible, int key, short check) where T0 : GridElement
		{
			((GridElement)element).Visible = visible;
		}
		/// <summary>
		/// The text is cast to string, so a non-string argument throws InvalidCastException.
		/// </summary>
		internal static void SetNoRowsText<T0, T1>(T0 panel, T1 text, short key, int check) where T0 : GridPanel where T1 : class
		{
			((GridPanel)panel).NoRowsText = (string)(object)text;
		}
		internal static DevComponents.AdvTree.NodeCollection GetNodes<T0>(T0 tree, int key, char check) where T0 : DevComponents.AdvTree.AdvTree
		{
			return ((DevComponents.AdvTree.AdvTree)tree).Nodes;
		}
		internal static DevComponents.AdvTree.CellCollection GetCells<T0>(T0 node, short key, int check) where T0 : DevComponents.AdvTree.Node
		{
			return node.Cells;
		}
		internal static DevComponents.AdvTree.NodeCollection GetSelectedNodes<T0>(T0 tree, int key, char check) where T0 : DevComponents.AdvTree.AdvTree
		{
			return ((DevComponents.AdvTree.AdvTree)tree).SelectedNodes;
		}
		internal static void BeginGridUpdate<T0>(T0 panel, short key, int check) where T0 : GridPanel
		{
			((GridPanel)panel).BeginDataUpdate();
		}
		internal static object GetCellValue<T0>(T0 cell, char check, short key) where T0 : GridCell
		{
			return ((GridCell)cell).Value;
		}
		internal static void SetDrawMode<T0>(T0 comboBox, DrawMode mode, int key, char check) where T0 : ComboBox
		{
			((ComboBox)comboBox).DrawMode = mode;
		}
		internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, short key, int check) where T0 : ComboBox
		{
			((ComboBox)comboBox).DropDownStyle = style;
		}
		internal static int AddElementStyle<T0, T1>(T0 styles, T1 style, short key, short check) where T0 : DevComponents.AdvTree.ElementStyleCollection where T1 : ElementStyle
		{
			return ((DevComponents.AdvTree.ElementStyleCollection)styles).Add((ElementStyle)style);
		}
		internal static void AddBeforeExpandHandler<T0, T1>(T1 tree, T0 handler, int key, char check) where T0 : System.Delegate where T1 : DevComponents.AdvTree.AdvTree
		{
			((DevComponents.AdvTree.AdvTree)tree).BeforeExpand += (DevComponents.AdvTree.AdvTreeNodeCancelEventHandler)handler;
		}
		/// <summary>
		/// Sets how many table rows the control spans within the given layout.
		/// </summary>
		internal static void SetControlRowSpan<T0, T1>(T0 layout, T1 control, int span, int key, short check) where T0 : TableLayoutPanel where T1 : Control
		{
			((TableLayoutPanel)layout).SetRowSpan((Control)control, span);
		}
		internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType type, short key, short check) where T0 : SuperGridControl
		{
			((SuperGridControl)grid).ExpandButtonType = type;
		}
		/// <summary>
		/// Setting the index on a list control raises its selection-change handling like a user
		/// selection.
		/// </summary>
		internal static void SetSelectedIndex<T0>(T0 list, int index, int key, int check) where T0 : ListControl
		{
			((ListControl)list).SelectedIndex = index;
		}
		internal static void SetShowUpDown<T0>(T0 input, bool show, char check, char key) where T0 : NumericInputBase
		{
			((NumericInputBase)input).ShowUpDown = show;
		}
		/// <summary>
		/// Assigns the integer value directly; the editor's ValueChanged handlers fire as usual.
		/// </summary>
		internal static void SetIntegerValue<T0>(T0 input, int value, int key, int check) where T0 : IntegerInput
		{
			((IntegerInput)input).Value = value;
		}
		internal static void SetControlText<T0, T1>(T0 control, T1 text, char check, int key) where T0 : Control where T1 : class
		{
			control.Text = (string)(object)text;
		}
		/// <summary>
		/// Returns whatever TryGetLast reports for the tick.
		/// </summary>
		internal static double GetLastTickPrice<T0>(T0 tick, short key, short check) where T0 : Tick
		{
			return tick.TryGetLast();
		}
		internal static void SetItemTag<T0, T1>(T1 item, T0 tag, int key, char check) where T1 : BaseItem
		{
			((BaseItem)item).Tag = (object)tag;
		}
		internal static void SetFilterLevel<T0>(T0 panel, FilterLevel level, short key, char check) where T0 : GridPanel
		{
			((GridPanel)panel).FilterLevel = level;
		}
		internal static void WriteInt<T0>(T0 writer, int value, short key, char check) where T0 : BinaryWriter
		{
			writer.Write(value);
		}
		/// <summary>
		/// Writes the value as a string through BinaryWriter, which prefixes the length.
		/// </summary>
		internal static void WriteString<T0, T1>(T1 writer, T0 value, int key, char check) where T0 : class where T1 : BinaryWriter
		{
			writer.Write((string)(object)value);
		}
		/// <summary>
		/// Reads back a length-prefixed string as written by BinaryWriter.Write(string).
		/// </summary>
		internal static string ReadText<T0>(T0 reader, char check, char key) where T0 : BinaryReader
		{
			return reader.ReadString();
		}
		internal static bool IsAwaiterCompleted(ref TaskAwaiter awaiter, int key, short check)
		{
			return awaiter.IsCompleted;
		}
		internal static Size GetRectangleSize(ref Rectangle rectangle, short key, int check)
		{
			return rectangle.Size;
		}
		/// <summary>
		/// Path.Combine returns the second path alone when it is rooted.
		/// </summary>
		internal static string CombinePaths<T0, T1>(T0 first, T1 second, char check, char key) where T0 : class where T1 : class
		{
			return Path.Combine((string)(object)first, (string)(object)second);
		}
		/// <summary>
		/// Process.Start with a file name lets the shell resolve and open it.
		/// </summary>
		internal static Process StartProcess<T0>(T0 fileName, char check, short key) where T0 : class
		{
			return Process.Start((string)(object)fileName);
		}
		internal static ProcessStartInfo GetStartInfo<T0>(T0 process, char check, int key) where T0 : Process
		{
			return process.StartInfo;
		}
		/// <summary>
		/// Starts the already-configured process and reports whether a new process was started.
		/// </summary>
		internal static bool StartProcessInstance<T0>(T0 process, int key, int check) where T0 : Process
		{
			return process.Start();
		}
		internal static DateTime AddSecondsTo(ref DateTime date, double seconds, char check, char key)
		{
			return date.AddSeconds(seconds);
		}
		internal static double GetTotalDays(ref TimeSpan span, char check, char key)
		{
			return span.TotalDays;
		}
		internal static int GetDay(ref DateTime date, int key, int check)
		{
			return date.Day;
		}
		internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, int key, char check) where T0 : Stream
		{
			stream.Write(buffer, offset, count);
		}
		/// <summary>
		/// Loads an assembly from raw image bytes, optional symbol bytes and a security context
		/// source.
		/// </summary>
		internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbols, SecurityContextSource source, char check, short key)
		{
			return Assembly.Load(rawAssembly, rawSymbols, source);
		}
		/// <summary>
		/// Looks up a real market order by its identifier.
		/// </summary>
		internal static RealMarketOrder GetOrderById(Guid id, int key, char check)
		{
			return RealMarketOrder.GetByID(id);
		}
		internal static string GetOrderText<T0>(T0 order, int key, short check) where T0 : OrderRequest
		{
			return order.GetPrettyOrderString();
		}
		internal static Encoding GetUtf8Encoding(short key, short check)
		{
			return Encoding.UTF8;
		}
		/// <summary>
		/// Returns a fresh builder value for an async method returning Task.
		/// </summary>
		internal static AsyncTaskMethodBuilder CreateTaskBuilder(int key, short check)
		{
			return AsyncTaskMethodBuilder.Create();
		}
		#endregion
	}
}
