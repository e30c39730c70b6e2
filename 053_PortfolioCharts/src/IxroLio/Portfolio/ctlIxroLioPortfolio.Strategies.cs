/*
 * Drives the portfolio control's redraw, sizing, tab-to-part lookup, file load/save/clone and
 * strategy add/remove. Redraw and autosize both look up and cache the owner form in quickAlerts
 * and do nothing while it is minimized. A redraw either hands off to a full redraw or fast-redraws
 * the grid, the strategy part and the part behind the selected tab, timing each pass into
 * averageRedrawMs. Saving clears quickAlerts.IsRunning for the duration of the write and sets it
 * back afterwards. Adding or removing strategies sets m_fullRedrawRequired.
 */
using IxroLio.Payoff.Controls;
using IxroLio.Tools.Resources;
using IxroLio.UI;
using IxroLio.UI.Controls;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Views;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using IxroLio.Portfolio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using PortfolioCharts;
using IxroLio.Portfolio.Resources;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;
using IxroLio.Portfolio.Resources.Simulation.Controls;

namespace IxroLio.Portfolio
{
    public partial class ctlIxroLioPortfolio : AbstractPartControl
    {
        /// <summary>
        /// Only the portfolio's own FullRedrawRequired flag chooses the full path. The fast path
        /// still refreshes the selected tab's part when no portfolio is loaded.
        /// </summary>
        protected override void INT_Redraw()
        {
            var sw = new Stopwatch();
            sw.Start();

            try
            {
                // The owner form is looked up once and cached. ClearFormReference nulls it so the
                // next call looks it up again.
                if (quickAlerts.OwnerForm == null)
                    quickAlerts.OwnerForm = FindForm();
                if (quickAlerts.OwnerForm != null && quickAlerts.OwnerForm.WindowState == FormWindowState.Minimized)
                    return;

                if (quickAlerts.Portfolio != null)
                {
                    if (quickAlerts.Portfolio.FullRedrawRequired)
                    {
                        // The stopwatch is stopped before the full redraw, and the second Stop in
                        // finally does nothing. The recorded time therefore leaves out
                        // INT_FullRedraw.
                        sw.Stop();
                        INT_FullRedraw();
                        return;
                    }

                    portfolioGrid.FastRedraw();
                    strategyPartControl.FastRedraw();
                }

                var selectedPart = GetSelectedPart();
                selectedPart?.FastRedraw();
            }
            finally
            {
                sw.Stop();
                // A zero average counts as "no samples yet" and is seeded with the raw time. For
                // example, a first pass of 12 ms sets the average to 12. Later passes are blended
                // in through XAverage with a length of 50.
                if (Math.Abs(averageRedrawMs) < double.Epsilon)
                    averageRedrawMs = sw.ElapsedMilliseconds;
                else
                    averageRedrawMs = averageRedrawMs.XAverage(sw.ElapsedMilliseconds, 50);
            }
        }

        protected override void INT_AutoSize()
        {
            if (quickAlerts.OwnerForm == null)
                quickAlerts.OwnerForm = FindForm();
            if (quickAlerts.OwnerForm != null && quickAlerts.OwnerForm.WindowState == FormWindowState.Minimized)
                return;

            // The tab control gets 60% of the width left beside the splitter. For example, a
            // client width of 1000 with a splitter of 10 gives round(990 × 0.6) = 594.
            var fullSize = ClientRectangle.Width - mainSplitter.Width;
            var increment = (int) Math.Round(fullSize * 0.6);
            tabControl.Width = increment;

            dailyRealizedControl?.AutoSizeGrid();
        }


        /// <summary>
        /// This handler only sets m_autoSize and does not resize anything itself.
        /// </summary>
        private void HandleAutoSizeChanged(object sender, EventArgs e)
        {
            m_autoSize = true;
        }

        private void ClearFormReference(object sender, EventArgs e)
        {
            quickAlerts.OwnerForm = null;
        }

        /// <summary>
        /// Each known tab maps to one part control. When no tab is selected or the tab is not
        /// listed, the result is null, which INT_Redraw skips with ?.
        /// </summary>
        private AbstractPartControl GetSelectedPart()
        {
            var selectedTab = tabControl.SelectedTab;
            if (selectedTab == null) return null;
            if (selectedTab == payoffTab) return combinedPayoff;
            if (selectedTab == summaryTab) return payoffView;
            if (selectedTab == footerTab) return quickAlerts.CacheState;
            if (selectedTab == portfolioTab) return quickAlerts.DataLoader;
            if (selectedTab == generalTab) return primaryPart;
            if (selectedTab == headerTab) return tertiaryPart;
            if (selectedTab == chartsTab) return secondaryPart;
            if (selectedTab == detailsTab) return quickAlerts.SimulationSummary;
            if (selectedTab == strategiesTab) return quickAlerts.Calculator;
            return null;
        }

