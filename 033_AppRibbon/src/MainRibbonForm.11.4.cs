/*
 * Responds to a selection made in an option evaluator control and fills that evaluator's 3D chart
 * settings from the account panel's controls. OnEvaluatorDataSelected wraps the evaluator and the
 * selected item in an ExpiryDisplayItem and hands that item's two build steps to the form, the
 * second through BeginInvoke. ApplyEvaluatorChartInputs reads the panel's combo and input controls
 * to build the first and Z inputs and to pick the output measure, then turns chart redraw back on.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using App.Ribbon;
using calneVo;
using veltaNix;
using miraFen;
using TradingRoom;
using beeUI;
		
namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{	
        /// <summary>
        /// Either helper check returning true ends the handler before any build step is scheduled.
        /// </summary>
        private void OnEvaluatorDataSelected(IxroLio.Tools.ctlOptionEvaluator p, IxroLio.Tools.DataSelectionItem @as)
		{
			// The item is given its owner, selection and evaluator before use, so BuildInputs and
			// BuildOptionInputs have that context when they run later.
			var by = new MainRibbonForm.ExpiryDisplayItem();
			by.Owner = this;
			by.SelectedItem = @as;
			by.Evaluator = p;
			// The null test reads the value just assigned, so a null evaluator argument stops here
			// and nothing is queued.
			if (by.Evaluator == null)
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<System.Windows.Forms.Control>(by.Evaluator, 164, '\u0099'))
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<System.Windows.Forms.Control>(by.Evaluator, 'δ', 'ό'))
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ႳႳ<System.Windows.Forms.Control, System.Delegate>(this, new MethodInvoker(by.BuildInputs), 689, '˯');
			// BeginInvoke posts BuildOptionInputs to the form's message loop, so it runs after
			// this handler returns rather than inside it.
			base.BeginInvoke(new MethodInvoker(by.BuildOptionInputs));
		}

		/// <summary>
		/// Returns early on a null evaluator or when either helper check returns true; otherwise it
		/// builds both axis inputs and the output measure, in that order, and enables redraw last.
		/// </summary>
		private void ApplyEvaluatorChartInputs(IxroLio.Tools.ctlOptionEvaluator p)
		{
			if (p == null)
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<System.Windows.Forms.Control>(p, 667, 'ʦ'))
			{
				return;
			}
			if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<System.Windows.Forms.Control>(p, 'È', '°'))
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.Ⴜ<IxroLio.Tools.ctlOptionEvaluator>(p, false, 552, 513);

			var firstInput = new galdaLio.OptionEvaluatorInput();
			// Indexes 0 to 3 map to UnderlyingPrice, Date, Volatility and InterestRate. Any other
			// index, such as -1 when nothing is selected, leaves the type as the new input holds
			// it.
			switch (this.AccountPanel.FirstParameterCombo.SelectedIndex)
			{
			case 0:
				brameDor.Resources.Forms.Ribbon.RibbonFile.ႷႤ<galdaLio.OptionEvaluatorInput>(firstInput, galdaLio.InputParameterType.UnderlyingPrice, 268, 'ĺ');
				break;
			case 1:
				brameDor.Resources.Forms.Ribbon.RibbonFile.ႷႤ<galdaLio.OptionEvaluatorInput>(firstInput, galdaLio.InputParameterType.Date, 411, 'ƭ');
				break;
			case 2:
				brameDor.Resources.Forms.Ribbon.RibbonFile.ႷႤ<galdaLio.OptionEvaluatorInput>(firstInput, galdaLio.InputParameterType.Volatility, 121, 'O');
				break;
			case 3:
				brameDor.Resources.Forms.Ribbon.RibbonFile.ႷႤ<galdaLio.OptionEvaluatorInput>(firstInput, galdaLio.InputParameterType.InterestRate, 605, 'ɫ');
				break;
			}
			// For the Date type, bounds are OLE Automation dates: ToOADate gives days since 30 Dec
			// 1899 as a double. Taking .Date first drops the time of day, so both bounds fall on
			// whole days.
			if (this.AccountPanel.FirstParameterCombo.SelectedIndex == 1)
			{
				// An exception from either assignment is discarded and the method continues. Any
				// bound not yet set keeps its initial value.
				try
				{
					firstInput.Minimum = this.AccountPanel.StartDateInput.Value.Date.ToOADate();
					firstInput.Maximum = this.AccountPanel.ExpiryDateInput.Value.Date.ToOADate();
				}
				catch
				{
				}
			}
			else
			{
				// Non-date bounds come from LowerBoundInput and StepInput through GetValue.
				firstInput.Minimum = IcebergSettingsPanel.GetValue<DevComponents.Editors.DoubleInput>(this.AccountPanel.LowerBoundInput, 734, 'ʡ');
				firstInput.Maximum = IcebergSettingsPanel.GetValue<DevComponents.Editors.DoubleInput>(this.AccountPanel.StepInput, 538, 'ɥ');
			}
			brameDor.Properties.Resources.ႠႨ<galdaLio.OptionEvaluatorInput, IxroLio.Tools.ctlOptionEvaluator>(p, firstInput, 309, 'Ĥ');

			var zInput = new galdaLio.OptionEvaluatorInput();
			// Same index-to-type mapping as the first input, read from SecondParameterCombo.
			switch (this.AccountPanel.SecondParameterCombo.SelectedIndex)
			{
			case 0:
				brameDor.Resources.Forms.Ribbon.RibbonFile.ႷႤ<galdaLio.OptionEvaluatorInput>(zInput, galdaLio.InputParameterType.UnderlyingPrice, 1018, 'ό');
				break;
			case 1:
				brameDor.Resources.Forms.Ribbon.RibbonFile.ႷႤ<galdaLio.OptionEvaluatorInput>(zInput, galdaLio.InputParameterType.Date, 659, 'ʥ');
				break;
			case 2:
				brameDor.Resources.Forms.Ribbon.RibbonFile.ႷႤ<galdaLio.OptionEvaluatorInput>(zInput, galdaLio.InputParameterType.Volatility, 956, 'Ί');
				break;
			case 3:
				brameDor.Resources.Forms.Ribbon.RibbonFile.ႷႤ<galdaLio.OptionEvaluatorInput>(zInput, galdaLio.InputParameterType.InterestRate, 175, '\u0099');
				break;
			}
			if (this.AccountPanel.SecondParameterCombo.SelectedIndex == 1)
			{
				try
				{
					zInput.Minimum = this.AccountPanel.EndDateInput.Value.Date.ToOADate();
					zInput.Maximum = this.AccountPanel.MaxZDateInput.Value.Date.ToOADate();
				}
				catch
				{
				}
			}
			else
			{
				// For non-date Z types, the bounds are read straight from the Value of
				// UpperBoundInput and TargetInput.
				zInput.Minimum = this.AccountPanel.UpperBoundInput.Value;
				zInput.Maximum = this.AccountPanel.TargetInput.Value;
			}
			p.Chart3D_ZInput = zInput;

			// Indexes 0 to 14 map in order from TheoreticalPrice to ProfitLoss. An index outside
			// that range leaves the measure the evaluator already had.
			switch (this.AccountPanel.ChartModeItem.SelectedIndex)
			{
			case 0:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.TheoreticalPrice;
				break;
			case 1:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Delta;
				break;
			case 2:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Gamma;
				break;
			case 3:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Theta;
				break;
			case 4:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Vega;
				break;
			case 5:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Rho;
				break;
			case 6:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Charm;
				break;
			case 7:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Vanna;
				break;
			case 8:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Veta;
				break;
			case 9:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Vomma;
				break;
			case 10:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Color;
				break;
			case 11:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Speed;
				break;
			case 12:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Ultima;
				break;
			case 13:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.Zomma;
				break;
			case 14:
				p.Chart3D_OutputMeasure = galdaLio.AnalysisMeasureType.ProfitLoss;
				break;
			}
			// Set after both inputs and the measure, so any redraw this enables sees the full
			// configuration.
			p.Chart3D_RedrawEnabled = true;
		}
    }	
}
