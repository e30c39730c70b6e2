using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace PortfolioCharts
{
    // The strategy's value at risk PortfolioChartPart's value-at-risk pie sums (as
    // TextDecoder.GetValueAtRisk reads it, with other keys) and the size handler ExposureChartControl's constructor attaches to itself (as
    // the twin PortfolioChartControl.11 attaches its HandleAutoSize to SizeChanged), which no file holds.
    internal sealed partial class PortfolioExposureSettingsControl
    {
        internal static double GetValueAtRisk<T0>(T0 context, int key1, int key2) where T0 : galdaLio.Strategies.StrategyContext => context.ValueAtRisk;

        internal static void AttachResizeHandler<T0, T1>(T0 control, T1 handler, int key1, int key2) where T0 : System.Windows.Forms.Control where T1 : class => control.SizeChanged += handler as System.EventHandler;
    }

    // The designer no file holds (its constructor calls it, then loads the settings into
    // the pickers and inputs): the panel with the table of the five labels, the nine colour pickers (the colour holder's five and the four
    // fields) and the four transparency inputs (0-255, as the twin ExposureSettingsControl's) in the order LoadSettings fills them (a
    // reading: no file pins the rows). No texts.
    internal sealed partial class PortfolioExposureSettingsControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panelEx1 = new PanelEx();
            tableLayoutPanel1 = new beeUI.beeTableLayoutPanel();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label17 = new Label();
            colorSettings.upColorButton = new ColorPickerButton();
            cbInColor = new ColorPickerButton();
            colorSettings.downColorButton = new ColorPickerButton();
            colorSettings.flatColorButton = new ColorPickerButton();
            cbOutPutColor = new ColorPickerButton();
            cbOutColor = new ColorPickerButton();
            colorSettings.borderColorButton = new ColorPickerButton();
            colorSettings.textColorButton = new ColorPickerButton();
            cbRiskColor = new ColorPickerButton();
            colorSettings.widthInput = new IntegerInput();
            numOutTrans = new IntegerInput();
            numOutCallTrans = new IntegerInput();
            numRiskTrans = new IntegerInput();
            panelEx1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Controls.AddRange(new Control[] { label1, colorSettings.upColorButton, cbInColor, colorSettings.widthInput,
                label2, colorSettings.downColorButton, colorSettings.flatColorButton, numOutTrans,
                label3, cbOutPutColor, cbOutColor, numOutCallTrans,
                label4, colorSettings.borderColorButton, colorSettings.textColorButton, label17,
                cbRiskColor, numRiskTrans });
            foreach (IntegerInput input in new[] { colorSettings.widthInput, numOutTrans, numOutCallTrans, numRiskTrans })
            {
                input.MinValue = 0;
                input.MaxValue = 255;
                input.ShowUpDown = true;
            }
            panelEx1.Dock = DockStyle.Fill;
            panelEx1.Controls.Add(tableLayoutPanel1);
            Controls.Add(panelEx1);
            tableLayoutPanel1.ResumeLayout(false);
            panelEx1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
