using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using galdaLio.Portfolio;
using calneVo;
using galdaLio.Strategies;
using IxroLio.Portfolio.Forms;

namespace PortfolioCharts
{
    sealed partial class PortfolioPanel2 : UserControl
    {
        static readonly List<FrmPortfolioSettings> openSettingWindows = new List<FrmPortfolioSettings>();

        double quoterIvSurfaceDelta;
        bool uiUpdateEnable;
        internal enum DisplayMode
        {
            CHNAGE_DELTA,
            CHNAGE_IV,
        }
        DisplayMode lastquoterInputsEdit;

        PortfolioData openPortfolioData;

        System.ComponentModel.IContainer components = null;
        PanelEx mainPanel;
        beeTableLayoutPanel tableLayoutPanel;
        Label spotShockLabel;
        Label netAssetsLabel;
        Label ivSurfaceLabel;
        Label netAssetsValueLabel;
        Label portfolioNameLabel;
        beeSuperGrid superGrid;
        beeDoubleInput quoterIvSurfaceDoubleInput;
        beeDoubleInput quoterSpotShockDoubleInput;
        StyleManagerAmbient styleManagerAmbient;
        System.Windows.Forms.Timer refreshTimer;

        public double GetMarginBaseline() => quoterIvSurfaceDelta;

        public void SetPortfolioData(PortfolioData m) => ApplyPortfolioData(m);

        public PortfolioPanel2()
        {
            quoterIvSurfaceDelta = double.NaN;
            uiUpdateEnable = true;

            InitializeComponent();
            InitializeColumns();
            superGrid.AutoSizeColumns(Font);

            superGrid.PrimaryGrid.EnableFiltering = false;
            superGrid.PrimaryGrid.AllowEdit = true;
            superGrid.PrimaryGrid.ReadOnly = false;
            superGrid.PrimaryGrid.MultiSelect = false;
            superGrid.AllowDrop = false;
            superGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Auto;
            superGrid.PrimaryGrid.GroupByRow.Visible = false;

            superGrid.PrimaryGrid.NoRowsText = "";

            superGrid.BeginEdit += SuperGrid_BeginEdit;
            superGrid.EndEdit += PortfolioGrid_EndEdit;

            quoterSpotShockDoubleInput.ValueChanged += QuoterSpotShockDoubleInput_ValueChanged;
            quoterIvSurfaceDoubleInput.ValueChanged += QuoterIvSurfaceDpDoubleInput_ValueChanged;
            refreshTimer.Tick += RefreshTimer_Tick;

            portfolioNameLabel.ForeColor = StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ? Color.Navy : Color.FromArgb(255, 255, 192);
        }

