/*
 * Holds the report's time-based statistics as lists with one entry per position that
 * CursorIndexProperty can point at. The AtCursorIndex getters read the entry at the current cursor
 * and return a default when the cursor is -1. The list properties hand out or replace whole
 * backing lists. Initialize_Time_Variables must run before a time-analysis getter is read with a
 * real cursor, because it creates the thirteen TimeAnalisys lists and fills each with capacity
 * zero entries, making every index below capacity valid. The equity-curve lists are not created
 * there, so they need to be assigned, for example through the list properties, before they are
 * read.
 */
namespace beeAnalyzer
{
	using System;
	using System.Collections.Generic;

	public partial class StrategyPerformanceReport :
		IDisposable
	{
		public TimeSpan AtCursorIndex_Time_EquityCurveAnalysis_AvgTimeBetweenPeaksDays
		{
			get
			{
				// The initial value is overwritten in both branches, so only the cursor test
				// decides the result. A cursor of -1 means no selection and yields TimeSpan.Zero.
				// Any other value is used as a list index, so it must lie between 0 and Count - 1,
				// or the List indexer throws ArgumentOutOfRangeException.
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_EquityCurveAnalysis_AvgTimeBetweenPeaksDays[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;

				return _value;
			}
		}

		/// <summary>
		/// With no cursor this reports 0, which a caller cannot tell apart from a stored zero in
		/// the third run-up series.
		/// </summary>
		public Double AtCursorIndex_Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_3Value
		{
			get
			{
				var _value = new Double();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_3Value[this.CursorIndexProperty];
				else
					_value = 0;
				return _value;
			}
		}

		public DateTime AtCursorIndex_Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_2Value
		{
			get
			{
				var _value = new DateTime();
				// Unlike the other getters, the no-cursor default here is DateTime.Now, the
				// current local time at each read. Two reads with a cursor of -1 therefore return
				// different values, and a caller cannot compare against a fixed value to detect
				// the missing cursor.
				if (this.CursorIndexProperty != -1)
					_value = this._Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_2Value[this.CursorIndexProperty];
				else
					_value = DateTime.Now;
				return _value;
			}
		}

		public Double AtCursorIndex_Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_1Value
		{
			get
			{
				var _value = new Double();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_1Value[this.CursorIndexProperty];
				else
					_value = 0;
				return _value;
			}
		}

		public Double AtCursorIndex_Time_EquityCurveAnalysis_AverageMonthlyReturn
		{
			get
			{
				var _value = new Double();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_EquityCurveAnalysis_AverageMonthlyReturn[this.CursorIndexProperty];
				else
					_value = 0;
				return _value;
			}
		}

		/// <summary>
		/// The trading-period getters read lists that Initialize_Time_Variables creates. After that
		/// call, any cursor from 0 to capacity - 1 returns the stored value, which stays 0 until
		/// something overwrites it.
		/// </summary>
		public Double AtCursorIndex_Time_TimeAnalisys_TradingPeriod_Years
		{
			get
			{
				var _value = new Double();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_TradingPeriod_Years[this.CursorIndexProperty];
				else
					_value = 0;
				return _value;
			}
		}

		public Double AtCursorIndex_Time_TimeAnalisys_TradingPeriod_Month
		{
			get
			{
				var _value = new Double();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_TradingPeriod_Month[this.CursorIndexProperty];
				else
					_value = 0;
				return _value;
			}
		}

		public Double AtCursorIndex_Time_TimeAnalisys_TradingPeriod_Weeks
		{
			get
			{
				var _value = new Double();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_TradingPeriod_Weeks[this.CursorIndexProperty];
				else
					_value = 0;
				return _value;
			}
		}

		public Double AtCursorIndex_Time_TimeAnalisys_TradingPeriod_Days
		{
			get
			{
				var _value = new Double();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_TradingPeriod_Days[this.CursorIndexProperty];
				else
					_value = 0;
				return _value;
			}
		}

		/// <summary>
		/// The TimeSpan getters fall back to TimeSpan.Zero, the same value initialization puts in
		/// every slot. An untouched slot and a missing cursor therefore give the same result.
		/// </summary>
		public TimeSpan AtCursorIndex_Time_TimeAnalisys_TimeInTheMarket
		{
			get
			{
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_TimeInTheMarket[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;
				return _value;
			}
		}

		public Double AtCursorIndex_Time_TimeAnalisys_PercentInTheMarket
		{
			get
			{
				var _value = new Double();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_PercentInTheMarket[this.CursorIndexProperty];
				else
					_value = 0;
				return _value;
			}
		}

		public TimeSpan AtCursorIndex_Time_TimeAnalisys_LongestFlatPeriod
		{
			get
			{
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_LongestFlatPeriod[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;
				return _value;
			}
		}

		public TimeSpan AtCursorIndex_Time_TimeAnalisys_AvgTimeInTrades
		{
			get
			{
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_AvgTimeInTrades[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;
				return _value;
			}
		}

		public TimeSpan AtCursorIndex_Time_TimeAnalisys_AvgTimeBetweenTrades
		{
			get
			{
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_AvgTimeBetweenTrades[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;
				return _value;
			}
		}

		public TimeSpan AtCursorIndex_Time_TimeAnalisys_AvgTimeInWinningTrades
		{
			get
			{
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_AvgTimeInWinningTrades[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;
				return _value;
			}
		}

		public TimeSpan AtCursorIndex_Time_TimeAnalisys_AvgTimeBetweenWinningTrades
		{
			get
			{
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_AvgTimeBetweenWinningTrades[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;
				return _value;
			}
		}

		public TimeSpan AtCursorIndex_Time_TimeAnalisys_AvgTimeInLosingTrades
		{
			get
			{
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_AvgTimeInLosingTrades[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;
				return _value;
			}
		}

		public TimeSpan AtCursorIndex_Time_TimeAnalisys_AvgTimeBetweenLosingTrades
		{
			get
			{
				var _value = new TimeSpan();
				if (this.CursorIndexProperty != -1)
					_value = this._Time_TimeAnalisys_AvgTimeBetweenLosingTrades[this.CursorIndexProperty];
				else
					_value = TimeSpan.Zero;
				return _value;
			}
		}





		/// <summary>Average time in days
		/// </summary>
		public List<TimeSpan> TimeEquityCurveAnalysisAvgTimeBetweenPeaksDays
		{
			// The getter returns the backing list itself, so adding to or editing it changes what
			// the matching cursor getter reads. The setter swaps in a whole new list, which may be
			// shorter than the current cursor.
			get { return _Time_EquityCurveAnalysis_AvgTimeBetweenPeaksDays; }
			set { _Time_EquityCurveAnalysis_AvgTimeBetweenPeaksDays = value; }
		}

		/// <summary>
		/// Each run-up and drawdown measure is split into three parallel lists, the second holding
		/// DateTime entries. Only some of them have cursor getters above, so the rest are reachable
		/// only through these properties.
		/// </summary>
		public List<Double> TimeEquityCurveAnalysisMaximumEquityRunUpDaily1Value
		{
			get { return _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_1Value; }
			set { _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_1Value = value; }
		}

		public List<DateTime> TimeEquityCurveAnalysisMaximumEquityRunUpDaily2Value
		{
			get { return _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_2Value; }
			set { _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_2Value = value; }
		}

		public List<Double> TimeEquityCurveAnalysisMaximumEquityRunUpDaily3Value
		{
			get { return _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_3Value; }
			set { _Time_EquityCurveAnalysis_MaximumEquityRunUpDaily_3Value = value; }
		}

		public List<Double> TimeEquityCurveAnalysisMaximumEquitydrawDownDaily1Value
		{
			get { return _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_1Value; }
			set { _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_1Value = value; }
		}
		public List<DateTime> TimeEquityCurveAnalysisMaximumEquitydrawDownDaily2Value
		{
			get { return _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_2Value; }
			set { _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_2Value = value; }
		}
		public List<Double> TimeEquityCurveAnalysisMaximumEquitydrawDownDaily3Value
		{
			get { return _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_3Value; }
			set { _Time_EquityCurveAnalysis_MaximumEquitydrawDownDaily_3Value = value; }
		}






		/// <summary>
		/// Average monthly return
		/// </summary>
		public List<Double> TimeEquityCurveAnalysisAverageMonthlyReturn
		{
			get { return _Time_EquityCurveAnalysis_AverageMonthlyReturn; }
			set { _Time_EquityCurveAnalysis_AverageMonthlyReturn = value; }
		}
		/// <summary>
		/// No cursor getter reads this series, so it is used only as a whole list.
		/// </summary>
		public List<Double> TimeEquityCurveAnalysisStandardDeviationOfMonthlyReturns
		{
			get { return _Time_EquityCurveAnalysis_StandardDeviationOfMonthlyReturns; }
			set { _Time_EquityCurveAnalysis_StandardDeviationOfMonthlyReturns = value; }
		}






		#region SUPPORTO PER CALCOLI TEMPORALI


		/// <summary>
		/// Capacity must be non-negative, because a negative value makes the List constructor throw
		/// before any list is filled. Only the thirteen TimeAnalisys lists are replaced, and any
		/// earlier contents are dropped. The equity-curve lists are left as they were.
		/// </summary>
		void Initialize_Time_Variables(Int32 capacity)
		{
			// Passing capacity to each constructor reserves room for exactly the entries the loop
			// adds, so the Add calls never need to grow the backing arrays.
			this._Time_TimeAnalisys_TradingPeriod_Years = new List<Double>(capacity);
			this._Time_TimeAnalisys_TradingPeriod_Month = new List<Double>(capacity);
			this._Time_TimeAnalisys_TradingPeriod_Weeks = new List<Double>(capacity);
			this._Time_TimeAnalisys_TradingPeriod_Days = new List<Double>(capacity);
			this._Time_TimeAnalisys_TimeInTheMarket = new List<TimeSpan>(capacity);
			this._Time_TimeAnalisys_PercentInTheMarket = new List<Double>(capacity);
			this._Time_TimeAnalisys_LongestFlatPeriod = new List<TimeSpan>(capacity);
			this._Time_TimeAnalisys_AvgTimeInTrades = new List<TimeSpan>(capacity);
			this._Time_TimeAnalisys_AvgTimeBetweenTrades = new List<TimeSpan>(capacity);
			this._Time_TimeAnalisys_AvgTimeInWinningTrades = new List<TimeSpan>(capacity);
			this._Time_TimeAnalisys_AvgTimeBetweenWinningTrades = new List<TimeSpan>(capacity);
			this._Time_TimeAnalisys_AvgTimeInLosingTrades = new List<TimeSpan>(capacity);
			this._Time_TimeAnalisys_AvgTimeBetweenLosingTrades = new List<TimeSpan>(capacity);
			// The loop runs _i from 0 through capacity - 1 and adds one zero entry per pass. For
			// capacity 3, _count is 2: passes 0, 1 and 2 add entries, the test at _i = 3 breaks,
			// and each list ends with Count 3. Capacity 0 gives _count -1, so the first test fails
			// and all lists stay empty.
			Int32 _count = capacity - 1;
			Int32 _i = 0;
			for (; ; )
			{
				if (_i <= _count)
				{
					// Each pass appends to all thirteen lists together. This keeps their counts
					// equal, so a single cursor index is valid in every one of them at once.
					this._Time_TimeAnalisys_TradingPeriod_Years.Add(0);
					this._Time_TimeAnalisys_TradingPeriod_Month.Add(0);
					this._Time_TimeAnalisys_TradingPeriod_Weeks.Add(0);
					this._Time_TimeAnalisys_TradingPeriod_Days.Add(0);

					// The TimeSpan lists get TimeSpan.Zero and the Double lists get 0, matching
					// the defaults the getters return for a cursor of -1.
					this._Time_TimeAnalisys_TimeInTheMarket.Add(TimeSpan.Zero);
					this._Time_TimeAnalisys_PercentInTheMarket.Add(0);
					this._Time_TimeAnalisys_LongestFlatPeriod.Add(TimeSpan.Zero);
					this._Time_TimeAnalisys_AvgTimeInTrades.Add(TimeSpan.Zero);
					this._Time_TimeAnalisys_AvgTimeBetweenTrades.Add(TimeSpan.Zero);

					this._Time_TimeAnalisys_AvgTimeInWinningTrades.Add(TimeSpan.Zero);
					this._Time_TimeAnalisys_AvgTimeBetweenWinningTrades.Add(TimeSpan.Zero);
					this._Time_TimeAnalisys_AvgTimeInLosingTrades.Add(TimeSpan.Zero);
					this._Time_TimeAnalisys_AvgTimeBetweenLosingTrades.Add(TimeSpan.Zero);

				}
				else
				break;
				// The increment sits after the branch, so it runs only on passes that added
				// entries. The else path leaves through break.
				_i++;
			}
		}
		#endregion





	}

}
