/*
 * Restarts or trims the history data behind a grid row when its session-time filter, periodicity,
 * interval or bar count changes. Each restart stops or sets aside the context under
 * m_historyContextID, issues a new Guid, resets m_dailyVolume to NaN and starts a new context on
 * ChartSelection. Each new context gets fresh HistoryContextEvents wired to AfterHistoryDownload
 * and OnNewQuoteHandler. ChartSelection holds the settings the new context reads, so each method
 * writes them before calling Start. m_Bars is cleared only by SetSessionTimesFilter; the other
 * paths keep it.
 */
using calneVo;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;

namespace lorreRia
{
    public partial class RowTag
    {
        #region Data processing part

        public void SetSessionTimesFilter(bool value, DateTime currentDateTime)
        {
            // Returns early when ChartSelection or its SymbolSelection equals its type's default,
            // because the session lookup below needs both.
            if (default(ChartSelection) == ChartSelection || default(SymbolSelection) == ChartSelection.SymbolSelection)
            {
                return;
            }

            // Returns when the requested state already matches FilterData, so no restart happens.
            if (value == ChartSelection.FilterData)
            {
                return;
            }

            if (value)
            {
                if (DateTime.MinValue == currentDateTime)
                {
                    // DateTime.MinValue means no time was supplied, so the current local time is
                    // used to find the session.
                    currentDateTime = DateTime.Now;
                }

                DateTime startTime, endTime;

                ChartSelection.SymbolSelection.GetCurrentTimeSession(currentDateTime, out startTime, out endTime);

                // MinValue or MaxValue in either bound means no usable session. The method then
                // returns without changing FilterData or stopping the running context.
                if (DateTime.MinValue != startTime && DateTime.MinValue != endTime && DateTime.MaxValue != startTime && DateTime.MaxValue != endTime)
                {
                    // Stopping and clearing the bars before the new context starts means data from
                    // the unfiltered range is not kept.
                    HistoryContextManager.Stop(m_historyContextID);
                    m_historyContextID = Guid.NewGuid();
                    m_Bars = null;
                    m_dailyVolume.Value = Double.NaN;

                    ChartSelection.FilterData = value;
                    ChartSelection.FilterDataFrom = startTime;
                    ChartSelection.FilterDataTo = endTime;

                    HistoryContextEvents oHistoryContextEvents = new HistoryContextEvents();
                    oHistoryContextEvents.OnDataAvailable += AfterHistoryDownload;
                    oHistoryContextEvents.OnNewQuote += OnNewQuoteHandler;
                    HistoryContextManager.Start(m_historyContextID, ChartSelection, oHistoryContextEvents);
                }
                // The return keeps the shared start code below from running a second time for the
                // enabled case.
                return;
            }
            else
            {
                // Turning the filter off restarts history with an empty bar set. FilterDataFrom
                // and FilterDataTo keep their old values, and only FilterData is set false.
                HistoryContextManager.Stop(m_historyContextID);
                m_historyContextID = Guid.NewGuid();
                m_Bars = null;
                m_dailyVolume.Value = Double.NaN;
            }

            ChartSelection.FilterData = value;

            HistoryContextEvents oHistoryContextEvents2 = new HistoryContextEvents();
            oHistoryContextEvents2.OnDataAvailable += AfterHistoryDownload;
            oHistoryContextEvents2.OnNewQuote += OnNewQuoteHandler;
            HistoryContextManager.Start(m_historyContextID, ChartSelection, oHistoryContextEvents2);
        }

        /// <summary>
        /// Returns the field directly, so the result is null after SetSessionTimesFilter clears
        /// m_Bars and before new bars are assigned.
        /// </summary>
        public BarSerie GetBars()
        {
            return m_Bars;
        }

