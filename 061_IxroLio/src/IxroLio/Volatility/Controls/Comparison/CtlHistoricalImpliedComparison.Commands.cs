/*
 * Runs, stops and edits the set of comparison runners shown in this control's grid. Start,
 * AddUnderlying and RemoveSelectedUnderlying all return at once while view.Status is Running, so
 * the grid rows cannot change during a run. Start hands the runners from dataSource.CacheEntries
 * to a ComparisonWorker and runs it on a background task, with the grid disabled and the progress
 * bar sized to the runner count. Removing rows keeps dataSource.CacheEntries, the grid rows and
 * each runner's listeners in step. It then decides from the rows that remain whether the status
 * label, image and chart stay shown.
 */
#region Using Directives
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DataFeed;

using DevComponents.DotNetBar.SuperGrid;

using IxroLio.Volatility.Controls.Charts;
using IxroLio.Volatility.Controls.Views;
using IxroLio.Volatility.Forms;
using IxroLio.Volatility.Properties;
using IxroLio.Volatility.Resources;
#endregion

namespace IxroLio.Volatility.Controls.Comparison
{
    public partial class CtlHistoricalImpliedComparison : UserControl
    {
        public void Start()
        {
			if (dataSource == null)
				return;

			// Status is set to Running further down, before the worker starts, so a repeated call
			// during a run returns here instead of launching a second worker.
			if (view.Status == RunStatus.Running)
                return;

			// With no grid rows there is nothing to compare, so an error dialog is shown and
			// Status is left unchanged.
			if (VolatilityViewSettings.GetGridRows(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(superGrid, 410, 'ƿ'), 'ˉ', 669).Count < 1)
			{
				IxroLio.Volatility.Properties.Resources.ShowErrorDialog<string, string, IWin32Window>(
					IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.LocalizedText29(), 
					IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.LocalizedText28(), 
					true, 
					null, 
					360, 
					'Ŝ');
				return;
			}


			view.Status = RunStatus.Running;
			RefreshRows();
			HideChartTitles();


			var a = new ComparisonWorker
            {
                Owner = this,
                Items = new List<VolatilityCharts.ComparisonRunner>()
            };

            foreach (var s in dataSource.CacheEntries)
            {
                if (s.Value == null)
                    return;

                a.Items.Add(s.Value);
            }

            if (a.Items.Count < 1)
                return;

            IxroLio.Volatility.Forms.FrmTriggerLevels.SetControlEnabled(superGrid, false, 645, 758);
            VolatilityCharts.UiPropertyHelpers.SetProgressValue(view.ProgressBar, 0, 609, 551);
            // The bar's maximum is the number of runners handed to the worker, so with three
            // runners it goes from 0 to 3.
            IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.SetProgressMaximum(view.ProgressBar, a.Items.Count, 169, 254);

            IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText(view.ProgressBar, IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761766, 7, 9), 857, 884);
			ctlVolatility.SetControlVisibility(view.PanelHost, true, 'Ǣ', 399);

			uiTimer.Enabled = true;

			lastSelectedIndex = 0;


            a.Selected = IgnoreMarketSessions;

            // RunParallelFor runs on the thread pool so the UI thread stays free. The continuation
            // has no options, so OnLoopCompleted runs whether the loop finishes, faults or is
            // cancelled, and it receives the task to tell which.
            Task.Run(new Action(a.RunParallelFor)).
				ContinueWith(t => a.OnLoopCompleted(t));

            
        }
        
        public void Stop()
        {
            VolatilityCharts.SerializationExtensions.WriteVolatileFlag(ref view.IsRunning, true, 'þ', 195);

            var a = dataSource?.CacheEntries;
            
            // With no dataSource there are no runners to walk.
            if(a != null)
            {
                foreach(var s in dataSource.CacheEntries)
                {
                    if (s.Value == null)
                        continue;

                    if (VolatilityCharts.RunStatusExtensions.IsActive(s.Value.GetRunStatus()))
                        continue;

                    s.Value.Stop();
                }
            }
		}

