// No file of the source holds this panel; from its callers: the panel StrategyEditorPanel lays over itself while
// the strategy's chart run reports progress (ShowChartOptions / SetChartOptionsProgress / RemoveChartOptions, held in
// BacktestController2.ChartState), and the holder of the TPO price-style editor's option controls (TpoPriceStyleEditor
// creates it before its InitializeComponent, which fills it). Only the members they use.
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace App.Charting
{
    internal partial class ChartOptionsPanel : UserControl
    {
        internal ProgressBarX progressBar;

        public ChartOptionsPanel()
        {
            progressBar = new ProgressBarX { Dock = DockStyle.Top };
            Controls.Add(progressBar);
        }

        internal sealed class OptionControls
        {
            internal StockChartDX.TPOParameters parameters;
            internal DevComponents.DotNetBar.PanelEx panel;
            internal Label titleLabel;
            internal Label subtitleLabel;
            internal Label primaryLabel;
            internal Label secondaryLabel;
            internal Label periodLabel;
            internal Label hintLabel;
            internal Label captionLabel;
            internal ComboBoxEx primaryComboBox;
            internal ComboBoxEx secondaryComboBox;
            internal CheckBoxX showLegendCheckBox;
            internal CheckBoxX enableCheckBox;
            internal CheckBoxX gridCheckBox;
            internal DevComponents.DotNetBar.ColorPickerButton lineColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton fillColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton borderColorButton;
            internal DevComponents.DotNetBar.ColorPickerButton gridColorButton;
            internal DevComponents.Editors.IntegerInput periodInput;
        }
    }
}
