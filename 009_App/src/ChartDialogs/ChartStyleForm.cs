/*
 * Builds a settings panel for the TPO price style, placing three editors for the same symbol
 * selection on the pages of a tab control. Setting StyleParameters keeps a TPOParameters object
 * and hands it to all three editors. Reading StyleParameters asks each editor to collect its
 * values, then returns that same stored object. The object stays null, and reading gives null,
 * until a TPOParameters has been assigned.
 */
using calneVo;
using DevComponents.DotNetBar;
using StockChartDX;
using System.Windows.Forms;

namespace ChartDialogs
{
    /// <summary>
    /// Price style settings in display view
    /// </summary>
    internal sealed class ChartStyleForm : PriceStylePanel
    {
        #region Properties

        /// <summary>
        /// Chart time price opportunity
        /// </summary>
        private TPOParameters tpoParameters;
        /// <summary>
        /// Editor shown on the first tab page (SuperTabPanel).
        /// </summary>
        private readonly TpoSettingsForm profileSettings;
        /// <summary>
        /// Editor shown on the tab page whose panel is tabItemObjectSettings.
        /// </summary>
        private readonly TpoPriceStyleSettings objectSettings;
        /// <summary>
        /// Editor shown on the tab page whose panel is tabItemDataFeedSettings.
        /// </summary>
        private readonly TpoReferenceLineEditor referenceLineSettings;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Constructor & destructor

