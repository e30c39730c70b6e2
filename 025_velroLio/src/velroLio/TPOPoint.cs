/*
 * Pairs one open/high/low/close bar with its timestamp, and turns a feed bar into a list holding
 * at most one such point.
 */
using System;
using System.Collections.Generic;
using DataFeed;

namespace velroLio
{
	public partial class TPOPoint
	{
		public TPOBar Bar;
		public DateTime Time;

		public TPOPoint(double high, double low, double open, double close, DateTime time)
		{
			Bar = new TPOBar(high, low, open, close);
			Time = time;
		}

		public TPOPoint(double high, double low, double open, double close, double volume, DateTime time)
		{
			Bar = new TPOBar(high, low, open, close, volume);
			Time = time;
		}

		static public List<TPOPoint> Convert(BarInterface bar)
		{
			DateTime t;
			double o, h, l, c, vol;
			TPOPoint p;
			List<TPOPoint> pList = new List<TPOPoint>();

			// A null feed bar yields an empty list instead of throwing.
			if (bar == null)
				return pList;

			bar.GetValues(out t, out o, out h, out l, out c, out vol);

			// GetValues reports open before high and low, but the constructor takes high, low,
			// open, close, so the values are reordered here.
			p = new TPOPoint(h, l, o, c, t);
			p.Bar.Volume = vol;
			pList.Add(p);

			return pList;
		}
	}
}
