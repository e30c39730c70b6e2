/*
 * Builds a modal dialog that asks the user to confirm cancelling an order, filling it from a
 * SingleRealMarketOrder. The constructor runs the designer setup first and then writes the symbol,
 * account, deposit, amount, signed quantity and price or trigger into labels. It colours the
 * quantity, amount and Confirm button by order side, choosing between two colour sets by the
 * luminance of a palette colour. The chosen branch also attaches a matching pair of hover handlers
 * that swap the button colours. A multi-leg request grows the form, and the Shown handler then
 * enforces a minimum size of 450 by 320.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace DataFeed
{
	public partial class FrmCancelOrderConfirmation : DevComponents.DotNetBar.Metro.MetroForm
	{
		/// <summary>
		/// Colours for the quantity row: set once when the form is built, possibly replaced by the
		/// luminance check, then copied to the caption and amount labels.
		/// </summary>
		private System.Drawing.Color buyColor;
		private System.Drawing.Color sellColor;

		public FrmCancelOrderConfirmation(SingleRealMarketOrder notification)
		{
			// These only fill fields, so they can run before InitializeComponent; no control
			// exists yet.
			buyColor = FrmSymbolsCreation.GetStatusColor('ɔ', 561);
			sellColor = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(63, '<');
			// Must come before any label or button access, because it creates every control the
			// rest of the constructor writes to.
			InitializeComponent();

			#region View >> Logo Icon
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "MyLogo");
			// The icon is only replaced when the file exists; otherwise the form keeps its default
			// icon.
			if (File.Exists(iconPath))
			{
				this.Icon = new System.Drawing.Icon(iconPath);
			}
			#endregion View >> Logo Icon

			// No format provider is given, so the month name follows the current culture.
			lblDateTime.Text = DateTime.Now.ToString("dd MMMM yyyy  HH:mm");
			QuantityAmountSelection.ApplyWindowOptions(this, true, 154, 196);

			#region Set Text/Background Color
			MetroColorGeneratorParameters colorParameters = DataFeed.Resources.Images.GetMetroColorParameters(23, 114);
			// When the palette colour's luminance is above 127, both quantity colours are swapped
			// for the alternative pair.
			if (BookSettingsControl.GetLuminance(OpenInterestDistribution.GetPaletteColor(ref colorParameters, 318, 'Ň'), 423, 'ƾ') > 127)
			{
				buyColor = FrmSymbolsCreation.GetStatusColor('ɕ', 566);
				sellColor = DataFeedUI.TextBoxPriceControl.SelectColor('ˍ', 649);
			}
			#endregion Set Text/Background Color

			#region View >> Canceled Order Info
			// Returning here leaves the designer placeholder texts and default button colours in
			// place, and no hover handlers are attached.
			if (notification == null || notification.Request == null)
			{
				return;
			}
			if (notification.Request is MultiLegOrderRequest mlOrder)
			{
				if (mlOrder.MultiLeg != null)
				{
					// Only legs after the first add height. For example, 3 legs give nRows 2, so
					// the form grows by 32 px and row 1 becomes 24 + 32 = 56 px.
					int nRows = mlOrder.MultiLeg.Count - 1;
					const int SIZE_SPLIT_LEG_DESCR = 16; //<-PrefixLeg (Bn)+ Expiry (MMM-YY)+ [Side] Quantity@Strike Put/Call <-->  24px + n * 16px

					//Global size
					this.Height += (nRows * SIZE_SPLIT_LEG_DESCR);
					// Row 1 is the symbol row, whose designer height is 24 px.
					tableLayoutPanel.RowStyles[1].Height = 24 + (nRows * SIZE_SPLIT_LEG_DESCR);

					lblSymbol.Text = mlOrder.MultiLeg.Description;
					if (mlOrder.BrokerParameters != null)
					{
						lblAccount.Text = mlOrder.BrokerParameters.Account;
						lblDeposit.Text = mlOrder.BrokerParameters.Deposit;
					}

					// If MultiLeg is null, none of these labels are written and they keep their
					// designer text.
					string CURRENCY_SIGN = mlOrder.GetCurrencySymbol();
					lblAmount.Text = DataFeedUtils.ConvertCurrencyToString(notification.OrderAmount, CURRENCY_SIGN, 104, 119);
				}
			}
			else
			{
				#region Standard
				if (notification.Symbol != null)
				{
					lblSymbol.Text = notification.Symbol.Name;
					if (notification.Symbol.BrokerOrderParameters != null)
					{
						lblAccount.Text = notification.Symbol.BrokerOrderParameters.Account;
						lblDeposit.Text = notification.Symbol.BrokerOrderParameters.Deposit;
					}
					// Request was already checked for null above; the out value from the amount
					// formatter is discarded.
					lblAmount.Text = notification.Request?.GetOrderAmountString(out _, 0, 0);
				}
				else
				{
					// Blanked so the designer placeholder words do not appear when the order has
					// no symbol.
					lblSymbol.Text = string.Empty;
					lblAccount.Text = string.Empty;
					lblDeposit.Text = string.Empty;
					lblAmount.Text = notification.Request?.GetOrderAmountString(out _, 0, 0);
				}
				#endregion Standard
			}
			#endregion View >> Canceled Order Info
			#region Order Quantity
			// The sign is rebuilt from the side: any side other than the three buy variants is
			// shown negative. A sell of 5 shows -5, and a buy recorded as -5 shows 5.
			double qty = Math.Abs(notification.RequestQuantity);
			btnConfirm.ColorTable = eButtonColor.Flat;
			if (notification.RequestSide != Side.Buy && notification.RequestSide != Side.BuyIntraday && notification.RequestSide != Side.BuyOvernight)
			{
				qty = -qty;
				// A second luminance check picks both the resting button colours and the hover
				// handler pair that goes with them. Each constructor run subscribes the pair once.
				colorParameters = DataFeed.Resources.Images.GetMetroColorParameters(742, 643);
				if (BookSettingsControl.GetLuminance(OpenInterestDistribution.GetPaletteColor(ref colorParameters, 722, 'ʫ'), 746, '˳') > 127)
				{
					btnConfirm.BackColor = DataFeedUI.TextBoxPriceControl.SelectColor('Ɩ', 466);
					btnConfirm.TextColor = FrmSymbolsCreation.GetStatusColor('ϊ', 942);
					btnConfirm.HotTrackingStyle = eHotTrackingStyle.Color;
					btnConfirm.MouseEnter += OnConfirmMouseEnterSellLight;
					btnConfirm.MouseLeave += OnConfirmMouseLeaveSellLight;
				}
				else
				{
					btnConfirm.BackColor = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(868, 'ͧ');
					btnConfirm.TextColor = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(48, '2');
					btnConfirm.HotTrackingStyle = eHotTrackingStyle.Color;
					btnConfirm.MouseEnter += OnConfirmMouseEnterSell;
					btnConfirm.MouseLeave += OnConfirmMouseLeaveSell;
				}
				lblQty.ForeColor = sellColor;
			}
			else
			{
				colorParameters = DataFeed.Resources.Images.GetMetroColorParameters(718, 683);
				if (BookSettingsControl.GetLuminance(OpenInterestDistribution.GetPaletteColor(ref colorParameters, 444, 'ǅ'), 252, 'å') > 127)
				{
					btnConfirm.BackColor = FrmSymbolsCreation.GetStatusColor('ˉ', 682);
					btnConfirm.TextColor = FrmSymbolsCreation.GetStatusColor('W', 51);
					btnConfirm.HotTrackingStyle = eHotTrackingStyle.Color;
					btnConfirm.MouseEnter += OnConfirmMouseEnterBuyLight;
					btnConfirm.MouseLeave += OnConfirmMouseLeaveBuyLight;
				}
				else
				{
					btnConfirm.BackColor = System.Drawing.Color.PaleGreen;
					btnConfirm.TextColor = System.Drawing.Color.Black;
					btnConfirm.HotTrackingStyle = eHotTrackingStyle.Color;
					btnConfirm.MouseEnter += OnConfirmMouseEnterBuy;
					btnConfirm.MouseLeave += OnConfirmMouseLeaveBuy;
				}
				lblQty.ForeColor = buyColor;
			}
			// Copied after the branch so both sides give the caption and amount the same colour as
			// the quantity.
			lblQuantityCaption.ForeColor = lblQty.ForeColor;
			lblAmount.ForeColor = lblQty.ForeColor;
			// Invariant culture keeps '.' as the decimal separator whatever the user's locale.
			lblQty.Text = qty.ToString(DataFeedUtils.StringFormatCurrencyAmount(4, -1), CultureInfo.InvariantCulture);
			#endregion Order Quantity

			#region Repeat Order Price/Trigger
			// Price wins over trigger; NaN or infinite values count as missing, and "---" is shown
			// when neither is usable.
			if (notification.RequestPrice.HasValue && !double.IsNaN(notification.RequestPrice.Value) && !double.IsInfinity(notification.RequestPrice.Value))
			{
				// With a symbol, the symbol formats the price; without one, the raw number is
				// printed in invariant culture.
				if (notification.Symbol != null)
					lblPrice.Text = notification.Symbol.GetHTMLPriceString(notification.RequestPrice.Value);
				else lblPrice.Text = notification.RequestPrice.Value.ToString(CultureInfo.InvariantCulture);
			}
			else if (notification.RequestTrigger.HasValue && !double.IsNaN(notification.RequestTrigger.Value) && !double.IsInfinity(notification.RequestTrigger.Value))
			{
				if (notification.Symbol != null)
					lblPrice.Text = notification.Symbol.GetHTMLPriceString(notification.RequestTrigger.Value);
				else lblPrice.Text = notification.RequestTrigger.Value.ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				lblPrice.Text = "---";
			}
			#endregion Repeat Order Price/Trigger
		}

		/// <summary>
		/// Runs after the constructor's resizing, so a multi-leg form that grew stays at its larger
		/// size; a 300 px height becomes 320. Setting MinimumSize to the result stops the form from
		/// shrinking below it.
		/// </summary>
		private void FrmCancelOrderConfirmation_Shown(object sender, EventArgs e)
		{
			int width = Math.Max(this.Size.Width, 450);
			int height = Math.Max(this.Size.Height, 320);
			this.Size = new Size(width, height);
			this.MinimumSize = new Size(width, height);
		}

		/// <summary>
		/// Each Enter/Leave pair swaps BackColor and TextColor. The Leave colours are computed
		/// separately from the constructor's resting colours, so changing one set means checking
		/// the other.
		/// </summary>
		private void OnConfirmMouseEnterSellLight(object sender, EventArgs e)
		{
			btnConfirm.BackColor = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(230, 'å');
			btnConfirm.TextColor = System.Drawing.Color.Black;
		}

		private void OnConfirmMouseLeaveSellLight(object sender, EventArgs e)
		{
			btnConfirm.BackColor = DataFeedUI.TextBoxPriceControl.SelectColor('œ', 279);
			btnConfirm.TextColor = System.Drawing.Color.White;
		}

		private void OnConfirmMouseEnterSell(object sender, EventArgs e)
		{
			btnConfirm.BackColor = DataFeedUI.TextBoxPriceControl.SelectColor('ġ', 357);
			btnConfirm.TextColor = System.Drawing.Color.White;
		}

		private void OnConfirmMouseLeaveSell(object sender, EventArgs e)
		{
			btnConfirm.BackColor = App.Charting.ChartSourceAssetsSettingsPanel.PickColor(860, '͟');
			btnConfirm.TextColor = System.Drawing.Color.Black;
		}

		private void OnConfirmMouseEnterBuyLight(object sender, EventArgs e)
		{
			btnConfirm.BackColor = FrmSymbolsCreation.GetStatusColor('ǰ', 405);
			btnConfirm.TextColor = System.Drawing.Color.Black;
		}

		private void OnConfirmMouseLeaveBuyLight(object sender, EventArgs e)
		{
			btnConfirm.BackColor = FrmSymbolsCreation.GetStatusColor('ŀ', 291);
			btnConfirm.TextColor = System.Drawing.Color.White;
		}

		private void OnConfirmMouseEnterBuy(object sender, EventArgs e)
		{
			btnConfirm.BackColor = FrmSymbolsCreation.GetStatusColor('ƴ', 471);
			btnConfirm.TextColor = System.Drawing.Color.White;
		}

		private void OnConfirmMouseLeaveBuy(object sender, EventArgs e)
		{
			btnConfirm.BackColor = FrmSymbolsCreation.GetStatusColor('α', 980);
			btnConfirm.TextColor = System.Drawing.Color.Black;
		}

		/// <summary>
		/// The designer container is only disposed on an explicit dispose, not from the finaliser
		/// path.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			this.lblSymbol = new System.Windows.Forms.Label();
			this.lblQty = new System.Windows.Forms.Label();
			this.lblPriceCaption = new System.Windows.Forms.Label();
			this.lblQuantityCaption = new System.Windows.Forms.Label();
			this.lblAmount = new System.Windows.Forms.Label();
			this.lblAccountCaption = new System.Windows.Forms.Label();
			this.lblAccount = new System.Windows.Forms.Label();
			this.lblDepositCaption = new System.Windows.Forms.Label();
			this.lblDeposit = new System.Windows.Forms.Label();
			this.lblDateTime = new System.Windows.Forms.Label();
			this.acknowledgeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnReturn = new DevComponents.DotNetBar.ButtonX();
			this.btnConfirm = new DevComponents.DotNetBar.ButtonX();
			this.lblPrice = new DevComponents.DotNetBar.LabelX();
			this.panel = new DevComponents.DotNetBar.PanelEx();
			this.styleManagerAmbient = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
			this.tableLayoutPanel.SuspendLayout();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = OpenInterestExport.ChartDataItem.GetColor('\u001B', 78);
			this.tableLayoutPanel.ColumnCount = 6;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.Controls.Add(this.lblSymbol, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.lblQty, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.lblPriceCaption, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.lblQuantityCaption, 1, 7);
			this.tableLayoutPanel.Controls.Add(this.lblAmount, 3, 7);
			this.tableLayoutPanel.Controls.Add(this.lblAccountCaption, 1, 4);
			this.tableLayoutPanel.Controls.Add(this.lblAccount, 3, 4);
			this.tableLayoutPanel.Controls.Add(this.lblDepositCaption, 1, 5);
			this.tableLayoutPanel.Controls.Add(this.lblDeposit, 3, 5);
			this.tableLayoutPanel.Controls.Add(this.lblDateTime, 4, 10);
			this.tableLayoutPanel.Controls.Add(this.acknowledgeCheckBox, 0, 10);
			this.tableLayoutPanel.Controls.Add(this.btnReturn, 3, 9);
			this.tableLayoutPanel.Controls.Add(this.btnConfirm, 2, 9);
			this.tableLayoutPanel.Controls.Add(this.lblPrice, 3, 3);
			this.tableLayoutPanel.Dock = DockStyle.Fill;
			this.tableLayoutPanel.Location = new Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel1";
			this.tableLayoutPanel.RowCount = 12;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 4F));
			this.tableLayoutPanel.Size = new Size(484, 320);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// lblSymbol
			// 
			this.lblSymbol.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblSymbol, 6);
			this.lblSymbol.Dock = DockStyle.Fill;
			this.lblSymbol.Location = new Point(3, 4);
			this.lblSymbol.Name = "lblQtySymbol";
			this.lblSymbol.Size = new Size(478, 24);
			this.lblSymbol.TabIndex = 1;
			this.lblSymbol.Text = "Symbol";
			this.lblSymbol.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblQty
			// 
			this.lblQty.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblQty, 4);
			this.lblQty.Dock = DockStyle.Fill;
			this.styleManagerAmbient.SetEnableAmbientSettings(this.lblQty, DevComponents.DotNetBar.eAmbientSettings.None);
			this.lblQty.Font = new System.Drawing.Font("Tahoma", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblQty.Location = new Point(33, 28);
			this.lblQty.Name = "lblQty";
			this.lblQty.Size = new Size(418, 75);
			this.lblQty.TabIndex = 3;
			this.lblQty.Text = "lblQty";
			this.lblQty.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblPriceCaption
			// 
			this.lblPriceCaption.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblPriceCaption, 2);
			this.lblPriceCaption.Dock = DockStyle.Fill;
			this.lblPriceCaption.Location = new Point(33, 103);
			this.lblPriceCaption.Name = "Label1";
			this.lblPriceCaption.Size = new Size(206, 24);
			this.lblPriceCaption.TabIndex = 4;
			this.lblPriceCaption.Text = "Account";
			this.lblPriceCaption.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblQuantityCaption
			// 
			this.lblQuantityCaption.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblQuantityCaption, 2);
			this.lblQuantityCaption.Dock = DockStyle.Fill;
			this.styleManagerAmbient.SetEnableAmbientSettings(this.lblQuantityCaption, DevComponents.DotNetBar.eAmbientSettings.None);
			this.lblQuantityCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblQuantityCaption.Location = new Point(33, 183);
			this.lblQuantityCaption.Name = "Label2";
			this.lblQuantityCaption.Size = new Size(206, 28);
			this.lblQuantityCaption.TabIndex = 6;
			this.lblQuantityCaption.Text = "Quantity";
			this.lblQuantityCaption.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblAmount
			// 
			this.lblAmount.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblAmount, 3);
			this.lblAmount.Dock = DockStyle.Fill;
			this.styleManagerAmbient.SetEnableAmbientSettings(this.lblAmount, DevComponents.DotNetBar.eAmbientSettings.None);
			this.lblAmount.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAmount.Location = new Point(245, 183);
			this.lblAmount.Name = "Label3";
			this.lblAmount.Size = new Size(236, 28);
			this.lblAmount.TabIndex = 7;
			this.lblAmount.Text = "Amount";
			this.lblAmount.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblAccountCaption
			// 
			this.lblAccountCaption.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblAccountCaption, 2);
			this.lblAccountCaption.Dock = DockStyle.Fill;
			this.lblAccountCaption.Location = new Point(33, 127);
			this.lblAccountCaption.Name = "Label5";
			this.lblAccountCaption.Size = new Size(206, 24);
			this.lblAccountCaption.TabIndex = 8;
			this.lblAccountCaption.Text = "Deposit";
			this.lblAccountCaption.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblAccount
			// 
			this.lblAccount.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblAccount, 2);
			this.lblAccount.Dock = DockStyle.Fill;
			this.lblAccount.Location = new Point(245, 127);
			this.lblAccount.Name = "lblDeposit";
			this.lblAccount.Size = new Size(206, 24);
			this.lblAccount.TabIndex = 9;
			this.lblAccount.Text = "lblDeposit";
			this.lblAccount.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblDepositCaption
			// 
			this.lblDepositCaption.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblDepositCaption, 2);
			this.lblDepositCaption.Dock = DockStyle.Fill;
			this.lblDepositCaption.Location = new Point(33, 151);
			this.lblDepositCaption.Name = "Label7";
			this.lblDepositCaption.Size = new Size(206, 24);
			this.lblDepositCaption.TabIndex = 10;
			this.lblDepositCaption.Text = "Margin";
			this.lblDepositCaption.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblDeposit
			// 
			this.lblDeposit.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblDeposit, 2);
			this.lblDeposit.Dock = DockStyle.Fill;
			this.lblDeposit.Location = new Point(245, 151);
			this.lblDeposit.Name = "lblMargin";
			this.lblDeposit.Size = new Size(206, 24);
			this.lblDeposit.TabIndex = 11;
			this.lblDeposit.Text = "lblMargin";
			this.lblDeposit.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblDateTime
			// 
			this.lblDateTime.AutoSize = true;
			this.tableLayoutPanel.SetColumnSpan(this.lblDateTime, 2);
			this.lblDateTime.Dock = DockStyle.Fill;
			this.lblDateTime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDateTime.Location = new Point(351, 294);
			this.lblDateTime.Name = "cbSubmitOrder";
			this.lblDateTime.Size = new Size(130, 22);
			this.lblDateTime.TabIndex = 15;
			this.lblDateTime.Text = "Stop to ask again";
			this.lblDateTime.TextAlign = ContentAlignment.MiddleRight;
			// 
			// acknowledgeCheckBox
			// 
			this.acknowledgeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tableLayoutPanel.SetColumnSpan(this.acknowledgeCheckBox, 4);
			this.acknowledgeCheckBox.Dock = DockStyle.Fill;
			this.acknowledgeCheckBox.Location = new Point(3, 297);
			this.acknowledgeCheckBox.Name = "cbDontAskAgaingChkboxItem1";
			this.acknowledgeCheckBox.Size = new Size(342, 16);
			this.acknowledgeCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
			this.acknowledgeCheckBox.TabIndex = 30;
			this.acknowledgeCheckBox.Text = "checkBoxX1";
			// 
			// btnReturn
			// 
			this.btnReturn.AccessibleRole = AccessibleRole.PushButton;
			this.btnReturn.DialogResult = DialogResult.Cancel;
			this.btnReturn.Dock = DockStyle.Fill;
			this.btnReturn.Location = new Point(245, 251);
			this.btnReturn.Name = "ButtonItem2";
			this.btnReturn.Size = new Size(100, 40);
			this.btnReturn.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnReturn.TabIndex = 20;
			this.btnReturn.Text = "Return";
			// 
			// btnConfirm
			// 
			this.btnConfirm.AccessibleRole = AccessibleRole.PushButton;
			this.btnConfirm.DialogResult = DialogResult.OK;
			this.btnConfirm.Dock = DockStyle.Fill;
			this.styleManagerAmbient.SetEnableAmbientSettings(this.btnConfirm, DevComponents.DotNetBar.eAmbientSettings.None);
			this.btnConfirm.Location = new Point(139, 251);
			this.btnConfirm.Name = "ButtonItem1";
			this.btnConfirm.Size = new Size(100, 40);
			this.btnConfirm.Style = eDotNetBarStyle.StyleManagerControlled;
			this.btnConfirm.TabIndex = 10;
			this.btnConfirm.Text = "Confirm";
			// 
			// lblPrice
			// 
			this.lblPrice.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tableLayoutPanel.SetColumnSpan(this.lblPrice, 2);
			this.lblPrice.Dock = DockStyle.Fill;
			this.lblPrice.Location = new Point(245, 106);
			this.lblPrice.Name = "eyeInfoLabel";
			this.lblPrice.PaddingLeft = 3;
			this.lblPrice.Size = new Size(206, 18);
			this.lblPrice.TabIndex = 31;
			this.lblPrice.Text = "lblProps";
			// 
			// panel
			// 
			this.panel.CanvasColor = System.Drawing.SystemColors.Control;
			this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panel.Controls.Add(this.tableLayoutPanel);
			this.panel.DisabledBackColor = System.Drawing.Color.Empty;
			this.panel.Dock = DockStyle.Fill;
			this.panel.Location = new Point(0, 0);
			this.panel.Name = "panelEx1";
			this.panel.Size = new Size(484, 320);
			this.panel.Style.Alignment = StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			this.panel.TabIndex = 17;
			// 
			// FrmOrderCofirm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new Size(484, 320);
			this.Controls.Add(this.panel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = Color.Black;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOrderCofirm";
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Order Confirmation";
			this.Shown += new EventHandler(this.FrmCancelOrderConfirmation_Shown);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Created in InitializeComponent, handed to styleManagerAmbient, and disposed in Dispose.
		/// </summary>
		private IContainer components;
		private beeUI.beeTableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Label lblSymbol;
		private System.Windows.Forms.Label lblQuantityCaption;
		private System.Windows.Forms.Label lblAccount;
		private System.Windows.Forms.Label lblDeposit;
		private PanelEx panel;
		private System.Windows.Forms.Label lblPriceCaption;
		private ButtonX btnReturn;
		/// <summary>
		/// Internal, so other code in the assembly can read the checkbox state after the dialog
		/// closes.
		/// </summary>
		internal DevComponents.DotNetBar.Controls.CheckBoxX acknowledgeCheckBox;
		private System.Windows.Forms.Label lblDateTime;
		/// <summary>
		/// The designer gives this button DialogResult.OK and btnReturn DialogResult.Cancel; those
		/// results are what a caller of the dialog receives.
		/// </summary>
		private ButtonX btnConfirm;
		private StyleManagerAmbient styleManagerAmbient;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.Label lblQty;
		private System.Windows.Forms.Label lblAccountCaption;
		private System.Windows.Forms.Label lblDepositCaption;
		private LabelX lblPrice;
	}
}
