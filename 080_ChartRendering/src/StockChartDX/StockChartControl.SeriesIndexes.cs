/*
 * Serves the stock chart control's panel list (seriesList), counting visible entries, hit-testing
 * a mouse Y position against panel lower bounds, and drawing the watermark text near the bottom of
 * a rectangle. RefreshSeries is the main entry: it uses ApplySeriesAt to drop visible panels that
 * hold no Indicators2 entries, then invalidates the remaining panels, ends panning and resyncs the
 * first visible index. ApplySeriesAt relies on ResetSeriesIndexes to renumber ActiveIndex and
 * report moved panels. Most methods catch exceptions, pass them to HandleException and return a
 * fallback value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using Charting;

namespace StockChartDX
{
	public partial class StockChartControl : D2DControl
	{
		/// <summary>
		/// Adds up, across every panel, the Indicators2 entries that pass IsVisibleOf, the Lines
		/// that pass IsEnabledOf, the Annotations that pass IsPinnedOf and the Annotations2 that
		/// pass IsDrawnOf. Returns 0 if any step throws.
		/// </summary>
		internal int CountIndicatorEntries() {
			try {
				int sumCount = 0;
				foreach (ChartObjectStore panel in seriesList) {
					sumCount += panel.Indicators2.Count(IsVisibleOf);
					sumCount += panel.Lines.Count(IsEnabledOf);
					sumCount += panel.Annotations.Count(IsPinnedOf);
					sumCount += panel.Annotations2.Count(IsDrawnOf);
				}
				return sumCount;
			} catch (Exception ex) {
				HandleException(ex);
				return 0;
			}
		}

		/// <summary>
		/// Among panels with a visible crosshair, finds the one whose LowerBound is below mouseRelY
		/// and is the largest such bound. For example, with bounds 0, 200 and 400 and mouseRelY
		/// 250, it returns 1. Returns -1 when no panel qualifies or on an exception.
		/// </summary>
		internal int FindSeriesIndex(int mouseRelY) {
			try {
				int currentMouseUpRelYPanelsDistance = int.MinValue;
				int targetPanelIndex = -1;
				int indexPanel = 0;
				foreach (ChartObjectStore panel in seriesList) {
					if (panel.IsCrosshairVisible && panel.LowerBound < mouseRelY && panel.LowerBound > currentMouseUpRelYPanelsDistance) {
						currentMouseUpRelYPanelsDistance = (int)OhlcSeriesPainter.RoundValue(panel.LowerBound, '\u0106', 337);
						targetPanelIndex = indexPanel;
					}
					indexPanel++;
				}
				return targetPanelIndex;
			} catch (Exception ex) {
				HandleException(ex);
				return -1;
			}
		}

		/// <summary>
		/// Mirrors FindSeriesIndex in the other direction: it picks the smallest LowerBound that is
		/// above mouseRelY. With bounds 0, 200 and 400 and mouseRelY 250, it returns 2. Returns -1
		/// when no panel qualifies.
		/// </summary>
		internal int FindNearestSeriesIndex(int mouseRelY)
		{
			int result;
			try
			{
				int currentMouseUpRelYPanelsDistance = int.MaxValue;
				int targetPanelAreaIndex = -1;
				int indexPanel = 0;
				foreach (ChartObjectStore panel in seriesList)
				{
					if (panel.IsCrosshairVisible && panel.LowerBound > mouseRelY && panel.LowerBound < currentMouseUpRelYPanelsDistance)
					{
						currentMouseUpRelYPanelsDistance = (int)OhlcSeriesPainter.RoundValue(panel.LowerBound, '\u03cd', 922);
						targetPanelAreaIndex = indexPanel;
					}
					indexPanel++;
				}

				result = targetPanelAreaIndex;
			}
			catch (Exception ex)
			{
				HandleException(ex);
				result = -1;
			}
			return result;
		}

		#region Private Methods
		/// <summary>
		/// Replaces the panel at the given index with an empty hidden panel
		/// </summary>
		internal void ApplySeriesAt(int potitionIndex)
		{
			try
			{
				if (potitionIndex < 0 || potitionIndex >= seriesList.Count)
					return;

				// The panel is removed from the list and disposed, and a fresh panel is added at
				// the end of the list rather than at this index, so the list keeps its count.
				// Panels after the index each shift down by one.
				ChartObjectStore obj = seriesList[potitionIndex];

				seriesList.RemoveAt(potitionIndex);
				obj.Dispose();
				ChartObjectStore newPanel = new ChartObjectStore();
				seriesList.Add(newPanel);
				newPanel.SetChart(this);

				newPanel.IsCrosshairVisible = false;
				// The size and layout are recomputed before renumbering so that the new panel
				// takes part in the arrangement.
				OnSizeChanged(EventArgs.Empty);

				ResetSeriesIndexes();
				RaisePanelRemoved(potitionIndex);

				needsRedraw = true;
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		private void ResetSeriesIndexes()
		{
			// Maps each visible panel's old ActiveIndex to its new position, but only for panels
			// that actually moved. Listeners are notified only when at least one panel moved.
			Dictionary<int, int> dictPanels = new Dictionary<int, int>();
			int id = 0;
			foreach (ChartObjectStore panel in seriesList)
			{
				int oldPanelNo = panel.ActiveIndex;
				panel.ActiveIndex = id;
				if (panel.IsCrosshairVisible && oldPanelNo != id)
				{
					dictPanels.Add(oldPanelNo, id);
				}

				id++;
			}
			ReArrangePanels(false);
			if (dictPanels.Count > 0)
			{
				RaisePanelsIndexesChanged(dictPanels);
			}
		}

		internal void RefreshSeries(bool value)
		{
			try
			{
				// Nothing is done unless the control currently has the mouse.
				if (!hasMouse)
					return;

				if (!chartState.IsLoading.Value && !CustomCursors.ReadFlag(chartState.IsUpdating, 490, 393))
				{
					List<int> scheduledToUnloading = new List<int>();

					int indexSeriesWithContent = 0;
					foreach (ChartObjectStore panel in seriesList)
					{
						if (panel.IsCrosshairVisible && panel.Indicators2.Count == 0)
							scheduledToUnloading.Add(indexSeriesWithContent);
						indexSeriesWithContent++;
					}
					// Removal runs from the highest index down because ApplySeriesAt shifts later
					// panels down, while the indexes below the removed one stay valid.
					foreach (int index in Enumerable.Reverse(scheduledToUnloading))
						ApplySeriesAt(index);
				}

				if (CustomCursors.ReadFlag(chartState.IsUpdating, 936, 971))
					return;

				foreach (ChartObjectStore panel in seriesList)
					if (panel.IsCrosshairVisible)
						panel.Invalidate();

				Offset = 0;
				if (!cursorManager.IsLeftButtonDown())
				{
					ApplyToggle(ChartMode.Panning, false);
					isDragging = false;
				}

				if (!CustomCursors.ReadFlag(chartState.IsUpdating, 177, 210))
					VolumeOverlayExtensions.InvalidateControl<D2DControl>(this, '\u00b6', '\u0083');

				// If the first visible index now points past the last item, for example after
				// items were removed, it falls back to 0.
				if (FirstVisibleIndex > CountSeriesItems() - 1)
					FirstVisibleIndex = 0;

				// The chart items are refreshed only when the first visible index differs from the
				// last one recorded, and the new value is recorded first.
				if (chartState.LastFirstVisibleIndex != FirstVisibleIndex && !CustomCursors.ReadFlag(chartState.IsUpdating, 148, 247))
				{
					chartState.LastFirstVisibleIndex = FirstVisibleIndex;
					RefreshChartItems();
				}
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal int GetVisibleCount2()
		{
			// Inclusive count, so FirstVisibleIndex 10 and LastIndex 19 give 10.
			return LastIndex - FirstVisibleIndex + 1;
		}

		internal int DrawAxisLabel(D2DGraphics g, D2DRect rect)
		{
			try
			{
				// Returns 10 as a default bottom when there is no graphics object, no watermark
				// text or no font.
				if (g == null || RenkoParameters.IsEmptyString(chartState.WatermarkText, 560, 631) || TextFont == null)
					return 10;

				float left = rect.left + 10f;
				D2DSize textSize = MeasureText(g, chartState.WatermarkText, TextFont);

				D2DColor gradientTop = BackGradientTop;
				int topLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref gradientTop, 398, '\u01fa');
				D2DColor gradientBottom = BackGradientBottom;
				int bottomLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref gradientBottom, 96, '\u0014');

				// The text color depends on the background's brightness: an average luminance
				// above 128 picks one preset, otherwise the other. For example, 200 and 100
				// average to 150, which picks the first preset.
				Color baseColor = (topLuminance + bottomLuminance) / 2 > 128
					? PriceStyleParameters.GetPresetColor(635, 603)
					: ITextEditorForm.PickSeriesColor(649, 730);
				D2DColor textColor = AverageTrueRangeIndicator.ConvertColor(DrawingObjectSerializationSupport.ResolveColor(64, baseColor, 490, 394), '\u0231', 512);

				float width = MathHelpers2.Min(textSize.width, HeikinAshiParameters.MeasureRectFactor(ref rect, 747, '\u02c0') - 10f, '\u039e', 979);
				float height = MathHelpers2.Min(textSize.height, PlotBox.ScaleHeight(ref rect, 861, 870) - 10f, '(', 101);
				// The text sits three text heights above the rectangle's bottom and is drawn only
				// when that top is positive, but its bottom is returned either way.
				float textTop = rect.bottom - 3f * textSize.height;
				D2DRect textRect = new D2DRect(left, textTop, width, height);

				if (textTop > 0f)
				{
					D2DWinFormExtensions.DrawText(g, chartState.WatermarkText, textColor, TextFont, textRect,
						DWriteTextAlignment.Leading, DWriteParagraphAlignment.Near,
						TextFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
						TextFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
						DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
				}

				return (int)Math.Ceiling(textRect.bottom);
			}
			catch (Exception ex)
			{
				HandleException(ex);
				return 10;
			}
		}

		#endregion Private Methods
	}
}
