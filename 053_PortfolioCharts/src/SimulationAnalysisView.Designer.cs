using System;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using Nevron.Chart;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace PortfolioCharts;

internal sealed partial class SimulationAnalysisView : UserControl
{
	private void ConfigureAxis()
	{
		if (ChartViewModel.DepthInput == null)
		{
			return;
		}
		if (ChartViewModel.Settings == null)
		{
			return;
		}
		NChart nChart = chartControl.Charts[0] as NChart;
		if (nChart == null)
		{
			return;
		}
		if (nChart.Axis(StandardAxis.Depth) is NAxis nAxis)
		{
			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			int luminance = calneVo.Extensions.Luminance(parameters.CanvasColor);
			Color color = ((luminance > 127) ? HedgeSettingsForm.GetDefaultColor(90, 86) : ChartPartControl3.ResolveColor('ͪ', '͓'));
			Color color2 = ((luminance > 127) ? ChartPartControl3.ResolveColor('ʗ', 'ʭ') : VarSettingsControl.ColorFromIndex(470, 416));
			switch (ChartPartControl4.GetInputParameterType(ChartViewModel.DepthInput, 'Ź', 292))
			{
			default:
				return;
			case InputParameterType.Percent:
				nAxis.ScaleConfigurator = new NLinearScaleConfigurator();
				ApplyScaleStyle(nAxis.ScaleConfigurator, color, color2, axisFont);
				nAxis.ScaleConfigurator.Title.Text = ChartPartControl2.DecodeString(2, 1813050355, typeof(ChartPartControl.DelegateCache), 12L);
				nAxis.ScaleConfigurator.Invert = false;
				break;
			case InputParameterType.BasisPoints:
				nAxis.ScaleConfigurator = new NLinearScaleConfigurator();
				ApplyScaleStyle(nAxis.ScaleConfigurator, color, color2, axisFont);
				nAxis.ScaleConfigurator.Title.Text = ChartPartControl3.DecodeString(7, typeof(IxroLio.Portfolio.Properties.Resources), typeof(PortfolioSettingsPanel4), 1105044120);
				nAxis.ScaleConfigurator.Invert = false;
				break;
			case InputParameterType.OptionTicks:
				nAxis.ScaleConfigurator = new NLinearScaleConfigurator();
				ApplyScaleStyle(nAxis.ScaleConfigurator, color, color2, axisFont);
				nAxis.ScaleConfigurator.Title.Text = ChartElementHelper.DecodeString(7, 0, typeof(IxroLio.Portfolio.Views.ctlViewHistoryMesh), 27350623);
				nAxis.ScaleConfigurator.Invert = false;
				break;
			case InputParameterType.Points:
				nAxis.ScaleConfigurator = new NLinearScaleConfigurator();
				ApplyScaleStyle(nAxis.ScaleConfigurator, color, color2, axisFont);
				nAxis.ScaleConfigurator.Title.Text = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DecodeString(null, 1713409922, 4, 1);
				nAxis.ScaleConfigurator.Invert = false;
				break;
			}
		}
	}

	private void ApplyAxisColors()
	{
		NChart nChart = chartControl.Charts[0] as NChart;
		if (nChart == null)
		{
			return;
		}
		if (nChart.Axis(StandardAxis.PrimaryY) is NAxis nAxis)
		{
			nAxis.ScaleConfigurator.Title.Text = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetMeasureTitle(ChartViewModel.ValueMeasure, 'p', 99);
			MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
			int canvasColor = calneVo.Extensions.Luminance(parameters.CanvasColor);
			int num = 127;
			Color color = ((canvasColor > num) ? Color.Black : Color.White);
			Color color2 = ((canvasColor > num) ? Color.Silver : Color.DimGray);
			ApplyScaleStyle(nAxis.ScaleConfigurator, color, color2, axisFont);
		}
	}

	private bool TryGetAxisRangeFromStrategy(out double minimum, out double maximum)
	{
		minimum = (maximum = 0.0);
		if (ChartViewModel.HorizontalInput == null)
		{
			return false;
		}
		minimum = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetInputValue(ChartViewModel.HorizontalInput, 589, 579);
		maximum = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetInputValue(ChartViewModel.HorizontalInput, 703, 688);
		if (double.IsNaN(minimum) || double.IsNaN(maximum))
		{
			return false;
		}
		if (ComparisonHelper.IsInfinite(minimum, 'Ϣ', 'ϫ') || ComparisonHelper.IsInfinite(maximum, 'ǭ', 'Ǥ'))
		{
			return false;
		}
		if (maximum < minimum)
		{
			double swap = minimum;
			minimum = maximum;
			maximum = swap;
			ChartViewModel.HorizontalInput.Minimum = minimum;
			ChartViewModel.HorizontalInput.Maximum = maximum;
		}
		return true;
	}

