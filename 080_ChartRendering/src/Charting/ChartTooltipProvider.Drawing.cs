/*
 * Draws the chart's profile columns and a title panel, and turns mouse clicks on that panel into
 * changes of the InfoPanel setting. Draw checks its inputs, builds the page blocks, and calls
 * DrawLabels. It then keeps the pages inside the scroll limit and gives each one an equal-width
 * column. DrawLabels records HitRect, ValueRect and TitleRect on every full paint. HitTest reads
 * those rects, and Draw reads TitleRect, so a click is tested against the layout of the last
 * paint.
 */
using DataFeed;
using StockChartDX;
using System.Collections.Generic;
using System.Linq;

using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace Charting
{
	/// <summary>
	/// Displays TPO profiles
	/// </summary>
	internal sealed partial class ChartTooltipProvider : SeriesIndicator
	{
		/// <summary>
		/// Check if current mouse position intersects with the button.
		/// If yes - process the button click event
		/// </summary>
		/// <param name="mousePosition">Current mouse position</param>
		/// <returns>If false - the click event will be handled also by other indicators/objects/etc.</returns>
		public override bool HitTest(D2DPoint mousePosition)
		{
			var indicatorSettings = GetTpoParameters();
			if (indicatorSettings == null)
			{
				return false;
			}

			// DrawLabels sets ValueRect to the close marker and clears HitRect to D2DRect.NaN when
			// the panel is shown, and does the opposite when only the button is shown. So for a
			// layout from one paint, only one of these two checks can find a live rect.
			if (!AlertLineDirectionExtensions.HasInvalidRect(ref ValueRect, 622, 535)
				&& StockChartDX.Resources.Cursors.RectContainsPoint(ref ValueRect, mousePosition.x, mousePosition.y, 255, 'Â'))
			{
				// Clicking the close marker collapses the panel back to the button on the next
				// paint.
				indicatorSettings.InfoPanel = false;
				return true;
			}

			if (!AlertLineDirectionExtensions.HasInvalidRect(ref HitRect, 419, 474)
				&& HitRect.Contains(mousePosition.x, mousePosition.y))
			{
				// Clicking the collapsed button expands the panel again.
				indicatorSettings.InfoPanel = true;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Paints this instance.
		/// </summary>
		public override void Draw(D2DGraphics graph, bool inSettingsDlg = false)
		{
			// The filter's Limit is only set further down, but visiblePages is a lazy query. Each
			// time it is enumerated (Count, Min, Max, the foreach), it reads whatever Limit holds
			// at that moment.
			var limitFilter = new LimitFilter();
			limitFilter.Owner = this;

			if (Owner?.GetHost() == null)
			{
				return;
			}
			if (Chart == null)
			{
				return;
			}
			if (graph == null)
			{
				return;
			}

			var indicator = Owner as AverageTrueRangeIndicator;
			BarSerie bars = indicator?.GetLineWidth();
			if (bars == null || OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(bars, 'ņ', 335) < 1)
			{
				return;
			}

			var indicatorSettings = GetTpoParameters();
			if (indicatorSettings == null)
			{
				return;
			}

			// The same dictionary goes to every DrawProfile call and then to DrawReferenceLines,
			// and it starts empty on each paint.
			var priceLevels = new Dictionary<double, float>();
			if (inSettingsDlg)
			{
				// In the settings dialog, Layout.Source is cleared before the blocks are built.
				Layout.Source = null;
			}

			var pages = BuildTpoBlocks(indicatorSettings, indicator);
			if (pages == null || pages.Count < 1)
			{
				return;
			}

			// DrawLabels must run before the width is worked out, because it refreshes TitleRect,
			// which the panel check below reads.
			DrawLabels(graph);
			limitFilter.Limit = Chart.ScrollPosition + 1;
			// A negative scroll offset is clamped to zero before it goes into the summary.
			if (Chart.ScrollOffset < 0)
			{
				Chart.ScrollOffset = 0;
			}

			// Positions are rebuilt from scratch on each paint, so entries from pages that have
			// scrolled out do not linger.
			Chart.ProfilePositions.Clear();
			IEnumerable<PageCache2> visiblePages = pages.Where(limitFilter.IsWithinLimit);

			Chart.VisibleProfileCount = visiblePages.Count();
			if (Chart.VisibleProfileCount < 1)
			{
				return;
			}

			items = visiblePages;

			var summary = new ProfileSummary();
			summary.SetStart(Chart.VisibleProfileCount);
			summary.SetOffset(Chart.ScrollOffset);
			summary.SetLower(Chart.ScrollPosition);
			// Upper takes the smallest first key over the visible pages, and Anchor takes the
			// largest second key.
			summary.SetUpper(visiblePages.Select(DelegateCache.Instance.GetFirstKey).Min());
			summary.SetAnchor(visiblePages.Select(DelegateCache.Instance.GetSecondKey).Max());
			Summary = summary;

			float offset = 0f;
			// Worked example: with PlotWidth 1000, PriceAxisWidth 60 and ChartMargin 10, width is
			// 930. If the panel's right edge is 150, offset becomes 154 and width becomes 776.
			float width = Chart.PlotWidth - Chart.PriceAxisWidth - Chart.ChartMargin;

			if (indicatorSettings.InfoPanel && !AlertLineDirectionExtensions.HasInvalidRect(ref TitleRect, 42, 83))
			{
				offset = TitleRect.right + 4f;
				width -= offset;
			}

			// Continuing the example with 5 visible profiles: (776 - 10) / 5 = 153.2. The int cast
			// drops the fraction, so each column is 153 wide and the few leftover pixels stay
			// unused.
			var profileWidth = (int)PriceStyleEnumExtensions.FloorValue((width - Chart.ChartMargin) / Chart.VisibleProfileCount, 927, 942);

			float left = offset;
			foreach (var page in visiblePages)
			{
				// Center is the horizontal middle of this page's column.
				double center = left + profileWidth * 0.5;
				// Every page index from PageIndex to Depth, inclusive, maps to this column's
				// center. Because of the ContainsKey check, an index claimed by an earlier, more
				// leftward page keeps its first center.
				for (var pageIndex = page.PageIndex; pageIndex <= page.Depth; pageIndex++)
				{
					if (!Chart.ProfilePositions.ContainsKey(pageIndex))
					{
						Chart.ProfilePositions.Add(pageIndex, center);
					}
				}

				DrawProfile(graph, indicatorSettings, page, Chart.VisibleProfileCount, profileWidth, left, priceLevels);
				left += profileWidth;
			}

			// Reference lines are drawn after all profiles, over the full width starting at
			// offset.
			DrawReferenceLines(graph, indicatorSettings, indicator, offset, width, priceLevels);
		}

		/// <summary>
		/// Draws either the collapsed button at the bottom-left or the expanded panel at the
		/// top-left. It also stores the rects that HitTest and Draw use. If it returns early, the
		/// rects keep their values from the previous paint.
		/// </summary>
		private void DrawLabels(D2DGraphics graph)
		{
			if (graph == null)
			{
				return;
			}
			if (Chart == null)
			{
				return;
			}
			if (Owner?.GetHost() == null)
			{
				return;
			}

			if (LineOnCloseRenderer.AreSymbolsEqual<SymbolSelection, SymbolSelection>((Owner as AverageTrueRangeIndicator)?.GetSecondaryColor()?.SymbolSelection, null, 575, 'ɰ'))
			{
				return;
			}

			var indicatorSettings = GetTpoParameters();
			if (indicatorSettings == null)
			{
				return;
			}

			if (!indicatorSettings.InfoPanel)
			{
				D2DSize buttonSize = Chart.MeasureText(graph, AverageTrueRangeIndicator.DisplayItemState.LookupString(0, null, 371910511), AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 962, 'ό'));
				// The button's bottom edge sits 20 units above the host's bottom, and its left
				// edge is 4 units from the left.
				var buttonTop = (float)(Owner.GetHost().Bottom - 20d - buttonSize.height);
				var buttonRect = new D2DRect(4f, buttonTop, buttonSize.width, buttonSize.height);
				DrawValueLabel(graph, buttonRect);
				HitRect = buttonRect;
				// Clearing ValueRect and TitleRect means HitTest only sees the button, and Draw
				// does not shift the profiles to the right.
				ValueRect = D2DRect.NaN;
				TitleRect = D2DRect.NaN;
				return;
			}

			HitRect = D2DRect.NaN;
			D2DColor foreColor = Chart.ChartForeColor;
			// The panel fill is the inverted fore color, or dark gray when that comes out white.
			// It is then given an alpha of 0.66 so the chart shows through.
			D2DColor indicatorColor = AreaSeriesRenderer2.InvertColor(ref foreColor, 'ϰ', 'ϸ');
			if (EquiVolumeShadowParameters.ColorsMatch(indicatorColor, D2DColor.White, 615, 'ȗ'))
			{
				indicatorColor = D2DColor.DarkGray;
			}
			indicatorColor = new D2DColor(0.66f, indicatorColor);

			string indicatorName = title;
			string changeText = label;

			D2DSize indicatorNameSize = Chart.MeasureText(graph, indicatorName, AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 483, 'ǭ'));
			D2DSize changeTextSize = Chart.MeasureText(graph, changeText, AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 336, 'Ş'));
			float panelHeight = ITextEditorForm.ResolveMaximum(indicatorNameSize.height, changeTextSize.height, 780, '̞');
			D2DSize captionSize = Chart.MeasureText(graph, ChartStateRecord.DecodeString(5, 1046789370, 3), AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 711, 'ˉ'));
			D2DSize detailSize = Chart.MeasureText(graph, TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(ChartTypes.TpoTexts), 7, 1772198784), AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 984, 'ϖ'));

			// The panel height stacks the caption row, the detail row and the name/change row.
			panelHeight += captionSize.height + detailSize.height;
			float panelWidth = indicatorNameSize.width + changeTextSize.width;
			panelWidth = ITextEditorForm.ResolveMaximum(panelWidth, detailSize.width, 254, 'ì') + 12f;
			// Layout.Weight is both read and written here, so the width carries over between
			// paints, and the panel is always drawn at Layout.Weight.
			Layout.Weight = ITextEditorForm.ResolveMaximum(Layout.Weight, panelWidth, 526, 'Ȝ');
			panelWidth = Layout.Weight;

			// The panel starts 50 units below the host's top. TitleRect keeps it so Draw can place
			// the profiles to its right.
			var panelRect = new D2DRect(4f, (float)(Owner.GetHost().Top + 50d), panelWidth, panelHeight);
			TitleRect = panelRect;
			VolumeByPriceParameters.BarColoringEnumExtensions.FillRect<D2DGraphics>(graph, panelRect, indicatorColor, 'Ό', 983);

			var captionRect = new D2DRect(panelRect.left + 4f, panelRect.top, captionSize.width, captionSize.height);
			// The close marker is a square as tall as the caption, set into the panel's top-right
			// corner.
			var closeRect = new D2DRect(panelRect.right - captionSize.height, panelRect.top, captionSize.height, captionSize.height);

			HeikinAshiSeriesRenderer.DrawFormattedText<D2DGraphics, string, System.Drawing.Font>(graph, ChartStateRecord.DecodeString(7, 1046789368, 22), foreColor,
				AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 93, 'S'), captionRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
				ChartPageState.IsFontBold<System.Drawing.Font>(AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 525, 'ȃ'), 197, '\u009C') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
				LocalizedStrings.IsFontItalic<System.Drawing.Font>(AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 477, 'Ǔ'), 976, 975) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
				DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 655, 'ˋ');
			DrawCrossMarker(graph, closeRect);
			ValueRect = closeRect;

			// Space for the detail row is kept even when DetailItem is null, so the rows below do
			// not move up.
			var detailRect = new D2DRect(panelRect.left + 4f, captionRect.bottom, detailSize.width, detailSize.height);
			if (DetailItem != null)
			{
				HeikinAshiSeriesRenderer.DrawFormattedText<D2DGraphics, string, System.Drawing.Font>(graph, DetailItem.FormatDateRange(), foreColor,
					AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 619, 'ɥ'), detailRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
					ChartPageState.IsFontBold<System.Drawing.Font>(AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 515, 'ȍ'), 656, 'ˉ') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
					LocalizedStrings.IsFontItalic<System.Drawing.Font>(AlertLine.GetControlFont<System.Windows.Forms.Control>(Chart, 143, '\u0081'), 512, 543) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
					DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 935, 'ϣ');
			}

			System.Drawing.Font chartFont = Chart.Font;

			var indicatorNameRect = new D2DRect(panelRect.left + 4f, detailRect.bottom, indicatorNameSize.width, indicatorNameSize.height);
			D2DWinFormExtensions.DrawText(graph, indicatorName, foreColor, chartFont, indicatorNameRect, DWriteTextAlignment.Trailing, DWriteParagraphAlignment.Center,
				chartFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, chartFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
				DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);

			// The change text starts 4 units after the name's measured width, on the same row
			// below the detail line.
			var changeTextRect = new D2DRect(panelRect.left + 4f + indicatorNameSize.width + 4f, detailRect.bottom, changeTextSize.width, changeTextSize.height);
			D2DWinFormExtensions.DrawText(graph, changeText, foreColor, chartFont, changeTextRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center,
				chartFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, chartFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
				DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}
	}
}
