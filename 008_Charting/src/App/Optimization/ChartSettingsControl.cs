/*
 * Hosts a small settings editor for one chart line: a color, a period choice, a bar count and an
 * optional check box. The constructor copies its arguments into the public fields and then into
 * the editors. The fields do not follow the editors while the user works, so callers must call
 * ReadSettings before reading them.
 */
namespace App.Optimization
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	internal sealed partial class ChartSettingsControl : UserControl
	{
		public Color LineColor;
		public int SelectedIndex;
		public int InitialValue;
		public bool IsChecked;

		public ChartSettingsControl(Color lineColor, int selectedIndex, int initialValue, bool enabled, Font font = null, double? defaultValue = null, bool autoAdjust = false, List<double> values = null, bool showCheckBox = false, bool isChecked = false)
		{
			InitializeComponent();
			// Replaces the designer's items with five resource strings, so the selectedIndex
			// passed in must fall between 0 and 4.
			this.PeriodComboBox.Items.Clear();
			this.PeriodComboBox.Items.Add(beeChart.Resources.frmObjectProperties.Period1);
			this.PeriodComboBox.Items.Add(beeChart.Resources.frmObjectProperties.Period2);
			this.PeriodComboBox.Items.Add(beeChart.Resources.frmObjectProperties.Period3);
			this.PeriodComboBox.Items.Add(beeChart.Resources.frmObjectProperties.Period4);
			this.PeriodComboBox.Items.Add(beeChart.Resources.frmObjectProperties.Period5);
			LineColor = lineColor;
			SelectedIndex = selectedIndex;
			InitialValue = initialValue;
			IsChecked = isChecked;
			this.ColorPicker.SelectedColor = LineColor;
			this.PeriodComboBox.SelectedIndex = SelectedIndex;
			// The designer limits this input to values from 1 to 50.
			this.BarCountInput.Value = InitialValue;
			// The hint and the check box appear only together, but Checked is still set when both
			// are hidden.
			this.HintLabel.Visible = showCheckBox;
			this.EnableCheckBox.Visible = showCheckBox;
			this.EnableCheckBox.Checked = isChecked;
		}

		/// <summary>
		/// Pulls the current editor values back into the four public fields.
		/// </summary>
		public void ReadSettings()
		{
			LineColor = this.ColorPicker.SelectedColor;
			SelectedIndex = this.PeriodComboBox.SelectedIndex;
			InitialValue = this.BarCountInput.Value;
			IsChecked = this.EnableCheckBox.Checked;
		}

		internal sealed class ExecutionState
		{
			internal PrinoTec.EasyScript.Trade CurrentTrade;
			internal string Symbol;
			internal string StrategyName;
			internal PrinoTec.EasyScript.StrategyStatus Status;
			internal bool IsRunning;
			internal string Message;
			internal int Progress;
			internal double Elapsed;
			internal calneVo.ThreadSafeDouble TotalProfit;
			internal calneVo.ThreadSafeObject<string> LastError;
			internal calneVo.ThreadSafeLong Counter;
			internal string Label;

			internal ExecutionState()
			{
			}
		}
	}
}