	private bool TryGetAxisRangeFromInputs(out double minimum, out double maximum)
	{
		minimum = (maximum = 0.0);
		if (ChartViewModel.DepthInput == null)
		{
			return false;
		}
		minimum = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetInputValue(ChartViewModel.DepthInput, 594, 604);
		maximum = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetInputValue(ChartViewModel.DepthInput, 321, 334);
		if (double.IsNaN(minimum) || double.IsNaN(maximum))
		{
			return false;
		}
		if (ComparisonHelper.IsInfinite(minimum, 'ͣ', 'ͪ') || ComparisonHelper.IsInfinite(maximum, 'Æ', 'Ï'))
		{
			return false;
		}
		if (maximum < minimum)
		{
			double swap = minimum;
			minimum = maximum;
			maximum = swap;
			ChartViewModel.DepthInput.Minimum = minimum;
			ChartViewModel.DepthInput.Maximum = maximum;
		}
		return true;
	}

	private static void ApplyScaleStyle(NScaleConfigurator scaleConfigurator, Color textColor, Color gridColor, FontData fontData)
	{
		if (scaleConfigurator == null)
		{
			return;
		}
		if (fontData == null)
		{
			fontData = new FontData();
		}
		scaleConfigurator.InnerMajorTickStyle.Length = new NLength(3f);
		scaleConfigurator.InnerMajorTickStyle.Visible = true;
		scaleConfigurator.InnerMajorTickStyle.LineStyle.Color = textColor;
		scaleConfigurator.OuterMajorTickStyle.Length = new NLength(3f);
		scaleConfigurator.OuterMajorTickStyle.Visible = true;
		scaleConfigurator.OuterMajorTickStyle.LineStyle.Color = textColor;
		scaleConfigurator.RulerStyle.BeginCap.Style = CapStyle.None;
		scaleConfigurator.RulerStyle.EndCap.Style = CapStyle.None;
		SecurityPricer.GetCapStyle(scaleConfigurator.RulerStyle, 118, '\u0003').Style = CapStyle.None;
		scaleConfigurator.RulerStyle.BorderStyle.Color = textColor;
		scaleConfigurator.RulerStyle.FillStyle = new NColorFillStyle(textColor);
		SimulationSettingsPanel.SetExtendInChartArea(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.GetGridStyle(scaleConfigurator, 'ǆ', 397), false, 836, 860);
		scaleConfigurator.MajorGridStyle.LineStyle.Color = gridColor;
		float num = 2f;
		if (fontData.Style.HasFlag(FontStyle.Bold))
		{
			num = 4f;
		}
		scaleConfigurator.Title.TextStyle = new NTextStyle(new Font(fontData.FontFamily, fontData.Size + num, fontData.Style | FontStyle.Bold), textColor);
		NLinearScaleConfigurator nLinearScaleConfigurator = scaleConfigurator as NLinearScaleConfigurator;
		if (nLinearScaleConfigurator != null)
		{
			nLinearScaleConfigurator.LabelStyle.TextStyle = new NTextStyle(fontData.GetFont(), textColor);
			nLinearScaleConfigurator.InnerMinorTickStyle.Visible = false;
			nLinearScaleConfigurator.OuterMinorTickStyle.Visible = false;
			nLinearScaleConfigurator.MinorGridStyle.ShowAtWalls = Array.Empty<ChartWallType>();
		}
		NDateTimeScaleConfigurator nDateTimeScaleConfigurator = scaleConfigurator as NDateTimeScaleConfigurator;
		if (nDateTimeScaleConfigurator != null)
		{
			nDateTimeScaleConfigurator.LabelValueFormatter = new NDateTimeValueFormatter(TextDecoder.LookupString(1020528882, 10, 7));
			nDateTimeScaleConfigurator.LabelStyle.TextStyle = new NTextStyle(fontData.GetFont(), textColor);
			nDateTimeScaleConfigurator.InnerMinorTickStyle.Visible = false;
			nDateTimeScaleConfigurator.OuterMinorTickStyle.Visible = false;
			nDateTimeScaleConfigurator.MinorGridStyle.ShowAtWalls = Array.Empty<ChartWallType>();
		}
	}
}
