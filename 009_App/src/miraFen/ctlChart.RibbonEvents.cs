/*
 * Event handlers for the chart and its ribbon that keep the chart template in
 * objectProperties.TemplateHolder.Value in step with the chart: they add and renumber panel
 * entries, remove drawings and horizontal lines by key, and store edited price style parameters.
 * The other handlers build a new ChartSelection from the current one with a single changed field
 * and pass it to ChangeChartSelection, or forward the request to ribbon helpers, the tooltip
 * helper or addIndicatorHandler. Template handlers return early and change nothing when no
 * template or panel list is loaded.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Charting;
using DataFeed;
using MetaStockDataFeed;
using StockChartDX;
using beeAnalyzer;
using calneVo;
using renlaVel;
using beeOptimizer;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
namespace miraFen
{
    public partial class ctlChart : UserControl
    {
        #region Events
        /// <summary>
        /// Events with no arguments or a negative panel index are ignored. The same applies when no
        /// velvedor is loaded.
        /// </summary>
        private void AddPanelToTemplate(object sender, OnPanelAddedRemovedEventArgs e)
        {
            if (e == null)
                return;
            if (e.PanelIndex < 0)
                return;
            var chartTemplate = objectProperties.TemplateHolder.Value;
            // Without a template the notification below is skipped as well.
            if (chartTemplate == null || chartTemplate.Panels == null)
                return;
            // Repeated events for the same index add no duplicate entry, but the notification
            // below is still sent when the panel already existed.
            var existingPanel = chartTemplate.Panels.FirstOrDefault(a => a.Index == e.PanelIndex);
            if (existingPanel == null)
            {
                var panel = new PanelData
                {
                    Index = e.PanelIndex
                };
                chartTemplate.Panels.Add(panel);
            }
            miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1051u, IntPtr.Zero, IntPtr.Zero, 229, 'Õ');
        }
        private void RemovePanelFromTemplate(object sender, OnPanelAddedRemovedEventArgs e)
        {
            if (e == null)
                return;
            if (e.PanelIndex < 0)
                return;
            var chartTemplate = objectProperties.TemplateHolder.Value;
            if (chartTemplate == null || chartTemplate.Panels == null)
                return;
            // Only the first entry with this index is removed; a missing entry ends the handler
            // before any renumbering or messages.
            var panel = chartTemplate.Panels.Where(a => a.Index == e.PanelIndex).FirstOrDefault();
            if (panel == null)
                return;
            chartTemplate.Panels.Remove(panel);
            // Later panels shift down so indices stay contiguous: with panels 0,1,2,3 and index 1
            // removed, entries 2 and 3 become 1 and 2, and entry 0 is untouched.
            foreach (var p in chartTemplate.Panels)
            {
                if (p.Index <= e.PanelIndex)
                    continue;
                p.Index--;
            }
            miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1051u, IntPtr.Zero, IntPtr.Zero, 923, 'Ϋ');
            // The removed index from the event, not a renumbered one, is packed into the first
            // message argument by ChartSettingsPanel2.ToIntPtr.
            UIExtensions.PostMessage(ChartHandle, 1052u, ChartSettingsPanel2.ToIntPtr(e.PanelIndex, 996, 983), IntPtr.Zero);
        }
        private void DeleteDrawingFromTemplate(object sender, OnDrawingDeletingEventArgs e)
        {
            var chartTemplate = objectProperties.TemplateHolder.Value;
            if (chartTemplate == null || chartTemplate.Panels == null)
                return;
            ChartHLine o;
            // The horizontal line entry for this key is dropped if present; TryRemove leaves the
            // collection unchanged when the key is absent.
            chartTemplate.HLines.TryRemove(e.Key, out o);
            // The break limits removal to the first panel that holds a drawing with this key.
            foreach (var panel in chartTemplate.Panels)
            {
                if (panel == null)
                    continue;
                var d = panel.DrawingObjects?.FirstOrDefault(a => a.Key == e.Key);
                if (d == null)
                    continue;
                panel.DrawingObjects.Remove(d);
                break;
            }
            List<PanelData> panelsPerTimeframe;
            // Only the per-timeframe copy for the chart's current Periodicity and Interval is
            // searched, so lists stored for other timeframes keep the drawing.
            if (!chartTemplate.DrawingsPerTimeframe.TryGetValue(new PeriodicityPair(Periodicity, Interval), out panelsPerTimeframe))
                panelsPerTimeframe = null;
            if (panelsPerTimeframe == null || panelsPerTimeframe.Count < 1)
                return;
            foreach (var panel in panelsPerTimeframe)
            {
                if (panel == null)
                    continue;
                var d = panel.DrawingObjects?.FirstOrDefault(a => a.Key == e.Key);
                if (d == null)
                    continue;
                panel.DrawingObjects.Remove(d);
                break;
            }
        }
        private void OnChangeChartStyle(object sender, OnChangeChartStyleEventArgs e)
        {
            if (e == null)
                return;
            SetChartPriceStyle(e.Style, null);
        }
        private void OnChangeChartStyleParameters(object sender, OnChangeChartStyleParametersEventArgs e)
        {
            if (e == null)
                return;
            // Result stays false on every early return and on a cancelled dialog; it becomes true
            // only after the new parameters are applied and stored.
            e.Result = false;
            // The style's current parameters are read from the chart and loaded into the editor,
            // so the dialog opens with the values now in use.
            var p = miraFen.Resources.frmStrategySettings.GetPriceStyleParameters<StockChartControl>(StockChartX1, e.Style, '\u038D', 'Ή');
            var o = PriceStyleEditor.CreateForStyle(e.Style, SymbolSelection);
            // Styles with no editor end the handler without showing a dialog.
            if (o == null)
                return;
            o.SetStyleParameters(p);
            using (var f = new App.ChartSettings.EditDataForm(this, o, e.ChangingStyle))
            {
                if (BarGridForm.ShowDialogResult<Form>(f, 536, 524) != DialogResult.OK)
                    return;
                // The edited parameters are applied to the chart first and then written into the
                // template map, replacing any earlier entry for this style.
                miraFen.Resources.Common.ApplyPriceStyle<PriceStyleParameters, StockChartControl>(StockChartX1, e.Style, o.GetStyleParameters(), true, 'í', 129);
                var t = objectProperties.TemplateHolder.Value;
                if (t?.PriceStyleParametersMap != null)
                    t.PriceStyleParametersMap.AddOrUpdate(e.Style, o.GetStyleParameters(), (a, b) => o.GetStyleParameters());
                e.Result = true;
            }
        }
        private void OnChangeBarsCount(object sender, OnChangeBarsCountArgs e)
        {
            if (e == null)
                return;
            // Only BarsCount differs from the current selection; all other selection fields carry
            // over.
            var selection = new ChartSelection(ChartSelection);
            selection.BarsCount = e.BarsCount;
            ChangeChartSelection(selection, true);
        }
        private void OnChangeTimeframe(object sender, OnChangeTimeframeArgs e)
        {
            if (e == null)
                return;
            var selection = new ChartSelection(ChartSelection);
            selection.Periodicity = e.Periodicity;
            selection.Interval = e.Interval;
            // Only a timeframe change sets IsRunning before the selection change; a bars count
            // change does not.
            objectProperties.IsRunning = true;
            ChangeChartSelection(selection, true);
        }
        private void OnRibbonChangeSymbol(object sender, EventArgs e)
        {
            RibbonChangeSymbol();
        }
        private void OnRibbonGroupToggle(object sender, EventArgs e)
        {
            // Acts as a toggle: a selected group is ungrouped, otherwise a new group is made.
            if (SelectedChartGroup == null)
                RibbonGroup();
            else
                RibbonUngroup();
        }
        private void OnChangeChartSelection(object sender, OnChangeChartSelectionArgs e)
        {
            // The event's selection, or null when the arguments are null, is compared against
            // null, and the handler stops on a match before ChangeChartSelection.
            if (miraFen.Resources.ctlChartRibbon.AreSelectionsEqual<ChartSelection, ChartSelection>(e?.Selection ?? null, null, 452, 494))
                return;
            ChangeChartSelection(e.Selection, true);
        }
        private void OnRibbonChangeVolumeOverlay(object sender, EventArgs e)
        {
            RibbonChangeVolumeOverlaySettings();
        }
        private void OnChangeTooltip(object sender, OnChangeTooltipArgs e)
        {
            if (e == null)
                return;
            if (StockChartX1 == null)
                return;
            miraFen.Resources.ctlChart.SetControlToolTip<ToolTip, Control>(objectProperties.HintToolTip, StockChartX1, e.Tooltip, 801, 808);
        }
        private void OnRequestAddIndicator2(object sender, OnRequestAddIndicatorArgs e)
        {
            // Missing arguments are passed on as panel index -1; nothing runs when no handler is
            // set.
            addIndicatorHandler?.Invoke(this, e?.PanelIndex ?? -1);
        }
        private void OnOpenColoredAreasSettings(object sender, OnOpenColoredAreasSettingsArgs e)
        {
            // Missing arguments give -1, which is sent as the last pointer argument of the
            // message.
            var params32_4 = e?.PanelIndex ?? -1;
            miraFen.Resources.frmOptimizeParameter.SendWindowMessage(ChartHandle, 1058u, IntPtr.Zero, new IntPtr(params32_4), 817, '́');
        }
        #endregion
    }
}
