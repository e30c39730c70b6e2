/*
 * Shows a grid of colour picker buttons for the portfolio's history chart, fills them from the
 * portfolio's history view settings, and writes the chosen colours back when SaveColorSettings is
 * called from outside. Loading runs at construction and again whenever Portfolio is assigned. Both
 * directions fetch the charts view settings, resolve them to a PortfolioViewHistoryDataSettings
 * object, and stop without changing anything if a step yields null. Nine numbered buttons go
 * through separate static helper calls, while ten named buttons map straight onto properties of
 * the settings object.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using galdaLio;
using galdaLio.Portfolio;
using beeUI;


namespace PortfolioCharts
{
	/// <summary>
	/// Colour settings of the portfolio history chart.
	/// </summary>
	internal sealed class PortfolioSettingsPanel4 : UserControl
	{
		/// <summary>
		/// InitializeComponent never assigns this, so Dispose finds it null and skips disposing it.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// The portfolio whose history chart colours are edited.
		/// </summary>
		protected PortfolioData portfolioData;

		/// <summary>
		/// Grid of label/button pairs: labels sit in columns 1 and 3, and their buttons sit in
		/// columns 2 and 4 of the same row.
		/// </summary>
		private beeTableLayoutPanel layoutPanel;
		private Label colorLabel1;
		private Label colorLabel2;
		private Label colorLabel3;
		private Label colorLabel4;
		private Label colorLabel5;
		private Label colorLabel6;
		private Label colorLabel7;
		private Label colorLabel8;
		private Label colorLabel9;
		private Label markToMarketLabel;
		private Label valueAtRiskLabel;
		private Label deltaLabel;
		private Label gammaLabel;
		private Label thetaLabel;
		private Label vegaLabel;
		private Label rhoLabel;
		private Label crosshairLabel;
		private Label positiveLabel;
		private Label negativeLabel;
		/// <summary>
		/// colorButton1 to colorButton4 sit in column 2, rows 1 to 4, and colorButton5 sits in row
		/// 6. colorButton6 to colorButton9 sit in column 4, rows 1 to 4, each beside the colorLabel
		/// with the same number.
		/// </summary>
		private ColorPickerButton colorButton1;
		private ColorPickerButton colorButton2;
		private ColorPickerButton colorButton3;
		private ColorPickerButton colorButton4;
		private ColorPickerButton colorButton5;
		private ColorPickerButton colorButton6;
		private ColorPickerButton colorButton7;
		private ColorPickerButton colorButton8;
		private ColorPickerButton colorButton9;
		/// <summary>
		/// These three sit in column 2, rows 5, 7 and 8, beside their labels in column 1.
		/// </summary>
		private ColorPickerButton crosshairColorButton;
		private ColorPickerButton positiveColorButton;
		private ColorPickerButton negativeColorButton;
		/// <summary>
		/// Mark-to-market, value-at-risk and the five greek buttons fill column 4, rows 5 to 11.
		/// </summary>
		private ColorPickerButton markToMarketColorButton;
		private ColorPickerButton valueAtRiskColorButton;
		private ColorPickerButton deltaColorButton;
		private ColorPickerButton gammaColorButton;
		private ColorPickerButton thetaColorButton;
		private ColorPickerButton vegaColorButton;
		private ColorPickerButton rhoColorButton;
		/// <summary>
		/// Only direct child of this control; it hosts layoutPanel.
		/// </summary>
		private PanelEx mainPanel;

		//// ------------------------------------------------------------------------------------------------------------------------------
		//// CONSTRUCTORS
		//// ------------------------------------------------------------------------------------------------------------------------------

		/// <summary>
		/// Initializes a new instance of the <see cref="PortfolioSettingsPanel4" />.
		/// </summary>
		public PortfolioSettingsPanel4(PortfolioData portfolio)
		{
			// Must come first: LoadColorSettings writes to buttons that exist only after
			// InitializeComponent, so reversing the order would throw a NullReferenceException.
			InitializeComponent();
			this.portfolioData = portfolio;
			LoadColorSettings();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				this.components = null;
			}
			// Cleared on both the disposing and finalizer paths, so the panel no longer references
			// the portfolio.
			this.portfolioData = null;
			base.Dispose( disposing );
		}

		/// <summary>
		/// Gets or sets the portfolio; setting it reloads the colours.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PortfolioData Portfolio
		{
			get { return portfolioData; }
			set
			{
				portfolioData = value;
				// Assigning null leaves the buttons showing the previous portfolio's colours,
				// because the load returns early.
				LoadColorSettings();
			}
		}

		// ------------------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Shows the colours stored in the history settings.
		/// </summary>
		private void LoadColorSettings()
		{
			if(this.portfolioData == null) return;
			// A null from this first lookup ends the load. The settings actually used come from
			// the separate lookup on the next line.
			if(ColorSettingsControl.GetChartsViewSettings(portfolioData, 'Ə', 459) == null) return;
			object vs = SuspendedStrategy.ResolveHistorySettings<PortfolioViewSettings>(ColorSettingsControl.GetChartsViewSettings(portfolioData, '\u009F', 219), 514, 604);
			// Another settings type, or null, leaves every button unchanged rather than throwing.
			if(!(vs is PortfolioViewHistoryDataSettings)) return;

			PortfolioViewHistoryDataSettings settings = (PortfolioViewHistoryDataSettings)vs;

			// SaveColorSettings handles the same nine numbered buttons with its own separate
			// calls, so adding or moving a numbered button means editing both methods.
			colorButton1.SelectedColor = PortfolioChartControl4.GetHistoryColor<PortfolioViewHistoryDataSettings>(settings, 'Ώ', 934);
			colorButton2.SelectedColor = PortfolioChartControl4.GetHistoryColor<PortfolioViewHistoryDataSettings>(settings, '˫', 705);
			colorButton3.SelectedColor = PortfolioViewSettingsPanel.GetHistoryColor<PortfolioViewHistoryDataSettings>(settings, 192, 141);
			colorButton4.SelectedColor = PortfolioChartControl2.PickColor<PortfolioViewHistoryDataSettings>(settings, 317, 'ė');
			colorButton5.SelectedColor = JsonSerializerAdapter.GetHistoryColor<PortfolioViewHistoryDataSettings>(settings, 924, 961);
			colorButton6.SelectedColor = JsonSerializerAdapter.GetHistoryColor<PortfolioViewHistoryDataSettings>(settings, 224, 191);
			colorButton7.SelectedColor = PortfolioChartControl4.GetHistoryColor<PortfolioViewHistoryDataSettings>(settings, '͆', 877);
			colorButton8.SelectedColor = ColorSettingsControl.GetRealizedColor<PortfolioViewHistoryDataSettings>(settings, 712, 661);
			colorButton9.SelectedColor = PortfolioViewSettingsPanel.GetHistoryColor<PortfolioViewHistoryDataSettings>(settings, 946, 1020);

			// The ten named buttons read plain properties, and SaveColorSettings writes the same
			// ten properties back.
			valueAtRiskColorButton.SelectedColor = settings.ValueAtRisk;
			markToMarketColorButton.SelectedColor = settings.MarkToMarket;
			deltaColorButton.SelectedColor = settings.DeltaColor;
			gammaColorButton.SelectedColor = settings.GammaColor;
			thetaColorButton.SelectedColor = settings.ThetaColor;
			vegaColorButton.SelectedColor = settings.VegaColor;
			rhoColorButton.SelectedColor = settings.RhoColor;
			crosshairColorButton.SelectedColor = settings.CrosshairColor;
			positiveColorButton.SelectedColor = settings.PositiveColor;
			negativeColorButton.SelectedColor = settings.NegativeColor;
		}

		/// <summary>
		/// Writes the chosen colours back into the history settings.
		/// </summary>
		public void SaveColorSettings()
		{
			// With no portfolio, or no view settings, the user's picks are dropped silently and
			// nothing is written.
			if(this.portfolioData == null) return;
			if(ColorSettingsControl.GetChartsViewSettings(portfolioData, 'ͨ', 812) == null) return;
			object vs = SuspendedStrategy.ResolveHistorySettings<PortfolioViewSettings>(ColorSettingsControl.GetChartsViewSettings(portfolioData, 'ʂ', 710), 75, 21);
			// Unlike the load, this uses a direct cast. A non-null object of another type throws
			// InvalidCastException here, and only null reaches the quiet return below.
			PortfolioViewHistoryDataSettings settings = (PortfolioViewHistoryDataSettings)vs;
			if(settings == null) return;

			// Each numbered button's SelectedColor goes to its own static call together with the
			// settings object and two constants. The method returns nothing, so all effects land
			// on that settings object.
			HedgeHistoryChartPart.ApplyHistoryColors<PortfolioViewHistoryDataSettings>(settings, colorButton1.SelectedColor, 351, 'ĺ');
			PortfolioHistoryForm.ApplyHistorySettings<PortfolioViewHistoryDataSettings>(settings, colorButton2.SelectedColor, 15, '2');
			IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႣႰ<PortfolioViewHistoryDataSettings>(settings, colorButton3.SelectedColor, 'Ě', 'Ķ');
			PortfolioHistoryForm.ApplyHistorySettings<PortfolioViewHistoryDataSettings>(settings, colorButton4.SelectedColor, 969, 'Ϸ');
			HedgeHistoryChartPart.ApplyHistoryColors<PortfolioViewHistoryDataSettings>(settings, colorButton5.SelectedColor, 497, 'Ɨ');
			PortfolioHistoryForm.ApplyHistorySettings<PortfolioViewHistoryDataSettings>(settings, colorButton6.SelectedColor, 210, 'í');
			IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.ႣႰ<PortfolioViewHistoryDataSettings>(settings, colorButton7.SelectedColor, 'ð', 'Ý');
			HedgeHistoryChartPart.ApplyHistoryColors<PortfolioViewHistoryDataSettings>(settings, colorButton8.SelectedColor, 535, 'ɰ');
			StringHelpers.ႳႣ<PortfolioViewHistoryDataSettings>(settings, colorButton9.SelectedColor, 76, 73);

			// Named colours are assigned directly, overwriting whatever the settings held, even if
			// the user changed nothing.
			settings.ValueAtRisk = valueAtRiskColorButton.SelectedColor;
			settings.MarkToMarket = markToMarketColorButton.SelectedColor;
			settings.DeltaColor = deltaColorButton.SelectedColor;
			settings.GammaColor = gammaColorButton.SelectedColor;
			settings.ThetaColor = thetaColorButton.SelectedColor;
			settings.VegaColor = vegaColorButton.SelectedColor;
			settings.RhoColor = rhoColorButton.SelectedColor;
			settings.CrosshairColor = crosshairColorButton.SelectedColor;
			settings.PositiveColor = positiveColorButton.SelectedColor;
			settings.NegativeColor = negativeColorButton.SelectedColor;
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortfolioSettingsPanel4));
			this.layoutPanel = new beeUI.beeTableLayoutPanel();
			this.colorLabel1 = new System.Windows.Forms.Label();
			this.colorLabel2 = new System.Windows.Forms.Label();
			this.colorLabel3 = new System.Windows.Forms.Label();
			this.colorLabel4 = new System.Windows.Forms.Label();
			this.colorLabel5 = new System.Windows.Forms.Label();
			this.colorLabel6 = new System.Windows.Forms.Label();
			this.colorLabel7 = new System.Windows.Forms.Label();
			this.colorLabel8 = new System.Windows.Forms.Label();
			this.colorLabel9 = new System.Windows.Forms.Label();
			this.markToMarketLabel = new System.Windows.Forms.Label();
			this.deltaLabel = new System.Windows.Forms.Label();
			this.gammaLabel = new System.Windows.Forms.Label();
			this.thetaLabel = new System.Windows.Forms.Label();
			this.vegaLabel = new System.Windows.Forms.Label();
			this.rhoLabel = new System.Windows.Forms.Label();
			this.crosshairLabel = new System.Windows.Forms.Label();
			this.positiveLabel = new System.Windows.Forms.Label();
			this.negativeLabel = new System.Windows.Forms.Label();
			this.colorButton1 = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorButton2 = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorButton3 = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorButton4 = new DevComponents.DotNetBar.ColorPickerButton();
			this.crosshairColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorButton5 = new DevComponents.DotNetBar.ColorPickerButton();
			this.positiveColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.negativeColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorButton6 = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorButton7 = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorButton8 = new DevComponents.DotNetBar.ColorPickerButton();
			this.colorButton9 = new DevComponents.DotNetBar.ColorPickerButton();
			this.markToMarketColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.deltaColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.gammaColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.thetaColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.vegaColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.rhoColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.mainPanel = new DevComponents.DotNetBar.PanelEx();
			this.valueAtRiskLabel = new System.Windows.Forms.Label();
			this.valueAtRiskColorButton = new DevComponents.DotNetBar.ColorPickerButton();
			this.layoutPanel.SuspendLayout();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// layoutPanel
			// 
			this.layoutPanel.BackColor = PortfolioCorrelationPanel.MakeColor(975, 972);
			resources.ApplyResources(this.layoutPanel, "layoutPanel");
			this.layoutPanel.Controls.Add(this.colorLabel1, 1, 1);
			this.layoutPanel.Controls.Add(this.colorLabel2, 1, 2);
			this.layoutPanel.Controls.Add(this.colorLabel3, 1, 3);
			this.layoutPanel.Controls.Add(this.colorLabel4, 1, 4);
			this.layoutPanel.Controls.Add(this.colorLabel5, 1, 6);
			this.layoutPanel.Controls.Add(this.colorLabel6, 3, 1);
			this.layoutPanel.Controls.Add(this.colorLabel7, 3, 2);
			this.layoutPanel.Controls.Add(this.colorLabel8, 3, 3);
			this.layoutPanel.Controls.Add(this.colorLabel9, 3, 4);
			this.layoutPanel.Controls.Add(this.markToMarketLabel, 3, 5);
			this.layoutPanel.Controls.Add(this.deltaLabel, 3, 7);
			this.layoutPanel.Controls.Add(this.gammaLabel, 3, 8);
			this.layoutPanel.Controls.Add(this.thetaLabel, 3, 9);
			this.layoutPanel.Controls.Add(this.vegaLabel, 3, 10);
			this.layoutPanel.Controls.Add(this.rhoLabel, 3, 11);
			this.layoutPanel.Controls.Add(this.crosshairLabel, 1, 5);
			this.layoutPanel.Controls.Add(this.positiveLabel, 1, 7);
			this.layoutPanel.Controls.Add(this.negativeLabel, 1, 8);
			this.layoutPanel.Controls.Add(this.colorButton1, 2, 1);
			this.layoutPanel.Controls.Add(this.colorButton2, 2, 2);
			this.layoutPanel.Controls.Add(this.colorButton3, 2, 3);
			this.layoutPanel.Controls.Add(this.colorButton4, 2, 4);
			this.layoutPanel.Controls.Add(this.crosshairColorButton, 2, 5);
			this.layoutPanel.Controls.Add(this.colorButton5, 2, 6);
			this.layoutPanel.Controls.Add(this.positiveColorButton, 2, 7);
			this.layoutPanel.Controls.Add(this.negativeColorButton, 2, 8);
			this.layoutPanel.Controls.Add(this.colorButton6, 4, 1);
			this.layoutPanel.Controls.Add(this.colorButton7, 4, 2);
			this.layoutPanel.Controls.Add(this.colorButton8, 4, 3);
			this.layoutPanel.Controls.Add(this.colorButton9, 4, 4);
			this.layoutPanel.Controls.Add(this.markToMarketColorButton, 4, 5);
			this.layoutPanel.Controls.Add(this.deltaColorButton, 4, 7);
			this.layoutPanel.Controls.Add(this.gammaColorButton, 4, 8);
			this.layoutPanel.Controls.Add(this.thetaColorButton, 4, 9);
			this.layoutPanel.Controls.Add(this.vegaColorButton, 4, 10);
			this.layoutPanel.Controls.Add(this.rhoColorButton, 4, 11);
			this.layoutPanel.Controls.Add(this.valueAtRiskLabel, 3, 6);
			this.layoutPanel.Controls.Add(this.valueAtRiskColorButton, 4, 6);
			this.layoutPanel.Name = "layoutPanel";
			// 
			// colorLabel1
			// 
			resources.ApplyResources(this.colorLabel1, "colorLabel1");
			this.colorLabel1.Name = "colorLabel1";
			// 
			// colorLabel2
			// 
			resources.ApplyResources(this.colorLabel2, "colorLabel2");
			this.colorLabel2.Name = "colorLabel2";
			// 
			// colorLabel3
			// 
			resources.ApplyResources(this.colorLabel3, "colorLabel3");
			this.colorLabel3.Name = "colorLabel3";
			// 
			// colorLabel4
			// 
			resources.ApplyResources(this.colorLabel4, "colorLabel4");
			this.colorLabel4.Name = "colorLabel4";
			// 
			// colorLabel5
			// 
			resources.ApplyResources(this.colorLabel5, "colorLabel5");
			this.colorLabel5.Name = "colorLabel5";
			// 
			// colorLabel6
			// 
			resources.ApplyResources(this.colorLabel6, "colorLabel6");
			this.colorLabel6.Name = "colorLabel6";
			// 
			// colorLabel7
			// 
			resources.ApplyResources(this.colorLabel7, "colorLabel7");
			this.colorLabel7.Name = "colorLabel7";
			// 
			// colorLabel8
			// 
			resources.ApplyResources(this.colorLabel8, "colorLabel8");
			this.colorLabel8.Name = "colorLabel8";
			// 
			// colorLabel9
			// 
			resources.ApplyResources(this.colorLabel9, "colorLabel9");
			this.colorLabel9.Name = "colorLabel9";
			// 
			// markToMarketLabel
			// 
			resources.ApplyResources(this.markToMarketLabel, "markToMarketLabel");
			this.markToMarketLabel.Name = "markToMarketLabel";
			// 
			// deltaLabel
			// 
			resources.ApplyResources(this.deltaLabel, "deltaLabel");
			this.deltaLabel.Name = "deltaLabel";
			// 
			// gammaLabel
			// 
			resources.ApplyResources(this.gammaLabel, "gammaLabel");
			this.gammaLabel.Name = "gammaLabel";
			// 
			// thetaLabel
			// 
			resources.ApplyResources(this.thetaLabel, "thetaLabel");
			this.thetaLabel.Name = "thetaLabel";
			// 
			// vegaLabel
			// 
			resources.ApplyResources(this.vegaLabel, "vegaLabel");
			this.vegaLabel.Name = "vegaLabel";
			// 
			// rhoLabel
			// 
			resources.ApplyResources(this.rhoLabel, "rhoLabel");
			this.rhoLabel.Name = "rhoLabel";
			// 
			// crosshairLabel
			// 
			resources.ApplyResources(this.crosshairLabel, "crosshairLabel");
			this.crosshairLabel.Name = "crosshairLabel";
			// 
			// positiveLabel
			// 
			resources.ApplyResources(this.positiveLabel, "positiveLabel");
			this.positiveLabel.Name = "positiveLabel";
			// 
			// negativeLabel
			// 
			resources.ApplyResources(this.negativeLabel, "negativeLabel");
			this.negativeLabel.Name = "negativeLabel";
			// 
			// colorButton1
			// 
			this.colorButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton1, "colorButton1");
			this.colorButton1.Image = ((System.Drawing.Image)(resources.GetObject("colorButton1.Image")));
			this.colorButton1.Name = "colorButton1";
			this.colorButton1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorButton2
			// 
			this.colorButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton2, "colorButton2");
			this.colorButton2.Image = ((System.Drawing.Image)(resources.GetObject("colorButton2.Image")));
			this.colorButton2.Name = "colorButton2";
			this.colorButton2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorButton3
			// 
			this.colorButton3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton3, "colorButton3");
			this.colorButton3.Image = ((System.Drawing.Image)(resources.GetObject("colorButton3.Image")));
			this.colorButton3.Name = "colorButton3";
			this.colorButton3.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorButton4
			// 
			this.colorButton4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton4, "colorButton4");
			this.colorButton4.Image = ((System.Drawing.Image)(resources.GetObject("colorButton4.Image")));
			this.colorButton4.Name = "colorButton4";
			this.colorButton4.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// crosshairColorButton
			// 
			this.crosshairColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.crosshairColorButton, "crosshairColorButton");
			this.crosshairColorButton.Image = ((System.Drawing.Image)(resources.GetObject("crosshairColorButton.Image")));
			this.crosshairColorButton.Name = "crosshairColorButton";
			this.crosshairColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.crosshairColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorButton5
			// 
			this.colorButton5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton5, "colorButton5");
			this.colorButton5.Image = ((System.Drawing.Image)(resources.GetObject("colorButton5.Image")));
			this.colorButton5.Name = "colorButton5";
			this.colorButton5.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// positiveColorButton
			// 
			this.positiveColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.positiveColorButton, "positiveColorButton");
			this.positiveColorButton.Image = ((System.Drawing.Image)(resources.GetObject("positiveColorButton.Image")));
			this.positiveColorButton.Name = "positiveColorButton";
			this.positiveColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.positiveColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// negativeColorButton
			// 
			this.negativeColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.negativeColorButton, "negativeColorButton");
			this.negativeColorButton.Image = ((System.Drawing.Image)(resources.GetObject("negativeColorButton.Image")));
			this.negativeColorButton.Name = "negativeColorButton";
			this.negativeColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.negativeColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorButton6
			// 
			this.colorButton6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton6, "colorButton6");
			this.colorButton6.Image = ((System.Drawing.Image)(resources.GetObject("colorButton6.Image")));
			this.colorButton6.Name = "colorButton6";
			this.colorButton6.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorButton7
			// 
			this.colorButton7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton7, "colorButton7");
			this.colorButton7.Image = ((System.Drawing.Image)(resources.GetObject("colorButton7.Image")));
			this.colorButton7.Name = "colorButton7";
			this.colorButton7.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorButton8
			// 
			this.colorButton8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton8, "colorButton8");
			this.colorButton8.Image = ((System.Drawing.Image)(resources.GetObject("colorButton8.Image")));
			this.colorButton8.Name = "colorButton8";
			this.colorButton8.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton8.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// colorButton9
			// 
			this.colorButton9.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.colorButton9, "colorButton9");
			this.colorButton9.Image = ((System.Drawing.Image)(resources.GetObject("colorButton9.Image")));
			this.colorButton9.Name = "colorButton9";
			this.colorButton9.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.colorButton9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// markToMarketColorButton
			// 
			this.markToMarketColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.markToMarketColorButton, "markToMarketColorButton");
			this.markToMarketColorButton.Image = ((System.Drawing.Image)(resources.GetObject("markToMarketColorButton.Image")));
			this.markToMarketColorButton.Name = "markToMarketColorButton";
			this.markToMarketColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.markToMarketColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// deltaColorButton
			// 
			this.deltaColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.deltaColorButton, "deltaColorButton");
			this.deltaColorButton.Image = ((System.Drawing.Image)(resources.GetObject("deltaColorButton.Image")));
			this.deltaColorButton.Name = "deltaColorButton";
			this.deltaColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.deltaColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// gammaColorButton
			// 
			this.gammaColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.gammaColorButton, "gammaColorButton");
			this.gammaColorButton.Image = ((System.Drawing.Image)(resources.GetObject("gammaColorButton.Image")));
			this.gammaColorButton.Name = "gammaColorButton";
			this.gammaColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.gammaColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// thetaColorButton
			// 
			this.thetaColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.thetaColorButton, "thetaColorButton");
			this.thetaColorButton.Image = ((System.Drawing.Image)(resources.GetObject("thetaColorButton.Image")));
			this.thetaColorButton.Name = "thetaColorButton";
			this.thetaColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.thetaColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// vegaColorButton
			// 
			this.vegaColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.vegaColorButton, "vegaColorButton");
			this.vegaColorButton.Image = ((System.Drawing.Image)(resources.GetObject("vegaColorButton.Image")));
			this.vegaColorButton.Name = "vegaColorButton";
			this.vegaColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.vegaColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// rhoColorButton
			// 
			this.rhoColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.rhoColorButton, "rhoColorButton");
			this.rhoColorButton.Image = ((System.Drawing.Image)(resources.GetObject("rhoColorButton.Image")));
			this.rhoColorButton.Name = "rhoColorButton";
			this.rhoColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.rhoColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// mainPanel
			// 
			this.mainPanel.CanvasColor = System.Drawing.Color.Empty;
			this.mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.mainPanel.Controls.Add(this.layoutPanel);
			this.mainPanel.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.mainPanel.Style.GradientAngle = 90;
			// 
			// valueAtRiskLabel
			// 
			resources.ApplyResources(this.valueAtRiskLabel, "valueAtRiskLabel");
			this.valueAtRiskLabel.Name = "valueAtRiskLabel";
			// 
			// valueAtRiskColorButton
			// 
			this.valueAtRiskColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.valueAtRiskColorButton, "valueAtRiskColorButton");
			this.valueAtRiskColorButton.Image = ((System.Drawing.Image)(resources.GetObject("valueAtRiskColorButton.Image")));
			this.valueAtRiskColorButton.Name = "valueAtRiskColorButton";
			this.valueAtRiskColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
			this.valueAtRiskColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// PortfolioSettingsPanel4
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.DoubleBuffered = true;
			this.Name = "PortfolioSettingsPanel4";
			this.layoutPanel.ResumeLayout(false);
			this.layoutPanel.PerformLayout();
			this.mainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
