/*
 * A user control that shows one portfolio in a two-tab strip: one tab hosts a
 * HistogramSettingsView and the other a PortfolioSettingsPanel, both built on the PortfolioData
 * passed to the constructor. InitializeComponent must run first, because it creates the tab panels
 * the views are added to. RefreshContents writes the edits from both views back into the
 * portfolio. Dispose releases the views and drops the portfolio reference.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioPanel3 : UserControl
    {
        #region Members

        protected HistogramSettingsView SummaryView;

        protected PortfolioSettingsPanel ChartView;
        /// <summary>
        /// Both child views share this instance; after Dispose it is null, so CurrentPortfolio then
        /// returns null.
        /// </summary>
        protected galdaLio.Portfolio.PortfolioData Portfolio;

        private System.ComponentModel.IContainer components = null;
        private SuperTabControl superTabControl;
        private SuperTabControlPanel superTabControlPanelView;
        private SuperTabItem superTabItemView;
        private SuperTabControlPanel superTabControlPanelProperties;
        private SuperTabItem superTabItemProperties;
        private PanelEx panelEx;

        #endregion

        #region Properties

        /// <summary>
        /// Gets reference to the data of the portfolio managed by this user control
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public galdaLio.Portfolio.PortfolioData CurrentPortfolio
        {
            get { return Portfolio; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the panel for the given portfolio.
        /// </summary>
        /// <param name="p">The portfolio data.</param>
        public PortfolioPanel3(galdaLio.Portfolio.PortfolioData p) : base()
        {
            // Must come before the views are created, since the tab panels they are added to are
            // built here.
            InitializeComponent();
            Portfolio = p;

            // Initialize controls
            SummaryView = new HistogramSettingsView(Portfolio);
            SummaryView.Dock = DockStyle.Fill;
            this.superTabControlPanelView.Controls.Add(SummaryView);
            ChartView = new PortfolioSettingsPanel(Portfolio);
            ChartView.Dock = DockStyle.Fill;
            this.superTabControlPanelProperties.Controls.Add(ChartView);

            // The tab strip background is a single color, the style manager's canvas color.
            superTabControl.TabStripColor.Background.Colors = new System.Drawing.Color[]
                { DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // Picks the control-box glyph color for contrast: a canvas luminance above 127 (say
            // 200, a light canvas) gives black, and 127 or below gives white.
            superTabControl.TabStripColor.ControlBoxDefault.Image =
                calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
            // Opens on the first tab, the histogram view, after the views are added.
            this.superTabControl.SelectedTabIndex = 0;
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The views are nulled after disposal, so a later RefreshContents skips them
                // instead of touching disposed controls.
                if (this.SummaryView != null)
                {
                    this.SummaryView.Dispose();
                    this.SummaryView = null;
                }

                if (this.ChartView != null)
                {
                    this.ChartView.Dispose();
                    this.ChartView = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                this.Portfolio = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Saves the values edited in the inner controls to the portfolio.
        /// </summary>
        public void RefreshContents()
        {
            // Each view is checked separately, so a call after Dispose does nothing and does not
            // throw.
            if (this.SummaryView != null)
                this.SummaryView.SaveSettingsToPortfolio();
            if (this.ChartView != null)
                this.ChartView.ApplyControlsToSettings();
        }

        #endregion

        #region Component layout

        /// <summary>
        /// Layout stays suspended while the controls are built; sizes, texts and placement come
        /// from the resource file via ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioPanel3));
            this.superTabControl = new SuperTabControl();
            this.superTabControlPanelView = new SuperTabControlPanel();
            this.superTabItemView = new SuperTabItem();
            this.superTabControlPanelProperties = new SuperTabControlPanel();
            this.superTabItemProperties = new SuperTabItem();
            this.panelEx = new PanelEx();
            ((ISupportInitialize)this.superTabControl).BeginInit();
            this.superTabControl.SuspendLayout();
            this.panelEx.SuspendLayout();
            this.SuspendLayout();

            // superTabControl
            this.superTabControl.ControlBox.CloseBox.Name = "";
            this.superTabControl.ControlBox.MenuBox.Name = "";
            this.superTabControl.ControlBox.Name = "";
            this.superTabControl.ControlBox.SubItems.AddRange(new BaseItem[] {
                this.superTabControl.ControlBox.MenuBox,
                this.superTabControl.ControlBox.CloseBox});
            this.superTabControl.Controls.Add(this.superTabControlPanelView);
            this.superTabControl.Controls.Add(this.superTabControlPanelProperties);
            resources.ApplyResources(this.superTabControl, "superTabControl");
            this.superTabControl.Name = "superTabControl";
            this.superTabControl.ReorderTabsEnabled = true;
            this.superTabControl.SelectedTabIndex = 0;
            this.superTabControl.Tabs.AddRange(new BaseItem[] {
                this.superTabItemView,
                this.superTabItemProperties});
            this.superTabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;

            // superTabControlPanelView
            resources.ApplyResources(this.superTabControlPanelView, "superTabControlPanelView");
            this.superTabControlPanelView.Name = "superTabControlPanelView";
            this.superTabControlPanelView.TabItem = this.superTabItemView;

            // superTabItemView
            this.superTabItemView.AttachedControl = this.superTabControlPanelView;
            this.superTabItemView.GlobalItem = false;
            this.superTabItemView.Name = "superTabItemView";
            this.superTabItemView.PredefinedColor = eTabItemColor.BlueWithBackground;
            resources.ApplyResources(this.superTabItemView, "superTabItemView");

            // superTabControlPanelProperties
            resources.ApplyResources(this.superTabControlPanelProperties, "superTabControlPanelProperties");
            this.superTabControlPanelProperties.Name = "superTabControlPanelProperties";
            this.superTabControlPanelProperties.TabItem = this.superTabItemProperties;

            // superTabItemProperties
            this.superTabItemProperties.AttachedControl = this.superTabControlPanelProperties;
            this.superTabItemProperties.GlobalItem = false;
            this.superTabItemProperties.Name = "superTabItemProperties";
            this.superTabItemProperties.PredefinedColor = eTabItemColor.YellowWithBackground;
            resources.ApplyResources(this.superTabItemProperties, "superTabItemProperties");

            // panelEx
            this.panelEx.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.superTabControl);
            this.panelEx.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx, "panelEx");
            this.panelEx.Name = "panelEx";
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panelEx.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            this.panelEx.Style.Border = eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;

            // PortfolioPanel3
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelEx);
            this.Name = "PortfolioPanel3";
            ((ISupportInitialize)this.superTabControl).EndInit();
            this.superTabControl.ResumeLayout(false);
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