        public void AddUnderlying()
        {

            if (view.Status == RunStatus.Running)
                return;

            var f = IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.SelectDataFeedByName(IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 6, 1604673245), 247, 136) as IDataFeed;

            // A null result, or one that is not an IDataFeed, leaves the grid untouched.
            if (f == null)
                return;


            // The result is passed on with an "as" cast, so a non-List return reaches PopulateGrid
            // as null.
            // The feed's picker has no Mask flag; the picked list fills several rows, so it opens for several symbols.
            var s = f.SelectSymbols(SymbolSelectionFlags.MultiSelect, null, null);
            PopulateGrid(s, true);
            
        }

        public void RemoveSelectedUnderlying()
        {
            if (dataSource == null)
                return;

            if (view.Status == RunStatus.Running)
                return;

            // A set is used, so a row picked both as a selected row and through one of its
            // selected cells is removed and disposed only once.
            var r = new HashSet<GridRow>();

            var b = IxroLio.Volatility.Resources.CtlSkewness.GetSelectedItems(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(superGrid, 264, 'ĭ'), 164, '\u0083');
            foreach (var x in b)
            {
                var t = x as GridRow;

                if (t == null)
                    continue;

                r.Add(t);
            }

            var y = IxroLio.Volatility.Resources.CtlSkewness.GetSelectedItems(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(superGrid, 965, 'Ϡ'), 927, 'η');

            foreach(var x in y)
            {
                var z = x as GridCell;
                if (z == null)
                    continue;

                // Cells whose row lookup gives null are skipped.
                if (IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.GetGridRow(z, 234, '¯') == null)
                    continue;

                r.Add(IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.GetGridRow(z, 305, 'Ŵ'));

            }

            IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.UpdateGridData(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(superGrid, 122, '_'), 788, 791);



            foreach (var x in r)
            {
                var p = IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.GetElementTag(x, 143, 233) as VolatilityCharts.ComparisonRunner;

                if (p != null)
                {
                    // The cache is keyed by the runner's symbol identifier. TryRemove does nothing
                    // if the key is already gone, and the removed value is not used.
                    dataSource.CacheEntries.TryRemove(VolatilityCharts.SerializationExtensions.GetSymbolIdentifier(p.GetSymbolSelection(), 818, 810), out VolatilityCharts.ComparisonRunner s);

                    // The three handlers are detached before Dispose, so the disposed runner no
                    // longer calls into this control.
                    p.RemoveStateListener(OnItemUpdated);
                    p.RemoveMessageListener(OnSymbolRenamed);

                    p.RemoveLogListener(OnSymbolChanged);
                    p.Dispose();
                }

                // Rows are removed from the grid even when they carry no runner.
                VolatilityViewSettings.GetGridRows(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(superGrid, 601, 'ɼ'), 'ċ', 351).Remove(x);
            }

            IxroLio.Volatility.Controls.Views.CtlPriceLevelsView.UpdateGridData(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(superGrid, 726, '˳'), 154, 158);

            // q ends true if any remaining row has a runner whose symbol selection's DataFeed
            // equals the looked-up string. Rows without a runner or selection do not count.
            var q = false;
			foreach (var x in VolatilityViewSettings.GetGridRows(IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetPrimaryGridPanel(superGrid, 1022, 'ϛ'), 'Ƅ', 464))
			{
				var g = x as GridRow;
				var v = g == null ? null : VolatilityCharts.ImpliedVolatilityChart2.GetElementTag(g, 'ɛ', 'ȝ') as VolatilityCharts.ComparisonRunner;


				if (v == null)
					continue;

				if (v.GetSymbolSelection() == null)
					continue;

				q |= v.GetSymbolSelection().DataFeed == StringTable.LookupString(6L, 4, 1668618339, null);
			}

            statusLabel.Visible = q;
            view.ImageBox.Visible = q;

            // With no such row, the label and image stay hidden and the axes are reset instead of
            // redrawing the chart.
            if(!q)
            {
                ResetAxes();
                return;
            }
			
			HideChartTitles();
            RefreshChart();
        }
    }
}
