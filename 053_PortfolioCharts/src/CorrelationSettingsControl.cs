/*
 * Lets the user edit the nine colors of a portfolio's correlation chart template. The constructor
 * builds the controls, stores the portfolio and calls InitUI, which copies each template color
 * into its picker. SaveColorSettings copies the pickers back in the same pairing. Five pickers are
 * fields here; the other four, with most labels and the outer panel, live in the mybinds holder.
 * Assigning Portfolio reloads the pickers.
 */
namespace PortfolioCharts
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using galdaLio;
    using galdaLio.Portfolio;
    using beeSettings;
    using DevComponents.DotNetBar;

    using beeCorrelation;
    using DevComponents.DotNetBar.SuperGrid;
    using beeUI;
    using IxroLio.UI;
    using renlaVel;

    internal sealed partial class CorrelationSettingsControl : UserControl
    {
        /// <summary>
        /// Read by both InitUI and SaveColorSettings; they stop early when it, ChartsViewSettings
        /// or Correlation is null.
        /// </summary>
        protected PortfolioData portfolio;

        private beeTableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private Label label2;
        private ColorPickerButton btnBorderColor;
        private ColorPickerButton btnForegroundColor;
        private ColorPickerButton btnGridColor;
        private ColorPickerButton btnDirectColor;
        private ColorPickerButton btnInverseColor;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get => portfolio;
            // Reloads the pickers from the new portfolio; assigning null leaves them showing the
            // previous colors, because InitUI returns early.
            set
            {
                portfolio = value;
                InitUI();
            } // set
        }

        /// <summary>
        /// Created in the field initializer, so it exists before InitializeComponent fills its
        /// pickers, labels and panel.
        /// </summary>
        private CurrencyRateControl.ColorPickerHolder mybinds = new CurrencyRateControl.ColorPickerHolder();

        public CorrelationSettingsControl(PortfolioData v)
        {
            // Must come before InitUI, which reads the picker instances that InitializeComponent
            // creates.
            InitializeComponent();
            portfolio = v;
            this.InitUI();
        } // CorrelationSettingsControl

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Nulled after disposal so a repeated Dispose(true) skips it.
                if (mybinds.Components != null) mybinds.Components.Dispose();
                mybinds.Components = null;
                portfolio = null;
            }

            base.Dispose(disposing);
        }

        #region Methods
        /// <summary>
        /// Fills all nine pickers at once or none at all: any missing link in portfolio,
        /// ChartsViewSettings or Correlation ends it before the first assignment.
        /// </summary>
        private void InitUI()
        {
            if (this.portfolio == null)
                return;

            if (this.portfolio.ChartsViewSettings == null)
                return;

            CorrelationChartTemplate pData = this.portfolio.ChartsViewSettings.Correlation;
            if (pData == null)
                return;

            this.mybinds.ColorPicker1.SelectedColor = pData.BackgroundTopColor;
            this.btnBorderColor.SelectedColor = pData.BackgroundBottomColor;
            this.btnForegroundColor.SelectedColor = pData.ForegroundColor;
            this.btnGridColor.SelectedColor = pData.GridColor;

            this.btnDirectColor.SelectedColor = pData.DirectCorrelationColor;
            this.btnInverseColor.SelectedColor = pData.InverseCorrelationColor;

            this.mybinds.ColorPicker2.SelectedColor = pData.NonCorrelatedColor;
            this.mybinds.ColorPicker3.SelectedColor = pData.MaxDirectCorrelationColor;
            this.mybinds.ColorPicker4.SelectedColor = pData.MaxInverseCorrelationColor;

        } // InitUI()

        /// <summary>
        /// Mirror of InitUI with the same picker-to-property pairs. No handler in this class writes
        /// picker changes back, so edits reach the template only when this is called.
        /// </summary>
        public void SaveColorSettings()
        {
            if (this.portfolio == null)
                return;

            if (this.portfolio.ChartsViewSettings == null)
            {
                return;
            } // if

            CorrelationChartTemplate pData = this.portfolio.ChartsViewSettings.Correlation;
            if (pData == null)
                return;

            pData.BackgroundTopColor = this.mybinds.ColorPicker1.SelectedColor;
            pData.BackgroundBottomColor = this.btnBorderColor.SelectedColor;
            pData.ForegroundColor = this.btnForegroundColor.SelectedColor;
            pData.GridColor = this.btnGridColor.SelectedColor;

            pData.DirectCorrelationColor = this.btnDirectColor.SelectedColor;

            pData.InverseCorrelationColor = this.btnInverseColor.SelectedColor;

            pData.NonCorrelatedColor = this.mybinds.ColorPicker2.SelectedColor;
            pData.MaxDirectCorrelationColor = this.mybinds.ColorPicker3.SelectedColor;
            pData.MaxInverseCorrelationColor = this.mybinds.ColorPicker4.SelectedColor;

        } // SaveColorSettings()

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds a table layout with labels in column 1 and pickers in column 2, rows 2 to 10, one
        /// label at column 2, row 1, and the table inside the holder's panel. Layout is suspended
        /// while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CorrelationSettingsControl));
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.mybinds.Label3 = new System.Windows.Forms.Label();
            this.mybinds.Label4 = new System.Windows.Forms.Label();
            this.mybinds.Label8 = new System.Windows.Forms.Label();
            this.mybinds.Label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mybinds.Label5 = new System.Windows.Forms.Label();
            this.mybinds.Label6 = new System.Windows.Forms.Label();
            this.mybinds.Label7 = new System.Windows.Forms.Label();
            this.mybinds.Label1 = new System.Windows.Forms.Label();
            this.mybinds.Panel = new DevComponents.DotNetBar.PanelEx();
            this.mybinds.ColorPicker1 = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnBorderColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnForegroundColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnGridColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnDirectColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnInverseColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.mybinds.ColorPicker2 = new DevComponents.DotNetBar.ColorPickerButton();
            this.mybinds.ColorPicker3 = new DevComponents.DotNetBar.ColorPickerButton();
            this.mybinds.ColorPicker4 = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.mybinds.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mybinds.Label3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.Label4, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.Label8, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.Label2, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.Label5, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.Label6, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.Label7, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.Label1, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.ColorPicker1, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnBorderColor, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnForegroundColor, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnGridColor, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnDirectColor, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnInverseColor, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.ColorPicker2, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.ColorPicker3, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.ColorPicker4, 2, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mybinds.label3
            // 
            resources.ApplyResources(this.mybinds.Label3, "mybinds.label3");
            this.mybinds.Label3.Name = "mybinds.label3";
            // 
            // mybinds.label4
            // 
            resources.ApplyResources(this.mybinds.Label4, "mybinds.label4");
            this.mybinds.Label4.Name = "mybinds.label4";
            // 
            // mybinds.label8
            // 
            resources.ApplyResources(this.mybinds.Label8, "mybinds.label8");
            this.mybinds.Label8.Name = "mybinds.label8";
            // 
            // mybinds.label32
            // 
            resources.ApplyResources(this.mybinds.Label2, "mybinds.label32");
            this.mybinds.Label2.Name = "mybinds.label32";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mybinds.label5
            // 
            resources.ApplyResources(this.mybinds.Label5, "mybinds.label5");
            this.mybinds.Label5.Name = "mybinds.label5";
            // 
            // mybinds.label6
            // 
            resources.ApplyResources(this.mybinds.Label6, "mybinds.label6");
            this.mybinds.Label6.Name = "mybinds.label6";
            // 
            // mybinds.label7
            // 
            resources.ApplyResources(this.mybinds.Label7, "mybinds.label7");
            this.mybinds.Label7.Name = "mybinds.label7";
            // 
            // mybinds.label1
            // 
            resources.ApplyResources(this.mybinds.Label1, "mybinds.label1");
            this.mybinds.Label1.Name = "mybinds.label1";
            // 
            // mybinds.panelEx3
            // 
            this.mybinds.Panel.CanvasColor = System.Drawing.Color.Empty;
            this.mybinds.Panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mybinds.Panel.Controls.Add(this.tableLayoutPanel1);
            this.mybinds.Panel.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mybinds.Panel, "mybinds.panelEx3");
            this.mybinds.Panel.Name = "mybinds.panelEx3";
            this.mybinds.Panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mybinds.Panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mybinds.Panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mybinds.Panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mybinds.Panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mybinds.Panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mybinds.Panel.Style.GradientAngle = 90;
            // 
            // mybinds.btnBackgroundColor
            // 
            this.mybinds.ColorPicker1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mybinds.ColorPicker1, "btnBackgroundColor");
            this.mybinds.ColorPicker1.Image = ((System.Drawing.Image)(resources.GetObject("btnBackgroundColor.Image")));
            this.mybinds.ColorPicker1.Name = "btnBackgroundColor";
            this.mybinds.ColorPicker1.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.mybinds.ColorPicker1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnBorderColor
            // 
            this.btnBorderColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnBorderColor, "btnBorderColor");
            this.btnBorderColor.Image = ((System.Drawing.Image)(resources.GetObject("btnBorderColor.Image")));
            this.btnBorderColor.Name = "btnBorderColor";
            this.btnBorderColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnBorderColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnForegroundColor
            // 
            this.btnForegroundColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnForegroundColor, "btnForegroundColor");
            this.btnForegroundColor.Image = ((System.Drawing.Image)(resources.GetObject("btnForegroundColor.Image")));
            this.btnForegroundColor.Name = "btnForegroundColor";
            this.btnForegroundColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnForegroundColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnGridColor
            // 
            this.btnGridColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnGridColor, "btnGridColor");
            this.btnGridColor.Image = ((System.Drawing.Image)(resources.GetObject("btnGridColor.Image")));
            this.btnGridColor.Name = "btnGridColor";
            this.btnGridColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnGridColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnDirectColor
            // 
            this.btnDirectColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDirectColor, "btnDirectColor");
            this.btnDirectColor.Image = ((System.Drawing.Image)(resources.GetObject("btnDirectColor.Image")));
            this.btnDirectColor.Name = "btnDirectColor";
            this.btnDirectColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnDirectColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // btnInverseColor
            // 
            this.btnInverseColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnInverseColor, "btnInverseColor");
            this.btnInverseColor.Image = ((System.Drawing.Image)(resources.GetObject("btnInverseColor.Image")));
            this.btnInverseColor.Name = "btnInverseColor";
            this.btnInverseColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.btnInverseColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // mybinds.btnNonCorrelatedColor
            // 
            this.mybinds.ColorPicker2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mybinds.ColorPicker2, "mybinds.btnMaxShortColor");
            this.mybinds.ColorPicker2.Image = ((System.Drawing.Image)(resources.GetObject("mybinds.btnMaxShortColor.Image")));
            this.mybinds.ColorPicker2.Name = "mybinds.btnMaxShortColor";
            this.mybinds.ColorPicker2.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.mybinds.ColorPicker2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // mybinds.btnMaxDirectColor
            // 
            this.mybinds.ColorPicker3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mybinds.ColorPicker3, "btnMaxLongColor");
            this.mybinds.ColorPicker3.Image = ((System.Drawing.Image)(resources.GetObject("btnMaxLongColor.Image")));
            this.mybinds.ColorPicker3.Name = "btnMaxLongColor";
            this.mybinds.ColorPicker3.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.mybinds.ColorPicker3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // mybinds.btnMaxInverseColor
            // 
            this.mybinds.ColorPicker4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mybinds.ColorPicker4, "mybinds.btnUncorrelationColor");
            this.mybinds.ColorPicker4.Image = ((System.Drawing.Image)(resources.GetObject("mybinds.btnUncorrelationColor.Image")));
            this.mybinds.ColorPicker4.Name = "mybinds.btnUncorrelationColor";
            this.mybinds.ColorPicker4.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.mybinds.ColorPicker4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CorrelationSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mybinds.Panel);
            this.Name = "PortfolioSettingsUC";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.mybinds.Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Plain field holder with no behavior: a highlight color, a Windows Forms timer and ten
        /// labels.
        /// </summary>
        internal sealed class LabelSet
        {
            internal System.Drawing.Color highlightColor;
            internal System.Windows.Forms.Timer refreshTimer;
            internal System.Windows.Forms.Label headerLabel;
            internal System.Windows.Forms.Label valueLabel;
            internal System.Windows.Forms.Label unitLabel;
            internal System.Windows.Forms.Label minLabel;
            internal System.Windows.Forms.Label maxLabel;
            internal System.Windows.Forms.Label titleLabel;
            internal System.Windows.Forms.Label noteLabel;
            internal System.Windows.Forms.Label hintLabel;
            internal System.Windows.Forms.Label footerLabel;
            internal System.Windows.Forms.Label statusLabel;
        }

        /// <summary>
        /// Plain field holder: five chart series, the chart, a range slider and a panel.
        /// </summary>
        internal sealed class ChartControls
        {
            internal System.Windows.Forms.DataVisualization.Charting.Series correlationSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series varianceSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series spreadSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series trendSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Series signalSeries;
            internal System.Windows.Forms.DataVisualization.Charting.Chart chart;
            internal Nevron.UI.WinForm.Controls.NHRangeSlider rangeSlider;
            internal PanelEx chartPanel;
        }

        /// <summary>
        /// Plain field holder pairing a component container with a content panel.
        /// </summary>
        internal sealed class ComponentHolder
        {
            internal IContainer container;
            internal PanelEx contentPanel;
        }
    } // CorrelationSettingsControl
} // PortfolioCharts