        /// <summary>
        /// Initialize a new instance of the TPO price style view
        /// </summary>
        public ChartStyleForm(DataFeed.SymbolSelection a) : base(a)
        {
            InitializeComponent();
            // The style is fixed to psTPO after the designer setup, so this panel always reports
            // the TPO style whatever the base class set before.
            base.PriceStyle = PriceStyleEnum.psTPO;

            // All three editors get the same symbol selection and fill their whole tab page.
            var chartProfileSettings = new TpoSettingsForm(a)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            profileSettings = chartProfileSettings;

            var chartObjectSettings = new TpoPriceStyleSettings(a)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            objectSettings = chartObjectSettings;

            var chartDataFeedSettings = new TpoReferenceLineEditor(a)
            {
                Dock = System.Windows.Forms.DockStyle.Fill,
            };
            referenceLineSettings = chartDataFeedSettings;

            // Each editor goes into a different tab panel, so the tabs show profile, object and
            // reference-line settings in that order.
            SuperTabPanel.Controls.Add(profileSettings);
            tabItemObjectSettings.Controls.Add(objectSettings);
            tabItemDataFeedSettings.Controls.Add(referenceLineSettings);

            // The tab strip background follows the current Metro canvas colour, so it blends with
            // the active theme.
            tabControl1.TabStripColor.Background.Colors = new[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
            // The control-box colour is chosen by luminance: a canvas with luminance 200 gets
            // black, one with 100 gets white, and exactly 127 gets white.
            tabControl1.TabStripColor.ControlBoxDefault.Image = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? System.Drawing.Color.Black : System.Drawing.Color.White;
            tabControl1.SelectedTabIndex = 0;
        }
        #endregion

        #region Destructor

        /// <summary>
        /// Clean up any resource being used
        /// </summary>
        /// <param name="disposing">Indicate resource need to dispose.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Get style parameters defined in settings
        /// </summary>
        public override PriceStyleParameters StyleParameters
        {
            get
            {
                // Each read rebuilds the values from the editors rather than returning a cached
                // copy.
                return BuildTpoParameters();
            }
            set
            {
                // A value that is not TPOParameters, or null, leaves the stored object unchanged.
                var parameters = value as TPOParameters;
                if (parameters != null)
                {
                    tpoParameters = parameters;
                }
                // Called even when the cast failed; ApplyStyleParameters then returns at once, so
                // the editors also keep their old values.
                ApplyStyleParameters(parameters);
            }
        }

        /// <summary>
        /// Retrieve parameters to view
        /// </summary>
        /// <param name="a">Parameters</param>
        public override void ApplyStyleParameters(PriceStyleParameters a)
        {
            var parameters = a as TPOParameters;
            if (parameters == null)
            {
                return;
            }

            // The same object is passed to every editor.
            profileSettings.StyleParameters = parameters;
            objectSettings.StyleParameters = parameters;
            referenceLineSettings.StyleParameters = parameters;
        }

        /// <summary>
        /// Get style parameters defined in settings
        /// </summary>
        private TPOParameters BuildTpoParameters()
        {

            // With nothing assigned yet there is no object to fill, so null is returned.
            if (tpoParameters == null)
            {
                return null;
            }

            // The return values of these three calls are not used; the result is the instance the
            // setter stored, so any changes the editors make to it are what callers see.
            profileSettings.ReadParameters();
            objectSettings.BuildPriceStyleParameters();
            referenceLineSettings.GetTpoParameters();

            return tpoParameters;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartStyleForm));
            panelEx1 = new DevComponents.DotNetBar.PanelEx();
            tabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            SuperTabPanel = new DevComponents.DotNetBar.SuperTabControlPanel();
            tabItemPriceStyleSettings = new DevComponents.DotNetBar.SuperTabItem();
            tabItemDataFeedSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            SuperTabItem = new DevComponents.DotNetBar.SuperTabItem();
            tabItemObjectSettings = new DevComponents.DotNetBar.SuperTabControlPanel();
            tabControlExchangaRateContractPanel = new DevComponents.DotNetBar.SuperTabItem();
            panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabControl1).BeginInit();
            tabControl1.SuspendLayout();
            base.SuspendLayout();
            // panelEx1
            this.panelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(tabControl1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // tabControl1
            this.tabControl1.ControlBox.CloseBox.Name = "";
            this.tabControl1.ControlBox.MenuBox.Name = "";
            this.tabControl1.ControlBox.Name = "";
            this.tabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
    this.tabControl1.ControlBox.MenuBox,
    this.tabControl1.ControlBox.CloseBox});
            this.tabControl1.Controls.Add(SuperTabPanel);
            this.tabControl1.Controls.Add(tabItemDataFeedSettings);
            this.tabControl1.Controls.Add(tabItemObjectSettings);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.ReorderTabsEnabled = true;
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
    this.tabItemPriceStyleSettings,
    this.tabControlExchangaRateContractPanel,
    this.SuperTabItem});
            this.tabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.VisualStudio2008Dock;
            // superTabControlPanel1
            resources.ApplyResources(this.SuperTabPanel, "superTabControlPanel1");
            this.SuperTabPanel.Name = "superTabControlPanel1";
            this.SuperTabPanel.TabItem = this.tabItemPriceStyleSettings;
            this.tabItemPriceStyleSettings.AttachedControl = this.SuperTabPanel;
            this.tabItemPriceStyleSettings.GlobalItem = false;
            this.tabItemPriceStyleSettings.Name = "tabItemPriceStyleSettings";
            this.tabItemPriceStyleSettings.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.YellowOrangeMist;
            resources.ApplyResources(this.tabItemPriceStyleSettings, "tabItemPriceStyleSettings");
            // tabItemDataFeedSettings
            resources.ApplyResources(this.tabItemDataFeedSettings, "tabItemDataFeedSettings");
            this.tabItemDataFeedSettings.Name = "tabItemDataFeedSettings";
            this.tabItemDataFeedSettings.TabItem = this.SuperTabItem;
            // tabControlExchangaRateFactorPanel
            this.SuperTabItem.AttachedControl = this.tabItemDataFeedSettings;
            this.SuperTabItem.GlobalItem = false;
            this.SuperTabItem.Name = "tabControlExchangaRateFactorPanel";
            this.SuperTabItem.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.YellowOrangeMist;
            resources.ApplyResources(this.SuperTabItem, "tabControlExchangaRateFactorPanel");
            // tabItemObjectSettings
            resources.ApplyResources(this.tabItemObjectSettings, "tabItemObjectSettings");
            this.tabItemObjectSettings.Name = "tabItemObjectSettings";
            this.tabItemObjectSettings.TabItem = this.tabControlExchangaRateContractPanel;
            // tabControlExchangaRateContractPanel
            this.tabControlExchangaRateContractPanel.AttachedControl = this.tabItemObjectSettings;
            this.tabControlExchangaRateContractPanel.GlobalItem = false;
            this.tabControlExchangaRateContractPanel.Name = "tabControlExchangaRateContractPanel";
            this.tabControlExchangaRateContractPanel.PredefinedColor = DevComponents.DotNetBar.eTabItemColor.YellowOrangeNeon;
            resources.ApplyResources(this.tabControlExchangaRateContractPanel, "tabControlExchangaRateContractPanel");
            // CtlPriceStyleTPOView
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.panelEx1);
            base.Name = "CtlPriceStyleTPOView";
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabControl1).EndInit();
            this.tabControl1.ResumeLayout(false);
            base.ResumeLayout(false);

        }

        /// <summary>
        /// The panel and item names are crossed: tabItem… fields are panels and …Panel fields are
        /// tab items.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabControl tabControl1;
        private DevComponents.DotNetBar.SuperTabItem tabItemPriceStyleSettings;
        private DevComponents.DotNetBar.SuperTabItem tabControlExchangaRateContractPanel;
        private DevComponents.DotNetBar.SuperTabControlPanel tabItemObjectSettings;
        private DevComponents.DotNetBar.SuperTabControlPanel tabItemDataFeedSettings;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        #endregion

        /// <summary>
        /// Holds references to a group of labels, checkboxes, combo items and an integer input; its
        /// constructor assigns none of them.
        /// </summary>
        internal sealed class ControlSet
        {
            internal beeUI.beeTableLayoutPanel layoutPanel;
            internal System.Windows.Forms.Label nameLabel;
            internal System.Windows.Forms.Label descriptionLabel;
            internal System.Windows.Forms.Label unitLabel;
            internal System.Windows.Forms.Label hintLabel;
            internal DevComponents.Editors.ComboItem firstComboItem;
            internal DevComponents.Editors.ComboItem secondComboItem;
            internal DevComponents.DotNetBar.Controls.CheckBoxX enabledCheckBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX showCheckBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX autoCheckBox;
            internal DevComponents.DotNetBar.Controls.CheckBoxX defaultCheckBox;
            internal DevComponents.Editors.IntegerInput periodInput;

            internal ControlSet()
            {
            }
        }
    }
}
