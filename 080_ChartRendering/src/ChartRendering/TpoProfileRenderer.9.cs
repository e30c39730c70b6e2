/*
 * Builds TPO profiles from the panel's primary bar series by splitting its in-session bars into
 * consecutive groups and passing each group to BuildTpoProfile. Bars are grouped by day in
 * BuildTpoProfiles and BuildTpoRanges, and by ISO week number in BuildTpoLevels. The two Find
 * helpers choose where grouping begins by skipping the bars of the first day or first week. Each
 * builder walks the bars in index order, closes a group when the period changes, and returns null
 * if any closed group fails to build.
 */
using System;
using System.Collections.Generic;
using StockChartDX;
using DataFeed;

namespace ChartRendering
{
	internal sealed partial class TpoProfileRenderer : ChartElement
	{
		/// <summary>
		/// Despite its name, this finds the first bar whose date falls after the first bar's day.
		/// It returns that bar's index and date. Example: bars 0–2 on Monday and 3–5 on Tuesday
		/// give index 3. It returns -1 and leaves date as DateTime.MaxValue when there are fewer
		/// than two bars, when bar 0 is missing, or when every bar shares the first day.
		/// </summary>
		private static int FindLatestBarDate(ChartPanelRenderer panel, out DateTime date)
		{
			date = DateTime.MaxValue;
			int? count = null;
			if (panel != null)
			{
				BarSerie series = panel.PrimarySeries();
				count = (series != null) ? new int?(LineSegment.GetBarCount<BarSerieInterface>(series, 'σ', 'ΐ')) : null;
			}
			int barCount = count.GetValueOrDefault();
			// At least two bars are needed, because the search starts at index 1 and compares
			// against bar 0.
			if (barCount < 2)
			{
				return -1;
			}
			BarInterface firstBar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), 0, 225, 218) as BarInterface;
			if (firstBar == null)
			{
				return -1;
			}
			DateTime firstDate = ThreeLineBreakParameters.GetBarDate<BarInterface>(firstBar, 'Ͷ', 892);
			DateTime firstDay = OnIndicatorPropertiesClickedEventArgs.GetDate(ref firstDate, 991, 897);
			for (int i = 1; i < barCount; i++)
			{
				BarInterface bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 61, 6) as BarInterface;
				if (bar != null)
				{
					DateTime barDate = ThreeLineBreakParameters.GetBarDate<BarInterface>(bar, 'ɩ', 611);
					if (barDate.Date > firstDay)
					{
						date = barDate;
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Works like FindLatestBarDate but compares ISO week numbers. It returns the index and
		/// date of the first bar whose week number differs from bar 0's week number, or -1 with
		/// DateTime.MaxValue.
		/// </summary>
		private static int FindEarliestBarDate(ChartPanelRenderer panel, out DateTime date)
		{
			date = DateTime.MaxValue;
			int? count = null;
			if (panel != null)
			{
				BarSerie series = panel.PrimarySeries();
				count = (series != null) ? new int?(LineSegment.GetBarCount<BarSerieInterface>(series, 'Ǫ', 'ƹ')) : null;
			}
			int barCount = count.GetValueOrDefault();
			if (barCount < 2)
			{
				return -1;
			}
			BarInterface firstBar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), 0, 538, 545) as BarInterface;
			if (firstBar == null)
			{
				return -1;
			}
			int firstWeek = DateConversionExtensions.GetIsoWeekOfYear(ThreeLineBreakParameters.GetBarDate<BarInterface>(firstBar, 'ƞ', 404));
			for (int i = 1; i < barCount; i++)
			{
				BarInterface bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 146, 169) as BarInterface;
				if (bar != null)
				{
					DateTime barDate = ThreeLineBreakParameters.GetBarDate<BarInterface>(bar, 'ʿ', 693);
					if (DateConversionExtensions.GetIsoWeekOfYear(barDate) != firstWeek)
					{
						date = barDate;
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Builds one profile per day, starting at the second day in the series so that the first,
		/// possibly partial, day is left out. Returns null if the panel, its symbol selection or a
		/// starting bar is missing.
		/// </summary>
		private static List<SeriesCache> BuildTpoProfiles(ChartPanelRenderer panel, TPOParameters parameters, double priceStep)
		{
			if (panel == null)
			{
				return null;
			}
			SymbolSelection symbolSelection = panel.Selection()?.SymbolSelection;
			if (symbolSelection == null)
			{
				return null;
			}
			BarSerie series = panel.PrimarySeries();
			int? count = (series != null) ? new int?(LineSegment.GetBarCount<BarSerieInterface>(series, 'ǚ', 'Ɖ')) : null;
			int barCount = count.GetValueOrDefault();
			DateTime startDate;
			int startIndex = FindLatestBarDate(panel, out startDate);
			if (startIndex < 0)
			{
				return null;
			}
			List<SeriesCache> list = new List<SeriesCache>();
			List<BarInterface> group = new List<BarInterface>();
			DateTime groupDay = OnIndicatorPropertiesClickedEventArgs.GetDate(ref startDate, 903, 985);
			int groupStart = startIndex;
			// These are passed by ref to every GetSessionTimes call, so each call sees the values
			// left by the previous bar's call.
			TimeSpan sessionStart = default(TimeSpan);
			TimeSpan sessionEnd = default(TimeSpan);
			bool inSession = false;
			for (int i = startIndex; i < barCount; i++)
			{
				BarInterface bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 707, 760) as BarInterface;
				if (bar == null)
				{
					continue;
				}
				DateTime barDate = ThreeLineBreakParameters.GetBarDate<BarInterface>(bar, 'λ', 945);
				DrawingObject.GetSessionTimes<SymbolSelection>(panel.Selection().SymbolSelection, barDate, ref sessionStart, ref sessionEnd, ref inSession, 989, 'Δ');
				// Bars outside the session are skipped before the day comparison, so they never
				// join a group and never start a new one.
				if (!inSession)
				{
					continue;
				}
				barDate = OnIndicatorPropertiesClickedEventArgs.GetDate(ref barDate, 790, 840);
				// When the bar's day is later than the current group's day, the finished group
				// becomes a profile and this bar starts the next group. Example: with in-session
				// bars 3–5 on Tuesday and bar 6 on Wednesday, bar 6 closes the group [3,4,5] with
				// groupStart 3.
				if (CustomCursors.IsAfter(barDate, groupDay, 684, 'ˇ'))
				{
					SeriesCache profile = BuildTpoProfile(group, groupStart, panel, parameters, priceStep);
					if (profile == null)
					{
						// A single failed profile discards every profile built so far.
						return null;
					}
					list.Add(profile);
					group = new List<BarInterface>();
					groupDay = barDate;
					groupStart = i;
				}
				group.Add(bar);
			}
			// Unlike the groups closed inside the loop, a null final profile is dropped rather
			// than failing the whole result.
			SeriesCache lastProfile = BuildTpoProfile(group, groupStart, panel, parameters, priceStep);
			if (lastProfile != null)
			{
				lastProfile.SetIsLast(true);
				list.Add(lastProfile);
			}
			// If the final profile was dropped, this marks the previous profile as last instead.
			// If it was added, this repeats the flag on it.
			if (list.Count > 0)
			{
				list[list.Count - 1].SetIsLast(true);
			}
			return list;
		}

		/// <summary>
		/// Builds one profile per ISO week, starting at the first bar of the second week. The null
		/// and failure rules match BuildTpoProfiles, but no profile here is flagged as last.
		/// </summary>
		private static List<SeriesCache> BuildTpoLevels(ChartPanelRenderer panel, TPOParameters parameters, double priceStep)
		{
			if (panel == null)
			{
				return null;
			}
			SymbolSelection symbolSelection = panel.Selection()?.SymbolSelection;
			if (symbolSelection == null)
			{
				return null;
			}
			BarSerie series = panel.PrimarySeries();
			int? count = (series != null) ? new int?(LineSegment.GetBarCount<BarSerieInterface>(series, 'ȩ', 'ɺ')) : null;
			int barCount = count.GetValueOrDefault();
			DateTime startDate;
			int startIndex = FindEarliestBarDate(panel, out startDate);
			if (startIndex < 0)
			{
				return null;
			}
			List<SeriesCache> list = new List<SeriesCache>();
			List<BarInterface> group = new List<BarInterface>();
			int groupWeek = DateConversionExtensions.GetIsoWeekOfYear(startDate);
			int groupStart = startIndex;
			TimeSpan sessionStart = default(TimeSpan);
			TimeSpan sessionEnd = default(TimeSpan);
			bool inSession = false;
			for (int i = startIndex; i < barCount; i++)
			{
				BarInterface bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 539, 544) as BarInterface;
				if (bar == null)
				{
					continue;
				}
				DateTime barDate = ThreeLineBreakParameters.GetBarDate<BarInterface>(bar, 'ÿ', 245);
				DrawingObject.GetSessionTimes<SymbolSelection>(panel.Selection().SymbolSelection, barDate, ref sessionStart, ref sessionEnd, ref inSession, 78, '\u0007');
				if (!inSession)
				{
					continue;
				}
				int barWeek = DateConversionExtensions.GetIsoWeekOfYear(barDate);
				// The week number alone decides the boundary, so a bar starts a new group whenever
				// its week number differs from the current group's week number.
				if (barWeek != groupWeek)
				{
					SeriesCache profile = BuildTpoProfile(group, groupStart, panel, parameters, priceStep);
					if (profile == null)
					{
						return null;
					}
					list.Add(profile);
					group = new List<BarInterface>();
					groupWeek = barWeek;
					groupStart = i;
				}
				group.Add(bar);
			}
			SeriesCache lastProfile = BuildTpoProfile(group, groupStart, panel, parameters, priceStep);
			if (lastProfile != null)
			{
				list.Add(lastProfile);
			}
			return list;
		}

		/// <summary>
		/// Builds daily profiles from a caller-given startIndex instead of searching for one. The
		/// index must satisfy 0 &lt;= startIndex &lt; bar count, otherwise the method returns null.
		/// </summary>
		private static List<SeriesCache> BuildTpoRanges(ChartPanelRenderer panel, TPOParameters parameters, int startIndex, double priceStep)
		{
			if (panel == null)
			{
				return null;
			}
			SymbolSelection symbolSelection = panel.Selection()?.SymbolSelection;
			if (symbolSelection == null)
			{
				return null;
			}
			BarSerie series = panel.PrimarySeries();
			int? count = (series != null) ? new int?(LineSegment.GetBarCount<BarSerieInterface>(series, 'ʤ', '˷')) : null;
			int barCount = count.GetValueOrDefault();
			if (startIndex >= barCount)
			{
				return null;
			}
			if (startIndex < 0)
			{
				return null;
			}
			List<SeriesCache> list = new List<SeriesCache>();
			List<BarInterface> group = new List<BarInterface>();
			// The group's starting date is the start bar's raw date. Later bar dates are passed
			// through GetDate before IsAfter compares them with it.
			DateTime groupDate = ThreeLineBreakParameters.GetBarDate<BarInterface>(RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), startIndex, 1008, 971), 'Ǝ', 388);
			int groupStart = startIndex;
			TimeSpan sessionStart = default(TimeSpan);
			TimeSpan sessionEnd = default(TimeSpan);
			bool inSession = false;
			for (int i = startIndex; i < barCount; i++)
			{
				BarInterface bar = RenkoSeriesRenderer.GetBarItem<BarSerieInterface>(panel.PrimarySeries(), i, 715, 752) as BarInterface;
				if (bar == null)
				{
					continue;
				}
				DateTime barDate = ThreeLineBreakParameters.GetBarDate<BarInterface>(bar, 'Œ', 344);
				DrawingObject.GetSessionTimes<SymbolSelection>(panel.Selection().SymbolSelection, barDate, ref sessionStart, ref sessionEnd, ref inSession, 849, '̘');
				if (!inSession)
				{
					continue;
				}
				barDate = OnIndicatorPropertiesClickedEventArgs.GetDate(ref barDate, 206, 144);
				if (CustomCursors.IsAfter(barDate, groupDate, 361, 'Ă'))
				{
					SeriesCache profile = BuildTpoProfile(group, groupStart, panel, parameters, priceStep);
					if (profile == null)
					{
						return null;
					}
					list.Add(profile);
					group = new List<BarInterface>();
					groupDate = barDate;
					groupStart = i;
				}
				group.Add(bar);
			}
			// When the final group builds, it is flagged as last and returned at once. Otherwise
			// the fallback below flags the preceding profile.
			SeriesCache lastProfile = BuildTpoProfile(group, groupStart, panel, parameters, priceStep);
			if (lastProfile != null)
			{
				lastProfile.SetIsLast(true);
				list.Add(lastProfile);
				return list;
			}
			if (list.Count > 0)
			{
				list[list.Count - 1].SetIsLast(true);
			}
			return list;
		}
	}
}
