/*
 * A WinForms panel that shows one underlying's settings, lets the user edit them, and writes them
 * back on request. The constructor keeps the caller's underlying and strategy and fills the inputs
 * through UpdateItemSource. SaveUnderlyingValues then copies the inputs back, but only from inputs
 * that are enabled. The two buttons either pick a new symbol through the data feed or edit
 * dividends. Dividend edits are held in a private copy and reach the underlying only when values
 * are saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using beeUI;
using renlaVel;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using DataFeed;
using IxroLio.UI.Controls;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Forms.Security_Editors;

namespace App.OptionStrategyEditors
{
	internal sealed partial class UnderlyingSettingsPanel : UserControl
	{
		#region Private Fields
		/// <summary>
		/// Pending dividend edits. This stays null until the dividend dialog returns OK, and
		/// SaveUnderlyingValues copies it into the underlying.
		/// </summary>
		private Dividends __Dividends;
		private StrategyContext __Strategy;
		private Underlying __Underlying;
		private IContainer __Container;
		private beeTableLayoutPanel tableLayoutPanel1;
		private Label lblPointValue;
		private Label lblLotSize;
		private Label lblFDIndex;
		private Label lblInterestRate;
		private Label lblHv;
		private Label lblStdDev;
		private Label labelX20;
		private ButtonX editor;
		private ButtonX showDividends;
		private DevComponents.DotNetBar.StyleManagerAmbient styleManagerAmbient1;
		private beeDoubleInput txtPointValue;
		private beeDoubleInput txtLotSize;
		private beeDoubleInput FDIndex;
		private beeDoubleInput txtInterestRate;
		private beeDoubleInput txtHv;
		private beeDoubleInput txtStdDev;
		private PanelEx panelEx1;
		#endregion Private Fields
		#region Methods
		/// <summary>
		/// The ref parameters are only read here. The panel keeps the same objects, so saving
		/// changes the caller's underlying directly.
		/// </summary>
		public UnderlyingSettingsPanel(ref Underlying overlayingUnderlying, ref StrategyContext strategy) : base()
		{
			InitializeComponent();
			// The colour depends on the ambient canvas colour: a green channel above 127 takes the
			// colour from the call, otherwise a fixed pale yellow is used.
			labelX20.ForeColor=StyleManager.MetroColorGeneratorParameters.CanvasColor.G>127 ? CtlPortfolioHistoryDataChart.PickSeriesColor('χ', 982) : Color.FromArgb(255, 255, 192);
			this.__Underlying=overlayingUnderlying;
			this.__Strategy=strategy;
			this.UpdateItemSource();
		}
		protected override void Dispose(Boolean disposing)
		{
			if(disposing && __Container!=null) {__Container.Dispose(); __Container=null;}
			// The strategy reference is cleared on both dispose paths; the dividends and
			// underlying only on an explicit dispose.
			if(disposing) {__Dividends=null; __Underlying=null;}
			__Strategy=null;
			base.Dispose(disposing);
		}
		/// <summary>
		/// Inputs that do not apply to this underlying's type are zeroed and disabled.
		/// SaveUnderlyingValues relies on that Enabled state to skip them.
		/// </summary>
		private void UpdateItemSource()
		{
			if(__Underlying==null) return;
			UnderlyingETF etf=__Underlying as UnderlyingETF;
			if(etf!=null)
			{
				FDIndex.Value=CtlPortfolioHistoryDataChart.GetEtfFactor(etf, 'ț', 535);
				this.FDIndex.Enabled=true;
				this.lblFDIndex.Enabled=true;
			}
			else
			{
				FDIndex.Value=0;
				this.FDIndex.Enabled=false;
				this.lblFDIndex.Enabled=false;
			}
			UnderlyingFuture future=__Underlying as UnderlyingFuture;
			if(future!=null)
			{
				this.txtInterestRate.Value=future.InterestRate;
				this.txtInterestRate.Enabled=true;
				this.lblInterestRate.Enabled=true;
			}
			else
			{
				this.txtInterestRate.Value=0;
				this.txtInterestRate.Enabled=false;
				this.lblInterestRate.Enabled=false;
			}
			// One more decimal than the call returns. For example, 2 rounds the standard deviation
			// to 3 places.
			Int32 decimals=CtlPortfolioHistoryDataChart.GetSecurityDecimals(__Underlying, 501, 'Ƥ')+1;
			this.txtPointValue.Value=CtlStrategyPropertiesHorizontal.GetSecurityValue(__Underlying, 327, 'Ĳ');
			txtLotSize.Value=__Underlying.LotSize;
			this.txtHv.Value=__Underlying.HistoricalVolatility;
			this.txtStdDev.Value=Math.Round(__Underlying.StandardDeviation, decimals);
			this.txtPointValue.SetDisplayFormat();
			this.txtLotSize.SetDisplayFormat();
			this.FDIndex.SetDisplayFormat();
			this.txtStdDev.SetDisplayFormat();
		}
		/// <summary>
		/// Nothing is written when the panel has no underlying.
		/// </summary>
		public void SaveUnderlyingValues()
		{
			if(__Underlying==null) return;
			if(FDIndex.Enabled)
			{
				UnderlyingETF etf=__Underlying as UnderlyingETF;
				if(etf!=null) etf.Factor=FDIndex.Value;
			}
			if(txtInterestRate.Enabled)
			{
				UnderlyingFuture future=__Underlying as UnderlyingFuture;
				if(future!=null) UnderlyingEditor.ApplySecurityRates(future, txtInterestRate.Value, 544, 'ȗ');
			}
			// Point value and lot size are saved only when a Symbol exists; otherwise those edits
			// are dropped.
			if(__Underlying.Symbol!=null)
			{
				__Underlying.Symbol.PointValue=txtPointValue.Value;
				__Underlying.Symbol.LotSize=txtLotSize.Value;
			}
			// Each value starts as NaN and takes the input only if that input is enabled. A value
			// that fails IsValidPrice falls back to the underlying's current one, so the setter
			// always receives both values together.
			Double hv=Double.NaN;
			Double std=Double.NaN;
			if(txtHv.Enabled)
			{
				hv=txtHv.Value;
			}
			if(txtStdDev.Enabled)
			{
				std=txtStdDev.Value;
			}
			if(!calneVo.Extensions.IsValidPrice(hv)) hv=__Underlying.HistoricalVolatility;
			if(!calneVo.Extensions.IsValidPrice(std)) std=__Underlying.StandardDeviation;
			__Underlying.SetHistoricalVolatilityStandardDeviation(hv, std);
			// Set only after a confirmed dividend dialog, so a cancelled edit never reaches the
			// underlying.
			if(__Dividends!=null)
			{
				__Underlying.Dividends.CopyFrom(__Dividends);
			}
		}
		#endregion Methods
		#region Event Handlers
		/// <summary>
		/// Before the symbol picker opens, this records a hash of the current options data, or of
		/// the futures data only when there is no options data. The first selection is applied to
		/// the strategy's underlying with the same id, not to the stored one.
		/// </summary>
		private void Editor_Click(Object sender, EventArgs e)
		{
			if(__Underlying==null) return;
			if(__Strategy==null) return;
			IDataFeed dataFeed=DividendsEditor.GetSecurityDataFeed(__Underlying, 'U', 'G') as IDataFeed;
			if(dataFeed==null) return;
			Int32 optionsId=-1;
			Int32 futuresId=-1;
			if(__Underlying.Symbol!=null)
			{
				if(__Underlying.Symbol.OptionsData!=null)
				{
					optionsId=__Underlying.Symbol.OptionsData.GetHashCode();
				}
				else
				if(__Underlying.Symbol.FuturesData!=null)
				{
					futuresId=__Underlying.Symbol.FuturesData.GetHashCode();
				}
			}
			List<SymbolSelection> selection=dataFeed.SelectSymbols(
				SymbolSelectionFlags.None, __Underlying.Symbol, null);
			if(selection==null) return;
			if(selection.Count<1) return;
			if(selection[0]==null) return;
			Underlying strategyUnderlying=__Strategy.GetUnderlying(CtlPortfolioHistoryDataChart.GetSecurityId(__Underlying, 660, 'ˋ')) as Underlying;
			if(strategyUnderlying!=null)
			{
				DividendsEditor.SetSymbol(strategyUnderlying, selection[0], 'ʃ', 665);
			}
			Boolean sameSymbol=false;
			// Symbols are compared by hash code only. A match shows the wait message after the
			// symbol has already been applied.
			if(selection[0].OptionsData!=null && selection[0].OptionsData.GetHashCode()==optionsId) sameSymbol=true;
			if(selection[0].FuturesData!=null && selection[0].FuturesData.GetHashCode()==futuresId) sameSymbol=true;
			if(sameSymbol)
			{
				beeUI.beeDialogs.ShowTaskMessage("Downloading data in progress. Please wait and try again later.", "Action not completed", true, null);
			}
		}
		/// <summary>
		/// The first edit works on a new Dividends built from the underlying's own, so the
		/// underlying stays untouched until save.
		/// </summary>
		private void ShowDividends_Click(Object sender, System.EventArgs e)
		{
			if(__Underlying==null) return;
			Dividends dividends=null;
			if(__Dividends!=null)
			{
				dividends=__Dividends;
			}
			else
			{
				dividends=new Dividends(__Underlying.Dividends);
			}
			using(frmEditDividends frm=new frmEditDividends(ref dividends, CtlChainPreview.GetCurrencySymbol(__Underlying, 'Ȳ', 583)))
			{
				if(frm.ShowDialog()==DialogResult.OK)
				{
					__Dividends=dividends;
				}
			}
		}
		#endregion Event Handlers
		#region Designer
		/// <summary>
		/// Labels sit in column 0, inputs in column 2 and buttons in column 1. The volatility and
		/// standard deviation inputs have a minimum of 0.
		/// </summary>
		private void InitializeComponent()
		{
			this.__Container=new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(UnderlyingSettingsPanel));
			this.tableLayoutPanel1=new beeTableLayoutPanel();
			this.lblFDIndex=new Label();
			this.lblHv=new Label();
			this.editor=new ButtonX();
			this.showDividends=new ButtonX();
			this.lblPointValue=new Label();
			this.lblLotSize=new Label();
			this.lblInterestRate=new Label();
			this.lblStdDev=new Label();
			this.labelX20=new Label();
			this.txtPointValue=new beeDoubleInput();
			this.txtLotSize=new beeDoubleInput();
			this.FDIndex=new beeDoubleInput();
			this.txtInterestRate=new beeDoubleInput();
			this.txtHv=new beeDoubleInput();
			this.txtStdDev=new beeDoubleInput();
			this.panelEx1=new PanelEx();
			this.styleManagerAmbient1=new DevComponents.DotNetBar.StyleManagerAmbient(this.__Container);
			this.tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)(this.txtPointValue)).BeginInit();
			((ISupportInitialize)(this.txtLotSize)).BeginInit();
			((ISupportInitialize)(this.FDIndex)).BeginInit();
			((ISupportInitialize)(this.txtInterestRate)).BeginInit();
			((ISupportInitialize)(this.txtHv)).BeginInit();
			((ISupportInitialize)(this.txtStdDev)).BeginInit();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			this.tableLayoutPanel1.BackColor=DividendsEditor.ChooseColor('Ɨ', 475);
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblFDIndex, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.lblHv, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.editor, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.showDividends, 1, 9);
			this.tableLayoutPanel1.Controls.Add(this.lblPointValue, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblLotSize, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.lblInterestRate, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblStdDev, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.labelX20, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.txtPointValue, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtLotSize, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.FDIndex, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtInterestRate, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtHv, 2, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtStdDev, 2, 6);
			this.tableLayoutPanel1.Name="tableLayoutPanel1";
			resources.ApplyResources(this.lblFDIndex, "lblFDIndex");
			this.tableLayoutPanel1.SetColumnSpan(this.lblFDIndex, 2);
			this.lblFDIndex.Name="lblFDIndex";
			resources.ApplyResources(this.lblHv, "lblHv");
			this.tableLayoutPanel1.SetColumnSpan(this.lblHv, 2);
			this.lblHv.Name="lblHv";
			this.editor.AccessibleRole=AccessibleRole.PushButton;
			this.tableLayoutPanel1.SetColumnSpan(this.editor, 2);
			resources.ApplyResources(this.editor, "editor");
			this.editor.Name="editor";
			this.editor.Style=eDotNetBarStyle.StyleManagerControlled;
			this.editor.Click+=new System.EventHandler(this.Editor_Click);
			this.showDividends.AccessibleRole=AccessibleRole.PushButton;
			this.tableLayoutPanel1.SetColumnSpan(this.showDividends, 2);
			resources.ApplyResources(this.showDividends, "showDividends");
			this.showDividends.Name="showDividends";
			this.showDividends.Style=eDotNetBarStyle.StyleManagerControlled;
			this.showDividends.Click+=new System.EventHandler(this.ShowDividends_Click);
			resources.ApplyResources(this.lblPointValue, "lblPointValue");
			this.tableLayoutPanel1.SetColumnSpan(this.lblPointValue, 2);
			this.lblPointValue.Name="lblPointValue";
			resources.ApplyResources(this.lblLotSize, "lblLotSize");
			this.tableLayoutPanel1.SetColumnSpan(this.lblLotSize, 2);
			this.lblLotSize.Name="lblLotSize";
			resources.ApplyResources(this.lblInterestRate, "lblInterestRate");
			this.tableLayoutPanel1.SetColumnSpan(this.lblInterestRate, 2);
			this.lblInterestRate.Name="lblInterestRate";
			resources.ApplyResources(this.lblStdDev, "lblStdDev");
			this.tableLayoutPanel1.SetColumnSpan(this.lblStdDev, 2);
			this.lblStdDev.Name="lblStdDev";
			resources.ApplyResources(this.labelX20, "labelX20");
			this.tableLayoutPanel1.SetColumnSpan(this.labelX20, 4);
			this.styleManagerAmbient1.SetEnableAmbientSettings(this.labelX20, eAmbientSettings.All);
			this.labelX20.Name="labelX20";
			this.txtPointValue.AllowEmptyState=false;
			this.txtPointValue.AutoSetDisplayFormat=true;
			this.txtPointValue.AutoSetIncrement=false;
			this.txtPointValue.BackgroundStyle.Class="DateTimeInputBackground";
			this.txtPointValue.BackgroundStyle.CornerType=eCornerType.Square;
			this.txtPointValue.ButtonFreeText.Shortcut=eShortcut.F2;
			this.tableLayoutPanel1.SetColumnSpan(this.txtPointValue, 2);
			this.txtPointValue.DisplayFormat="0.00";
			resources.ApplyResources(this.txtPointValue, "txtPointValue");
			this.txtPointValue.Increment=1D;
			this.txtPointValue.Name="txtPointValue";
			this.txtPointValue.ShowUpDown=true;
			this.txtPointValue.ValueChangedTrigger=eTriggerType.ValueChanged;
			this.txtLotSize.AllowEmptyState=false;
			this.txtLotSize.AutoSetDisplayFormat=true;
			this.txtLotSize.AutoSetIncrement=false;
			this.txtLotSize.BackgroundStyle.Class="DateTimeInputBackground";
			this.txtLotSize.BackgroundStyle.CornerType=eCornerType.Square;
			this.txtLotSize.ButtonFreeText.Shortcut=eShortcut.F2;
			this.tableLayoutPanel1.SetColumnSpan(this.txtLotSize, 2);
			this.txtLotSize.DisplayFormat="0.00";
			resources.ApplyResources(this.txtLotSize, "txtLotSize");
			this.txtLotSize.Increment=1D;
			this.txtLotSize.Name="txtLotSize";
			this.txtLotSize.ShowUpDown=true;
			this.txtLotSize.ValueChangedTrigger=eTriggerType.ValueChanged;
			this.FDIndex.AllowEmptyState=false;
			this.FDIndex.AutoSetDisplayFormat=true;
			this.FDIndex.AutoSetIncrement=false;
			this.FDIndex.BackgroundStyle.Class="DateTimeInputBackground";
			this.FDIndex.BackgroundStyle.CornerType=eCornerType.Square;
			this.FDIndex.ButtonFreeText.Shortcut=eShortcut.F2;
			this.tableLayoutPanel1.SetColumnSpan(this.FDIndex, 2);
			this.FDIndex.DisplayFormat="0.00";
			resources.ApplyResources(this.FDIndex, "FDIndex");
			this.FDIndex.Increment=1D;
			this.FDIndex.Name="FDIndex";
			this.FDIndex.ShowUpDown=true;
			this.FDIndex.ValueChangedTrigger=eTriggerType.ValueChanged;
			this.txtInterestRate.AllowEmptyState=false;
			this.txtInterestRate.AutoSetDisplayFormat=false;
			this.txtInterestRate.AutoSetIncrement=false;
			this.txtInterestRate.BackgroundStyle.Class="DateTimeInputBackground";
			this.txtInterestRate.BackgroundStyle.CornerType=eCornerType.Square;
			this.txtInterestRate.ButtonFreeText.Shortcut=eShortcut.F2;
			this.tableLayoutPanel1.SetColumnSpan(this.txtInterestRate, 2);
			this.txtInterestRate.DisplayFormat="0.00";
			resources.ApplyResources(this.txtInterestRate, "txtInterestRate");
			this.txtInterestRate.Increment=1D;
			this.txtInterestRate.Name="txtInterestRate";
			this.txtInterestRate.ShowUpDown=true;
			this.txtInterestRate.ValueChangedTrigger=eTriggerType.ValueChanged;
			this.txtHv.AllowEmptyState=false;
			this.txtHv.AutoSetDisplayFormat=false;
			this.txtHv.AutoSetIncrement=false;
			this.txtHv.BackgroundStyle.Class="DateTimeInputBackground";
			this.txtHv.BackgroundStyle.CornerType=eCornerType.Square;
			this.txtHv.ButtonFreeText.Shortcut=eShortcut.F2;
			this.tableLayoutPanel1.SetColumnSpan(this.txtHv, 2);
			this.txtHv.DisplayFormat="0.00";
			resources.ApplyResources(this.txtHv, "txtHv");
			this.txtHv.Increment=1D;
			this.txtHv.MinValue=0D;
			this.txtHv.Name="txtHv";
			this.txtHv.ShowUpDown=true;
			this.txtHv.ValueChangedTrigger=eTriggerType.ValueChanged;
			this.txtStdDev.AllowEmptyState=false;
			this.txtStdDev.AutoSetDisplayFormat=true;
			this.txtStdDev.AutoSetIncrement=false;
			this.txtStdDev.BackgroundStyle.Class="DateTimeInputBackground";
			this.txtStdDev.BackgroundStyle.CornerType=eCornerType.Square;
			this.txtStdDev.ButtonFreeText.Shortcut=eShortcut.F2;
			this.tableLayoutPanel1.SetColumnSpan(this.txtStdDev, 2);
			this.txtStdDev.DisplayFormat="0.00";
			resources.ApplyResources(this.txtStdDev, "txtStdDev");
			this.txtStdDev.Increment=1D;
			this.txtStdDev.MinValue=0D;
			this.txtStdDev.Name="txtStdDev";
			this.txtStdDev.ShowUpDown=true;
			this.txtStdDev.ValueChangedTrigger=eTriggerType.ValueChanged;
			this.panelEx1.CanvasColor=Color.Empty;
			this.panelEx1.ColorSchemeStyle=eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tableLayoutPanel1);
			this.panelEx1.DisabledBackColor=Color.Empty;
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name="panelEx1";
			this.panelEx1.Style.Alignment=StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart=eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart=eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border=eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart=eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart=eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle=90;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode=AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.DoubleBuffered=true;
			this.Name="UnderlyingSettingsPanel";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)(this.txtPointValue)).EndInit();
			((ISupportInitialize)(this.txtLotSize)).EndInit();
			((ISupportInitialize)(this.FDIndex)).EndInit();
			((ISupportInitialize)(this.txtInterestRate)).EndInit();
			((ISupportInitialize)(this.txtHv)).EndInit();
			((ISupportInitialize)(this.txtStdDev)).EndInit();
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Designer
	}
}
