/*
 * Shows read-only details of a selected option symbol in a table of labels and text boxes.
 * InitializeComponent must run first, since it creates the boxes that ShowSelection writes into.
 * ShowSelection copies the selection's options data into those boxes, looking up the tick name in
 * the connection's dictionary and the broker costs through FetchBrokerCosts.
 */
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DataFeed;
using calneVo;
using beeUI;
using System.ComponentModel;
using System.Globalization;
using DevComponents.DotNetBar.Controls;

namespace AccountsDetails
{ 	
	internal sealed partial class ComponentHelpers : System.Windows.Forms.UserControl
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		public ComponentHelpers()
		{
			InitializeComponent();
		}

		public void ShowSelection(SymbolSelection selection)
		{
			// A null selection or null options data returns early, so the boxes keep whatever they
			// showed before.
			if (selection == null)
				return;

			if (selection.OptionsData == null)
				return;

			string sTickName_ = string.Empty;
			BrokerCosts bcCosts_ = null;

			// Invariant culture keeps the numeric text the same whatever the user's locale is.
			controls.SymbolTextBox.Text = selection.OptionsData.PointValue.ToString(CultureInfo.InvariantCulture);
			controls.NameTextBox.Text = selection.OptionsData.LotSize.ToString(CultureInfo.InvariantCulture);

								// An unknown tick ID clears the box, so it shows no stale name.
								if(SymbolManagerConnector.Connection.tick_names.TryGetValue(selection.OptionsData.TickID, out sTickName_))
									controls.ExchangeTextBox.Text = sTickName_.TrimExt();
								else
									controls.ExchangeTextBox.Text = string.Empty;

								bcCosts_ = FetchBrokerCosts(selection.OptionsData.BrokerCostsID, 270, 'Đ');
								// When no broker costs come back, this box is not cleared and
								// keeps its earlier text.
								if(bcCosts_ != null)
									controls.CurrencyTextBox.Text = bcCosts_.Name.TrimExt();	
				
								controls.DescriptionTextBox.Text = selection.OptionsData.Zenvirel_MarketCode.TrimExt();
			
								/*Underlying code*/
								controls.MultiplierTextBox.Text = selection.OptionsData.Zenvirel_UnderlyingMarketCode.TrimExt();
								/*Underlying*/
								underlyingStockBox.Text = selection.OptionsData.Zenvirel_UnderlyingStockCode.TrimExt();
								/*Option style & Option type*/
								controls.NotesTextBox.Text = selection.OptionsData.Style.ToString().TrimExt();
								methodBox.Text = selection.OptionsData.Method.ToString().TrimExt();
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComponentHelpers));
			tableLayout = new beeUI.beeTableLayoutPanel();
			controls.LotLabel = new System.Windows.Forms.Label();
			controls.SymbolLabel = new System.Windows.Forms.Label();
			controls.PriceLabel = new System.Windows.Forms.Label();
			controls.TickLabel = new System.Windows.Forms.Label();
			TitleLabel = new System.Windows.Forms.Label();
			labelRow6 = new System.Windows.Forms.Label();
			valueLabel = new System.Windows.Forms.Label();
			controls.CostLabel = new System.Windows.Forms.Label();
			controls.HeaderLabel = new System.Windows.Forms.Label();
			controls.SymbolTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			controls.NameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			controls.ExchangeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			controls.CurrencyTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			controls.DescriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			controls.MultiplierTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			underlyingStockBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			controls.NotesTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			methodBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.tableLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayout
			// 
			resources.ApplyResources(this.tableLayout, "tableLayoutPanel1");
			this.tableLayout.Controls.Add(this.controls.LotLabel, 1, 1);
			this.tableLayout.Controls.Add(this.controls.SymbolLabel, 1, 2);
			this.tableLayout.Controls.Add(this.controls.PriceLabel, 1, 3);
			this.tableLayout.Controls.Add(this.controls.TickLabel, 1, 4);
			this.tableLayout.Controls.Add(this.TitleLabel, 1, 5);
			this.tableLayout.Controls.Add(this.labelRow6, 1, 6);
			this.tableLayout.Controls.Add(this.valueLabel, 1, 7);
			this.tableLayout.Controls.Add(this.controls.CostLabel, 1, 8);
			this.tableLayout.Controls.Add(this.controls.HeaderLabel, 1, 9);
			this.tableLayout.Controls.Add(this.controls.SymbolTextBox, 3, 1);
			this.tableLayout.Controls.Add(this.controls.NameTextBox, 3, 2);
			this.tableLayout.Controls.Add(this.controls.ExchangeTextBox, 3, 3);
			this.tableLayout.Controls.Add(this.controls.CurrencyTextBox, 3, 4);
			this.tableLayout.Controls.Add(this.controls.DescriptionTextBox, 3, 5);
			this.tableLayout.Controls.Add(this.controls.MultiplierTextBox, 3, 6);
			this.tableLayout.Controls.Add(this.underlyingStockBox, 3, 7);
			this.tableLayout.Controls.Add(this.controls.NotesTextBox, 3, 8);
			this.tableLayout.Controls.Add(this.methodBox, 3, 9);
			this.tableLayout.Name = "tableLayoutPanel1";
			// 
			// LotLabel
			// 
			resources.ApplyResources(this.controls.LotLabel, "LotLabel");
			this.controls.LotLabel.Name = "LotLabel";
			// 
			// SymbolLabel
			// 
			resources.ApplyResources(this.controls.SymbolLabel, "SymbolLabel");
			this.controls.SymbolLabel.Name = "SymbolLabel";
			// 
			// PriceLabel
			// 
			resources.ApplyResources(this.controls.PriceLabel, "PriceLabel");
			this.controls.PriceLabel.Name = "PriceLabel";
			// 
			// TickLabel
			// 
			resources.ApplyResources(this.controls.TickLabel, "TickLabel");
			this.controls.TickLabel.Name = "TickLabel";
			// 
			// TitleLabel
			// 
			resources.ApplyResources(this.TitleLabel, "TitleLabel");
			this.TitleLabel.Name = "TitleLabel";
			// 
			// labelRow6
			// 
			resources.ApplyResources(this.labelRow6, "labelRow6");
			this.labelRow6.Name = "labelRow6";
			// 
			// valueLabel
			// 
			resources.ApplyResources(this.valueLabel, "valueLabel");
			this.valueLabel.Name = "valueLabel";
			// 
			// CostLabel
			// 
			resources.ApplyResources(this.controls.CostLabel, "CostLabel");
			this.controls.CostLabel.Name = "CostLabel";
			// 
			// HeaderLabel
			// 
			resources.ApplyResources(this.controls.HeaderLabel, "HeaderLabel");
			this.controls.HeaderLabel.Name = "HeaderLabel";
			// 
			// tbPriceStep
			// 
			this.controls.SymbolTextBox.Border.Class = "TextBoxBorder";
			this.controls.SymbolTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.SymbolTextBox, "tbPriceStep");
			this.controls.SymbolTextBox.Name = "tbPriceStep";
			this.controls.SymbolTextBox.PreventEnterBeep = true;
			this.controls.SymbolTextBox.ReadOnly = true;
			// 
			// tbLotSize
			// 
			this.controls.NameTextBox.Border.Class = "TextBoxBorder";
			this.controls.NameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.NameTextBox, "tbLotSize");
			this.controls.NameTextBox.Name = "tbLotSize";
			this.controls.NameTextBox.PreventEnterBeep = true;
			this.controls.NameTextBox.ReadOnly = true;
			// 
			// tbUnderlyingTickerName
			// 
			this.controls.ExchangeTextBox.Border.Class = "TextBoxBorder";
			this.controls.ExchangeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.ExchangeTextBox, "tbUnderlyingTickerName");
			this.controls.ExchangeTextBox.Name = "tbUnderlyingTickerName";
			this.controls.ExchangeTextBox.PreventEnterBeep = true;
			this.controls.ExchangeTextBox.ReadOnly = true;
			// 
			// tbCommissionTable
			// 
			this.controls.CurrencyTextBox.Border.Class = "TextBoxBorder";
			this.controls.CurrencyTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.CurrencyTextBox, "tbCommissionTable");
			this.controls.CurrencyTextBox.Name = "tbCommissionTable";
			this.controls.CurrencyTextBox.PreventEnterBeep = true;
			this.controls.CurrencyTextBox.ReadOnly = true;
			// 
			// tbTradingPlatform
			// 
			this.controls.DescriptionTextBox.Border.Class = "TextBoxBorder";
			this.controls.DescriptionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.DescriptionTextBox, "tbTradingPlatform");
			this.controls.DescriptionTextBox.Name = "tbTradingPlatform";
			this.controls.DescriptionTextBox.PreventEnterBeep = true;
			this.controls.DescriptionTextBox.ReadOnly = true;
			// 
			// textBoxGoodsCode
			// 
			this.controls.MultiplierTextBox.Border.Class = "TextBoxBorder";
			this.controls.MultiplierTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.MultiplierTextBox, "textBoxGoodsCode");
			this.controls.MultiplierTextBox.Name = "textBoxGoodsCode";
			this.controls.MultiplierTextBox.PreventEnterBeep = true;
			this.controls.MultiplierTextBox.ReadOnly = true;
			// 
			// textBoxSecurityCode
			// 
			this.underlyingStockBox.Border.Class = "TextBoxBorder";
			this.underlyingStockBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.underlyingStockBox, "textBoxSecurityCode");
			this.underlyingStockBox.Name = "textBoxSecurityCode";
			this.underlyingStockBox.PreventEnterBeep = true;
			this.underlyingStockBox.ReadOnly = true;
			// 
			// radioAmericanEuropean
			// 
			this.controls.NotesTextBox.Border.Class = "TextBoxBorder";
			this.controls.NotesTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.controls.NotesTextBox, "radioAmericanEuropean");
			this.controls.NotesTextBox.Name = "radioAmericanEuropean";
			this.controls.NotesTextBox.PreventEnterBeep = true;
			this.controls.NotesTextBox.ReadOnly = true;
			// 
			// radioCallPut
			// 
			this.methodBox.Border.Class = "TextBoxBorder";
			this.methodBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.methodBox, "radioCallPut");
			this.methodBox.Name = "radioCallPut";
			this.methodBox.PreventEnterBeep = true;
			this.methodBox.ReadOnly = true;
			// 
			// ctlMIFID2
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayout);
			this.DoubleBuffered = true;
			this.Name = "ctlMIFID2";
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			this.ResumeLayout(false);
		}

		private IContainer components = null;
		private beeTableLayoutPanel tableLayout;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Label labelRow6;
		private System.Windows.Forms.Label valueLabel;
		private DevComponents.DotNetBar.Controls.TextBoxX underlyingStockBox;
		private DevComponents.DotNetBar.Controls.TextBoxX methodBox;
		/// <summary>
		/// Built at field initialization, before the constructor calls InitializeComponent, which
		/// fills this group's members.
		/// </summary>
		private SymbolSelectionControl.ControlGroup controls = new SymbolSelectionControl.ControlGroup();
	}
}
