/*
 * Defines two nested holder types, each pairing a text value and two boolean flags with a
 * position: an integer month number for one, a TimeInterval_Jalvizo for the other. Both
 * constructors start the flags at false, so callers must set them afterwards through the
 * properties.
 */
using fenviLin;

namespace beeAnalyzer;

public partial class BackTestReport_AGGREGATE_CHARTS_ChartDotNet_Vari : BackTestReportBase_Aggregate
{
	public partial class TagPerPoints
	{
		private string testo;

		private int monthNumber;

		private bool isPositivePeak;

		private bool isOpenTrade;

		/// <summary>
		/// The setter stores any int unchecked, so ranges are left to callers.
		/// </summary>
		public int MonthNumber
		{
			get
			{
				return monthNumber;
			}
			set
			{
				monthNumber = value;
			}
		}

		public string Testo
		{
			get
			{
				return testo;
			}
			set
			{
				testo = value;
			}
		}

		public bool IsPositivePeak
		{
			get
			{
				return isPositivePeak;
			}
			set
			{
				isPositivePeak = value;
			}
		}

		public bool IsOpenTrade
		{
			get
			{
				return isOpenTrade;
			}
			set
			{
				isOpenTrade = value;
			}
		}

		/// <summary>
		/// No range check is made, so a zero or negative MonthNumber is kept as given.
		/// </summary>
		public TagPerPoints(string Testo, int MonthNumber)
		{
			isPositivePeak = false;
			isOpenTrade = false;
			testo = Testo;
			monthNumber = MonthNumber;
		}
	}

	public partial class TagPerInterval
	{
		private bool isPositivePeak;

		private bool isOpenTrade;

		private string testo;

		private TimeInterval_Jalvizo atMarketInterval;

		public bool IsPositivePeak
		{
			get
			{
				return isPositivePeak;
			}
			set
			{
				isPositivePeak = value;
			}
		}

		public bool IsOpenTrade
		{
			get
			{
				return isOpenTrade;
			}
			set
			{
				isOpenTrade = value;
			}
		}

		public TimeInterval_Jalvizo AtMarketInterval
		{
			get
			{
				return atMarketInterval;
			}
			set
			{
				atMarketInterval = value;
			}
		}

		public string Testo
		{
			get
			{
				return testo;
			}
			set
			{
				testo = value;
			}
		}

		/// <summary>
		/// The interval is kept as passed, with no null check.
		/// </summary>
		public TagPerInterval(string Testo, TimeInterval_Jalvizo AtMarketInterval)
		{
			isPositivePeak = false;
			isOpenTrade = false;
			testo = Testo;
			atMarketInterval = AtMarketInterval;
		}
	}
}
