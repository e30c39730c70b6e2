/*
 * Shows a multiline text box inside a docked panel with an 8-pixel border grid. The constructor
 * seeds the box with the given text, and LoadLocalizedText copies the edited text into
 * LocalizedText, so callers must call it before reading that field.
 */
using System.Windows.Forms;
using System.Drawing;
using StockChartDX;
using calneVo;
using beeAnalyzer;
using DevComponents.DotNetBar;
using TradingRoom;
using DevComponents.Instrumentation;
using zalneBex;
using beeUI;
using miraFen;
namespace App.Charting
{
    internal sealed class ChartSettingsControl : UserControl
    {
        public string LocalizedText;
        private DevComponents.DotNetBar.PanelEx panel;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private ChartSelectionExtensions.SettingsInputControls inputControls = new ChartSelectionExtensions.SettingsInputControls();

        public ChartSettingsControl(string text)
        {
            // Must run first, because it creates the text box that the next line fills.
            InitializeComponent();
            inputControls.InputTextBox.Text = text;
        }

        public void LoadLocalizedText()
        {
            LocalizedText = inputControls.InputTextBox.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (inputControls.Components != null)
                {
                    inputControls.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel = new DevComponents.DotNetBar.PanelEx();
            tableLayoutPanel = new beeUI.beeTableLayoutPanel();
            inputControls.InputTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            panel.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();

            panel.CanvasColor = Color.Empty;
            panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            panel.Controls.Add(tableLayoutPanel);
            panel.DisabledBackColor = Color.Empty;
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.Name = miraFen.Resources.chartSignal.DecodeString('Ã', 9L, 1604655744, 1);
            panel.Size = new Size(454, 394);
            panel.Style.Alignment = StringAlignment.Center;
            panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panel.Style.Border = eBorderType.SingleLine;
            panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panel.Style.GradientAngle = 90;
            panel.TabIndex = 0;

            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8f));
            tableLayoutPanel.Controls.Add(inputControls.InputTextBox, 1, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = miraFen.Resources.frmOptimizeParameter.DecodeString(17, 403852724, 2);
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 8f));
            tableLayoutPanel.Size = new Size(454, 394);
            tableLayoutPanel.TabIndex = 0;

            inputControls.InputTextBox.Border.Class = StrategySettingsDialog.DecodeString(null, 223099277, 8);
            inputControls.InputTextBox.Border.CornerType = eCornerType.Square;
            inputControls.InputTextBox.Dock = DockStyle.Fill;
            inputControls.InputTextBox.Location = new Point(11, 11);
            inputControls.InputTextBox.Multiline = true;
            inputControls.InputTextBox.Name = AreaStyleEditor.DecodeString(608904258, 5, 'w');
            inputControls.InputTextBox.PreventEnterBeep = true;
            inputControls.InputTextBox.ScrollBars = ScrollBars.Both;
            inputControls.InputTextBox.Size = new Size(432, 372);
            inputControls.InputTextBox.TabIndex = 0;

            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(panel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font(AreaStyleEditor.DecodeString(608904272, 4, '+'), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = OptimizeParameterForm.DecodeText(4, 733481647, typeof(miraFen.ctlChart.MarketOrderContext));
            this.Size = new Size(454, 394);
            panel.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
