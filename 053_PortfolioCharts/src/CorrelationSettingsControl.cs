/*
 * A WinForms user control for editing the colour scheme of a portfolio's correlation chart
 * template. InitUI copies nine colours from the template into colour picker buttons, and
 * SaveColorSettings writes the buttons' current colours back into the same template object. Six of
 * the pickers, plus most labels and the outer panel, live on the mybinds holder rather than on
 * this class. Both methods return quietly when the portfolio, its ChartsViewSettings or a
 * CorrelationChartTemplate is missing.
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
        /// The portfolio whose chart template is read and written. Dispose sets it to null.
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

        /// <summary>
        /// These attributes keep the designer from showing or serializing the property, since it is
        /// set at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PortfolioData Portfolio
        {
            get => portfolio;
            // Assigning a portfolio reloads every picker at once, so edits not yet passed to
            // SaveColorSettings are lost. If the new value is null, InitUI returns and the pickers
            // keep their old colours.
            set
            {
                portfolio = value;
                InitUI();
            } // set
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the holder already exists when
        /// InitializeComponent fills in its members.
        /// </summary>
        private CurrencyRateControl.ColorPickerHolder mybinds = new CurrencyRateControl.ColorPickerHolder();

        /// <summary>
        /// InitUI must run after InitializeComponent, because it writes to buttons that
        /// InitializeComponent creates.
        /// </summary>
        public CorrelationSettingsControl(PortfolioData v)
        {
            InitializeComponent();
            portfolio = v;
            this.InitUI();
        } // CorrelationSettingsControl

        /// <summary>
        /// The holder's components container is disposed here. Child controls are released through
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mybinds.components != null) mybinds.components.Dispose();
                mybinds.components = null;
                portfolio = null;
            }

            base.Dispose(disposing);
        }

        #region Methods
        /// <summary>
        /// The template is cast with "as", so a template of another type leaves the pickers
        /// unchanged instead of throwing.
        /// </summary>
        private void InitUI()
        {
            if (this.portfolio == null)
                return;

            if (this.portfolio.ChartsViewSettings == null)
                return;

            CorrelationChartTemplate pData = this.portfolio.ChartsViewSettings.PortfolioCorrelationTemplate as CorrelationChartTemplate;
            if (pData == null)
                return;

            this.mybinds.btnBackgroundColor.SelectedColor = pData.BackgroundColor;
            this.btnBorderColor.SelectedColor = pData.BorderColor;
            this.btnForegroundColor.SelectedColor = pData.ForegroundColor;
            this.btnGridColor.SelectedColor = pData.GridColor;

            this.btnDirectColor.SelectedColor = pData.DirectCorrelationColor;
            this.btnInverseColor.SelectedColor = pData.InverseCorrelationColor;

            this.mybinds.btnNonCorrelatedColor.SelectedColor = pData.NonCorrelatedColor;
            this.mybinds.btnMaxDirectColor.SelectedColor = pData.MaxDirectCorrelationColor;
            this.mybinds.btnMaxInverseColor.SelectedColor = pData.MaxInverseCorrelationColor;

        } // InitUI()

        /// <summary>
        /// This writes straight into the template referenced by ChartsViewSettings, so the change
        /// is visible to every holder of that object. It does not persist anything itself.
        /// </summary>
        public void SaveColorSettings()
        {
            if (this.portfolio == null)
                return;

            if (this.portfolio.ChartsViewSettings == null)
            {
                return;
            } // if

            CorrelationChartTemplate pData = this.portfolio.ChartsViewSettings.PortfolioCorrelationTemplate as CorrelationChartTemplate;
            if (pData == null)
                return;

            pData.BackgroundColor = this.mybinds.btnBackgroundColor.SelectedColor;
            pData.BorderColor = this.btnBorderColor.SelectedColor;
            pData.ForegroundColor = this.btnForegroundColor.SelectedColor;
            pData.GridColor = this.btnGridColor.SelectedColor;

            pData.DirectCorrelationColor = this.btnDirectColor.SelectedColor;

            pData.InverseCorrelationColor = this.btnInverseColor.SelectedColor;

            pData.NonCorrelatedColor = this.mybinds.btnNonCorrelatedColor.SelectedColor;
            pData.MaxDirectCorrelationColor = this.mybinds.btnMaxDirectColor.SelectedColor;
            pData.MaxInverseCorrelationColor = this.mybinds.btnMaxInverseColor.SelectedColor;

        } // SaveColorSettings()

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Labels fill column 1 and pickers fill column 2, rows 2 to 10, so each picker sits beside
        /// its label. The table goes inside panelEx3, which is the control's only child. Three
        /// pickers load resources under keys that differ from their field names, such as
        /// "mybinds.btnMaxShortColor" for btnNonCorrelatedColor. Those strings must match the resx
        /// entries, not the fields.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CorrelationSettingsControl));
            this.tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            this.mybinds.label3 = new System.Windows.Forms.Label();
            this.mybinds.label4 = new System.Windows.Forms.Label();
            this.mybinds.label8 = new System.Windows.Forms.Label();
            this.mybinds.label32 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mybinds.label5 = new System.Windows.Forms.Label();
            this.mybinds.label6 = new System.Windows.Forms.Label();
            this.mybinds.label7 = new System.Windows.Forms.Label();
            this.mybinds.label1 = new System.Windows.Forms.Label();
            this.mybinds.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.mybinds.btnBackgroundColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnBorderColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnForegroundColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnGridColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnDirectColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.btnInverseColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.mybinds.btnNonCorrelatedColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.mybinds.btnMaxDirectColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.mybinds.btnMaxInverseColor = new DevComponents.DotNetBar.ColorPickerButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.mybinds.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mybinds.label3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.label4, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.label8, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.label32, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.label5, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.label6, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.label7, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.label1, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.btnBackgroundColor, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnBorderColor, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnForegroundColor, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnGridColor, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnDirectColor, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnInverseColor, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.btnNonCorrelatedColor, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.btnMaxDirectColor, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.mybinds.btnMaxInverseColor, 2, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mybinds.label3
            // 
            resources.ApplyResources(this.mybinds.label3, "mybinds.label3");
            this.mybinds.label3.Name = "mybinds.label3";
            // 
            // mybinds.label4
            // 
            resources.ApplyResources(this.mybinds.label4, "mybinds.label4");
            this.mybinds.label4.Name = "mybinds.label4";
            // 
            // mybinds.label8
            // 
            resources.ApplyResources(this.mybinds.label8, "mybinds.label8");
            this.mybinds.label8.Name = "mybinds.label8";
            // 
            // mybinds.label32
            // 
            resources.ApplyResources(this.mybinds.label32, "mybinds.label32");
            this.mybinds.label32.Name = "mybinds.label32";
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
            resources.ApplyResources(this.mybinds.label5, "mybinds.label5");
            this.mybinds.label5.Name = "mybinds.label5";
            // 
            // mybinds.label6
            // 
            resources.ApplyResources(this.mybinds.label6, "mybinds.label6");
            this.mybinds.label6.Name = "mybinds.label6";
            // 
            // mybinds.label7
            // 
            resources.ApplyResources(this.mybinds.label7, "mybinds.label7");
            this.mybinds.label7.Name = "mybinds.label7";
            // 
            // mybinds.label1
            // 
            resources.ApplyResources(this.mybinds.label1, "mybinds.label1");
            this.mybinds.label1.Name = "mybinds.label1";
            // 
            // mybinds.panelEx3
            // 
            this.mybinds.panelEx3.CanvasColor = System.Drawing.Color.Empty;
            this.mybinds.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mybinds.panelEx3.Controls.Add(this.tableLayoutPanel1);
            this.mybinds.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.mybinds.panelEx3, "mybinds.panelEx3");
            this.mybinds.panelEx3.Name = "mybinds.panelEx3";
            this.mybinds.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mybinds.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mybinds.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mybinds.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mybinds.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mybinds.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mybinds.panelEx3.Style.GradientAngle = 90;
            // 
            // mybinds.btnBackgroundColor
            // 
            this.mybinds.btnBackgroundColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mybinds.btnBackgroundColor, "btnBackgroundColor");
            this.mybinds.btnBackgroundColor.Image = ((System.Drawing.Image)(resources.GetObject("btnBackgroundColor.Image")));
            this.mybinds.btnBackgroundColor.Name = "btnBackgroundColor";
            this.mybinds.btnBackgroundColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.mybinds.btnBackgroundColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.mybinds.btnNonCorrelatedColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mybinds.btnNonCorrelatedColor, "mybinds.btnMaxShortColor");
            this.mybinds.btnNonCorrelatedColor.Image = ((System.Drawing.Image)(resources.GetObject("mybinds.btnMaxShortColor.Image")));
            this.mybinds.btnNonCorrelatedColor.Name = "mybinds.btnMaxShortColor";
            this.mybinds.btnNonCorrelatedColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.mybinds.btnNonCorrelatedColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // mybinds.btnMaxDirectColor
            // 
            this.mybinds.btnMaxDirectColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mybinds.btnMaxDirectColor, "btnMaxLongColor");
            this.mybinds.btnMaxDirectColor.Image = ((System.Drawing.Image)(resources.GetObject("btnMaxLongColor.Image")));
            this.mybinds.btnMaxDirectColor.Name = "btnMaxLongColor";
            this.mybinds.btnMaxDirectColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.mybinds.btnMaxDirectColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // mybinds.btnMaxInverseColor
            // 
            this.mybinds.btnMaxInverseColor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mybinds.btnMaxInverseColor, "mybinds.btnUncorrelationColor");
            this.mybinds.btnMaxInverseColor.Image = ((System.Drawing.Image)(resources.GetObject("mybinds.btnUncorrelationColor.Image")));
            this.mybinds.btnMaxInverseColor.Name = "mybinds.btnUncorrelationColor";
            this.mybinds.btnMaxInverseColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.mybinds.btnMaxInverseColor.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // CorrelationSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mybinds.panelEx3);
            this.Name = "PortfolioSettingsUC";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.mybinds.panelEx3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// A data holder with a highlight colour, a timer and ten labels, and no behaviour of its
        /// own.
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
        /// Groups five chart series with their chart, a range slider and the panel hosting them.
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
        /// Pairs a component container with a content panel.
        /// </summary>
        internal sealed class ComponentHolder
        {
            internal IContainer container;
            internal PanelEx contentPanel;
        }
    } // CorrelationSettingsControl
} // PortfolioCharts