        #region Load, Save and Clone

        /// <summary>
        /// A missing file yields null rather than an exception.
        /// </summary>
        public static PortfolioData LoadPortfolioData(string fileName)
        {
            return File.Exists(fileName) ? PortfolioData.LoadFromFile(fileName) : null;
        }

        /// <summary>
        /// Saves the specified position file.
        /// </summary>
        public void SavePortfolio(string fileName, bool waitForCompletion = false)
        {
            // An empty file name or an absent portfolio makes this call a no-op.
            if (string.IsNullOrEmpty(fileName))
                return;
            if (quickAlerts.Portfolio == null) return;
            try
            {
                // IsRunning is cleared while the portfolio is written. The finally block sets it
                // to true afterwards whatever it was before, even if SaveToFile throws. The
                // exception is logged and not rethrown.
                quickAlerts.IsRunning.Value = false;
                quickAlerts.Portfolio.SaveToFile(fileName, waitForCompletion);

            }
            catch (Exception ex)
            {
                PortfolioRecord.GetLogger('ŝ', 262).Error(ex);
            }
            finally
            {
                quickAlerts.IsRunning.Value = true;
            }
        }

        public void Clone()
        {
            var saver = new PortfolioSaver();
            saver.Owner = this;
            // The saver is created and owned before the portfolio check, so it is simply dropped
            // when no portfolio exists.
            if (quickAlerts.Portfolio == null) return;

            // Cloning needs the portfolio to have a file name. Without one, an error form is shown
            // and nothing is saved.
            if (string.IsNullOrEmpty(quickAlerts.Portfolio.PortfolioFileName))
            {
                ChartSettingsHelper.ShowErrorForm<string, IWin32Window, string>(
                    PortfolioRecord.DecodeString(null, 4, 491054919, 'Ô'),
                    ctlViewHistoryMesh.ResolveCachedText(8, 1365469203, typeof(ctlSimulationSummary)),
                    true, null, 977, 951);
                return;
            }

            saver.BaseName = quickAlerts.Portfolio.Name ?? string.Empty;

            using (var frmRename = new RenameDialog(saver.BaseName))
            {
                // The clone is abandoned if the dialog is cancelled, if the name is empty or
                // unchanged, or if it becomes empty once invalid path characters are removed.
                if (frmRename.ShowDialog() != DialogResult.OK) return;
                if (string.IsNullOrEmpty(frmRename.GetNameText())) return;
                if (frmRename.GetNameText() == saver.BaseName) return;
                saver.BaseName = frmRename.GetNameText().RemoveInvalidFilePathCharacters(ItemPickerForm.LookUpString(null, 1379919053, null, 0));
                if (string.IsNullOrEmpty(saver.BaseName)) return;
            }

            // The save runs on the thread pool and is not awaited, so Clone returns before the
            // copy is written.
            Task.Run(() => saver.SavePortfolio());
        }

        #endregion

        #region Strategies Operations

        public void AddStrategies(string[] fileNames)
        {
            if (quickAlerts.Portfolio == null) return;
            if (fileNames == null || fileNames.Length < 1) return;
            quickAlerts.Portfolio.AddMultipleStrategies(fileNames, false);
            m_fullRedrawRequired = true;

            // Change(3000, 3000) is called on refreshTimer only when the timer exists.
            refreshTimer?.Change(3000, 3000);
        }

        public void RemoveStrategy(string fileName)
        {
            if (quickAlerts.Portfolio == null) return;
            quickAlerts.Portfolio.RemoveStrategy(fileName);
            m_fullRedrawRequired = true;
        }

        /// <summary>
        /// Removes the selected strategies.
        /// </summary>
        public void RemoveSelectedStrategies()
        {
            if (quickAlerts.Portfolio == null) return;
            var selection = strategyPartControl.GetSuspendedStrategies();
            if (selection == null || selection.Count < 1) return;
            // Each suspended strategy's Label is used as the file name to remove.
            var fileNames = selection.Select(o => o.Label).ToList();
            RemoveStrategiesByName(this, fileNames);
        }

        private void RemoveStrategiesByName(object sender, List<string> fileNames)
        {
            if (quickAlerts.Portfolio == null) return;
            if (fileNames == null) return;

            // The portfolio stays suspended for the whole batch. If one removal throws, the loop
            // stops and later names stay in place. The exception is logged, and the finally block
            // always resumes the portfolio and sets m_fullRedrawRequired.
            quickAlerts.Portfolio.Suspended = true;
            try
            {
                foreach (var fileName in fileNames)
                {
                    quickAlerts.Portfolio.RemoveStrategy(fileName);
                }
            }
            catch (Exception ex)
            {
                PortfolioRecord.GetLogger('ƹ', 482).Error(ex);
            }
            finally
            {
                quickAlerts.Portfolio.Suspended = false; m_fullRedrawRequired = true;
            }

        }

        #endregion
    }
}
