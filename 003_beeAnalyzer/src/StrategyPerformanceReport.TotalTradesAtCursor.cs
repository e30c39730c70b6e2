/*
 * Exposes total-trade analysis statistics (overall, drawdown and runup) for the position selected
 * by CursorIndexProperty, plus the per-position lists behind some of them. Each AtCursor getter
 * checks CursorIndexProperty first: -1 yields 0 (or default DateTime), and any other value indexes
 * the matching backing list. Two getters combine others by dividing the stdev 2 value by the stdev
 * 1 value. The list properties hand out and replace the backing references that the AtCursor
 * getters read on every call. CursorIndexProperty must therefore be -1 or a valid index into every
 * list read, otherwise the List indexer throws ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using beeUI;
using Nevron.Presentation;
using System.Windows.Forms.DataVisualization.Charting;
using beeScripts;
using Microsoft.VisualBasic;


namespace beeAnalyzer
{
    public partial class StrategyPerformanceReport : IDisposable
    {
        
        
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis DrawDown-AvgTrade1Stdev-Value
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev2Value
        {
            get
            {
                // A cursor of -1 maps to 0 instead of an index, so a caller cannot tell "no
                // cursor" apart from a stored value of 0.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_2Value[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis DrawDown-AvgTrade1Stdev-Value
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1Stdev1Value
        {
            get
            {
                // This value is read by index on each call and is not cached, so a change to
                // CursorIndexProperty shows up on the next read.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_DrawDown_AvgTrade1STDEV_1Value[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis DrawDown-MaxDrawdownDate
        /// </summary>
        public System.DateTime AtCursor_Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate
        {
            get
            {
                // With no cursor this returns default(DateTime), which equals DateTime.MinValue,
                // rather than 0 as the numeric getters do.
                return ((this.CursorIndexProperty == -1)) ? default(System.DateTime) : this._Analysis_TotalTradeAnalysis_DrawDown_MaxDrawdownDate[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis DrawDown-1StdDeviation-Stdev
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationStdev
        {
            get
            {
                // The value comes from the drawdown 1StdDeviationSTDEV list at the cursor, or is 0
                // when the cursor is -1.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_DrawDown_1StdDeviationSTDEV[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis DrawDown-AverageDrawDown
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown
        {
            get
            {
                // The same index is used here as for every other list in this class, so all lists
                // must be at least CursorIndexProperty + 1 long.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_DrawDown_AverageDrawDown[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis DrawDown-MaximumDrawDown
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown
        {
            get
            {
                // When the cursor is -1 the result is 0, and a maximum drawdown that is really 0
                // looks the same.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_DrawDown_MaximumDrawDown[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis Runup-CoefficentOfVariation
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_Runup_CoefficentOfVariation
        {
            get
            {
                // The value is read from the runup coefficient-of-variation list, which is
                // separate from the overall one read further down.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_RUNUP_CoefficentOfVariation[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis Runup-AvgTrade1Stdev-1-2-Value
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev_1_AND_2Value
        {
            get
            {
                // The early return keeps the division from running when no cursor is set.
                if ((this.CursorIndexProperty == -1))
                {
                    // Callers that read this ratio without a cursor get 0, the same as every other
                    // AtCursor getter here.
                    return 0;
                }
                else
                {
                    // Each operand repeats its own -1 check and list lookup. Example: stdev 2
                    // value 6.0 and stdev 1 value 3.0 give 2.0. Because these are doubles, a stdev
                    // 1 value of 0 gives Infinity, or NaN when both are 0, and no exception is
                    // thrown.
                    return this.AtCursor_Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev2Value / this.AtCursor_Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev1Value;
                }
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis Runup-AvgTrade1Stdev-Value
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev2Value
        {
            get
            {
                // This is the numerator of the runup ratio above.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_2Value[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis Runup-AvgTrade1Stdev-Value
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_Runup_AvgTrade1Stdev1Value
        {
            get
            {
                // This is the denominator of the runup ratio above; a stored 0 here makes that
                // ratio non-finite.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_RUNUP_AvgTrade1STDEV_1Value[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis Runup-MaxRunUpDate
        /// </summary>
        public System.DateTime AtCursor_Analysis_TotalTradeAnalysis_Runup_MaxRunUpDate
        {
            get
            {
                // Like the drawdown date getter, this returns DateTime.MinValue when no cursor is
                // set.
                return ((this.CursorIndexProperty == -1)) ? default(System.DateTime) : this._Analysis_TotalTradeAnalysis_RUNUP_MaxRunUpDate[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis Runup-1StdDeviation
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_Runup_1StdDeviation
        {
            get
            {
                // The backing field name uses STDDeviation capitalisation, unlike the drawdown
                // 1StdDeviationSTDEV field.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_RUNUP_1STDDeviation[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis Runup-AverageRunUp
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_Runup_AverageRunUp
        {
            get
            {
                // This reads the runup AverageRunUp list, which is also exposed whole through
                // Analysis_TotalTradeAnalysis_Runup_AverageRunUp.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_RUNUP_AverageRunUp[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis Runup-MaximumRunUp
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_Runup_MaximumRunUp
        {
            get
            {
                // The backing field starts with a lowercase "_analysis". It is the same field that
                // Analysis_TotalTradeAnalysis_Runup_MaximumRunUp gets and sets.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._analysis_TotalTradeAnalysis_RUNUP_MaximumRunUP[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis-CoefficientOfVariation
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_CoefficientOfVariation
        {
            get
            {
                // This overall coefficient of variation is kept apart from the runup one and has a
                // public list property of its own.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_CoefficientOfVariation[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis-AvgTrade1Stdev-1-2-Value
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_AvgTrade1Stdev_1_AND_2Value
        {
            get
            {
                // With no cursor this returns 0 before either underlying property is read, so no
                // division runs in that case.
                if ((this.CursorIndexProperty == -1))
                {
                    // Returning here means the two operand getters are never called when no cursor
                    // is set.
                    return 0;
                }
                else
                {
                    // Same pattern as the runup version: the stdev 2 value is divided by the
                    // stdev 1 value.
                    return this.AtCursor_Analysis_TotalTradeAnalysis_AvgTrade1Stdev2Value / this.AtCursor_Analysis_TotalTradeAnalysis_AvgTrade1Stdev1Value;
                }
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis-AvgTrade1Stdev-Value
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_AvgTrade1Stdev2Value
        {
            get
            {
                // This is the numerator of the overall ratio above, backed by the same field as
                // Analysis_TotalTradeAnalysis_AvgTrade1Stdev2Value.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_AvgTrade1STDEV_2Value[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis-AvgTrade1Stdev-Value
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_AvgTrade1Stdev1Value
        {
            get
            {
                // This is the denominator of the overall ratio; when it is 0 at the cursor, that
                // ratio becomes Infinity or NaN.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_AvgTrade1STDEV_1Value[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis-1StdDeviation-Stdev
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_1StdDeviationStdev
        {
            get
            {
                // This reads the overall 1StdDeviationSTDEV list, which is exposed through
                // Analysis_TotalTradeAnalysis_1StdDeviationStdev.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_1StdDeviationSTDEV[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis-AverageTrade
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_AverageTrade
        {
            get
            {
                // This reads the list that is also exposed through
                // Analysis_TotalTradeAnalysis_AverageTrade.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_AverageTrade[CursorIndexProperty];
            }
        }
		
		/// <summary>
        /// At Cursor Analysis TotalTradeAnalysis-NumberOfTotalTrade
        /// </summary>
        public double AtCursor_Analysis_TotalTradeAnalysis_NumberOfTotalTrade
        {
            get
            {
                // The trade count is stored as a double in a List<double>, so it is returned as a
                // double and not as an integer.
                return ((this.CursorIndexProperty == -1)) ? 0 : this._Analysis_TotalTradeAnalysis_NumberOfTotalTrade[CursorIndexProperty];
            }
        } 
        
        /// <summary>
        /// Analysis TotalTradeAnalysis-NumberOfTotalTrade
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_NumberOfTotalTrade
        {
            // The getter returns the field reference itself, so items added or changed through it
            // are seen by the AtCursor getter.
            get { return this._Analysis_TotalTradeAnalysis_NumberOfTotalTrade; }
            // Setting a new list swaps what the AtCursor getter indexes on its next call. A null
            // value makes that getter throw NullReferenceException whenever the cursor is not -1.
            set { this._Analysis_TotalTradeAnalysis_NumberOfTotalTrade = value; }
        }
        
		/// <summary>
        /// Analysis TotalTradeAnalysis-AverageTrade
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_AverageTrade
        {
            // Replacing this list while a cursor is set requires the new list to be long enough
            // for that index.
            get { return this._Analysis_TotalTradeAnalysis_AverageTrade; }
            set { this._Analysis_TotalTradeAnalysis_AverageTrade = value; }
        }
        
		/// <summary>
        /// Analysis TotalTradeAnalysis-1StdDeviation-Stdev
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_1StdDeviationStdev
        {
            // This list backs AtCursor_Analysis_TotalTradeAnalysis_1StdDeviationStdev.
            get { return this._Analysis_TotalTradeAnalysis_1StdDeviationSTDEV; }
            set { this._Analysis_TotalTradeAnalysis_1StdDeviationSTDEV = value; }
        }
        
		/// <summary>
        /// Analysis TotalTradeAnalysis-AvgTrade1Stdev-Value
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_AvgTrade1Stdev1Value
        {
            // Swapping this list changes the denominator of
            // AtCursor_Analysis_TotalTradeAnalysis_AvgTrade1Stdev_1_AND_2Value.
            get { return this._Analysis_TotalTradeAnalysis_AvgTrade1STDEV_1Value; }
            set { this._Analysis_TotalTradeAnalysis_AvgTrade1STDEV_1Value = value; }
        }
        
		/// <summary>
        /// Analysis TotalTradeAnalysis-AvgTrade1Stdev-Value
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_AvgTrade1Stdev2Value
        {
            // Swapping this list changes the numerator of the same overall ratio.
            get { return this._Analysis_TotalTradeAnalysis_AvgTrade1STDEV_2Value; }
            set { this._Analysis_TotalTradeAnalysis_AvgTrade1STDEV_2Value = value; }
        }
        
		/// <summary>
        /// Analysis TotalTradeAnalysis-CoefficientOfVariation
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_CoefficientOfVariation
        {
            // This list backs the overall coefficient-of-variation getter, not the runup one.
            get { return this._Analysis_TotalTradeAnalysis_CoefficientOfVariation; }
            set { this._Analysis_TotalTradeAnalysis_CoefficientOfVariation = value; }
        }
        
		/// <summary>
        /// Analysis TotalTradeAnalysis-Runup-MaximumRunUp
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_Runup_MaximumRunUp
        {
            // The setter writes the lowercase "_analysis" field that
            // AtCursor_Analysis_TotalTradeAnalysis_Runup_MaximumRunUp reads.
            get { return this._analysis_TotalTradeAnalysis_RUNUP_MaximumRunUP; }
            set { this._analysis_TotalTradeAnalysis_RUNUP_MaximumRunUP = value; }
        }
        
		/// <summary>
        /// Analysis TotalTradeAnalysis-Runup-AverageRunUp
        /// </summary>
        public List<double> Analysis_TotalTradeAnalysis_Runup_AverageRunUp
        {
            // This is the only runup list besides MaximumRunUp that has a public list property
            // here; the other runup lists are reachable only through their AtCursor getters.
            get { return this._Analysis_TotalTradeAnalysis_RUNUP_AverageRunUp; }
            set { this._Analysis_TotalTradeAnalysis_RUNUP_AverageRunUp = value; }
        }
    }
}
