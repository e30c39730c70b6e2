/*
 * Places callout annotations on the chart's first chart area, one per resolved expiry date. Each
 * callout is anchored to the curve price on that date, or on the curve date that FindNearest
 * returns. The two callout builders follow the same steps but read different curves (state.Curve
 * or the forwardCurve field) and resolve selections through different ExpiryRules methods.
 * Clicking the chart passes the current cursor date to the chartLayout delegate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;

namespace App.ForwardCurves
{
	internal sealed partial class ForwardCurveChartControl : System.Windows.Forms.UserControl
	{
		private void AddDateCallouts()
		{
			// Annotations are cleared before any early return, so a missing curve, an empty
			// selection list or an empty curve leaves the chart with no callouts.
			state.Chart.Annotations.Clear();
			if (state.Curve == null || state.Curve.DisplayData == null)
				return;

			List<DateTime> curveDates = state.Curve.DisplayData.Keys.ToList();
			List<DateTime> expiryDates = null;

			// Default mode reads state.ExpirySelections and Custom mode reads this control's
			// expirySelections field; any other mode leaves expiryDates null and the method
			// returns after clearing.
			if (chartSettings == ChartMode.Default)
			{
				if (state.ExpirySelections == null || state.ExpirySelections.Count < 1)
					return;
				expiryDates = state.ExpirySelections
					.Select(selection => ExpiryRules.Instance.ResolveExpiryOne(selection))
					.Distinct()
					.OrderBy(date => ExpiryRules.Instance.ApplyDateMask(date))
					.ToList();
			}
			else if (chartSettings == ChartMode.Custom)
			{
				if (expirySelections == null || expirySelections.Count < 1)
					return;
				expiryDates = expirySelections
					.Select(selection => ExpiryRules.Instance.ResolveExpiryTwo(selection))
					.Distinct()
					.OrderBy(date => ExpiryRules.Instance.ApplyDateOffset(date))
					.ToList();
			}

			if (expiryDates == null)
				return;

			// Sort leaves the dates in chronological order whatever the OrderBy key was. Distinct
			// means selections resolving to the same DateTime value produce one callout.
			expiryDates.Sort();
			if (curveDates.Count <= 0)
				return;

			foreach (DateTime expiry in expiryDates)
			{
				CalloutAnnotation callout = new CalloutAnnotation();
				callout.AllowMoving = false;
				callout.AxisX = state.Chart.ChartAreas[0].AxisX;
				callout.AxisY = state.Chart.ChartAreas[0].AxisY;
				// The time of day is dropped, so the X anchor is the OLE Automation date of the
				// expiry's calendar day.
				callout.AnchorX = expiry.Date.ToOADate();

				// An expiry that is itself a curve key takes that day's price. Otherwise the price
				// is looked up under the key FindNearest returns, and the earlier Count check
				// guarantees curveDates is not empty here.
				if (curveDates.IndexOf(expiry.Date) >= 0)
				{
					callout.AnchorY = state.Curve.DisplayData[expiry.Date].Price;
				}
				else
				{
					DateTime nearest = calneVo.Extensions.FindNearest(curveDates, expiry.Date);
					callout.AnchorY = state.Curve.DisplayData[nearest].Price;
				}

				callout.CalloutAnchorCap = LineAnchorCapStyle.Arrow;
				callout.CalloutStyle = CalloutStyle.RoundedRectangle;
				// Alpha 128 makes the box half transparent while the border line uses 192, and the
				// text colour is the Inverse of the same base colour.
				callout.BackColor = Color.FromArgb(128, annotationColor);
				callout.Font = new Font(this.Font, FontStyle.Regular);
				callout.ForeColor = calneVo.Extensions.Inverse(annotationColor);
				callout.LineColor = Color.FromArgb(192, annotationColor);
				callout.LineDashStyle = ChartDashStyle.Solid;
				callout.LineWidth = 1;
				// The label is the expiry formatted with a format string obtained from
				// ControlHelpers.DecodeString.
				callout.Text = expiry.ToString(ControlHelpers.DecodeString(388993492, null, 7, 13L));
				callout.Visible = true;
				state.Chart.Annotations.Add(callout);
			}
		}

		private void RefreshCalloutAnnotations()
		{
			state.Chart.Annotations.Clear();
			if (forwardCurve == null || forwardCurve.DisplayData == null)
				return;

			List<DateTime> curveDates = forwardCurve.DisplayData.Keys.ToList();
			List<DateTime> expiryDates = null;

			if (chartSettings == ChartMode.Default)
			{
				if (state.ExpirySelections == null || state.ExpirySelections.Count < 1)
					return;
				expiryDates = state.ExpirySelections
					.Select(selection => ExpiryRules.Instance.ResolveExpiryThree(selection))
					.Distinct()
					.OrderBy(date => ExpiryRules.Instance.KeepDate(date))
					.ToList();
			}
			else if (chartSettings == ChartMode.Custom)
			{
				if (expirySelections == null || expirySelections.Count < 1)
					return;
				expiryDates = expirySelections
					.Select(selection => ExpiryRules.Instance.ResolveExpiryFour(selection))
					.Distinct()
					.OrderBy(date => ExpiryRules.Instance.KeepDateUnchanged(date))
					.ToList();
			}

			if (expiryDates == null)
				return;

			expiryDates.Sort();
			if (curveDates.Count <= 0)
				return;

			foreach (DateTime expiry in expiryDates)
			{
				CalloutAnnotation callout = new CalloutAnnotation();
				callout.AllowMoving = false;
				callout.AxisX = state.Chart.ChartAreas[0].AxisX;
				callout.AxisY = state.Chart.ChartAreas[0].AxisY;
				callout.AnchorX = expiry.Date.ToOADate();

				if (curveDates.IndexOf(expiry.Date) >= 0)
				{
					callout.AnchorY = forwardCurve.DisplayData[expiry.Date].Price;
				}
				else
				{
					DateTime nearest = calneVo.Extensions.FindNearest(curveDates, expiry.Date);
					callout.AnchorY = forwardCurve.DisplayData[nearest].Price;
				}

				callout.CalloutAnchorCap = LineAnchorCapStyle.Arrow;
				callout.CalloutStyle = CalloutStyle.RoundedRectangle;
				callout.BackColor = Color.FromArgb(128, annotationColor);
				callout.Font = new Font(this.Font, FontStyle.Regular);
				callout.ForeColor = calneVo.Extensions.Inverse(annotationColor);
				callout.LineColor = Color.FromArgb(192, annotationColor);
				callout.LineDashStyle = ChartDashStyle.Solid;
				callout.LineWidth = 1;
				// Same labelling as the other builder, but DecodeString is called with different
				// arguments.
				callout.Text = expiry.ToString(ControlHelpers.DecodeString(388993488, null, 3, 10L));
				callout.Visible = true;
				state.Chart.Annotations.Add(callout);
			}
		}

		private void ResetStripLines()
		{
			// Both indices go to -1, and the cursor line's offset goes to negative infinity,
			// outside any finite axis range.
			SetSelectedAxisIndex(-1);
			SetHoverIndex(-1);
			state.CursorLine.IntervalOffset = double.NegativeInfinity;
		}

		private void OnChartClick(object sender, MouseEventArgs e)
		{
			// DateTime.MinValue means no cursor date, and clicks are ignored in that case.
			if (state.CursorDate != DateTime.MinValue)
			{
				// Copying the delegate to a local before the null check means it cannot become
				// null between the check and the call.
				ChartLayout handler = chartLayout;
				if (handler != null)
					handler(state.CursorDate);
			}
		}
	}
}
