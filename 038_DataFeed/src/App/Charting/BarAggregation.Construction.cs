/*
 * Builds a trimmed, time-filtered bar series from the stored barSerie, and sets up the state for a
 * history request. LoadBars rewrites each bar's Date to UTC, cuts the list by start date or bar
 * count, restores local time, optionally keeps bars inside a daily time window, and wraps the rest
 * in a new BarSerie. The constructor creates thread-safe shared state and a widened copy of the
 * selection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using calneVo;
using DataFeed;

namespace App.Charting
{
	internal sealed partial class BarAggregation
	{
		BarSerie LoadBars(ChartSelection chartSelection)
		{
			try
			{
				if (chartSelection == null) return null;
				if (barSerie == null) return null;

				var result = barSerie.GetBarList();
				if (result == null) return null;
				foreach (var bd in result)
				{
					try
					{
						var dt = bd.Date;
						var oldKind = dt.Kind;
						if (oldKind == DateTimeKind.Local)
							dt = DateTime.SpecifyKind(dt, DateTimeKind.Unspecified);
						// Utc dates are kept; other kinds are read as local wall time. A failing
						// conversion is swallowed and leaves that bar's date unchanged.
						if (oldKind != DateTimeKind.Utc)
							bd.Date = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Local, TimeZoneInfo.Utc);
					}
					catch
					{
						// ReSharper disable once EmptyExceptionHandler
					}
				}

				#region Make sure it contains requested number of bars

				// MinValue means no start date, so the last BarsCount bars are kept instead: 500
				// bars with BarsCount 200 skips the first 300.
				if (chartSelection.FirstBarDateTime != DateTime.MinValue)
				{
					chartSelection.FirstBarDateTime = DateTime.SpecifyKind(chartSelection.FirstBarDateTime, DateTimeKind.Unspecified);
					var firstDt = TimeZoneInfo.ConvertTime(chartSelection.FirstBarDateTime,
						TimeZoneInfo.Local, TimeZoneInfo.Utc);

					var tmpResult = new List<Bar>();
					foreach (var bd in result)
						if (bd.Date >= firstDt)
							tmpResult.Add(bd);
					result = tmpResult;
				}
				else if (result.Count > chartSelection.BarsCount)
				{
					result = result.Skip(Math.Max(0, result.Count - chartSelection.BarsCount)).ToList();
				}

				#endregion

				foreach (var bd in result)
				{
					try
					{
						var dt = bd.Date;
						if (dt.Kind != DateTimeKind.Local)
						{
							dt = TimeZoneInfo.ConvertTime(dt, TimeZoneInfo.Utc, TimeZoneInfo.Local);
							bd.Date = dt;
						}
					}
					catch
					{
						// ReSharper disable once EmptyExceptionHandler
					}
				}

				bool filterData;
				// Daily, weekly and monthly bars are never time filtered.
				switch (chartSelection.Periodicity)
				{
					case Periodicity.Daily:
					case Periodicity.Weekly:
					case Periodicity.Monthly:
						filterData = false;
						break;
					default:
						filterData = true;
						break;
				}

				if (chartSelection.FilterData && filterData)
				{
					// filter the data by date range
					var res = new List<Bar>();
					foreach (var bd in result)
					{
						var dateTime = bd.Date;
						var newFromDt = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, chartSelection.FilterDataFrom.Hour, chartSelection.FilterDataFrom.Minute, chartSelection.FilterDataFrom.Second, 0);
						var newtoDt = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, chartSelection.FilterDataTo.Hour, chartSelection.FilterDataTo.Minute, chartSelection.FilterDataTo.Second, 0);

						// Handles a window that crosses midnight. With From 22:00 and To 06:00, a
						// 03:00 bar moves From to the previous day and is kept. A 23:00 bar moves
						// To to the next day and is kept. A 12:00 bar falls before 22:00 and is
						// dropped.
						if (newtoDt.TimeOfDay < newFromDt.TimeOfDay) // advance the to time frame into the next day, if we are using only the time frame
						{
							if (dateTime.TimeOfDay <= newtoDt.TimeOfDay)
								newFromDt = newFromDt.AddDays(-1);
							else
								newtoDt = newtoDt.AddDays(1);
						}

						// The start is exclusive and the end inclusive, so a bar stamped exactly
						// at From is dropped.
						if (dateTime <= newFromDt) continue;
						if (dateTime > newtoDt) continue;
						res.Add(bd);
					}
					result = res;
				}

				BarSerie bs = new BarSerie();
				bs.SetFromList(result);
				return bs;
			}
			catch (Exception e)
			{
				// Any failure is logged and returns null, the same result as missing input.
				zalneBex.Logger.Main.Error(e);
				return null;
			}
		}

		/// <summary>
		/// Constructor for history context
		/// </summary>
		/// <param name="chartSelection">A chart selection containing settings for a download request</param>
		/// <param name="hcee">A triggered events class</param>
		private BarAggregation(ChartSelection chartSelection, HistoryContextEvents hcee)
		{
			parameters.Id = Guid.Empty;
			subscribers = new ConcurrentDictionary<Guid, BarSubscriber>();
			isActive = new ThreadSafeBool(false);
			lastUpdate = new ThreadSafeObject<DateTime>(DateTime.MinValue);
			parameters.Counter = new ThreadSafeLong(0L);
			parameters.Label = string.Empty;

			// The copy asks for three times the bars with filtering off, so 100 requested bars
			// become 300. On error Counter stays 0.
			try
			{
				// bigger request
				parameters.Selection = new ChartSelection(chartSelection)
				{
					BarsCount = chartSelection.BarsCount * 3,
					FilterData = false
				};

				parameters.Counter.Value = parameters.Selection.GetPeriodicity();
			}
			catch (Exception e)
			{
				zalneBex.Logger.Main.Error(e);
			}
		}
	}
}
