using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Nevron.Chart.WinForm;
using beeUI;
using galdaLio.Analysis;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
	public partial class CtlPremiumIntelligence
	{
		/// <summary>
		/// The analysis export panel's working state (its field premiumControl), which no file holds; written from that
		/// panel's reads and writes. A struct: the panel writes it before InitializeComponent without creating it, and
		/// passes PointData, FirstInput and SecondInput by ref. The designer sets progressBar, statusLabel and chartControl
		/// and the panel reads them as ProgressBar, StatusLabel and ChartControl: one control under two names.
		/// </summary>
		internal struct ChartWorkState
		{
			internal List<AnalysisMeasureType> MeasureTypes;
			internal Chart3DAxisInput AxisInput;
			internal List<AnalysisPointData> PointData;
			internal OptionEvaluatorInput FirstInput;
			internal OptionEvaluatorInput SecondInput;
			internal PayoffRange FirstRange;
			internal PayoffRange SecondRange;
			internal PayoffRange ThirdRange;
			internal ProgressBarX progressBar;
			internal Label statusLabel;
			internal NChartControl chartControl;

			internal ProgressBarX ProgressBar => progressBar;
			internal Label StatusLabel => statusLabel;
			internal NChartControl ChartControl => chartControl;
		}
	}
}
