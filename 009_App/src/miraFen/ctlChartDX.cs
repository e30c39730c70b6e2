/*
 * Propagates a change made on one chart to every other open chart in the same chart group:
 * periodicity and interval, symbol, added, removed or reconfigured indicators, and templates. Each
 * broadcast method first checks that this chart has a group and that the group's matching flag is
 * set. It then walks the instances collection, skipping null entries, this chart itself and charts
 * in another group. Each peer applies the change through its own methods, so these broadcasts
 * never alter the sending chart.
 */
using calneVo;
using renlaVel;
using beeScripts;
using DataFeed;
using DevComponents.DotNetBar;
using MetaStockDataFeed;
using StockChartDX;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using TradingRoom;
using unvell.D2DLib;

using Color = System.Drawing.Color;
using Brush = System.Drawing.Brush;
using Brushes = System.Drawing.Brushes;
using Bar = DataFeed.Bar;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using IContainer = System.ComponentModel.IContainer;
using System.Timers;
using System.Security.AccessControl;
using MainSettings = beeSettings.Settings;
using ScriptedIndicator = brameDor.ScriptedIndicator;

namespace miraFen
{
    /// <summary>
    ///     Kontrol grafika
    /// </summary>
    public partial class ctlChart : UserControl
    {
        private void ApplyPeriodicityAndInterval(Periodicity periodicity, int interval)
        {
            if (SelectedChartGroup == null || !SelectedChartGroup.TimeFrame)
                return;

            ChartSelection chartSelection = null;

            foreach (var cForm in instances)
            {
                if (cForm == null)
                    continue;

                if (cForm == this)
                    continue;

                if (cForm.SelectedChartGroup != SelectedChartGroup)
                    continue;

                // A new ChartSelection is built from the peer's selection and edited, rather than
                // editing the peer's own ChartSelection object.
                chartSelection = new ChartSelection(cForm.ChartSelection);

                // A peer whose periodicity and interval both already equal the new values gets no
                // call; any other peer has only those two values replaced.
                if (chartSelection.Periodicity == periodicity && chartSelection.Interval == interval)
                    continue;

                chartSelection.Periodicity = periodicity;
                chartSelection.Interval = interval;

                cForm.ChangeChartSelection(chartSelection, false);
            }

        }

        private void ApplySymbolSelection(SymbolSelection symbolSelection)
        {
            if (SelectedChartGroup == null || !SelectedChartGroup.Symbol)
                return;

            ChartSelection chartSelection = null;

            foreach (var cForm in instances)
            {
                if (cForm == null)
                    continue;

                if (cForm == this)
                    continue;

                if (cForm.SelectedChartGroup != SelectedChartGroup)
                    continue;

                // Unlike the periodicity path, there is no equality check, so every matching peer
                // gets ChangeChartSelection even if it already shows this symbol.
                chartSelection = new ChartSelection(cForm.ChartSelection) { SymbolSelection = symbolSelection };

                cForm.ChangeChartSelection(chartSelection, false);
            }
        }

        private void RemoveIndicatorFromCharts(TChartIndicator indicator)
        {
            if (SelectedChartGroup == null || !SelectedChartGroup.Indicators)
                return;

            foreach (var cForm in instances)
            {
                if (cForm == null)
                    continue;

                if (cForm == this)
                    continue;

                if (cForm.SelectedChartGroup != SelectedChartGroup)
                    continue;

                // Peers are matched by the script's ID as the key of their Indicators dictionary;
                // a peer without that key, or whose entry is null, is left unchanged.
                if (cForm.Indicators.TryGetValue(indicator.Script.ID, out var i))
                {
                    if (i == null) continue;

                    cForm.DetachIndicator(i, true);
                }
            }

        }

        private void AddIndicatorToCharts(TChartIndicator indicator, int panelIndex = -1, bool show = true, int insertIndex = -1)
        {
            if (SelectedChartGroup == null || !SelectedChartGroup.Indicators)
                return;

            foreach (var cForm in instances)
            {
                if (cForm == null)
                    continue;

                if (cForm == this)
                    continue;

                if (cForm.SelectedChartGroup != SelectedChartGroup)
                    continue;

                // Each peer gets its own ScriptedIndicator built from the source script instead of
                // sharing the sender's instance, along with the sender's group name, panel index
                // and insert position.
                cForm.AddIndicator(new ScriptedIndicator(indicator.Script), panelIndex, show, insertIndex, indicator.GroupName, null);
            }
        }

