/*
 * Plain mutable holder of evaluator settings, made of public input and output fields; unless
 * changed, the info panel starts locked, redrawing is on and the output measure is AtNow.
 */
using galdaLio.Analysis;
using System.Collections.Generic;

namespace IxroLio.Tools
{
    public class StrategyEvaluatorSettings
    {
		public OptionEvaluatorInput GridForeignRiskFreeRateInput;
		public OptionEvaluatorInput GridRiskFreeRateInput;
		public OptionEvaluatorInput GridTimeInput;
		public OptionEvaluatorInput GridUnderlyingInput;
		public OptionEvaluatorInput GridVolatilityInput;
		public bool LockedInfoPanel = true;
		public OptionEvaluatorInput XInput;
		public OptionEvaluatorInput ZInput;
		public OptionEvaluatorInput SimpleGrid_RowsInput;
		public OptionEvaluatorInput SimpleGrid_ColumnsInput;
		/// <summary>
		/// Left null until assigned, since no list is created here.
		/// </summary>
		public List<AnalysisMeasureType> SimpleGrid_SelectedOutputs;
		public AnalysisMeasureType OutputMeasure = AnalysisMeasureType.AtNow;
		public bool RedrawEnabled = true;
    }
}
