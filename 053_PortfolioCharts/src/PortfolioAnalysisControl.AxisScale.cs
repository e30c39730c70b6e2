/*
 * Styles chart axes and reads the numeric ranges of the view model's X and Y inputs.
 * ApplyAxisConfiguration chooses a scale type for the depth axis from the Y input's parameter
 * type. ApplyAxisColors retitles and restyles the primary Y axis. Both pick text and grid colors
 * from the luminance of the Metro canvas color and pass the axis configurator to ApplyScaleStyle.
 * The two Try methods read a range, reject it when an end fails DoubleComparer.IsInvalid, and put
 * reversed ends back in order so callers get minimum ≤ maximum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using galdaLio;
using OptionEvaluatorInput = galdaLio.Analysis.OptionEvaluatorInput;
using InputParameterType = galdaLio.Analysis.InputParameterType;
using beeUI;
using DevComponents.DotNetBar.Metro.ColorTables;
using Nevron.Chart;
using Nevron.Dom;
using Nevron.GraphicsCore;
namespace PortfolioCharts;

internal sealed partial class PortfolioAnalysisControl : UserControl
{
	/// <summary>
	/// Does nothing unless both the Y input and the results exist, the chart object is an NChart,
	/// and the depth axis is an NAxis; any failed check returns quietly and leaves the axis as it
	/// was.
	/// </summary>
	private void ApplyAxisConfiguration()
	{
		if (viewModel.YInput == null || viewModel.Results == null)
		{
			return;
		}
		object chart = HedgeHistoryChartPart.GetChartAt(HistoryChartForm.GetCharts(viewModel.ChartControl, 234, 'Ä'), 0, 159, 131);
		if (!(chart is NChart))
		{
			return;
		}
		// The "as NAxis" cast turns a non-NAxis axis into null, so the null check below also
		// covers an axis of the wrong type.
		NAxisBase axis = PortfolioAnalysisControl2.GetAxis((NChart)chart, StandardAxis.Depth, 1011, 949) as NAxis;
		if (axis == null)
		{
			return;
		}
		MetroColorGeneratorParameters colorParameters = PortfolioChartControl2.GetMetroColorParameters('ε', 1014);
		// A luminance above 127 counts as a light canvas and selects the first color of each pair;
		// 127 or lower selects the second.
		int luminance = PortfolioChartControl3.GetLuminanceLevel(GetCanvasColor(ref colorParameters, 280, 301), 545, 543);
		Color textColor = luminance > 127 ? QuickAlertsPanel.GetColorOrDefault('ϖ', 'Ϙ') : PortfolioColorPanel.PickColor('˺', 'ʞ');
		Color gridColor = luminance > 127 ? RenameDialog.PickColor(364, 'ŵ') : IxroLio.Portfolio.Resources.Controls.ctlStrategiesGrid.GetGridLineColor(840, 799);
		// Only these four parameter types change the axis; any other value falls through and keeps
		// the existing configurator and title.
		switch (IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetParameterType(viewModel.YInput, 'Ȑ', 632))
		{
		case InputParameterType.Price:
		{
			// A fresh configurator replaces the old one, so earlier styling is lost;
			// ApplyScaleStyle must run after this assignment, or the new scale would keep default
			// ticks, grid and fonts.
			AxisScaleHelper.SetScaleConfigurator<NAxisBase, NScaleConfigurator>(axis as NAxis, new NLinearScaleConfigurator(), 786, 883);
			ApplyScaleStyle(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis as NAxis, 672, '˂'), textColor, gridColor, axisFont);
			PayloadAttribute.SetTitleText(IxroLio.Portfolio.Import.CsvImport.GetTitle<NScaleConfigurator>(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis as NAxis, 54, 'T'), 665, 752), PortfolioTabView2.LookupString(1879563550, typeof(PortfolioForm), 6, '¾'), 139, 201);
			axis.ScaleConfigurator.Invert = false;
			break;
		}
		case InputParameterType.AnalisysDate:
		{
			// The analysis date needs a date-time scale so that ApplyScaleStyle gives its labels a
			// date formatter instead of linear tick labels.
			AxisScaleHelper.SetScaleConfigurator<NAxisBase, NScaleConfigurator>(axis as NAxis, new NDateTimeScaleConfigurator(), 244, 149);
			ApplyScaleStyle(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis as NAxis, 797, 'Ϳ'), textColor, gridColor, axisFont);
			SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis as NAxis, 637, 'ȟ').Title.Text = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.LookupText(1085295220, null, 7, typeof(PortfolioGridControl2.AlertGridPanel.ItemHolderDelta));
			ChartPartControl2.ApplyAxisInversion(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>(axis as NAxis, 939, 'ω'), false, 'Ɣ', 416);
			break;
		}
		case InputParameterType.Volatility:
		{
			// Volatility and risk-free rate use the same linear setup as price: new configurator,
			// styling, title, and a non-inverted direction.
			axis.ScaleConfigurator = new NLinearScaleConfigurator();
			ApplyScaleStyle(axis.ScaleConfigurator, textColor, gridColor, axisFont);
			axis.ScaleConfigurator.Title.Text = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetText(5, 205945260, 3);
			axis.ScaleConfigurator.Invert = false;
			break;
		}
		case InputParameterType.RiskFreeRate:
		{
			axis.ScaleConfigurator = new NLinearScaleConfigurator();
			ApplyScaleStyle(axis.ScaleConfigurator, textColor, gridColor, axisFont);
			axis.ScaleConfigurator.Title.Text = TextBuilder.GetText(8, 15L, 13, 1133357787);
			axis.ScaleConfigurator.Invert = false;
			break;
		}
		}
	}

	private void ApplyAxisColors()
	{
		// Unlike ApplyAxisConfiguration, this works on the primary Y axis, checks no view-model
		// inputs, and keeps the axis's current configurator, changing only its title and style.
		object chart = HedgeHistoryChartPart.GetChartAt(HistoryChartForm.GetCharts(viewModel.ChartControl, 153, '·'), 0, 662, 650);
		if (chart is NChart)
		{
			object axis = PortfolioAnalysisControl2.GetAxis((NChart)chart, StandardAxis.PrimaryY, 479, 409);
			if (axis is NAxis)
			{
				// The title comes from the current measureType, so calling this after measureType
				// changes relabels the axis.
				PayloadAttribute.SetTitleText(IxroLio.Portfolio.Import.CsvImport.GetTitle<NScaleConfigurator>(SimulationAnalysisView.GetScaleConfigurator<NAxisBase>((NAxis)axis, 720, 'ʲ'), 692, 733), IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetMeasureTitle(measureType, 583, 529), 894, 828);
				MetroColorGeneratorParameters colorParameters = PortfolioChartControl2.GetMetroColorParameters('a', 34);
				// Fixed colors here: a canvas luminance of 200 gives black text on a silver grid,
				// and a luminance of 60 gives white text on a dim-gray grid.
				int luminance = colorParameters.CanvasColor.Luminance();
				Color textColor = luminance > 127 ? Color.Black : Color.White;
				Color gridColor = luminance > 127 ? Color.Silver : Color.DimGray;
				ApplyScaleStyle(((NAxisBase)(axis as NAxis)).ScaleConfigurator, textColor, gridColor, axisFont);
			}
		}
	}

	/// <summary>
	/// Returns false with both outputs 0 when there is no X input, or with the read values when any
	/// of them fails DoubleComparer.IsInvalid.
	/// </summary>
	private bool TryGetAxisBounds(out double minimum, out double maximum)
	{
		minimum = (maximum = 0.0);
		if (viewModel.XInput == null)
		{
			return false;
		}
		minimum = TextBuilder.ReadValue<OptionEvaluatorInput>(viewModel.XInput, 721, 'ʐ');
		maximum = TextBuilder.ReadValue<OptionEvaluatorInput>(viewModel.XInput, 934, 'Ϥ');
		if (DoubleComparer.IsInvalid(minimum, 783, 870))
		{
			return false;
		}
		if (DoubleComparer.IsInvalid(maximum, 422, 463))
		{
			return false;
		}
		if (DoubleComparer.IsInvalid(minimum, 470, 444))
		{
			return false;
		}
		if (DoubleComparer.IsInvalid(maximum, 990, 948))
		{
			return false;
		}
		// Reversed ends are swapped and also written back to the X input: a read of 120 and 80
		// returns 80 and 120 and stores Minimum = 80, Maximum = 120, so later reads are already
		// ordered.
		if (maximum < minimum)
		{
			double swap = minimum;
			minimum = maximum;
			maximum = swap;
			viewModel.XInput.Minimum = minimum;
			viewModel.XInput.Maximum = maximum;
		}
		return true;
	}

	/// <summary>
	/// Same steps as TryGetAxisBounds, applied to the Y input, which is rewritten in the same way
	/// when its ends are reversed.
	/// </summary>
	private bool TryReadScaleLimits(out double minimum, out double maximum)
	{
		minimum = (maximum = 0.0);
		if (viewModel.YInput == null)
		{
			return false;
		}
		minimum = TextBuilder.ReadValue<OptionEvaluatorInput>(viewModel.YInput, 16, 'Q');
		maximum = TextBuilder.ReadValue<OptionEvaluatorInput>(viewModel.YInput, 892, '̾');
		if (DoubleComparer.IsInvalid(minimum, 1006, 903))
		{
			return false;
		}
		if (DoubleComparer.IsInvalid(maximum, 296, 321))
		{
			return false;
		}
		if (DoubleComparer.IsInvalid(minimum, 761, 659))
		{
			return false;
		}
		if (DoubleComparer.IsInvalid(maximum, 328, 290))
		{
			return false;
		}
		if (maximum < minimum)
		{
			double swap = minimum;
			minimum = maximum;
			maximum = swap;
			viewModel.YInput.Minimum = minimum;
			viewModel.YInput.Maximum = maximum;
		}
		return true;
	}

	/// <summary>
	/// A null configurator is skipped, and a null font is replaced by a default FontData so the
	/// title and label fonts below can always be built.
	/// </summary>
	private static void ApplyScaleStyle(NScaleConfigurator configurator, Color textColor, Color gridColor, FontData font)
	{
		if (configurator == null)
		{
			return;
		}
		if (font == null)
		{
			font = new FontData();
		}
		// The same three steps (length 3, flag true, stroke in textColor) are applied to two parts
		// taken from the configurator, here and at the FontFactory.ScaleOf calls.
		IxroLio.Portfolio.Properties.Resources.SetTickStyle(IxroLio.Portfolio.Properties.Resources.SelectScale(configurator, 599, 521), new NLength(3f), 599, 531);
		IxroLio.Portfolio.Import.GallalorImportPhysical.ConfigureTickFlags(IxroLio.Portfolio.Properties.Resources.SelectScale(configurator, 349, 259), true, 'ɹ', 'ȇ');
		IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ApplyStroke(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.ResolveTick(IxroLio.Portfolio.Properties.Resources.SelectScale(configurator, 83, 13), 891, 821), textColor, 848, '͵');
		IxroLio.Portfolio.Properties.Resources.SetTickStyle(FontFactory.ScaleOf(configurator, 185, 184), new NLength(3f), 460, 392);
		IxroLio.Portfolio.Import.GallalorImportPhysical.ConfigureTickFlags(FontFactory.ScaleOf(configurator, 769, 768), true, 'ǌ', 'Ʋ');
		IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ApplyStroke(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.ResolveTick(FontFactory.ScaleOf(configurator, 237, 236), 117, 59), textColor, 621, 'Ɉ');
		// Parts reached through WallOf get the default CapStyle, a textColor stroke and a solid
		// textColor fill.
		IxroLio.Portfolio.Resources.Import.SetCapStyle(PortfolioSettingsControl2.RulerOf(AxisScaleHelper.WallOf(configurator, 314, 'ō'), 954, 986), default(CapStyle), 's', 120);
		IxroLio.Portfolio.Resources.Import.SetCapStyle(FontFactory.ScaleGridOf(AxisScaleHelper.WallOf(configurator, 491, 'Ɯ'), 'ȶ', 581), default(CapStyle), '¶', 189);
		IxroLio.Portfolio.Resources.Import.SetCapStyle(PortfolioTabView.TextOf(AxisScaleHelper.WallOf(configurator, 805, '͒'), 'ˤ', 'ʊ'), default(CapStyle), 'ǥ', 494);
		IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ApplyStroke(PortfolioGridControl.LineOf(AxisScaleHelper.WallOf(configurator, 95, '('), 47, 11), textColor, 811, '̎');
		PayoffChartStyleEditor.ApplyFill(AxisScaleHelper.WallOf(configurator, 557, 'ɚ'), new NColorFillStyle(textColor), 414, 397);
		HedgeColorSettingsControl.ApplyGridStyle(IxroLio.Portfolio.Resources.Forms.FormRenameStrategy.ResolveScaleGrid(configurator, 754, '˴'), false, 800, 830);
		// Only the major grid is colored; the minor grid is taken off every wall below for linear
		// and date-time scales.
		configurator.MajorGridStyle.LineStyle.Color = gridColor;
		// The title is always bold and larger than the label font: 9 pt regular gives an 11 pt
		// bold title, and 9 pt bold gives 13 pt bold.
		float sizeIncrease = 2f;
		if (font.Style.HasFlag(FontStyle.Bold))
		{
			sizeIncrease = 4f;
		}
		configurator.Title.TextStyle = new NTextStyle(new Font(font.FontFamily, font.Size + sizeIncrease, font.Style | FontStyle.Bold), textColor);
		// Label fonts and hidden minor ticks are set only for linear and date-time configurators;
		// any other configurator type gets only the common styling above.
		if (configurator is NLinearScaleConfigurator linearConfigurator)
		{
			((NStandardScaleConfigurator)linearConfigurator).LabelStyle.TextStyle = new NTextStyle(font.GetFont(), textColor);
			((NStandardScaleConfigurator)linearConfigurator).InnerMinorTickStyle.Visible = false;
			((NStandardScaleConfigurator)linearConfigurator).OuterMinorTickStyle.Visible = false;
			((NStandardScaleConfigurator)linearConfigurator).MinorGridStyle.ShowAtWalls = Array.Empty<ChartWallType>();
		}
		// Date-time labels also get a formatter built from the pattern returned by
		// DateFormatPattern, in addition to the same label and minor-tick settings as the linear
		// case.
		if (configurator is NDateTimeScaleConfigurator dateTimeConfigurator)
		{
			((NStandardScaleConfigurator)dateTimeConfigurator).LabelValueFormatter = new NDateTimeValueFormatter(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375084181, null));
			((NStandardScaleConfigurator)dateTimeConfigurator).LabelStyle.TextStyle = new NTextStyle(font.GetFont(), textColor);
			((NStandardScaleConfigurator)dateTimeConfigurator).InnerMinorTickStyle.Visible = false;
			((NStandardScaleConfigurator)dateTimeConfigurator).OuterMinorTickStyle.Visible = false;
			((NStandardScaleConfigurator)dateTimeConfigurator).MinorGridStyle.ShowAtWalls = Array.Empty<ChartWallType>();
		}
	}
}
