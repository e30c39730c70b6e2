/*
 * Keeps a correlation chart's colour settings in step with a panel of nine colour pickers. The
 * constructor or the Portfolio setter stores the portfolio and calls SimulationChanged, which
 * looks up the view settings, obtains a CorrelationChartTemplate and copies its colours into the
 * pickers. SaveSettingsFromControls reverses that path, writing each picker's colour back onto the
 * template object. Both directions return without effect when the portfolio, the settings or the
 * template is null. The nested ChartControls type only groups references to a chart, its series
 * and related controls.
 */
using System.ComponentModel;

namespace PortfolioCharts
{
    internal sealed class CorrelationSettingsControl : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Shared by the load and save paths; while it is null both do nothing. Dispose clears it.
        /// </summary>
        protected galdaLio.Portfolio.PortfolioData CurrentPortfolio;

        private System.ComponentModel.IContainer components = null;
        private beeUI.beeTableLayoutPanel TableLayoutPanel2;
        private System.Windows.Forms.Label Correlation_Chart_Label2;
        private System.Windows.Forms.Label CtlExpositionByExpiryHistogramQ1_Label3;
        private System.Windows.Forms.Label CtlExpositionByExpiryHistogramQ2_Label;
        private System.Windows.Forms.Label CtlExpositionByExpiryHistogramQ3_Label;
        private System.Windows.Forms.Label CtlExpositionByExpiryHistogramQ4_Label;
        private System.Windows.Forms.Label CtlAnalysisSettings1_Label;
        private System.Windows.Forms.Label quadrantCommon1_Label;
        private System.Windows.Forms.Label quadrantCommon3_Label;
        private System.Windows.Forms.Label quadrantCommon2_Label;
        private System.Windows.Forms.Label quadrantCommon4_Label;
        private DevComponents.DotNetBar.PanelEx PanelEx1;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_BackgroundColor;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_ReferenceLineColor;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_ForegroundColor;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_GridColor;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_CorrelationColor;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_CorrelationColor2;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_NonCorrelatedColor;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_CorrelationSaturationColor;
        private DevComponents.DotNetBar.ColorPickerButton Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2;

        /// <summary>
        /// InitializeComponent must run first because SimulationChanged writes into pickers that it
        /// creates; the other order would dereference null fields.
        /// </summary>
        public CorrelationSettingsControl(galdaLio.Portfolio.PortfolioData mPort)
        {
            InitializeComponent();

            // We save the object reference
            this.CurrentPortfolio = mPort;

            SimulationChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                components = null;
            }