        public void ChangePeriodicity(Periodicity Periodicity, int Interval)
        {
            // Nothing is reset when both the periodicity and the interval are unchanged.
            if (Periodicity == ChartSelection.Periodicity && Interval == ChartSelection.Interval)
            {
                return;
            }

            ChartSelection.Periodicity = Periodicity;
            ChartSelection.Interval = Interval;

            // Indicator cells are blanked before the new context starts, so values shown in the
            // grid do not carry over to the new periodicity. Null entries and null Cell2 cells are
            // skipped.
            foreach (var oKeyValuePair in m_Indicators)
            {
                if (null == oKeyValuePair.Value)
                {
                    continue;
                }
                foreach (IndicatorCell ScriptedIndicatorColumnCell in oKeyValuePair.Value.Series)
                {
                    if (null == ScriptedIndicatorColumnCell)
                    {
                        continue;
                    }
                    if (null != ScriptedIndicatorColumnCell.Cell2)
                    {
                        ScriptedIndicatorColumnCell.Cell2.Value = string.Empty;
                        // Default and Selected colours are copied from the SuperGrid's default
                        // visual styles, which removes any colouring an earlier value applied.
                        ScriptedIndicatorColumnCell.Cell2.CellStyles.Default.Background.Color1 = ScriptedIndicatorColumnCell.Cell2.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                        ScriptedIndicatorColumnCell.Cell2.CellStyles.Default.Background.Color2 = ScriptedIndicatorColumnCell.Cell2.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color2;
                        ScriptedIndicatorColumnCell.Cell2.CellStyles.Default.TextColor = ScriptedIndicatorColumnCell.Cell2.SuperGrid.DefaultVisualStyles.CellStyles.Default.TextColor;

                        ScriptedIndicatorColumnCell.Cell2.CellStyles.Selected.Background.Color1 = ScriptedIndicatorColumnCell.Cell2.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                        ScriptedIndicatorColumnCell.Cell2.CellStyles.Selected.Background.Color2 = ScriptedIndicatorColumnCell.Cell2.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2;
                        ScriptedIndicatorColumnCell.Cell2.CellStyles.Selected.TextColor = ScriptedIndicatorColumnCell.Cell2.SuperGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;

                        ((GridElement)ScriptedIndicatorColumnCell.Cell2).InvalidateRender();
                    }
                }
            }

            // Alert cells are reset the same way as the indicator cells.
            foreach (var oKeyValuePair in m_Alerts)
            {
                if (null == oKeyValuePair.Value)
                {
                    continue;
                }
                var oCell = oKeyValuePair.Value.Cell2;
                if (null == oCell)
                {
                    continue;
                }

                oCell.Value = string.Empty;
                oCell.CellStyles.Default.Background.Color1 = oCell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color1;
                oCell.CellStyles.Default.Background.Color2 = oCell.SuperGrid.DefaultVisualStyles.CellStyles.Default.Background.Color2;
                oCell.CellStyles.Default.TextColor = oCell.SuperGrid.DefaultVisualStyles.CellStyles.Default.TextColor;

                oCell.CellStyles.Selected.Background.Color1 = oCell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color1;
                oCell.CellStyles.Selected.Background.Color2 = oCell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.Background.Color2;
                oCell.CellStyles.Selected.TextColor = oCell.SuperGrid.DefaultVisualStyles.CellStyles.Selected.TextColor;

                ((GridElement)oCell).InvalidateRender();
            }

            // Like the session filter, this restart stops the old context and issues a fresh
            // m_historyContextID, but m_Bars is not cleared here.
            HistoryContextManager.Stop(m_historyContextID);
            m_historyContextID = Guid.NewGuid();
            // This path marks a download in progress; SetSessionTimesFilter does not set this
            // flag.
            m_downloadingHistoricalData.Value = true;
            m_dailyVolume.Value = Double.NaN;
            HistoryContextEvents oHistoryContextEvents = new HistoryContextEvents();
            oHistoryContextEvents.OnDataAvailable += AfterHistoryDownload;
            oHistoryContextEvents.OnNewQuote += OnNewQuoteHandler;
            HistoryContextManager.Start(m_historyContextID, ChartSelection, oHistoryContextEvents);
        }

        public void ChangeBarsCount(int BarsCount)
        {
            if (default(ChartSelection) == ChartSelection)
            {
                return;
            }

            // An unchanged count returns before this.BarsCount is assigned.
            if (BarsCount == ChartSelection.BarsCount)
            {
                return;
            }

            // Growing the count needs more history, so a new context is started. The old ID is
            // moved into m_historyContextIDToStop instead of being stopped here.
            if (BarsCount > ChartSelection.BarsCount)
            {
                ChartSelection.BarsCount = BarsCount;
                m_downloadingHistoricalData.Value = true;

                m_historyContextIDToStop = m_historyContextID;
                m_historyContextID = Guid.NewGuid();

                m_dailyVolume.Value = Double.NaN;

                HistoryContextEvents oHistoryContextEvents = new HistoryContextEvents();
                oHistoryContextEvents.OnDataAvailable += AfterHistoryDownload;
                oHistoryContextEvents.OnNewQuote += OnNewQuoteHandler;
                HistoryContextManager.Start(m_historyContextID, ChartSelection, oHistoryContextEvents);
            }
            else
            {
                // A smaller count trims the existing bars without any restart. For example, going
                // from 500 to 200 passes 200 to Truncate and keeps the running context. When
                // m_Bars is null, only the setting changes.
                if (null != m_Bars)
                {
                    m_Bars.Truncate(BarsCount);
                }
                ChartSelection.BarsCount = BarsCount;
            }

            // Both branches end by updating the row's own BarsCount to match ChartSelection.
            this.BarsCount = BarsCount;
        }

        #endregion Data processing part
    }
}
