/*
 * Pushes chart settings from the ribbon's chart controls into an option-evaluator control.
 * ApplyOptionSelection hands the form, the selected data item and the evaluator to an
 * OptionInputBuilder and runs its two build steps on the UI thread. LoadEvaluatorInput builds the
 * X and Z axis inputs and the output measure from the selected indexes of three combo items and
 * assigns them to the evaluator's 3D chart. Both methods return at once if the evaluator is null,
 * disposed or being disposed.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.Tools;
using galdaLio;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	private void ApplyOptionSelection(ctlOptionEvaluator p_ctlOptionEvaluator, DataSelectionItem _DataSelectionItem_)
	{
		// The builder carries all three values, so its build methods can run as argument-free
		// MethodInvoker delegates.
		OptionInputBuilder builder = new OptionInputBuilder();
		builder.Form = this;
		builder.SelectedItem = _DataSelectionItem_;
		builder.Evaluator = p_ctlOptionEvaluator;
		if (builder.Evaluator == null || builder.Evaluator.IsDisposed || builder.Evaluator.Disposing)
		{
			return;
		}
		// Invoke waits until BuildInputs2 has run on the UI thread; BeginInvoke then queues
		// BuildInputs without waiting, so BuildInputs2 always finishes first.
		Invoke(new MethodInvoker(builder.BuildInputs2));
		BeginInvoke(new MethodInvoker(builder.BuildInputs));
	}

	private void LoadEvaluatorInput(ctlOptionEvaluator p_ctlOptionEvaluator)
	{
		if (p_ctlOptionEvaluator == null || p_ctlOptionEvaluator.IsDisposed || p_ctlOptionEvaluator.Disposing)
		{
			return;
		}
		// Redraw stays off until both axis inputs and the measure have been assigned.
		p_ctlOptionEvaluator.Chart3D_RedrawEnabled = false;

		OptionEvaluatorInput xInput = new OptionEvaluatorInput();
		// Indexes 0 to 3 map to a parameter type; any other index leaves the new input's default
		// type.
		switch (ChartControls.ChartTypeItem.SelectedIndex)
		{
		case 0:
			xInput.ParameterType = InputParameterType.UnderlyingPrice;
			break;
		case 1:
			xInput.ParameterType = InputParameterType.Date;
			break;
		case 2:
			xInput.ParameterType = InputParameterType.Volatility;
			break;
		case 3:
			xInput.ParameterType = InputParameterType.InterestRate;
			break;
		}
		if (ChartControls.ChartTypeItem.SelectedIndex == 1)
		{
			try
			{
				// Dates become OLE Automation day counts, so a one-day span gives Maximum minus
				// Minimum of 1.0. If reading a date throws, the error is swallowed and the bounds
				// not yet set keep their defaults.
				xInput.Minimum = ChartControls.StartDateInput.Value.Date.ToOADate();
				xInput.Maximum = ChartControls.ExpiryDateInput.Value.Date.ToOADate();
			}
			catch
			{
			}
		}
		else
		{
			// For the other types, the bounds come straight from the two numeric inputs.
			xInput.Minimum = ChartControls.StrikeInput.Value;
			xInput.Maximum = ChartControls.RateInput.Value;
		}
		p_ctlOptionEvaluator.Chart3D_XInput = xInput;

		OptionEvaluatorInput zInput = new OptionEvaluatorInput();
		switch (ChartControls.ChartStyleItem.SelectedIndex)
		{
		case 0:
			zInput.ParameterType = InputParameterType.UnderlyingPrice;
			break;
		case 1:
			zInput.ParameterType = InputParameterType.Date;
			break;
		case 2:
			zInput.ParameterType = InputParameterType.Volatility;
			break;
		case 3:
			zInput.ParameterType = InputParameterType.InterestRate;
			break;
		}
		if (ChartControls.ChartStyleItem.SelectedIndex == 1)
		{
			try
			{
				zInput.Minimum = ChartControls.EndDateInput.Value.Date.ToOADate();
				zInput.Maximum = ChartControls.ValuationDateInput.Value.Date.ToOADate();
			}
			catch
			{
			}
		}
		else
		{
			zInput.Minimum = ((DoubleInput)ChartControls.VolatilityInput).Value;
			zInput.Maximum = ((DoubleInput)ChartControls.DividendInput).Value;
		}
		p_ctlOptionEvaluator.Chart3D_ZInput = zInput;

		// Only indexes 0 to 14 set a measure; any other index leaves the evaluator's current
		// measure in place.
		switch (ChartControls.ChartMeasureItem.SelectedIndex)
		{
		case 0:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Premium;
			break;
		case 1:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Delta;
			break;
		case 2:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Gamma;
			break;
		case 3:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Theta;
			break;
		case 4:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Vega;
			break;
		case 5:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Rho;
			break;
		case 6:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.ProfitLossPercent;
			break;
		case 7:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.ProfitLoss;
			break;
		case 8:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Vomma;
			break;
		case 9:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Speed;
			break;
		case 10:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Charm;
			break;
		case 11:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Vanna;
			break;
		case 12:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Color;
			break;
		case 13:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.Zomma;
			break;
		case 14:
			p_ctlOptionEvaluator.Chart3D_OutputMeasure = AnalysisMeasureType.ImpliedVolatility;
			break;
		}
		p_ctlOptionEvaluator.Chart3D_RedrawEnabled = true;
	}
}
