/*
 * Displays twelve color pickers for a portfolio's break-down chart colors and copies them between
 * the pickers and the chart settings. Seven pickers live in the `dw` holder and five are plain
 * fields. `UpdatePortfolio` fills the pickers from
 * `portfolioData.ChartsViewSettings.BreakDownChart` when the panel is built or `Portfolio` is
 * assigned. `ApplySettings` writes them back, but only when the caller invokes it. Below these sit
 * static helpers that pass a call through to a property or library method; two of them pick their
 * target by XOR-ing two arguments.
 */
using galdaLio;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataFeed;
using galdaLio.Portfolio;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;
using System.ComponentModel;
using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class HedgeSettingsPanel2 : UserControl
    {
        /// <summary>
        /// Source and target of every color copy. While it is null, both `UpdatePortfolio` and
        /// `ApplySettings` return without touching anything.
        /// </summary>
        protected PortfolioData portfolioData;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevComponents.DotNetBar.ColorPickerButton pOptionsIncomeColor;
        private DevComponents.DotNetBar.ColorPickerButton pUnderlyingsOutcomeColor;
        private DevComponents.DotNetBar.ColorPickerButton pUnderlyingsMarkToMarketColor;
        private DevComponents.DotNetBar.ColorPickerButton pOptionsMarkToMarketColor;
        private DevComponents.DotNetBar.ColorPickerButton pNegativeColor;

        /// <summary>
        /// Hidden from designer serialization and the property grid, so the designer never writes
        /// this runtime data object into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public PortfolioData Portfolio
        {
            get { return portfolioData; }
            // Assigning reloads the pickers at once. Assigning null leaves them showing the
            // previous portfolio's colors, because `UpdatePortfolio` returns early.
            set
            {
                portfolioData = value;
                UpdatePortfolio();
            }
        }

        /// <summary>
        /// Built by its field initializer, which runs before the constructor body. That lets
        /// `InitializeComponent` assign the labels, buttons, layout panel and preview panel stored
        /// inside it.
        /// </summary>
        private PortfolioRecord.ColorSettingsControls dw = new PortfolioRecord.ColorSettingsControls();

        public HedgeSettingsPanel2(PortfolioData item)
        {
            // Must come before `UpdatePortfolio`, which sets `SelectedColor` on buttons that
            // `InitializeComponent` creates.
            InitializeComponent();
            this.portfolioData = item;
            UpdatePortfolio();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                this.components = null;
                // Dropping the reference means a disposed panel no longer keeps the portfolio data
                // reachable.
                portfolioData = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three guards must all pass: a portfolio, its `ChartsViewSettings`, and a
        /// `BreakDownChart` that is a `PortfolioViewBreakDownSettings`. If any fails, the pickers
        /// keep whatever colors they already had.
        /// </summary>
        void UpdatePortfolio()
        {
            if (portfolioData == null)
                return;

            var settings = portfolioData.ChartsViewSettings;

            if (settings == null)
                return;

            if (settings.BreakDownChart is PortfolioViewBreakDownSettings x)
            {
                // The first five colors are read through static helper calls with fixed numeric
                // arguments. `ApplySettings` writes the same five buttons back through its own
                // helper calls, in the same order.
                dw.PositiveColorButton.SelectedColor = PortfolioGridControl.GetBackgroundTopColor(x, 253, 154);
                dw.NegativeColorButton.SelectedColor = IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetBreakDownColor(x, 328, 317);
                dw.BackgroundColorButton.SelectedColor = IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetBreakDownColor(x, 516, 626);
                dw.BorderColorButton.SelectedColor = ImportHelper.GetBreakDownColor(x, 127, 105);
                dw.GridColorButton.SelectedColor = IxroLio.Portfolio.Simulation.Views.ctlSimulationSummary.GetBreakDownColor(x, 914, 995);

                // The pairings are not all name-for-name: `OptionsOutcomeColor` goes to
                // `TextColorButton` and `AvailableColor` to `AxisColorButton`. `ApplySettings`
                // uses the same pairs, so these seven properties survive an unedited
                // load-and-apply round trip unchanged.
                pOptionsIncomeColor.SelectedColor = x.OptionsIncomeColor;
                pUnderlyingsOutcomeColor.SelectedColor = x.UnderlyingsOutcomeColor;

                dw.TextColorButton.SelectedColor = x.OptionsOutcomeColor;
                pUnderlyingsMarkToMarketColor.SelectedColor = x.UnderlyingsMarkToMarketColor;

                pOptionsMarkToMarketColor.SelectedColor = x.OptionsMarkToMarketColor;
                dw.AxisColorButton.SelectedColor = x.AvailableColor;

                pNegativeColor.SelectedColor = x.NegativeColor;
            }

        }

        /// <summary>
        /// Writes into the same settings object that `UpdatePortfolio` reads. Nothing here saves or
        /// raises an event, so the caller decides when the change takes effect. The guards match
        /// `UpdatePortfolio`, so a settings object of another chart type is left untouched.
        /// </summary>
        public void ApplySettings()
        {
            if (portfolioData == null)
                return;

            var settings = portfolioData.ChartsViewSettings;

            if (settings == null)
                return;

            if (settings.BreakDownChart is PortfolioViewBreakDownSettings box)
            {
                // These five setter helpers mirror the five getter helpers in `UpdatePortfolio`,
                // one per `dw` button.
                IxroLio.Portfolio.Properties.Resources.SetBreakDownColor(box, dw.PositiveColorButton.SelectedColor, 'ȅ', 'ɕ');
                PortfolioSettingsControl2.SetBackgroundBottomColor(box, dw.NegativeColorButton.SelectedColor, 733, 'ʜ');
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.ApplyBreakDownColor(box, dw.BackgroundColorButton.SelectedColor, 391, 404);
                BloombergRateEntry.SetBreakDownColor(box, dw.BorderColorButton.SelectedColor, 'ĉ', 'ŀ');
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.StoreBreakDownColor(box, dw.GridColorButton.SelectedColor, 291, 'Ķ');

                // Direct property writes, using the same button-to-property pairs as
                // `UpdatePortfolio`.
                box.OptionsIncomeColor = pOptionsIncomeColor.SelectedColor;
                box.UnderlyingsOutcomeColor = pUnderlyingsOutcomeColor.SelectedColor;

                box.OptionsOutcomeColor = dw.TextColorButton.SelectedColor;
                box.UnderlyingsMarkToMarketColor = pUnderlyingsMarkToMarketColor.SelectedColor;

                box.OptionsMarkToMarketColor = pOptionsMarkToMarketColor.SelectedColor;
                box.AvailableColor = dw.AxisColorButton.SelectedColor;

                box.NegativeColor = pNegativeColor.SelectedColor;
            }
        }

        /// <summary>
        /// Labels go in column 1 and buttons in column 2, in rows 1 to 12. Row 0 is a 20-pixel
        /// spacer, rows 1 to 12 are 26 pixels each, and row 13 takes what is left: 20 + 12 × 26 =
        /// 332 of the 384-pixel height, leaving 52. Label y-positions follow 20 + 26 × (row − 1),
        /// so row 4 gives 98. Layout is suspended on both panels and the control while children are
        /// added, then resumed in the reverse order. The layout panel sits inside the preview
        /// panel, which fills the control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HedgeSettingsPanel2));
            dw.LayoutPanel = new beeTableLayoutPanel();
            dw.LowColorLabel = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            dw.HighColorLabel = new System.Windows.Forms.Label();
            dw.MidColorLabel = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            dw.NegativeLabel = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            dw.PositiveLabel = new System.Windows.Forms.Label();
            dw.PreviewPanel = new DevComponents.DotNetBar.PanelEx();
            dw.PositiveColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            dw.NegativeColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            dw.BackgroundColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            dw.BorderColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            dw.GridColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            pOptionsIncomeColor = new DevComponents.DotNetBar.ColorPickerButton();
            pUnderlyingsOutcomeColor = new DevComponents.DotNetBar.ColorPickerButton();
            dw.TextColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            pUnderlyingsMarkToMarketColor = new DevComponents.DotNetBar.ColorPickerButton();
            pOptionsMarkToMarketColor = new DevComponents.DotNetBar.ColorPickerButton();
            dw.AxisColorButton = new DevComponents.DotNetBar.ColorPickerButton();
            pNegativeColor = new DevComponents.DotNetBar.ColorPickerButton();
            dw.LayoutPanel.SuspendLayout();
            dw.PreviewPanel.SuspendLayout();
            base.SuspendLayout();

            dw.LayoutPanel.BackColor = System.Drawing.Color.Transparent;
            dw.LayoutPanel.ColumnCount = 5;
            dw.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            dw.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70f));
            dw.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50f));
            dw.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            dw.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30f));
            dw.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            dw.LayoutPanel.Controls.Add(dw.LowColorLabel, 1, 1);
            dw.LayoutPanel.Controls.Add(label7, 1, 2);
            dw.LayoutPanel.Controls.Add(label1, 1, 3);
            dw.LayoutPanel.Controls.Add(dw.HighColorLabel, 1, 4);
            dw.LayoutPanel.Controls.Add(dw.MidColorLabel, 1, 5);
            dw.LayoutPanel.Controls.Add(label2, 1, 6);
            dw.LayoutPanel.Controls.Add(dw.NegativeLabel, 1, 7);
            dw.LayoutPanel.Controls.Add(label3, 1, 8);
            dw.LayoutPanel.Controls.Add(label4, 1, 9);
            dw.LayoutPanel.Controls.Add(label5, 1, 10);
            dw.LayoutPanel.Controls.Add(label6, 1, 11);
            dw.LayoutPanel.Controls.Add(dw.PositiveLabel, 1, 12);
            dw.LayoutPanel.Controls.Add(dw.PositiveColorButton, 2, 1);
            dw.LayoutPanel.Controls.Add(dw.NegativeColorButton, 2, 2);
            dw.LayoutPanel.Controls.Add(dw.BackgroundColorButton, 2, 3);
            dw.LayoutPanel.Controls.Add(dw.BorderColorButton, 2, 4);
            dw.LayoutPanel.Controls.Add(dw.GridColorButton, 2, 5);
            dw.LayoutPanel.Controls.Add(pOptionsIncomeColor, 2, 6);
            dw.LayoutPanel.Controls.Add(pUnderlyingsOutcomeColor, 2, 7);
            dw.LayoutPanel.Controls.Add(dw.TextColorButton, 2, 8);
            dw.LayoutPanel.Controls.Add(pUnderlyingsMarkToMarketColor, 2, 9);
            dw.LayoutPanel.Controls.Add(pOptionsMarkToMarketColor, 2, 10);
            dw.LayoutPanel.Controls.Add(dw.AxisColorButton, 2, 11);
            dw.LayoutPanel.Controls.Add(pNegativeColor, 2, 12);
            dw.LayoutPanel.Dock = DockStyle.Fill;
            dw.LayoutPanel.Location = new System.Drawing.Point(0, 0);
            dw.LayoutPanel.Name = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(22, 692730785, null, 1);
            dw.LayoutPanel.RowCount = 14;
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            dw.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            dw.LayoutPanel.Size = new System.Drawing.Size(533, 384);
            dw.LayoutPanel.TabIndex = 0;

            dw.LowColorLabel.AutoSize = true;
            dw.LowColorLabel.Dock = DockStyle.Fill;
            dw.LowColorLabel.Location = new System.Drawing.Point(23, 20);
            dw.LowColorLabel.Name = PortfolioWorkspaceControl.LookupString(2016742637, 3, null, ']');
            dw.LowColorLabel.Size = new System.Drawing.Size(248, 26);
            dw.LowColorLabel.TabIndex = 0;
            dw.LowColorLabel.Text = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(23, 692731775, null, 2);
            dw.LowColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            label7.AutoSize = true;
            label7.Dock = DockStyle.Fill;
            label7.Location = new System.Drawing.Point(23, 46);
            label7.Name = PortfolioWorkspaceControl.LookupStringB('\u008C', 6, 864652856);
            label7.Size = new System.Drawing.Size(248, 26);
            label7.TabIndex = 1;
            label7.Text = PortfolioWorkspaceControl.LookupStringB('P', 5, 864652272);
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(23, 72);
            label1.Name = PortfolioRecord.DecodeString(null, 8, 491055043, 'x');
            label1.Size = new System.Drawing.Size(248, 26);
            label1.TabIndex = 2;
            label1.Text = IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(6, 692731750, null, 4);
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            dw.HighColorLabel.AutoSize = true;
            dw.HighColorLabel.Dock = DockStyle.Fill;
            dw.HighColorLabel.Location = new System.Drawing.Point(23, 98);
            dw.HighColorLabel.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(1, 1365470090, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderH));
            dw.HighColorLabel.Size = new System.Drawing.Size(248, 26);
            dw.HighColorLabel.TabIndex = 3;
            dw.HighColorLabel.Text = PortfolioWorkspaceControl.LookupStringB('ª', 7, 864652653);
            dw.HighColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            dw.MidColorLabel.AutoSize = true;
            dw.MidColorLabel.Dock = DockStyle.Fill;
            dw.MidColorLabel.Location = new System.Drawing.Point(23, 124);
            dw.MidColorLabel.Name = ItemPickerForm.LookUpString(null, 1379919313, null, 1);
            dw.MidColorLabel.Size = new System.Drawing.Size(248, 26);
            dw.MidColorLabel.TabIndex = 4;
            dw.MidColorLabel.Text = HedgeHistoryPanel.DecodeString(null, 8, 1728779421, 'ª');
            dw.MidColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new System.Drawing.Point(23, 150);
            label2.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(2, 1365470070, typeof(StrategyGridForm));
            label2.Size = new System.Drawing.Size(248, 26);
            label2.TabIndex = 5;
            label2.Text = PortfolioRecord.DecodeString(null, 6, 491056433, '\u009D');
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            dw.NegativeLabel.AutoSize = true;
            dw.NegativeLabel.Dock = DockStyle.Fill;
            dw.NegativeLabel.Location = new System.Drawing.Point(23, 176);
            dw.NegativeLabel.Name = PortfolioRecord.DecodeString(null, 4, 491054761, 'Þ');
            dw.NegativeLabel.Size = new System.Drawing.Size(248, 26);
            dw.NegativeLabel.TabIndex = 6;
            dw.NegativeLabel.Text = PortfolioWorkspaceControl.LookupString(2016741716, 1, null, 'w');
            dw.NegativeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new System.Drawing.Point(23, 202);
            label3.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(1, 1365470931, typeof(CashFlowChartControl.ExposureCalculator));
            label3.Size = new System.Drawing.Size(248, 26);
            label3.TabIndex = 7;
            label3.Text = HedgeHistoryPanel.DecodeString(null, 3, 1728779647, '\u0017');
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            label4.AutoSize = true;
            label4.Dock = DockStyle.Fill;
            label4.Location = new System.Drawing.Point(23, 228);
            label4.Name = PortfolioWorkspaceControl.LookupStringB('Ü', 8, 864652554);
            label4.Size = new System.Drawing.Size(248, 26);
            label4.TabIndex = 8;
            label4.Text = PortfolioWorkspaceControl.LookupString(2016741749, 8, null, 'G');
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            label5.AutoSize = true;
            label5.Dock = DockStyle.Fill;
            label5.Location = new System.Drawing.Point(23, 254);
            label5.Name = ItemPickerForm.LookUpString(null, 1379917866, null, 2);
            label5.Size = new System.Drawing.Size(248, 26);
            label5.TabIndex = 9;
            label5.Text = PortfolioWorkspaceControl.LookupStringB('J', 3, 864652250);
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new System.Drawing.Point(23, 280);
            label6.Name = HedgeSettingsPanel.DecryptString(1272593224, 5, typeof(PortfolioChartPanel.BorderColorHolder));
            label6.Size = new System.Drawing.Size(248, 26);
            label6.TabIndex = 10;
            label6.Text = PortfolioWorkspaceControl.LookupStringB('\u0012', 6, 864652613);
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            dw.PositiveLabel.AutoSize = true;
            dw.PositiveLabel.Dock = DockStyle.Fill;
            dw.PositiveLabel.Location = new System.Drawing.Point(23, 306);
            dw.PositiveLabel.Name = HedgeSettingsPanel.DecryptString(1272594104, 1, typeof(CashFlowChartControl.DelegateCache));
            dw.PositiveLabel.Size = new System.Drawing.Size(248, 26);
            dw.PositiveLabel.TabIndex = 11;
            dw.PositiveLabel.Text = HedgeHistoryPanel.DecodeString(null, 0, 1728779616, '\u009A');
            dw.PositiveLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            dw.PreviewPanel.CanvasColor = System.Drawing.Color.Empty;
            dw.PreviewPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            dw.PreviewPanel.Controls.Add(dw.LayoutPanel);
            dw.PreviewPanel.DisabledBackColor = System.Drawing.Color.Empty;
            dw.PreviewPanel.Dock = DockStyle.Fill;
            dw.PreviewPanel.Location = new System.Drawing.Point(0, 0);
            dw.PreviewPanel.Name = PortfolioWorkspaceControl.LookupString(2016743270, 0, null, '\u0010');
            dw.PreviewPanel.Size = new System.Drawing.Size(533, 384);
            dw.PreviewPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            dw.PreviewPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            dw.PreviewPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            dw.PreviewPanel.Style.Border = eBorderType.SingleLine;
            dw.PreviewPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            dw.PreviewPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            dw.PreviewPanel.Style.GradientAngle = 90;
            dw.PreviewPanel.TabIndex = 24;

            dw.PositiveColorButton.AccessibleRole = AccessibleRole.PushButton;
            dw.PositiveColorButton.Dock = DockStyle.Fill;
            dw.PositiveColorButton.Image = (System.Drawing.Image)resources.GetObject(PortfolioWorkspaceControl.LookupStringB('m', 7, 864652193));
            dw.PositiveColorButton.Location = new System.Drawing.Point(277, 23);
            dw.PositiveColorButton.Name = ItemPickerForm.LookUpString(null, 1379918914, null, 5);
            dw.PositiveColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            dw.PositiveColorButton.Size = new System.Drawing.Size(44, 20);
            dw.PositiveColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            dw.PositiveColorButton.TabIndex = 10;

            dw.NegativeColorButton.AccessibleRole = AccessibleRole.PushButton;
            dw.NegativeColorButton.Dock = DockStyle.Fill;
            dw.NegativeColorButton.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(4, 1365470910, typeof(IxroLio.Portfolio.Import.CsvImport)));
            dw.NegativeColorButton.Location = new System.Drawing.Point(277, 49);
            dw.NegativeColorButton.Name = PortfolioWorkspaceControl.LookupStringB('\\', 8, 864652634);
            dw.NegativeColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            dw.NegativeColorButton.Size = new System.Drawing.Size(44, 20);
            dw.NegativeColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            dw.NegativeColorButton.TabIndex = 20;

            dw.BackgroundColorButton.AccessibleRole = AccessibleRole.PushButton;
            dw.BackgroundColorButton.Dock = DockStyle.Fill;
            dw.BackgroundColorButton.Image = (System.Drawing.Image)resources.GetObject(PortfolioWorkspaceControl.LookupString(2016741657, 5, null, '¿'));
            dw.BackgroundColorButton.Location = new System.Drawing.Point(277, 75);
            dw.BackgroundColorButton.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(6, 1365469415, typeof(PortfolioHistoryControl.DelegateCache));
            dw.BackgroundColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            dw.BackgroundColorButton.Size = new System.Drawing.Size(44, 20);
            dw.BackgroundColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            dw.BackgroundColorButton.TabIndex = 30;

            dw.BorderColorButton.AccessibleRole = AccessibleRole.PushButton;
            dw.BorderColorButton.Dock = DockStyle.Fill;
            dw.BorderColorButton.Image = (System.Drawing.Image)resources.GetObject(CorrelationPartControl.ResolveText(2, null, 5, 659708857));
            dw.BorderColorButton.Location = new System.Drawing.Point(277, 101);
            dw.BorderColorButton.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(4, 1365469481, typeof(PortfolioGridControl.SortCache));
            dw.BorderColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            dw.BorderColorButton.Size = new System.Drawing.Size(44, 20);
            dw.BorderColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            dw.BorderColorButton.TabIndex = 40;

            dw.GridColorButton.AccessibleRole = AccessibleRole.PushButton;
            dw.GridColorButton.Dock = DockStyle.Fill;
            dw.GridColorButton.Image = (System.Drawing.Image)resources.GetObject(HedgeHistoryPanel.DecodeString(null, 5, 1728779614, '`'));
            dw.GridColorButton.Location = new System.Drawing.Point(277, 127);
            dw.GridColorButton.Name = PortfolioRecord.DecodeString(null, 5, 491054152, '[');
            dw.GridColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            dw.GridColorButton.Size = new System.Drawing.Size(44, 20);
            dw.GridColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            dw.GridColorButton.TabIndex = 50;

            pOptionsIncomeColor.AccessibleRole = AccessibleRole.PushButton;
            pOptionsIncomeColor.Dock = DockStyle.Fill;
            pOptionsIncomeColor.Image = (System.Drawing.Image)resources.GetObject(CorrelationPartControl.ResolveText(9, null, 1, 659708854));
            pOptionsIncomeColor.Location = new System.Drawing.Point(277, 153);
            pOptionsIncomeColor.Name = HedgeHistoryPanel.DecodeString(null, 5, 1728779091, '8');
            pOptionsIncomeColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            pOptionsIncomeColor.Size = new System.Drawing.Size(44, 20);
            pOptionsIncomeColor.Style = eDotNetBarStyle.StyleManagerControlled;
            pOptionsIncomeColor.TabIndex = 60;

            pUnderlyingsOutcomeColor.AccessibleRole = AccessibleRole.PushButton;
            pUnderlyingsOutcomeColor.Dock = DockStyle.Fill;
            pUnderlyingsOutcomeColor.Image = (System.Drawing.Image)resources.GetObject(IxroLio.Portfolio.Resources.Controls.Simulation.DecodeText(8, 692731800, null, 7));
            pUnderlyingsOutcomeColor.Location = new System.Drawing.Point(277, 179);
            pUnderlyingsOutcomeColor.Name = IxroLio.Portfolio.Views.ctlViewHistoryMesh.ResolveCachedText(0, 1365469559, typeof(StrategyPartControl.ActiveStrategyBinder));
            pUnderlyingsOutcomeColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            pUnderlyingsOutcomeColor.Size = new System.Drawing.Size(44, 20);
            pUnderlyingsOutcomeColor.Style = eDotNetBarStyle.StyleManagerControlled;
            pUnderlyingsOutcomeColor.TabIndex = 70;

            dw.TextColorButton.AccessibleRole = AccessibleRole.PushButton;
            dw.TextColorButton.Dock = DockStyle.Fill;
            dw.TextColorButton.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel.DecryptString(1272593256, 2, typeof(StrategyPartControl.WorkflowGridPanel.ItemHolderD)));
            dw.TextColorButton.Location = new System.Drawing.Point(277, 205);
            dw.TextColorButton.Name = ImportHelper.DecodeText(840861146, 7, null, typeof(IxroLio.Portfolio.Forms.HedgeSettings.FrmHedgeSettings));
            dw.TextColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            dw.TextColorButton.Size = new System.Drawing.Size(44, 20);
            dw.TextColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            dw.TextColorButton.TabIndex = 80;

            pUnderlyingsMarkToMarketColor.AccessibleRole = AccessibleRole.PushButton;
            pUnderlyingsMarkToMarketColor.Dock = DockStyle.Fill;
            pUnderlyingsMarkToMarketColor.Image = (System.Drawing.Image)resources.GetObject(HedgeHistoryPanel.DecodeString(null, 2, 1728779604, '\u001C'));
            pUnderlyingsMarkToMarketColor.Location = new System.Drawing.Point(277, 231);
            pUnderlyingsMarkToMarketColor.Name = ImportHelper.DecodeText(840861145, 3, null, typeof(ChartSettingsHelper));
            pUnderlyingsMarkToMarketColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            pUnderlyingsMarkToMarketColor.Size = new System.Drawing.Size(44, 20);
            pUnderlyingsMarkToMarketColor.Style = eDotNetBarStyle.StyleManagerControlled;
            pUnderlyingsMarkToMarketColor.TabIndex = 90;

            pOptionsMarkToMarketColor.AccessibleRole = AccessibleRole.PushButton;
            pOptionsMarkToMarketColor.Dock = DockStyle.Fill;
            pOptionsMarkToMarketColor.Image = (System.Drawing.Image)resources.GetObject(ImportHelper.DecodeText(840860549, 3, null, typeof(ChartPointRangeForm.SortKeyCache)));
            pOptionsMarkToMarketColor.Location = new System.Drawing.Point(277, 257);
            pOptionsMarkToMarketColor.Name = CorrelationPartControl.ResolveText(23, null, 5, 659709372);
            pOptionsMarkToMarketColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            pOptionsMarkToMarketColor.Size = new System.Drawing.Size(44, 20);
            pOptionsMarkToMarketColor.Style = eDotNetBarStyle.StyleManagerControlled;
            pOptionsMarkToMarketColor.TabIndex = 100;

            dw.AxisColorButton.AccessibleRole = AccessibleRole.PushButton;
            dw.AxisColorButton.Dock = DockStyle.Fill;
            dw.AxisColorButton.Image = (System.Drawing.Image)resources.GetObject(PortfolioRecord.DecodeString(null, 8, 491056456, '\u009B'));
            dw.AxisColorButton.Location = new System.Drawing.Point(277, 283);
            dw.AxisColorButton.Name = ItemPickerForm.LookUpString(null, 1379919060, null, 5);
            dw.AxisColorButton.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            dw.AxisColorButton.Size = new System.Drawing.Size(44, 20);
            dw.AxisColorButton.Style = eDotNetBarStyle.StyleManagerControlled;
            dw.AxisColorButton.TabIndex = 110;

            pNegativeColor.AccessibleRole = AccessibleRole.PushButton;
            pNegativeColor.Dock = DockStyle.Fill;
            pNegativeColor.Image = (System.Drawing.Image)resources.GetObject(HedgeSettingsPanel.DecryptString(1272592539, 4, typeof(ExposureChartControl.RateCalculator)));
            pNegativeColor.Location = new System.Drawing.Point(277, 309);
            pNegativeColor.Name = CorrelationPartControl.ResolveText(0, null, 3, 659709353);
            pNegativeColor.SelectedColorImageRectangle = new System.Drawing.Rectangle(2, 2, 12, 12);
            pNegativeColor.Size = new System.Drawing.Size(44, 20);
            pNegativeColor.Style = eDotNetBarStyle.StyleManagerControlled;
            pNegativeColor.TabIndex = 120;

            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(dw.PreviewPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(CorrelationPartControl.ResolveText(7, null, 5, 659709411), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            base.Name = ItemPickerForm.LookUpString(null, 1379917829, null, 5);
            base.Size = new System.Drawing.Size(533, 384);
            dw.LayoutPanel.ResumeLayout(false);
            dw.LayoutPanel.PerformLayout();
            dw.PreviewPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used. The
        /// resolver is therefore registered before `InitializeComponent` looks up any text or
        /// image.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static HedgeSettingsPanel2()
        {
            SimulationOptions.RegisterResourceResolver();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAllowDrop<T0>(T0 control, bool allowDrop, int key, short check) where T0 : System.Windows.Forms.Control
        {
            // The result depends only on `control` and `allowDrop`.
            control.AllowDrop = allowDrop;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGridRowSizes<T0>(T0 panel, int size, char key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            // The target is chosen by (check XOR key) − 126. For example, key 'A' (65) with check
            // 63 gives 65 XOR 63 = 126, so case 0 sets `DefaultRowHeight`. A result of 1 sets
            // `RowHeaderWidth`, and any other value changes nothing.
            switch ((check ^ key) - 126)
            {
                case 0:
                    panel.DefaultRowHeight = size;
                    break;
                case 1:
                    panel.RowHeaderWidth = size;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSeriesLegend<T0, T1>(T0 series, T1 legend, short key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.Series where T1 : class
        {
            // The cast to `string` throws `InvalidCastException` if `legend` is a non-null object
            // of another type. A null `legend` assigns null.
            series.Legend = (string)(object)legend;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetStrategyName<T0>(T0 context, char key, short check) where T0 : galdaLio.Strategies.StrategyContext
        {
            return context.GetSuggestedName();
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetLegendItemBorderWidth<T0>(T0 item, int width, short key, int check) where T0 : System.Windows.Forms.DataVisualization.Charting.LegendItem
        {
            item.BorderWidth = width;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetGridLineDashStyle<T0>(T0 grid, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle style, short key, short check) where T0 : System.Windows.Forms.DataVisualization.Charting.Grid
        {
            grid.LineDashStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.OptionSeries GetOptionSeries<T0>(T0 option, short key, char check) where T0 : galdaLio.Options.Option
        {
            return option.Series;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetRiskValue<T0>(T0 context, int selector, char check) where T0 : galdaLio.Strategies.StrategyContext
        {
            switch ((selector ^ check) - 30)
            {
                case 0:
                    return context.MaxRisk_AssetCurrency;
                case 1:
                    return context.MontecarloMaxRisk_AssetCurrency;
                case 2:
                    return context.RealizedRho_AssetCurrency;
                case 3:
                    return context.UnRealizedVega_AssetCurrency;
                case 4:
                    return context.UpsideBreakEven;
                default:
                    // Any selector result outside 0–4 returns this fixed constant rather than
                    // throwing.
                    return 0.5299864846088747;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Rectangle GetClipRectangle<T0>(T0 e, char key, char check) where T0 : System.Windows.Forms.PaintEventArgs
        {
            return e.ClipRectangle;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool PathExists<T0>(T0 path, int key, short check) where T0 : class
        {
            // `Directory.Exists` returns false for a null path, a missing path, or a path that
            // names a file.
            return Directory.Exists((string)(object)path);
        }

        [System.Security.SecuritySafeCritical]
        internal static void CopyFile<T0, T1>(T1 source, T0 destination, bool overwrite, char key, int check) where T0 : class where T1 : class
        {
            // The source is the first argument even though its type parameter is `T1`. With
            // `overwrite` false, `File.Copy` throws `IOException` if the destination already
            // exists.
            File.Copy((string)(object)source, (string)(object)destination, overwrite);
        }

        [System.Security.SecuritySafeCritical]
        internal static galdaLio.Portfolio.PortfolioViewGreeksSettings GetTotalsGreeks<T0>(T0 settings, char key, char check) where T0 : galdaLio.Portfolio.PortfolioViewSettings
        {
            return settings.TotalsGreeks;
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetRate<T0>(T0 currencies, short key, short check) where T0 : galdaLio.BloombergImport.DbBloombergCurrencies
        {
            return currencies.Rate;
        }

        [System.Security.SecuritySafeCritical]
        internal static int CountDecimalDigits(double value, char key, int check)
        {
            // Only `value` reaches `GetDecimalDigits`.
            return calneVo.Extensions.GetDecimalDigits(value);
        }

        [System.Security.SecuritySafeCritical]
        internal static void LogDebug<T0, T1>(T0 logger, T1 message, char key, char check) where T0 : zalneBex.Logger
        {
            // Passes `message` through as its generic type, without converting it to a string
            // first.
            logger.Debug(message);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.FormWindowState GetWindowState<T0>(T0 form, int key, char check) where T0 : DevComponents.DotNetBar.RibbonForm
        {
            return form.WindowState;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsVisible<T0>(T0 element, short key, int check) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.Visible;
        }

        [System.Security.SecuritySafeCritical]
        internal static string ConcatStrings<T0, T1, T2>(T0 first, T2 second, T1 third, char key, int check) where T0 : class where T1 : class where T2 : class
        {
            // `string.Concat` treats a null part as empty, so `first`, `second`, null gives
            // `first` followed by `second`. A non-string, non-null argument fails the cast.
            return string.Concat((string)(object)first, (string)(object)second, (string)(object)third);
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetHeight(ref System.Drawing.Size size, short key, char check)
        {
            // Reads `Height` from the caller's `Size` through the reference.
            return size.Height;
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteToStream<T0, T1>(T0 writer, T1 stream, short key, char check) where T0 : System.IO.BinaryWriter where T1 : System.IO.MemoryStream
        {
            // Both arguments are passed through as given, writer first, to `LoadSave.Write`.
            calneVo.LoadSave.Write(writer, stream);
        }
    }
}
