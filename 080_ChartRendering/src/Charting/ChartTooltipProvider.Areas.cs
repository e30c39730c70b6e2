/*
 * Splits a chart's bars into consecutive in-session runs by ISO week number and builds one area
 * per run. The walk starts at bar index e and goes to the end of the series. Each bar's date sets
 * the trading-hours state, and bars outside a session or null are skipped. When a week ends, its
 * bars go to BuildProfile, and only PageCache2 results are kept. Null is returned for a missing
 * indicator, selection or out-of-range start.
 */
using System;
using System.Collections.Generic;
using DataFeed;

namespace Charting
{
    internal sealed partial class ChartTooltipProvider : SeriesIndicator
    {
    	#region Methods

        private static List<PageCache2> BuildAreas(AverageTrueRangeIndicator a, StockChartDX.TPOParameters c, int e, double f)
        {
			if(a is null)
			{
				return (null);
			}
			DataFeed.ChartSelection h = a.GetSecondaryColor();
			if(h is null || h.SymbolSelection is null)
			{
				return (null);
			}
			DataFeed.BarSerie vSerie = a.GetLineWidth();
			int g = vSerie is null ? 0 :
				StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(vSerie, 'ʙ', 656);
			// With no bar series g is 0, so every start index returns null.
			if((e < 0) || (e >= g))
			{
				return (null);
			}
			List<PageCache2> l = new();
			List<DataFeed.BarInterface> m = new();
			int n = DateTimeConversions.GetIsoWeekOfYear(
				StockChartDX.ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(
					PriceHelpers.GetBar<DataFeed.BarSerieInterface>(a.GetLineWidth(), e, '̢', 875), 'ʰ', 'ʸ'));
			int s = e;
			// These values carry over between bars, since LoadTradingHours updates them by
			// reference on each pass.
			TimeSpan vStart = default, vEnd = default;
			bool vInSession = false;

			for(int i = e; i < g; i++)
			{
				DataFeed.BarInterface vBar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(a.GetLineWidth(), i, 'ʺ', 755);
				if(vBar is null)
				{
					continue;
				}
				DateTime vDate = StockChartDX.ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(vBar, 'Ͽ', 'Ϸ');
				SeriesIndicator.LoadTradingHours<DataFeed.SymbolSelection>(a.GetSecondaryColor().SymbolSelection, vDate,
					ref vStart, ref vEnd, ref vInSession, 428, 392);
				if(!vInSession)
				{
					continue;
				}
				int vKey = DateTimeConversions.GetIsoWeekOfYear(vDate);
				// For weeks 10, 10, 11, the two week-10 bars are profiled from index s, then a new
				// group starts at the week-11 bar.
				if(vKey != n)
				{
					object r = BuildProfile(m, s, a, c, f);
					if (r is PageCache2 o)
					{
						l.Add(o);
					}
					m = new List<DataFeed.BarInterface>();
					n = vKey;
					s = i;
				}
				m.Add(vBar);
			}
			// The last group has no later week change to close it, so it is flushed here.
			object x = BuildProfile(m, s, a, c, f);
			if(x is PageCache2 p)
			{
				l.Add(p);
			}
			return (l);
    	}
        #endregion
    }
}
