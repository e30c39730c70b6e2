/*
 * Part of the chart control that edits and adds indicators through the parameter dialog, clears
 * drawings, and manages horizontal lines and indicator panel indexes. Both indicator paths take
 * the dialog's IndicatorItem, place it on a panel, apply it to StockChartX1, and then pass it to
 * the control's other charts. Deleting drawings clears them from the live chart and also from the
 * stored ChartTemplate, so they do not come back when the template is reapplied. Horizontal lines
 * are read and written only through GetHorizontalLines().
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using calneVo;
using beeScripts;
using System.Data;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        public void EditIndicator(string indicatorKey)
        {
            var scriptID = indicatorKey;
            // Indicators are looked up by group name; anything that is not a TChartIndicator,
            // including a missing one, ends the edit silently.
            object old = FindIndicatorByGroup(scriptID);
            if (!(old is TChartIndicator))
                return;

            using (var f = new brameDor.FrmIndicatorParameters2((old as TChartIndicator).Script, indicatorKey))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    int panelId = StockChartX1.GetPanelBySeriesName(scriptID);
                    _ = StockChartX1.PanelCount;
                    // Rendering is frozen while the panel, parameters and series styles change,
                    // and unfrozen after RefreshIndicator so the chart redraws once.
                    StockChartX1.Freeze(true);

                    // Overlap forces the main panel 0. Otherwise an indicator already on panel 0
                    // moves to a new panel, and one on panel 3 stays on panel 3.
                    if (f.chkOverlap.Checked)
                        panelId = 0;
                    else if (panelId == 0)
                        panelId = StockChartX1.AddChartPanel();

                    (old as TChartIndicator).Script = f.IndicatorItem;
                    (old as TChartIndicator).PanelIndex = panelId;

                    // Parameter values are passed in declaration order, or null when the script
                    // declares none.
                    List<string> seriesname = f.IndicatorItem.script.Params.Count > 0
                        ? f.IndicatorItem.script.Params.Select(x => x.Value).ToList()
                        : null;
                    StockChartX1.SetIndicatorParameters((old as TChartIndicator).GroupName, seriesname);

                    for (int c = 0; c < f.IndicatorItem.script.Outputs.Count; c++)
                    {
                        var output = (f.IndicatorItem.script.Outputs[c]);
                        if (!(output is TIndicatorOutput))
                            continue;

                        string name;
                        // Outputs are matched to existing series by position: output index c
                        // styles SeriesNames[c], and outputs with no name or an empty name are
                        // skipped.
                        if (!(old as TChartIndicator).SeriesNames.TryGetValue(c, out name))
                            continue;

                        if (string.IsNullOrEmpty(name))
                            continue;

                        StockChartX1.SetIndicatorProperties((old as TChartIndicator).GroupName,
                            name, unvell.D2DLib.D2DColor.FromGDIColor(output.DefaultColor), output.Width, (StockChartDX.LineStyle)output.LineStyle);

                    }

                    RefreshIndicator(old as TChartIndicator, false, 0d, false);

                    StockChartX1.Freeze(false);
                    StockChartX1.Update();

                    // Propagates the edited script and the overlap choice to the other charts that
                    // show this indicator.
                    UpdateIndicatorInCharts((old as TChartIndicator).Script.ID, (old as TChartIndicator).Script,
                        f.chkOverlap.Checked);
                }
            }
        }

        public void AddIndicator(string indicatorName, int preferredPanel = -1)
        {
            if (this.ChartSelection == null)
            {
                StockChartX1.Update();
                return;
            }

            // Fewer than three records is treated as too little data to compute an indicator; the
            // chart is only refreshed.
            if (StockChartX1.RecordCount < 3)
            {
                StockChartX1.Update();
                return;
            }

            // The empty key marks a new indicator rather than an edit of an existing one.
            using (var f = new brameDor.FrmIndicatorParameters2(indicatorName, string.Empty))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (f.IndicatorItem == null)
                    {
                        this.StockChartX1.Update();
                        return;
                    }

                    if (f.chkOverlap.Checked)
                        preferredPanel = 0;

                    // Creates the indicator on this chart first, then copies the result to the
                    // other charts.
                    object newIndicator = AddIndicator(f.IndicatorItem, preferredPanel, true, -1, null, null);

                    AddIndicatorToCharts(newIndicator as TChartIndicator, -1, true, -1);
                }
                else
                {
                    this.StockChartX1.Update();
                }
            }
        }

        public void EnableControls(bool Enable)
        {
            System.EventHandler handler = this.ChartDisposing;

            if (handler == null)
            {
                return;
            }

            handler(this, System.EventArgs.Empty);
        }

        public void DeleteDrawings(bool askConfirm = true)
        {
            object x = null;

            if (askConfirm)
            {
                // MessageBoxEx.Show(text, caption, button texts) is another version's: this version's dialog with button texts
                // is beeDialogs.ShowTaskDialog (caption first; the first button answers 100, as OK did).
                if (beeUI.beeDialogs.ShowTaskDialog(miraFen.Resources.ctlChart.LocalizedText021(),
                    miraFen.Resources.ctlChart.LocalizedText023(),
                    new string[]{
                        miraFen.Resources.ctlChart.LocalizedText024(),
                        miraFen.Resources.ctlChart.LocalizedText022()}) != 100)
                {
                    return;
                }
            }

            // The chart and its overlays are cleared before the stored template, so the
            // open-position line and styles are redrawn on an empty chart.
            this.StockChartX1.ClearDrawings();
            ClearHLines();
            RedrawOpenPositionLine(false, true);
            ApplyChartStyles(true);

            // Without a ChartTemplate only the visible chart is cleared.
            x = this.objectProperties.TemplateHolder.Value;

            if (x as ChartTemplate == null)
                return;

            if ((x as ChartTemplate).Panels != null)
            {
                foreach (var panel in (x as ChartTemplate).Panels)
                {
                    if (panel == null)
                        continue;

                    var drawings = panel.DrawingObjects;
                    if (drawings == null)
                        continue;

                    drawings.Clear();
                }
            }

            object key;

            // Only the drawings of the current periodicity and interval are cleared from the
            // per-timeframe store; drawings saved for other timeframes are kept.
            key = new DataFeed.PeriodicityPair(this.Periodicity, this.Interval);

            List<PanelData> timeframePanels;
            if ((x as ChartTemplate).DrawingsPerTimeframe.TryGetValue((DataFeed.PeriodicityPair)key, out timeframePanels) && timeframePanels != null)
            {
                foreach (var panel in timeframePanels)
                {
                    if (panel == null)
                        continue;

                    var drawings = panel.DrawingObjects;
                    if (drawings == null)
                        continue;

                    drawings.Clear();
                }
            }
        }
        public double GetHLinePrice(string HLineName)
        {
            ChartHLine hline;
            // NaN signals an unknown line name, so callers need double.IsNaN rather than a
            // comparison to detect it.
            if (!GetHorizontalLines().TryGetValue(HLineName, out hline))
                return double.NaN;

            return hline.Price;
        }
        public void ClearHLines()
        {
            GetHorizontalLines().Clear();
        }
        public void RestoreHLines(ConcurrentDictionary<string, ChartHLine> lines)
        {
            // A null argument keeps the current lines. Otherwise the whole set is replaced, not
            // merged.
            if (lines == null)
                return;

            ClearHLines();

            foreach (var line in lines)
            {
                var entry = line;
                // The update delegate overwrites any existing entry, so the incoming line always
                // wins.
                GetHorizontalLines().AddOrUpdate(entry.Key, entry.Value, (name, existing) => entry.Value);
            }
        }
        private void ResetIndicators()
        {
            // The snapshot lets the live dictionary be emptied and then refilled while the old
            // entries are still enumerated. Entries with a null value or a null script are dropped
            // for good.
            Dictionary<System.Guid, TChartIndicator> snapshot = new Dictionary<System.Guid, TChartIndicator>(this.indicatorsById);
            this.indicatorsById.Clear();

            foreach (var entry in snapshot)
            {
                if (entry.Value == null)
                    continue;

                var indicator = entry.Value;

                if (indicator.Script == null)
                    continue;

                // Makes the next refresh redraw the whole series instead of updating it
                // incrementally.
                indicator.Script.FullRedrawOnce = true;

                RefreshIndicator(indicator, false, 0d, false);
            }
        }
        private void ShiftPanelsAbove(int panel)
        {
            // Run after a panel is removed. Indicators above it move down one index, and those on
            // or below it keep their index; with panel 1, indexes 0, 1, 2 and 3 become 0, 1, 1 and
            // 2.
            foreach (var b in this.Indicators)
            {
                if (b.Value == null)
                    continue;

                if (b.Value.PanelIndex > panel)
                    b.Value.PanelIndex = b.Value.PanelIndex - 1;
            }
        }

        private void OnChartEvent(object sender, EventArgs e)
        {

        }
    }
}
