/*
 * Arranges six child views of one strategy in one control: a properties strip on top, a row
 * holding a performance chart beside a two-tab strip (Gamma and Payoff charts), and a bottom row
 * holding a security chart beside a trade statistics panel. The Strategy setter passes the same
 * strategy to all six, and the other properties forward to particular child charts without storing
 * anything here. INT_AutoSize splits the client area into halves. The redraw overrides refresh the
 * four always-visible views plus whichever tab chart is selected, and a tab change redraws the
 * chart just shown.
 */
using galdaLio;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using Hedging.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxroLio.Hedging.SubViews
{
    /// <summary>
    /// Subview Greek Charts
    /// </summary>
    public partial class ctlSubviewCharts : AbstractPartControl
    {
        #region Properties

        /// <summary>
        /// Hidden serialization and Browsable(false) keep the designer from writing this value into
        /// InitializeComponent or showing it in the property grid; the same holds for each property
        /// below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override StrategyContext Strategy
        {
            get { return strategy; }
            set
            {
                // The strategy is stored first so the getter returns it, then pushed to each of
                // the six child views.
                this.strategy = value;
                ctlChartGamma.Strategy = value;
                ctlChartThreats.Strategy = value;
                ctlChartDaiErPayoff.Strategy = value;
                ctlChartPayoff.Strategy = value;
                ctlChartPayoffSum.Strategy = value;
                ctlStrategyProperties.Strategy = value;
            }
        }

        /// <summary>
        /// The getter reads only the Gamma chart, while the setter writes both the Gamma chart and
        /// the Payoff chart, so both show the same security.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Security ContractsLeg
        {
            get
            {
                return ctlChartGamma.Security;
            }
            set
            {
                ctlChartGamma.Security = value;
                ctlChartPayoff.SelectedSecurity = value;
            }
        }

        /// <summary>
        /// Reads and writes the threats chart directly, so the value lives in that child control,
        /// as do the timeframe and bar count below.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Security ThresholdsOption
        {
            get { return ctlChartThreats.SelectedSecurity; }
            set { ctlChartThreats.SelectedSecurity = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PeriodicityPair ThresholdsTimeFrame
        {
            get { return ctlChartThreats.SelectedPeriodicity; }
            set { ctlChartThreats.SelectedPeriodicity = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public int ThresholdsBarsCount
        {
            get { return ctlChartThreats.BarCount; }
            set { ctlChartThreats.BarCount = value; }
        }

        /// <summary>
        /// Passes through to the performance chart's Periodicity.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public PeriodicityPair DeltaTimeFrame
        {
            get
            {
                return ctlChartDaiErPayoff.Periodicity;
            }
            set
            {
                ctlChartDaiErPayoff.Periodicity = value;
            }
        }

        #endregion

        /// <summary>
        ///     Default constructor
        /// </summary>
        public ctlSubviewCharts(): base()
        {
            // InitializeComponent must run first because it creates every child control that the
            // next lines use.
            InitializeComponent();

            HedgeFrequencyPanel.ApplyRedrawFlags(ctlStrategyProperties, true, '÷', '·');

            // Gives the tab strip background a single color taken from the current style manager
            // canvas color.
            SuperTabLinearGradientColorTable stlgctSubviewSummaryHeader = ctlTabHedgingGreekSheet.TabStripColorTable.Background;
            stlgctSubviewSummaryHeader.Colors = new Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            SuperTabControlBoxStateColorTable bscPanelControlBox = ctlTabHedgingGreekSheet.TabStripColorTable.ControlBoxDefault;
            // Control box glyphs are black on a canvas whose luminance is above 127 and white
            // otherwise.
            bscPanelControlBox.Image = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127
                ? Color.Black
                : Color.White;
            // Starts on the Gamma tab, which is index 0 as the tabs were added.
            ctlTabHedgingGreekSheet.SelectedTabIndex = 0;
        }

        #region IDisposable members

        /// <summary>
        /// Each chart field is disposed and then set to null, so a second call skips it; components
        /// is disposed last, before the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ctlChartGamma != null)
                {
                    ctlChartGamma.Dispose();
                    ctlChartGamma = null;
                }

                if (ctlChartThreats != null)
                {
                    ctlChartThreats.Dispose();
                    ctlChartThreats = null;
                }

                if (ctlChartDaiErPayoff != null)
                {
                    ctlChartDaiErPayoff.Dispose();
                    ctlChartDaiErPayoff = null;
                }

                if (ctlChartPayoff != null)
                {
                    ctlChartPayoff.Dispose();
                    ctlChartPayoff = null;
                }

                if (ctlChartPayoffSum != null)
                {
                    ctlChartPayoffSum.Dispose();
                    ctlChartPayoffSum = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Worked example: with ClientSize 1136x586, splitter height 6 and a properties height of
        /// 81, the top row gets Math.Round(499 * 0.5) = 250, because 249.5 rounds to even. The
        /// chart width is (1136 - 6) * 0.5 = 565. That one width is used for both rows, and the
        /// Fill panel next to each chart takes the rest.
        /// </summary>
        protected override void INT_AutoSize()
        {
            ctlStrategyProperties.Height = HedgingOptionsView.GetIdealHeight2(ctlStrategyProperties, 884, 875);

            Size size = ClientSize;
            int height = (int)Math.Round((size.Height - distBetweenThresholdsAndDeltaChart.Height - ctlStrategyProperties.Height) * 0.5);

            size = ClientSize;
            int chartWidth = (int)Math.Round((size.Width - ex_splitter.Width) * 0.5);

            TableCenterPanel.Height = height;
            pnlDaiErPayoffChart.Width = chartWidth;
            pnlThresholdsChart.Width = chartWidth;

            // Clears the inherited m_autoSize flag, then makes each chart resize at once to its
            // new panel size.
            m_autoSize = false;
            ctlChartGamma.ImmediateAutoSize();
            ctlChartThreats.ImmediateAutoSize();
            ctlChartDaiErPayoff.ImmediateAutoSize();
            ctlChartPayoff.ImmediateAutoSize();
            ctlChartPayoffSum.ImmediateAutoSize();
        }

        /// <summary>
        /// Only the chart on the selected tab is redrawn; the hidden tab's chart is skipped. The
        /// selected tab item is compared directly, so the order of the tabs does not matter.
        /// </summary>
        protected override void INT_FullRedraw()
        {
            int selectedTab;

            // These four views are visible in every tab state, so they are always redrawn. If
            // SelectedTab matches neither tab item, no tab chart is redrawn.
            ctlChartPayoffSum.FullRedraw();
            ctlChartThreats.FullRedraw();
            ctlChartDaiErPayoff.FullRedraw();
            ctlStrategyProperties.FullRedraw();

            selectedTab = ctlTabHedgingGreekSheet.SelectedTabIndex;
            if (ctlTabHedgingGreekSheet.SelectedTab == tabGamma)
                ctlChartGamma.FullRedraw();
            else if (ctlTabHedgingGreekSheet.SelectedTab == tabPayoff)
                ctlChartPayoff.FullRedraw();
        }

        /// <summary>
        /// Uses the same selection as INT_FullRedraw, but calls FastRedraw on each view instead of
        /// FullRedraw.
        /// </summary>
        protected override void INT_Redraw()
        {
            int selectedTab;

            ctlChartPayoffSum.FastRedraw();
            ctlChartThreats.FastRedraw();
            ctlChartDaiErPayoff.FastRedraw();
            ctlStrategyProperties.FastRedraw();

            selectedTab = ctlTabHedgingGreekSheet.SelectedTabIndex;
            if (ctlTabHedgingGreekSheet.SelectedTab == tabGamma)
                ctlChartGamma.FastRedraw();
            else if (ctlTabHedgingGreekSheet.SelectedTab == tabPayoff)
                ctlChartPayoff.FastRedraw();
        }
        #endregion

        #region Events

        /// <summary>
        /// The newly shown chart is skipped by the redraw methods while its tab is hidden, so it
        /// gets a full redraw as soon as its tab is selected.
        /// </summary>
        void _ctlSubviewSummary_Tabs_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            int selectedTab = ctlTabHedgingGreekSheet.SelectedTabIndex;
            if (ctlTabHedgingGreekSheet.SelectedTab == tabGamma)
                ctlChartGamma.FullRedraw();
            else if (ctlTabHedgingGreekSheet.SelectedTab == tabPayoff)
                ctlChartPayoff.FullRedraw();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Layout is suspended while the controls are built and resumed at the end. pnlCenter adds
        /// its children bottom-first, and the designer locations show the resulting stack:
        /// properties at y 0, top row at 81, splitter at 309, bottom row at 315. The tab change
        /// handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctlTabHedgingGreekSheet = new DevComponents.DotNetBar.SuperTabControl();
            this.tabPanelGamma = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlGammaChart = new DevComponents.DotNetBar.PanelEx();
            this.ctlChartGamma = new PositionChartPart();
            this.tabGamma = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPanelPayoff = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.pnlPayoffChart = new DevComponents.DotNetBar.PanelEx();
            this.ctlChartPayoff = new SecurityChartControl();
            this.tabPayoff = new DevComponents.DotNetBar.SuperTabItem();
            this.ctlChartDaiErPayoff = new PerformanceChartPanel();
            this.ctlChartPayoffSum = new TradeStatisticsPanel();
            this.ctlChartThreats = new SecurityChartView();
            this.ctlStrategyProperties = new IxroLio.UI.Controls.Parts.CtlStrategyPropertiesHorizontal();
            this.pnlCenter = new DevComponents.DotNetBar.PanelEx();
            this.pnlBottom = new DevComponents.DotNetBar.PanelEx();
            this.pnlPayoffSum = new DevComponents.DotNetBar.PanelEx();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pnlThresholdsChart = new DevComponents.DotNetBar.PanelEx();
            this.distBetweenThresholdsAndDeltaChart = new DevComponents.DotNetBar.ExpandableSplitter();
            this.TableCenterPanel = new DevComponents.DotNetBar.PanelEx();
            this.pnlTabs = new DevComponents.DotNetBar.PanelEx();
            this.ex_splitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.pnlDaiErPayoffChart = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.ctlTabHedgingGreekSheet)).BeginInit();
            this.ctlTabHedgingGreekSheet.SuspendLayout();
            this.tabPanelGamma.SuspendLayout();
            this.pnlGammaChart.SuspendLayout();
            this.tabPanelPayoff.SuspendLayout();
            this.pnlPayoffChart.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlPayoffSum.SuspendLayout();
            this.pnlThresholdsChart.SuspendLayout();
            this.TableCenterPanel.SuspendLayout();
            this.pnlTabs.SuspendLayout();
            this.pnlDaiErPayoffChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlTabHedgingGreekSheet
            // 
            this.ctlTabHedgingGreekSheet.ControlBox.CloseBox.Name = "";
            this.ctlTabHedgingGreekSheet.ControlBox.MenuBox.Name = "";
            this.ctlTabHedgingGreekSheet.ControlBox.Name = "";
            this.ctlTabHedgingGreekSheet.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ctlTabHedgingGreekSheet.ControlBox.MenuBox,
            this.ctlTabHedgingGreekSheet.ControlBox.CloseBox});
            this.ctlTabHedgingGreekSheet.Controls.Add(this.tabPanelGamma);
            this.ctlTabHedgingGreekSheet.Controls.Add(this.tabPanelPayoff);
            this.ctlTabHedgingGreekSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlTabHedgingGreekSheet.HorizontalText = false;
            this.ctlTabHedgingGreekSheet.Location = new System.Drawing.Point(0, 0);
            this.ctlTabHedgingGreekSheet.Name = "ctlTabHedgingGreekSheet";
            this.ctlTabHedgingGreekSheet.ReorderTabsEnabled = true;
            this.ctlTabHedgingGreekSheet.SelectedTabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.ctlTabHedgingGreekSheet.SelectedTabIndex = 0;
            this.ctlTabHedgingGreekSheet.Size = new System.Drawing.Size(565, 228);
            this.ctlTabHedgingGreekSheet.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.ctlTabHedgingGreekSheet.TabFont = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlTabHedgingGreekSheet.TabIndex = 1;
            this.ctlTabHedgingGreekSheet.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabGamma,
            this.tabPayoff});
            this.ctlTabHedgingGreekSheet.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            this.ctlTabHedgingGreekSheet.Text = "ctlTabHedgingGreekSheet";
            this.ctlTabHedgingGreekSheet.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this._ctlSubviewSummary_Tabs_SelectedTabChanged);
            // 
            // tabPanelGamma
            // 
            this.tabPanelGamma.Controls.Add(this.pnlGammaChart);
            this.tabPanelGamma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanelGamma.Location = new System.Drawing.Point(24, 0);
            this.tabPanelGamma.Name = "tabPanelGamma";
            this.tabPanelGamma.Size = new System.Drawing.Size(541, 228);
            this.tabPanelGamma.TabIndex = 1;
            this.tabPanelGamma.TabItem = this.tabGamma;
            // 
            // pnlGammaChart
            // 
            this.pnlGammaChart.CanvasColor = System.Drawing.Color.Empty;
            this.pnlGammaChart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGammaChart.Controls.Add(this.ctlChartGamma);
            this.pnlGammaChart.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlGammaChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGammaChart.Location = new System.Drawing.Point(0, 0);
            this.pnlGammaChart.Name = "pnlGammaChart";
            this.pnlGammaChart.Size = new System.Drawing.Size(541, 228);
            this.pnlGammaChart.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlGammaChart.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlGammaChart.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlGammaChart.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlGammaChart.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlGammaChart.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlGammaChart.Style.GradientAngle = 90;
            this.pnlGammaChart.TabIndex = 1;
            // 
            // ctlChartGamma
            // 
            this.ctlChartGamma.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlChartGamma.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlChartGamma.Location = new System.Drawing.Point(0, 0);
            this.ctlChartGamma.Name = "ctlChartGamma";
            this.ctlChartGamma.Size = new System.Drawing.Size(541, 228);
            this.ctlChartGamma.TabIndex = 0;
            // 
            // tabGamma
            // 
            this.tabGamma.AttachedControl = this.tabPanelGamma;
            this.tabGamma.GlobalItem = false;
            this.tabGamma.Name = "tabGamma";
            this.tabGamma.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)16;
            this.tabGamma.Text = "Gamma";
            // 
            // tabPanelPayoff
            // 
            this.tabPanelPayoff.Controls.Add(this.pnlPayoffChart);
            this.tabPanelPayoff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanelPayoff.Location = new System.Drawing.Point(24, 0);
            this.tabPanelPayoff.Name = "tabPanelPayoff";
            this.tabPanelPayoff.Size = new System.Drawing.Size(542, 297);
            this.tabPanelPayoff.TabIndex = 0;
            this.tabPanelPayoff.TabItem = this.tabPayoff;
            // 
            // pnlPayoffChart
            // 
            this.pnlPayoffChart.CanvasColor = System.Drawing.Color.Empty;
            this.pnlPayoffChart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPayoffChart.Controls.Add(this.ctlChartPayoff);
            this.pnlPayoffChart.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPayoffChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayoffChart.Location = new System.Drawing.Point(0, 0);
            this.pnlPayoffChart.Name = "pnlPayoffChart";
            this.pnlPayoffChart.Size = new System.Drawing.Size(542, 297);
            this.pnlPayoffChart.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPayoffChart.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPayoffChart.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPayoffChart.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPayoffChart.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPayoffChart.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPayoffChart.Style.GradientAngle = 90;
            this.pnlPayoffChart.TabIndex = 5;
            // 
            // ctlChartPayoff
            // 
            this.ctlChartPayoff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlChartPayoff.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlChartPayoff.Location = new System.Drawing.Point(0, 0);
            this.ctlChartPayoff.Name = "ctlChartPayoff";
            this.ctlChartPayoff.Size = new System.Drawing.Size(542, 297);
            this.ctlChartPayoff.TabIndex = 0;
            // 
            // tabPayoff
            // 
            this.tabPayoff.AttachedControl = this.tabPanelPayoff;
            this.tabPayoff.GlobalItem = false;
            this.tabPayoff.Name = "tabPayoff";
            this.tabPayoff.PredefinedColor = (DevComponents.DotNetBar.eTabItemColor)17;
            this.tabPayoff.Text = "Payoff";
            // 
            // ctlChartDaiErPayoff
            // 
            this.ctlChartDaiErPayoff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlChartDaiErPayoff.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlChartDaiErPayoff.Location = new System.Drawing.Point(0, 0);
            this.ctlChartDaiErPayoff.Name = "ctlChartDaiErPayoff";
            this.ctlChartDaiErPayoff.Size = new System.Drawing.Size(565, 228);
            this.ctlChartDaiErPayoff.TabIndex = 0;
            // 
            // ctlChartPayoffSum
            // 
            this.ctlChartPayoffSum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.ctlChartPayoffSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlChartPayoffSum.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlChartPayoffSum.Location = new System.Drawing.Point(0, 0);
            this.ctlChartPayoffSum.Name = "ctlChartPayoffSum";
            this.ctlChartPayoffSum.Size = new System.Drawing.Size(565, 271);
            this.ctlChartPayoffSum.TabIndex = 0;
            // 
            // ctlChartThreats
            // 
            this.ctlChartThreats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlChartThreats.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctlChartThreats.Location = new System.Drawing.Point(0, 0);
            this.ctlChartThreats.Name = "ctlChartThreats";
            this.ctlChartThreats.Size = new System.Drawing.Size(565, 271);
            this.ctlChartThreats.TabIndex = 0;
            // 
            // ctlStrategyProperties
            // 
            this.ctlStrategyProperties.Dock = System.Windows.Forms.DockStyle.Top;
            PerformanceChartPanel.SetHighlightState(this.ctlStrategyProperties, true, 732, 720);
            this.ctlStrategyProperties.Font = new System.Drawing.Font("Segoe UI", 9F);
            PerformanceChartPanel.SetHighlightState(this.ctlStrategyProperties, false, 865, 876);
            this.ctlStrategyProperties.Location = new System.Drawing.Point(0, 0);
            this.ctlStrategyProperties.Name = "ctlStrategyProperties";
            this.ctlStrategyProperties.Size = new System.Drawing.Size(1136, 81);
            this.ctlStrategyProperties.TabIndex = 1;
            // 
            // pnlCenter
            // 
            this.pnlCenter.CanvasColor = System.Drawing.Color.Empty;
            this.pnlCenter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCenter.Controls.Add(this.pnlBottom);
            this.pnlCenter.Controls.Add(this.distBetweenThresholdsAndDeltaChart);
            this.pnlCenter.Controls.Add(this.TableCenterPanel);
            this.pnlCenter.Controls.Add(this.ctlStrategyProperties);
            this.pnlCenter.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(0, 0);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(1136, 586);
            this.pnlCenter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCenter.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlCenter.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlCenter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlCenter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCenter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCenter.Style.GradientAngle = 90;
            this.pnlCenter.TabIndex = 3;
            // 
            // pnlBottom
            // 
            this.pnlBottom.CanvasColor = System.Drawing.Color.Empty;
            this.pnlBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBottom.Controls.Add(this.pnlPayoffSum);
            this.pnlBottom.Controls.Add(this.expandableSplitter1);
            this.pnlBottom.Controls.Add(this.pnlThresholdsChart);
            this.pnlBottom.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 315);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(1136, 271);
            this.pnlBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlBottom.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBottom.Style.GradientAngle = 90;
            this.pnlBottom.TabIndex = 7;
            // 
            // pnlPayoffSum
            // 
            this.pnlPayoffSum.CanvasColor = System.Drawing.Color.Empty;
            this.pnlPayoffSum.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlPayoffSum.Controls.Add(this.ctlChartPayoffSum);
            this.pnlPayoffSum.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlPayoffSum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPayoffSum.Location = new System.Drawing.Point(571, 0);
            this.pnlPayoffSum.Name = "pnlPayoffSum";
            this.pnlPayoffSum.Size = new System.Drawing.Size(565, 271);
            this.pnlPayoffSum.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPayoffSum.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPayoffSum.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlPayoffSum.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPayoffSum.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPayoffSum.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPayoffSum.Style.GradientAngle = 90;
            this.pnlPayoffSum.TabIndex = 5;
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Location = new System.Drawing.Point(565, 0);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(6, 271);
            this.expandableSplitter1.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter1.TabIndex = 4;
            this.expandableSplitter1.TabStop = false;
            // 
            // pnlThresholdsChart
            // 
            this.pnlThresholdsChart.CanvasColor = System.Drawing.Color.Empty;
            this.pnlThresholdsChart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlThresholdsChart.Controls.Add(this.ctlChartThreats);
            this.pnlThresholdsChart.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlThresholdsChart.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlThresholdsChart.Location = new System.Drawing.Point(0, 0);
            this.pnlThresholdsChart.Name = "pnlThresholdsChart";
            this.pnlThresholdsChart.Size = new System.Drawing.Size(565, 271);
            this.pnlThresholdsChart.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlThresholdsChart.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlThresholdsChart.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlThresholdsChart.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlThresholdsChart.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlThresholdsChart.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlThresholdsChart.Style.GradientAngle = 90;
            this.pnlThresholdsChart.TabIndex = 0;
            // 
            // distBetweenThresholdsAndDeltaChart
            // 
            this.distBetweenThresholdsAndDeltaChart.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.distBetweenThresholdsAndDeltaChart.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.distBetweenThresholdsAndDeltaChart.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.distBetweenThresholdsAndDeltaChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.distBetweenThresholdsAndDeltaChart.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.distBetweenThresholdsAndDeltaChart.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.distBetweenThresholdsAndDeltaChart.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.distBetweenThresholdsAndDeltaChart.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.distBetweenThresholdsAndDeltaChart.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.distBetweenThresholdsAndDeltaChart.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.distBetweenThresholdsAndDeltaChart.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.distBetweenThresholdsAndDeltaChart.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.distBetweenThresholdsAndDeltaChart.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.distBetweenThresholdsAndDeltaChart.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.distBetweenThresholdsAndDeltaChart.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.distBetweenThresholdsAndDeltaChart.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.distBetweenThresholdsAndDeltaChart.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.distBetweenThresholdsAndDeltaChart.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.distBetweenThresholdsAndDeltaChart.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.distBetweenThresholdsAndDeltaChart.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.distBetweenThresholdsAndDeltaChart.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.distBetweenThresholdsAndDeltaChart.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.distBetweenThresholdsAndDeltaChart.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.distBetweenThresholdsAndDeltaChart.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.distBetweenThresholdsAndDeltaChart.Location = new System.Drawing.Point(0, 309);
            this.distBetweenThresholdsAndDeltaChart.Name = "distBetweenThresholdsAndDeltaChart";
            this.distBetweenThresholdsAndDeltaChart.Size = new System.Drawing.Size(1136, 6);
            this.distBetweenThresholdsAndDeltaChart.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.distBetweenThresholdsAndDeltaChart.TabIndex = 6;
            this.distBetweenThresholdsAndDeltaChart.TabStop = false;
            // 
            // TableCenterPanel
            // 
            this.TableCenterPanel.CanvasColor = System.Drawing.Color.Empty;
            this.TableCenterPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.TableCenterPanel.Controls.Add(this.pnlTabs);
            this.TableCenterPanel.Controls.Add(this.ex_splitter);
            this.TableCenterPanel.Controls.Add(this.pnlDaiErPayoffChart);
            this.TableCenterPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.TableCenterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TableCenterPanel.Location = new System.Drawing.Point(0, 81);
            this.TableCenterPanel.Name = "TableCenterPanel";
            this.TableCenterPanel.Size = new System.Drawing.Size(1136, 228);
            this.TableCenterPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.TableCenterPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.TableCenterPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.TableCenterPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.TableCenterPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.TableCenterPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.TableCenterPanel.Style.GradientAngle = 90;
            this.TableCenterPanel.TabIndex = 2;
            // 
            // pnlTabs
            // 
            this.pnlTabs.CanvasColor = System.Drawing.Color.Empty;
            this.pnlTabs.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlTabs.Controls.Add(this.ctlTabHedgingGreekSheet);
            this.pnlTabs.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabs.Location = new System.Drawing.Point(571, 0);
            this.pnlTabs.Name = "pnlTabs";
            this.pnlTabs.Size = new System.Drawing.Size(565, 228);
            this.pnlTabs.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlTabs.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlTabs.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlTabs.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlTabs.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlTabs.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlTabs.Style.GradientAngle = 90;
            this.pnlTabs.TabIndex = 5;
            // 
            // ex_splitter
            // 
            this.ex_splitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.ex_splitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ex_splitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.ex_splitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.ex_splitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ex_splitter.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ex_splitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ex_splitter.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ex_splitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ex_splitter.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.ex_splitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.ex_splitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
            this.ex_splitter.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
            this.ex_splitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.ex_splitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.ex_splitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.ex_splitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ex_splitter.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ex_splitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.ex_splitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
            this.ex_splitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.ex_splitter.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.ex_splitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.ex_splitter.Location = new System.Drawing.Point(565, 0);
            this.ex_splitter.Name = "ex_splitter";
            this.ex_splitter.Size = new System.Drawing.Size(6, 228);
            this.ex_splitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.ex_splitter.TabIndex = 4;
            this.ex_splitter.TabStop = false;
            // 
            // pnlDaiErPayoffChart
            // 
            this.pnlDaiErPayoffChart.CanvasColor = System.Drawing.Color.Empty;
            this.pnlDaiErPayoffChart.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlDaiErPayoffChart.Controls.Add(this.ctlChartDaiErPayoff);
            this.pnlDaiErPayoffChart.DisabledBackColor = System.Drawing.Color.Empty;
            this.pnlDaiErPayoffChart.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDaiErPayoffChart.Location = new System.Drawing.Point(0, 0);
            this.pnlDaiErPayoffChart.Name = "pnlDaiErPayoffChart";
            this.pnlDaiErPayoffChart.Size = new System.Drawing.Size(565, 228);
            this.pnlDaiErPayoffChart.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDaiErPayoffChart.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDaiErPayoffChart.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlDaiErPayoffChart.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDaiErPayoffChart.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlDaiErPayoffChart.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlDaiErPayoffChart.Style.GradientAngle = 90;
            this.pnlDaiErPayoffChart.TabIndex = 0;
            // 
            // ctlSubviewCharts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCenter);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlSubviewCharts";
            this.Size = new System.Drawing.Size(1136, 586);
            ((System.ComponentModel.ISupportInitialize)(this.ctlTabHedgingGreekSheet)).EndInit();
            this.ctlTabHedgingGreekSheet.ResumeLayout(false);
            this.tabPanelGamma.ResumeLayout(false);
            this.pnlGammaChart.ResumeLayout(false);
            this.tabPanelPayoff.ResumeLayout(false);
            this.pnlPayoffChart.ResumeLayout(false);
            this.pnlCenter.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlPayoffSum.ResumeLayout(false);
            this.pnlThresholdsChart.ResumeLayout(false);
            this.TableCenterPanel.ResumeLayout(false);
            this.pnlTabs.ResumeLayout(false);
            this.pnlDaiErPayoffChart.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Its width is subtracted before INT_AutoSize halves the width of each row.
        /// </summary>
        private ExpandableSplitter ex_splitter;

        /// <summary>
        /// Top row; INT_AutoSize sets its height.
        /// </summary>
        private PanelEx TableCenterPanel;

        private PanelEx pnlDaiErPayoffChart;

        private PerformanceChartPanel ctlChartDaiErPayoff;

        private PanelEx pnlThresholdsChart;

        private SecurityChartView ctlChartThreats;

        /// <summary>
        /// Horizontal splitter between the rows; INT_AutoSize subtracts its height before splitting
        /// the height.
        /// </summary>
        private ExpandableSplitter distBetweenThresholdsAndDeltaChart;

        private PanelEx pnlPayoffSum;

        private PanelEx pnlGammaChart;

        /// <summary>
        /// Also the source of the ContractsLeg getter.
        /// </summary>
        private PositionChartPart ctlChartGamma;

        private ExpandableSplitter expandableSplitter1;

        private CtlStrategyPropertiesHorizontal ctlStrategyProperties;

        private TradeStatisticsPanel ctlChartPayoffSum;

        private SecurityChartControl ctlChartPayoff;

        private PanelEx pnlCenter;

        private PanelEx pnlBottom;

        private PanelEx pnlTabs;

        private PanelEx pnlPayoffChart;

        private SuperTabControl ctlTabHedgingGreekSheet;

        private SuperTabControlPanel tabPanelGamma;

        private SuperTabControlPanel tabPanelPayoff;

        /// <summary>
        /// Compared by reference in the redraw methods to pick which tab chart to refresh.
        /// </summary>
        private SuperTabItem tabGamma;

        private SuperTabItem tabPayoff;

        #region IDisposable members
        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
