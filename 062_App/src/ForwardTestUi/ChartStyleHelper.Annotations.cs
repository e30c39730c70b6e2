/*
 * Places one callout on the chart for each distinct expiry date, anchored on the price line of
 * either the generator or the forward display data. _previewState picks the source list:
 * _expirySelections in AllExpiries mode and expirySelections in SelectedExpiries mode. Both
 * rebuild methods start by clearing every chart annotation, so the one that runs last decides what
 * is shown. The remaining members reset the strip-line state and pass the selected date on to the
 * registered handler.
 */
using DataFeed;
using IxroLio.WhatIf.Resources;
using calneVo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ForwardTestUi
{
	internal sealed partial class ChartStyleHelper : UserControl
	{

		/// <summary>
		/// Works from previewModel.Generator: its DisplayData keys supply the candidate anchor
		/// dates and its entries supply the Y prices. Every missing precondition ends the method
		/// with the chart left free of annotations.
		/// </summary>
		private void RebuildAnnotations()
		{
			Chart chart = this.chart;
			// The clear runs before any guard, so an early return still removes stale callouts,
			// including ones added by RebuildSecondaryAnnotations.
			chart.Annotations.Clear();
			if (this.previewModel.Generator == null)
			{
				return;
			}
			if (this.previewModel.Generator.DisplayData == null)
			{
				return;
			}
			// The key snapshot lets IndexOf and FindNearest search the dates without going back
			// through the dictionary.
			List<DateTime> displayData = Enumerable.ToList<DateTime>(this.previewModel.Generator.DisplayData.Keys);
			if (!(displayData is List<DateTime>))
			{
				return;
			}
			object obj = null;
			// Only these two modes give dates; any other state leaves obj null, and the method
			// returns after the clear.
			switch (this._previewState)
			{
				case ChartMode.AllExpiries:
				{
					if (this._expirySelections == null)
					{
						return;
					}
					if (this._expirySelections.Count < 1)
					{
						return;
					}
					// Maps each selection to a date through a cached delegate, then drops
					// duplicate dates and orders the rest, so two selections sharing an expiry get
					// a single callout.
					obj = Enumerable.ToList<DateTime>(Enumerable.OrderBy<DateTime, DateTime>(Enumerable.Distinct<DateTime>(Enumerable.Select<OptionChainTradingClassExpirySelection, DateTime>(this._expirySelections, new Func<OptionChainTradingClassExpirySelection, DateTime>(ChartStyleHelper.DelegateCache.Instance.ResolveNearExpiry))), new Func<DateTime, DateTime>(ChartStyleHelper.DelegateCache.Instance.ReturnDate)));
					break;
				}
				case ChartMode.SelectedExpiries:
				{
					if (this.expirySelections == null)
					{
						return;
					}
					if (this.expirySelections.Count < 1)
					{
						return;
					}
					obj = Enumerable.ToList<DateTime>(Enumerable.OrderBy<DateTime, DateTime>(Enumerable.Distinct<DateTime>(Enumerable.Select<OptionChainTradingClassExpirySelection, DateTime>(this.expirySelections, new Func<OptionChainTradingClassExpirySelection, DateTime>(ChartStyleHelper.DelegateCache.Instance.ResolveNextExpiry))), new Func<DateTime, DateTime>(ChartStyleHelper.DelegateCache.Instance.NormalizeDate)));
					break;
				}
			}
			if (obj == null)
			{
				return;
			}
			((List<DateTime>)obj).Sort();
			// With no display dates there is no price for the callout's Y position, so nothing is
			// drawn.
			if (displayData.Count <= 0)
			{
				return;
			}
			List<DateTime>.Enumerator enumerator = (obj as List<DateTime>).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DateTime current = enumerator.Current;
					CalloutAnnotation calloutAnnotation = new CalloutAnnotation();
					calloutAnnotation.AllowMoving = false;
					// Both callouts use the first chart area, so a chart without any area would
					// throw here.
					calloutAnnotation.AxisX = ctlForwardTest.GetChartAxis(chart.ChartAreas[0], '\u0201', '\u0264');
					calloutAnnotation.AxisY = ctlForwardTest.GetChartAxis(chart.ChartAreas[0], '\u0371', '\u0317');
					// Only the date part is used, so for the X anchor and the lookups below, an
					// expiry at 16:00 becomes midnight of the same day.
					calloutAnnotation.AnchorX = current.Date.ToOADate();
					// When the expiry date is not a key, the Y anchor falls back to the price at
					// the key that FindNearest returns. This keeps the arrow on the line and
					// avoids a missing-key exception.
					if (displayData.IndexOf(current.Date) < 0)
					{
						DateTime nearest = displayData.FindNearest(current.Date);
						calloutAnnotation.AnchorY = this.previewModel.Generator.DisplayData[nearest].Price;
					}
					else
					{
						calloutAnnotation.AnchorY = this.previewModel.Generator.DisplayData[current.Date].Price;
					}
					calloutAnnotation.CalloutAnchorCap = LineAnchorCapStyle.Arrow;
					calloutAnnotation.CalloutStyle = CalloutStyle.RoundedRectangle;
					// An alpha of 128 of 255 makes the box about half transparent, and the 192
					// used for the border is about three quarters opaque. Both use the series line
					// colour, with inverted text for contrast.
					calloutAnnotation.BackColor = Color.FromArgb(128, this.previewModel.LineColor);
					calloutAnnotation.Font = new Font(this.Font, FontStyle.Regular);
					calloutAnnotation.ForeColor = Extensions.Inverse(this.previewModel.LineColor);
					calloutAnnotation.LineColor = Color.FromArgb(192, this.previewModel.LineColor);
					calloutAnnotation.LineDashStyle = ChartDashStyle.Solid;
					calloutAnnotation.LineWidth = 1;
					// The label format comes from a runtime string lookup rather than a literal.
					calloutAnnotation.Text = current.ToString(ctlGeneratorPreview.ResolveString(null, 7, 128550223));
					calloutAnnotation.Visible = true;
					this.chart.Annotations.Add(calloutAnnotation);
				}
			}
			finally
			{
				// Disposing the struct enumerator in finally matches what a foreach over the list
				// would do.
				enumerator.Dispose();
			}
			return;
		}

		/// <summary>
		/// Mirrors RebuildAnnotations but reads previewModel.Forward and uses a different pair of
		/// cached delegates to choose and order the dates. It also clears all annotations first, so
		/// calling it removes the generator callouts.
		/// </summary>
		private void RebuildSecondaryAnnotations()
		{
			Chart chart = this.chart;
			chart.Annotations.Clear();
			if (this.previewModel.Forward == null)
			{
				return;
			}
			if (this.previewModel.Forward.DisplayData == null)
			{
				return;
			}
			List<DateTime> displayData = Enumerable.ToList<DateTime>(this.previewModel.Forward.DisplayData.Keys);
			if (displayData == null)
			{
				return;
			}
			object obj = null;
			switch (this._previewState)
			{
				case ChartMode.AllExpiries:
				{
					if (this._expirySelections == null)
					{
						return;
					}
					if (this._expirySelections.Count < 1)
					{
						return;
					}
					obj = Enumerable.ToList<DateTime>(Enumerable.OrderBy<DateTime, DateTime>(Enumerable.Distinct<DateTime>(Enumerable.Select<OptionChainTradingClassExpirySelection, DateTime>(this._expirySelections, new Func<OptionChainTradingClassExpirySelection, DateTime>(ChartStyleHelper.DelegateCache.Instance.ResolveFarExpiry))), new Func<DateTime, DateTime>(ChartStyleHelper.DelegateCache.Instance.ReturnInput)));
					break;
				}
				case ChartMode.SelectedExpiries:
				{
					if (this.expirySelections == null)
					{
						return;
					}
					if (this.expirySelections.Count < 1)
					{
						return;
					}
					// Duplicate dates are removed here too, so each distinct expiry gets at most
					// one callout.
					obj = Enumerable.ToList<DateTime>(Enumerable.OrderBy<DateTime, DateTime>(Enumerable.Distinct<DateTime>(Enumerable.Select<OptionChainTradingClassExpirySelection, DateTime>(this.expirySelections, new Func<OptionChainTradingClassExpirySelection, DateTime>(ChartStyleHelper.DelegateCache.Instance.ResolveLastExpiry))), new Func<DateTime, DateTime>(ChartStyleHelper.DelegateCache.Instance.ReturnSource)));
					break;
				}
			}
			if (obj == null)
			{
				return;
			}
			if (!(obj is List<DateTime>))
			{
				return;
			}
			(obj as List<DateTime>).Sort();
			if (displayData.Count <= 0)
			{
				return;
			}
			List<DateTime>.Enumerator enumerator = (obj as List<DateTime>).GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					DateTime current = enumerator.Current;
					CalloutAnnotation calloutAnnotation = new CalloutAnnotation();
					calloutAnnotation.AllowMoving = false;
					calloutAnnotation.AxisX = ctlForwardTest.GetChartAxis(chart.ChartAreas[0], 'h', '\r');
					calloutAnnotation.AxisY = ctlForwardTest.GetChartAxis(chart.ChartAreas[0], '\u0339', '\u035F');
					calloutAnnotation.AnchorX = current.Date.ToOADate();
					// The same nearest-key fallback as above applies, here looked up in the
					// forward series.
					if (displayData.IndexOf(current.Date) < 0)
					{
						DateTime nearest = displayData.FindNearest(current.Date);
						calloutAnnotation.AnchorY = this.previewModel.Forward.DisplayData[nearest].Price;
					}
					else
					{
						calloutAnnotation.AnchorY = this.previewModel.Forward.DisplayData[current.Date].Price;
					}
					calloutAnnotation.CalloutAnchorCap = LineAnchorCapStyle.Arrow;
					calloutAnnotation.CalloutStyle = CalloutStyle.RoundedRectangle;
					calloutAnnotation.BackColor = Color.FromArgb(128, this.previewModel.LineColor);
					calloutAnnotation.Font = new Font(this.Font, FontStyle.Regular);
					calloutAnnotation.ForeColor = Extensions.Inverse(this.previewModel.LineColor);
					calloutAnnotation.LineColor = Color.FromArgb(192, this.previewModel.LineColor);
					calloutAnnotation.LineDashStyle = ChartDashStyle.Solid;
					calloutAnnotation.LineWidth = 1;
					// This format lookup passes different arguments from the one in
					// RebuildAnnotations, so the two label styles can differ.
					calloutAnnotation.Text = current.ToString(ctlGeneratorPreview.ResolveString(null, 6, 128550222));
					calloutAnnotation.Visible = true;
					this.chart.Annotations.Add(calloutAnnotation);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
			return;
		}

		/// <summary>
		/// Sets both the index and the preview flag to -1, which is outside any zero-based
		/// position, and passes negative infinity as the strip-line offset.
		/// </summary>
		private void ResetStripLine()
		{
			this.SetIndex(-1);
			this.SetPreviewFlag(-1);
			ChartHelper.SetStripLineOffset<StripLine>(this.stripLine, double.NegativeInfinity, 655, 692);
		}

		/// <summary>
		/// Sends selectedDate to _refreshHandler only when CompareDates against DateTime.MinValue
		/// returns true.
		/// </summary>
		private void RaiseDateSelected(object sender, MouseEventArgs e)
		{
			if (ControlHelpers.CompareDates(this.selectedDate, DateTime.MinValue, 1016, '\u038E'))
			{
				// The handler is copied into a local first, so the null check and the call use the
				// same delegate even if a subscriber detaches in between.
				ChartStyleHelper.DateSelectedHandler handler = this._refreshHandler;
				if (handler == null)
				{
					return;
				}
				handler(this.selectedDate);
			}
		}
	}
}
