/*
 * Keeps the forward-test state's curve, bar index and current bar in step. PrepareForwardCurve
 * gives one curve to the state, its editor and its chart, and generates its data from the strategy
 * when needed. GetCurrentBarDate and SelectBar both treat Iterations as the index into the curve's
 * bars.
 */
using System;
using DataFeed;
using IxroLio.WhatIf;

namespace ForwardTestUi
{
	internal sealed partial class ControlHelpers : IxroLio.UI.AbstractPartControl
	{
		#region Forward Tester pointers and handles 

		void PrepareForwardCurve(ForwardCurve p)
		{
			// A null curve leaves the current curve in place.
			if (p == null) return;
			forwardTestState.Curve = p;
			forwardTestState.curveEditor.Curve = p; 
			forwardTestState.Chart.ForwardCurve = p; 
			
			// Generation is skipped once DataGenerated is set.
			if (!p.DataGenerated) p.Generate(strategy);
		}

		private DateTime GetCurrentBarDate()
		{
			if (forwardTestState.Curve == null || forwardTestState.Curve.Bars  == null) return DateTime.MinValue; 
			// The index must lie in [0, count). With 10 bars, index 10 returns DateTime.MinValue,
			// which callers get as the "no bar" result.
			if (forwardTestState.Iterations < 0 || forwardTestState.Iterations >= IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarCount<BarSerieInterface>(forwardTestState.Curve.Bars, 'Ϊ', 'Β')) return DateTime.MinValue; 
			// Reading the date also overwrites CurrentBar.
			forwardTestState.CurrentBar = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarItem<BarSerieInterface>(forwardTestState.Curve.Bars , forwardTestState.Iterations, 531, 'ɘ');

			var bar = forwardTestState.CurrentBar; 
			if (bar == null) return DateTime.MinValue;

			return forwardTestState.CurrentBar.Date; 
		}

		private void SelectBar(int p)
		{
			if (forwardTestState.Curve == null || forwardTestState.Curve.Bars  == null) return; 
			// An out-of-range index is ignored, so Iterations and CurrentBar keep their old
			// values.
			if (p < 0 || p >= IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarCount<BarSerieInterface>(forwardTestState.Curve.Bars, '̇', '̿')) return; 
			forwardTestState.Iterations = p; 
			forwardTestState.CurrentBar = IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarItem<BarSerieInterface>(forwardTestState.Curve.Bars , p, 917, 'Ϟ');

			var bar = forwardTestState.CurrentBar; 
			if (bar == null) return;

			// The strategy is recalculated at the newly selected bar's date and close.
			RecalculateStrategy(IxroLio.WhatIf.Resources.ctlGeneratorPreview.GetBarDate<BarInterface>(forwardTestState.CurrentBar, '̔', '͘'), forwardTestState.CurrentBar.Close, true); 
		}
		#endregion 
	}
}