        private void UpdateIndicatorInCharts(Guid id, ScriptedIndicator si, bool overlay)
        {
            if (SelectedChartGroup == null || !SelectedChartGroup.Indicators)
                return;

            foreach (var cForm in instances)
            {
                if (cForm == null)
                    continue;

                if (cForm == this)
                    continue;

                if (cForm.SelectedChartGroup != SelectedChartGroup)
                    continue;
                // Only peers are reconfigured in this loop; the sending chart's own series are not
                // touched here.
                cForm.ConfigureIndicatorSeries(id, si, overlay);
            }
        }

        /// <summary>
        /// Reapplies a changed script to an indicator already on this chart: it locates the
        /// indicator's panel, moves it to panel 0 or to a new panel, resets parameter names and
        /// per-output style, and then refreshes.
        /// </summary>
        private void ConfigureIndicatorSeries(Guid id, ScriptedIndicator si, bool overlay)
        {
            // Every guard returns before Freeze(true), so no early exit leaves the chart frozen.
            if (!Indicators.TryGetValue(id, out var ind))
            {
                return;
            }

            if (string.IsNullOrEmpty(ind?.GroupName))
            {
                return;
            }

            if (ind.SeriesNames.Count < 1)
            {
                return;
            }

            // The panel is found through the first series name beginning with "Time"; an indicator
            // without such a series is left as it is.
            string timeBaseSeriesName = ind.SeriesNames.Values.FirstOrDefault(p => p.StartsWith("Time"));
            if (string.IsNullOrEmpty(timeBaseSeriesName))
            {
                return;
            }

            int paneIndex = StockChartX1.GetPanelBySeriesName(timeBaseSeriesName);

            StockChartX1.Freeze(true);

            // For example, an overlay request always goes to panel 0; a non-overlay indicator
            // found on panel 0 gets a newly added panel, while one found on panel 2 stays on panel
            // 2.
            if (overlay)
            {
                paneIndex = 0;
            }
            else if (paneIndex == 0)
            {
                paneIndex = StockChartX1.AddChartPanel();
            }

            // attach series and plots into series collection
            ind.Script = new ScriptedIndicator(si);
            ind.PanelIndex = paneIndex;

            // x stays null when the script has no parameters, so SetIndicatorParameters receives
            // null rather than an empty list.
            List<string> x = null;

            if (ind.Script.script.Params.Count > 0)
            {
                x = ind.Script.script.Params.Select(p => p.ParamName).ToList();
            }

            StockChartX1.SetIndicatorParameters(ind.GroupName, x);

            for (var i = 0; i < ind.Script.script.Outputs.Count; i++)
            {
                // Read only here, so the output itself is used (035's TIndicatorOutput has no copy constructor).
                var ot = ind.Script.script.Outputs[i];

                // Outputs and series are paired by position: output i uses the series stored under
                // key i, and an output without a non-empty series name is skipped.
                if (!ind.SeriesNames.TryGetValue(i, out var SeriesName))
                {
                    continue;
                }

                if (string.IsNullOrEmpty(SeriesName))
                {
                    continue;
                }

                // The line style is cast to the chart library's enum, so it carries over by its
                // numeric value.
                StockChartX1.SetIndicatorProperties(ind.GroupName, SeriesName,
                    D2DColor.FromGDIColor(ot.DefaultColor), ot.Width, (StockChartDX.LineStyle)ot.LineStyle);
            }

            RefreshIndicator(ind, false, 0d, false);
            // This Freeze(false) matches the Freeze(true) above and is reached on every path that
            // passes the guards.
            StockChartX1.Freeze(false);

            StockChartX1.Update();
        }

        private void ApplyTemplateToCharts(ChartTemplate chartTemplate)
        {
            // A null template is rejected here, so no peer ever receives one.
            if (SelectedChartGroup == null || chartTemplate == null || !SelectedChartGroup.Template)
                return;

            foreach (var cForm in instances)
            {
                if (cForm == null)
                    continue;

                if (cForm == this)
                    continue;

                if (cForm.SelectedChartGroup != SelectedChartGroup)
                    continue;

                cForm.ApplyChartTemplate(chartTemplate, true, false, false);
            }
        }

    }
}