        void InitializeColumns()
        {
            var columnTags = new List<GenericColumnTag>();
            columnTags.Add(new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, AutoSize = false, columnID = StrategyContext.Properties.Name, HeaderText = "Strategy", ReadOnly = true });
            columnTags.Add(new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = false, columnID = StrategyContext.Properties.MarginBaseline_AssetCurrency, HeaderText = "Margin", ReadOnly = true });
            columnTags.Add(new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = false, columnID = StrategyContext.Properties.MarginAdjusted_AssetCurrency, HeaderText = "Margin amount", ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl) });
            columnTags.Add(new GenericColumnTag() { Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, AutoSize = false, columnID = StrategyContext.Properties.MarginAdjustmentPercent, HeaderText = "Margin %", ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl) });

            superGrid.PrimaryGrid.Columns.Clear();

            int index = 0;
            foreach (var columnTag in columnTags)
            {
                var column = HedgeSettingsPanel2.GetColumn(columnTag, 198, 166) as GridColumn;
                column.DisplayIndex = index++;
                superGrid.PrimaryGrid.Columns.Add(column);
            }
        }

        void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioPanel2));
            mainPanel = new PanelEx();
            tableLayoutPanel = new beeTableLayoutPanel();
            spotShockLabel = new Label();
            netAssetsLabel = new Label();
            ivSurfaceLabel = new Label();
            netAssetsValueLabel = new Label();
            portfolioNameLabel = new Label();
            superGrid = new beeSuperGrid();
            quoterIvSurfaceDoubleInput = new beeDoubleInput();
            quoterSpotShockDoubleInput = new beeDoubleInput();
            styleManagerAmbient = new StyleManagerAmbient(components);
            refreshTimer = new System.Windows.Forms.Timer(components);
            mainPanel.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)quoterIvSurfaceDoubleInput).BeginInit();
            ((ISupportInitialize)quoterSpotShockDoubleInput).BeginInit();
            SuspendLayout();
            // 
            // mainPanel
            // 
            mainPanel.CanvasColor = Color.Empty;
            mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(tableLayoutPanel);
            mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(mainPanel, "mainPanel");
            mainPanel.Name = "mainPanel";
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.BackColor = Color.Transparent;
            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(spotShockLabel, 1, 1);
            tableLayoutPanel.Controls.Add(netAssetsLabel, 1, 2);
            tableLayoutPanel.Controls.Add(ivSurfaceLabel, 1, 3);
            tableLayoutPanel.Controls.Add(netAssetsValueLabel, 2, 2);
            tableLayoutPanel.Controls.Add(portfolioNameLabel, 1, 6);
            tableLayoutPanel.Controls.Add(superGrid, 1, 5);
            tableLayoutPanel.Controls.Add(quoterIvSurfaceDoubleInput, 2, 3);
            tableLayoutPanel.Controls.Add(quoterSpotShockDoubleInput, 2, 1);
            tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // spotShockLabel
            // 
            resources.ApplyResources(spotShockLabel, "spotShockLabel");
            spotShockLabel.Name = "spotShockLabel";
            // 
            // netAssetsLabel
            // 
            resources.ApplyResources(netAssetsLabel, "netAssetsLabel");
            netAssetsLabel.Name = "netAssetsLabel";
            // 
            // ivSurfaceLabel
            // 
            resources.ApplyResources(ivSurfaceLabel, "ivSurfaceLabel");
            ivSurfaceLabel.Name = "ivSurfaceLabel";
            // 
            // netAssetsValueLabel
            // 
            resources.ApplyResources(netAssetsValueLabel, "netAssetsValueLabel");
            tableLayoutPanel.SetColumnSpan(netAssetsValueLabel, 2);
            netAssetsValueLabel.Name = "netAssetsValueLabel";
            // 
            // portfolioNameLabel
            // 
            resources.ApplyResources(portfolioNameLabel, "portfolioNameLabel");
            tableLayoutPanel.SetColumnSpan(portfolioNameLabel, 3);
            styleManagerAmbient.SetEnableAmbientSettings(portfolioNameLabel, eAmbientSettings.All | eAmbientSettings.ChildControls);
            portfolioNameLabel.Name = "portfolioNameLabel";
            // 
            // superGrid
            // 
            tableLayoutPanel.SetColumnSpan(superGrid, 3);
            resources.ApplyResources(superGrid, "superGrid");
            superGrid.ExpandButtonType = ExpandButtonType.None;
            superGrid.LicenseKey = "<license-key>";
            superGrid.Name = "superGrid";
            superGrid.PrimaryGrid.AllowEdit = false;
            superGrid.PrimaryGrid.AllowRowHeaderResize = true;
            superGrid.PrimaryGrid.AllowRowResize = true;
            superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
            superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
            superGrid.PrimaryGrid.DefaultRowHeight = 24;
            superGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
            superGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
            superGrid.PrimaryGrid.GroupByRow.Text = "Group by";
            superGrid.PrimaryGrid.MultiSelect = false;
            superGrid.PrimaryGrid.ReadOnly = true;
            superGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            superGrid.PrimaryGrid.RowHeaderWidth = 40;
            superGrid.PrimaryGrid.ShowCheckBox = false;
            superGrid.PrimaryGrid.ShowDropShadow = false;
            superGrid.PrimaryGrid.ShowRowGridIndex = true;
            superGrid.PrimaryGrid.ShowTreeButton = false;
            superGrid.PrimaryGrid.VirtualRowHeight = 24;
            // 
            // quoterIvSurfaceDoubleInput
            // 
            quoterIvSurfaceDoubleInput.AutoSetDisplayFormat = false;
            quoterIvSurfaceDoubleInput.AutoSetIncrement = false;
            quoterIvSurfaceDoubleInput.BackgroundStyle.Class = "DateTimeInputBackground";
            quoterIvSurfaceDoubleInput.BackgroundStyle.CornerType = eCornerType.Square;
            quoterIvSurfaceDoubleInput.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel.SetColumnSpan(quoterIvSurfaceDoubleInput, 2);
            quoterIvSurfaceDoubleInput.DisplayFormat = "N2";
            resources.ApplyResources(quoterIvSurfaceDoubleInput, "quoterIvSurfaceDoubleInput");
            quoterIvSurfaceDoubleInput.Increment = 1D;
            quoterIvSurfaceDoubleInput.Name = "quoterIvSurfaceDoubleInput";
            quoterIvSurfaceDoubleInput.ShowUpDown = true;
            quoterIvSurfaceDoubleInput.ValueChangedTrigger = eTriggerType.ValueCommit;
            // 
            // quoterSpotShockDoubleInput
            // 
            quoterSpotShockDoubleInput.AutoSetDisplayFormat = false;
            quoterSpotShockDoubleInput.AutoSetIncrement = false;
            quoterSpotShockDoubleInput.BackgroundStyle.Class = "DateTimeInputBackground";
            quoterSpotShockDoubleInput.BackgroundStyle.CornerType = eCornerType.Square;
            quoterSpotShockDoubleInput.ButtonFreeText.Shortcut = eShortcut.F2;
            tableLayoutPanel.SetColumnSpan(quoterSpotShockDoubleInput, 2);
            quoterSpotShockDoubleInput.DisplayFormat = "N2";
            resources.ApplyResources(quoterSpotShockDoubleInput, "quoterSpotShockDoubleInput");
            quoterSpotShockDoubleInput.Increment = 1D;
            quoterSpotShockDoubleInput.Name = "quoterSpotShockDoubleInput";
            quoterSpotShockDoubleInput.ShowUpDown = true;
            quoterSpotShockDoubleInput.ValueChangedTrigger = eTriggerType.ValueCommit;
            // 
            // refreshTimer
            // 
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 1000;
            // 
            // PortfolioPanel2
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            DoubleBuffered = true;
            Name = "PortfolioPanel2";
            mainPanel.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)quoterIvSurfaceDoubleInput).EndInit();
            ((ISupportInitialize)quoterSpotShockDoubleInput).EndInit();
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                components = null;
            }
            openPortfolioData = null;
            base.Dispose(disposing);
        }
    }
}