            // Cleared outside the disposing check, so the portfolio reference is dropped on both
            // the Dispose and finalizer paths.
            this.CurrentPortfolio = null;
            base.Dispose(disposing);
        }


        /// <summary>
        /// Hidden from designer serialization and the property grid, so the designer never writes a
        /// portfolio into InitializeComponent.
        /// </summary>
        [
        System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
        System.ComponentModel.Browsable(false)
        ]
        public galdaLio.Portfolio.PortfolioData Portfolio
        {
            get
            {
                return CurrentPortfolio;
            }
            set
            {
                // Every assignment reloads the pickers; assigning null leaves them showing their
                // previous colours, because SimulationChanged returns early.
                CurrentPortfolio = value; SimulationChanged();
            }
        }

        private void SimulationChanged()
        {
            if(this.CurrentPortfolio == null)
                return;

            // Get the view settings
            var mSettings = IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings(this.CurrentPortfolio, '\u0362', '\u033D');
            // Used only as a presence check: with no view settings the pickers keep their current
            // colours.
            if(mSettings == null)
                return;


            // Set the values
            var mValue = (beeCorrelation.CorrelationChartTemplate)StyleHelper.GetCorrelationChart(IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings(this.CurrentPortfolio, '\u0205', '\u025A'), 'p', '\u000F');
            if (mValue != null)
            {
                // Background, reference line and foreground are read through helper methods; the
                // other six colours map straight to template properties.
                this.Correlation_Chart_PropertiesGrid_BackgroundColor.SelectedColor = ChartPartControl4.GetBackgroundTopColor(mValue, '\u00BC', 245);
                this.Correlation_Chart_PropertiesGrid_ReferenceLineColor.SelectedColor = ComparisonHelper.GetChartColor(mValue, '\u0106', '\u0156');
                this.Correlation_Chart_PropertiesGrid_ForegroundColor.SelectedColor = PortfolioSettingsPanel3.CorrelationColorHelper(mValue, 315, '\u0168');
                this.Correlation_Chart_PropertiesGrid_GridColor.SelectedColor = mValue.GridColor;

                // Direct and inverse correlation colours form a pair, as do the two saturation
                // colours below.
                this.Correlation_Chart_PropertiesGrid_CorrelationColor.SelectedColor = mValue.DirectCorrelationColor;
                this.Correlation_Chart_PropertiesGrid_CorrelationColor2.SelectedColor = mValue.InverseCorrelationColor;

                this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor.SelectedColor = mValue.NonCorrelatedColor;
                this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor.SelectedColor = mValue.MaxDirectCorrelationColor;
                this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2.SelectedColor = mValue.MaxInverseCorrelationColor;
            }
        }

        /// <summary>
        /// Mirrors SimulationChanged with the same null guards; it changes the template object in
        /// place instead of replacing it.
        /// </summary>
        public void SaveSettingsFromControls()
        {
            if(this.CurrentPortfolio == null)
                return;

            // Get the view settings
            var mSettings = IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings(this.CurrentPortfolio, '\u02D3', '\u028C');
            if(mSettings == null)
                return;

            // Set the values
            var mValue = (beeCorrelation.CorrelationChartTemplate)StyleHelper.GetCorrelationChart(IxroLio.Portfolio.Resources.Controls.Simulation.GetViewSettings(this.CurrentPortfolio, '\u01D0', '\u018F'), '\u00B7', '\u03F8');
            if (mValue != null)
            {
                // Background and foreground both go through ApplyChartColors with different
                // selector arguments; swapping those arguments would swap which colour is set.
                ChartPartControl4.ApplyChartColors(mValue, this.Correlation_Chart_PropertiesGrid_BackgroundColor.SelectedColor, '\u037A', '\u0365');
                HedgeSettingsControl.SetChartColor(mValue, this.Correlation_Chart_PropertiesGrid_ReferenceLineColor.SelectedColor, 169, '\u00D7');
                ChartPartControl4.ApplyChartColors(mValue, this.Correlation_Chart_PropertiesGrid_ForegroundColor.SelectedColor, '\u01B6', '\u0196');
                // From here on, each picker maps one to one onto the template property that
                // SimulationChanged reads.
                mValue.GridColor = this.Correlation_Chart_PropertiesGrid_GridColor.SelectedColor;

                mValue.DirectCorrelationColor = this.Correlation_Chart_PropertiesGrid_CorrelationColor.SelectedColor;
                mValue.InverseCorrelationColor = this.Correlation_Chart_PropertiesGrid_CorrelationColor2.SelectedColor;
                mValue.NonCorrelatedColor = this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor.SelectedColor;
                mValue.MaxDirectCorrelationColor = this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor.SelectedColor;
                mValue.MaxInverseCorrelationColor = this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2.SelectedColor;
            }
        }

        /// <summary>
        /// Builds the layout. The title label sits at column 2, row 1, and rows 2 to 10 pair a
        /// label in column 1 with a picker in column 2. The table is placed in PanelEx1, which
        /// fills the control. Layout is suspended while children are added, and most sizes and
        /// texts come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorrelationSettingsControl));
            this.TableLayoutPanel2 = new beeUI.beeTableLayoutPanel();
            this.Correlation_Chart_Label2 = new System.Windows.Forms.Label();
            this.CtlExpositionByExpiryHistogramQ1_Label3 = new System.Windows.Forms.Label();
            this.CtlExpositionByExpiryHistogramQ2_Label = new System.Windows.Forms.Label();
            this.CtlExpositionByExpiryHistogramQ3_Label = new System.Windows.Forms.Label();
            this.CtlExpositionByExpiryHistogramQ4_Label = new System.Windows.Forms.Label();
            this.CtlAnalysisSettings1_Label = new System.Windows.Forms.Label();
            this.quadrantCommon1_Label = new System.Windows.Forms.Label();
            this.quadrantCommon3_Label = new System.Windows.Forms.Label();
            this.quadrantCommon2_Label = new System.Windows.Forms.Label();
            this.quadrantCommon4_Label = new System.Windows.Forms.Label();
            this.PanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.Correlation_Chart_PropertiesGrid_BackgroundColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.Correlation_Chart_PropertiesGrid_ReferenceLineColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.Correlation_Chart_PropertiesGrid_ForegroundColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.Correlation_Chart_PropertiesGrid_GridColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.Correlation_Chart_PropertiesGrid_CorrelationColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.Correlation_Chart_PropertiesGrid_CorrelationColor2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.TableLayoutPanel2.SuspendLayout();
            this.PanelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableLayoutPanel2
            // 
            this.TableLayoutPanel2.BackColor = ColorSettingsControl.GetNamedColor(21, '\u0018');
            resources.ApplyResources(this.TableLayoutPanel2, "TableLayoutPanel2");
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_Label2, 2, 1);
            this.TableLayoutPanel2.Controls.Add(this.CtlExpositionByExpiryHistogramQ1_Label3, 1, 2);
            this.TableLayoutPanel2.Controls.Add(this.CtlExpositionByExpiryHistogramQ2_Label, 1, 3);
            this.TableLayoutPanel2.Controls.Add(this.CtlExpositionByExpiryHistogramQ3_Label, 1, 4);
            this.TableLayoutPanel2.Controls.Add(this.CtlExpositionByExpiryHistogramQ4_Label, 1, 5);
            this.TableLayoutPanel2.Controls.Add(this.CtlAnalysisSettings1_Label, 1, 6);
            this.TableLayoutPanel2.Controls.Add(this.quadrantCommon1_Label, 1, 7);
            this.TableLayoutPanel2.Controls.Add(this.quadrantCommon3_Label, 1, 8);
            this.TableLayoutPanel2.Controls.Add(this.quadrantCommon2_Label, 1, 9);
            this.TableLayoutPanel2.Controls.Add(this.quadrantCommon4_Label, 1, 10);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_BackgroundColor, 2, 2);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_ReferenceLineColor, 2, 3);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_ForegroundColor, 2, 4);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_GridColor, 2, 5);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_CorrelationColor, 2, 6);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_CorrelationColor2, 2, 7);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor, 2, 8);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor, 2, 9);
            this.TableLayoutPanel2.Controls.Add(this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2, 2, 10);
            this.TableLayoutPanel2.Name = "TableLayoutPanel2";
            // 
            // Correlation_Chart_Label2
            // 
            resources.ApplyResources(this.Correlation_Chart_Label2, "Correlation_Chart_Label2");
            this.Correlation_Chart_Label2.Name = "Correlation_Chart_Label2";
            // 
            // CtlExpositionByExpiryHistogramQ1_Label3
            // 
            resources.ApplyResources(this.CtlExpositionByExpiryHistogramQ1_Label3, "CtlExpositionByExpiryHistogramQ1_Label3");
            this.CtlExpositionByExpiryHistogramQ1_Label3.Name = "CtlExpositionByExpiryHistogramQ1_Label3";
            // 
            // CtlExpositionByExpiryHistogramQ2_Label
            // 
            resources.ApplyResources(this.CtlExpositionByExpiryHistogramQ2_Label, "CtlExpositionByExpiryHistogramQ2_Label");
            this.CtlExpositionByExpiryHistogramQ2_Label.Name = "CtlExpositionByExpiryHistogramQ2_Label";
            // 
            // CtlExpositionByExpiryHistogramQ3_Label
            // 
            resources.ApplyResources(this.CtlExpositionByExpiryHistogramQ3_Label, "CtlExpositionByExpiryHistogramQ3_Label");
            this.CtlExpositionByExpiryHistogramQ3_Label.Name = "CtlExpositionByExpiryHistogramQ3_Label";
            // 
            // CtlExpositionByExpiryHistogramQ4_Label
            // 
            resources.ApplyResources(this.CtlExpositionByExpiryHistogramQ4_Label, "CtlExpositionByExpiryHistogramQ4_Label");
            this.CtlExpositionByExpiryHistogramQ4_Label.Name = "CtlExpositionByExpiryHistogramQ4_Label";
            // 
            // CtlAnalysisSettings1_Label
            // 
            resources.ApplyResources(this.CtlAnalysisSettings1_Label, "CtlAnalysisSettings1_Label");
            this.CtlAnalysisSettings1_Label.Name = "CtlAnalysisSettings1_Label";
            // 
            // quadrantCommon1_Label
            // 
            resources.ApplyResources(this.quadrantCommon1_Label, "quadrantCommon1_Label");
            this.quadrantCommon1_Label.Name = "quadrantCommon1_Label";
            // 
            // quadrantCommon3_Label
            // 
            resources.ApplyResources(this.quadrantCommon3_Label, "quadrantCommon3_Label");
            this.quadrantCommon3_Label.Name = "quadrantCommon3_Label";
            // 
            // quadrantCommon2_Label
            // 
            resources.ApplyResources(this.quadrantCommon2_Label, "quadrantCommon2_Label");
            this.quadrantCommon2_Label.Name = "quadrantCommon2_Label";
            // 
            // quadrantCommon4_Label
            // 
            resources.ApplyResources(this.quadrantCommon4_Label, "quadrantCommon4_Label");
            this.quadrantCommon4_Label.Name = "quadrantCommon4_Label";
            // 
            // PanelEx1
            // 
            this.PanelEx1.CanvasColor = System.Drawing.Color.Empty;
            this.PanelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.PanelEx1.Controls.Add(this.TableLayoutPanel2);
            this.PanelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.PanelEx1, "PanelEx1");
            this.PanelEx1.Name = "PanelEx1";
            this.PanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.PanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.PanelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.PanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.PanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.PanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.PanelEx1.Style.GradientAngle = 90;
            // 
            // Correlation_Chart_PropertiesGrid_BackgroundColor
            // 
            this.Correlation_Chart_PropertiesGrid_BackgroundColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_BackgroundColor, "Correlation_Chart_PropertiesGrid_BackgroundColor");
            this.Correlation_Chart_PropertiesGrid_BackgroundColor.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_BackgroundColor.Image");
            this.Correlation_Chart_PropertiesGrid_BackgroundColor.Name = "Correlation_Chart_PropertiesGrid_BackgroundColor";
            this.Correlation_Chart_PropertiesGrid_BackgroundColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_BackgroundColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Correlation_Chart_PropertiesGrid_ReferenceLineColor
            // 
            this.Correlation_Chart_PropertiesGrid_ReferenceLineColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_ReferenceLineColor, "Correlation_Chart_PropertiesGrid_ReferenceLineColor");
            this.Correlation_Chart_PropertiesGrid_ReferenceLineColor.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_ReferenceLineColor.Image");
            this.Correlation_Chart_PropertiesGrid_ReferenceLineColor.Name = "Correlation_Chart_PropertiesGrid_ReferenceLineColor";
            this.Correlation_Chart_PropertiesGrid_ReferenceLineColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_ReferenceLineColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Correlation_Chart_PropertiesGrid_ForegroundColor
            // 
            this.Correlation_Chart_PropertiesGrid_ForegroundColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_ForegroundColor, "Correlation_Chart_PropertiesGrid_ForegroundColor");
            this.Correlation_Chart_PropertiesGrid_ForegroundColor.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_ForegroundColor.Image");
            this.Correlation_Chart_PropertiesGrid_ForegroundColor.Name = "Correlation_Chart_PropertiesGrid_ForegroundColor";
            this.Correlation_Chart_PropertiesGrid_ForegroundColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_ForegroundColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Correlation_Chart_PropertiesGrid_GridColor
            // 
            this.Correlation_Chart_PropertiesGrid_GridColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_GridColor, "Correlation_Chart_PropertiesGrid_GridColor");
            this.Correlation_Chart_PropertiesGrid_GridColor.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_GridColor.Image");
            this.Correlation_Chart_PropertiesGrid_GridColor.Name = "Correlation_Chart_PropertiesGrid_GridColor";
            this.Correlation_Chart_PropertiesGrid_GridColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_GridColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Correlation_Chart_PropertiesGrid_CorrelationColor
            // 
            this.Correlation_Chart_PropertiesGrid_CorrelationColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_CorrelationColor, "Correlation_Chart_PropertiesGrid_CorrelationColor");
            this.Correlation_Chart_PropertiesGrid_CorrelationColor.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_CorrelationColor.Image");
            this.Correlation_Chart_PropertiesGrid_CorrelationColor.Name = "Correlation_Chart_PropertiesGrid_CorrelationColor";
            this.Correlation_Chart_PropertiesGrid_CorrelationColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_CorrelationColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Correlation_Chart_PropertiesGrid_CorrelationColor2
            // 
            this.Correlation_Chart_PropertiesGrid_CorrelationColor2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_CorrelationColor2, "Correlation_Chart_PropertiesGrid_CorrelationColor2");
            this.Correlation_Chart_PropertiesGrid_CorrelationColor2.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_CorrelationColor2.Image");
            this.Correlation_Chart_PropertiesGrid_CorrelationColor2.Name = "Correlation_Chart_PropertiesGrid_CorrelationColor2";
            this.Correlation_Chart_PropertiesGrid_CorrelationColor2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_CorrelationColor2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Correlation_Chart_PropertiesGrid_NonCorrelatedColor
            // 
            this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor, "Correlation_Chart_PropertiesGrid_NonCorrelatedColor");
            this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_NonCorrelatedColor.Image");
            this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor.Name = "Correlation_Chart_PropertiesGrid_NonCorrelatedColor";
            this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_NonCorrelatedColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Correlation_Chart_PropertiesGrid_CorrelationSaturationColor
            // 
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor, "Correlation_Chart_PropertiesGrid_CorrelationSaturationColor");
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_CorrelationSaturationColor.Image");
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor.Name = "Correlation_Chart_PropertiesGrid_CorrelationSaturationColor";
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2
            // 
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2, "Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2");
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2.Image = (System.Drawing.Image)resources.GetObject("Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2.Image");
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2.Name = "Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2";
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.Correlation_Chart_PropertiesGrid_CorrelationSaturationColor2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CorrelationSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PanelEx1);
            this.Name = "ctlSimulationSummary";
            this.TableLayoutPanel2.ResumeLayout(false);
            this.TableLayoutPanel2.PerformLayout();
            this.PanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds references only and has no behaviour; whoever fills it owns the chart and its
        /// series.
        /// </summary>
        internal sealed class ChartControls
        {
            internal galdaLio.Portfolio.PortfolioData Portfolio;
            internal System.Windows.Forms.DataVisualization.Charting.Series FirstSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series SecondSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series ThirdSeries;
            /// <summary>
            /// Keys and values are both chart series, so one series can be looked up from another.
            /// </summary>
            internal System.Collections.Generic.Dictionary<System.Windows.Forms.DataVisualization.Charting.Series, System.Windows.Forms.DataVisualization.Charting.Series> SeriesMap;
            /// <summary>
            /// The series name list is wrapped in ThreadSafeObject, unlike the other fields.
            /// </summary>
            internal calneVo.ThreadSafeObject<System.Collections.Generic.List<string>> SeriesNames;
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.DataVisualization.Charting.Chart Chart;
            internal System.Windows.Forms.ToolTip ToolTip;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider RangeSlider;
        }
    }
}
