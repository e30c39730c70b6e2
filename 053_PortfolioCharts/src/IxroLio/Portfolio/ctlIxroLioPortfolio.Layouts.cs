/*
 * Manages the portfolio control's views and layouts: detaching three panels, setting the payoff
 * chart's X range, opening a single settings form, running one action for the selected tab,
 * reapplying chart settings to every view that exists, and loading, saving or setting layouts as
 * default. The three Clear methods follow one pattern. Each removes the control from its parent,
 * nulls the field that holds it, adds it to the shared pendingControls queue and posts message
 * 0x402 to this control's own handle. Every public method returns quietly when the object it needs
 * is null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using beeUI;
using zalneBex;
using beeSettings;
using beeNetwork;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using IxroLio.UI;
using IxroLio.UI.Controls;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Controls;
using IxroLio.Portfolio.Simulation.Views;
using IxroLio.Portfolio.Views;
using PortfolioCharts;
using IxroLio.Portfolio.Resources.Controls;

namespace IxroLio.Portfolio
{
    public partial class ctlIxroLioPortfolio : AbstractPartControl
    {
        #region Private

        /// <summary>
        /// Nothing happens when no summary is attached. The field is nulled before the control is
        /// queued, so a second call returns early and cannot queue the same control twice.
        /// </summary>
        private void ClearSimulationSummary()
        {
            if (this.quickAlerts.SimulationSummary == null)
                return;
            Control parent = this.quickAlerts.SimulationSummary.Parent;
            if (parent != null)
            {
                parent.Controls.Remove(this.quickAlerts.SimulationSummary);
            }
            AbstractPartControl simulationSummary = this.quickAlerts.SimulationSummary;
            this.quickAlerts.SimulationSummary = null;
            // The as cast queues null if the stored AbstractPartControl is not a
            // ctlSimulationSummary.
            this.pendingControls.Enqueue(simulationSummary as ctlSimulationSummary);
            // A posted message is queued rather than handled during this call, and exactly one
            // message is posted for each control added to the queue.
            UIExtensions.PostMessage(this.HWND, 0x402, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Follows the same order as ClearSimulationSummary, but for the Calculator slot. The
        /// control is queued through an as cast to PortfolioEditorPanel, which gives null for any
        /// other type.
        /// </summary>
        private void ClearHistoryChart()
        {
            if (this.quickAlerts.Calculator == null)
                return;
            Control parent = this.quickAlerts.Calculator.Parent;
            if (parent != null)
            {
                parent.Controls.Remove(this.quickAlerts.Calculator);
            }
            AbstractPartControl historyChart = this.quickAlerts.Calculator;
            this.quickAlerts.Calculator = null;
            this.pendingControls.Enqueue(historyChart as PortfolioEditorPanel);
            UIExtensions.PostMessage(this.HWND, 0x402, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Needs no cast because the field already has the queued type, CtlDailyRealizedGeneric.
        /// </summary>
        private void ClearDailyRealized()
        {
            if (this.dailyRealizedControl == null)
                return;
            Control parent = this.dailyRealizedControl.Parent;
            if (parent != null)
            {
                parent.Controls.Remove(this.dailyRealizedControl);
            }
            CtlDailyRealizedGeneric dailyRealized = this.dailyRealizedControl;
            this.dailyRealizedControl = null;
            this.pendingControls.Enqueue(dailyRealized);
            UIExtensions.PostMessage(this.HWND, 0x402, IntPtr.Zero, IntPtr.Zero);
        }

        #endregion Private

        #region Public

        /// <summary>
        /// Math.Abs keeps the range symmetric around zero. An input of -3 or 3 gives XMin -3 and
        /// XMax 3, and 0 collapses the range to 0..0.
        /// </summary>
        public void SetChartsXAxisExtension(double value)
        {
            value = Math.Abs(value);
            this.combinedPayoff.XMin = -value;
            this.combinedPayoff.XMax = value;
        }

        /// <summary>
        /// Only one settings form is kept. While WorkerState is set, another call just brings that
        /// form to the front. A new form calls OnApplyTemplate when it completes and OnFormClosing
        /// when it closes, and Show opens it without blocking the caller.
        /// </summary>
        public void OpenChartsSettings()
        {
            if (this.quickAlerts.WorkerState != null)
            {
                this.quickAlerts.WorkerState.BringToFront();
                return;
            }
            this.quickAlerts.WorkerState = new PortfolioSettingsForm(this.quickAlerts.Portfolio);
            this.quickAlerts.WorkerState.Completed += new EventHandler<EventArgs>(this.OnApplyTemplate);
            this.quickAlerts.WorkerState.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.quickAlerts.WorkerState.Show();
        }

        /// <summary>
        /// Picks exactly one action from the selected tab. It does nothing when the selected tab is
        /// not a SuperTabItem, when it matches none of the seven tabs, or when that tab's target is
        /// null.
        /// </summary>
        public void SaveAsImage()
        {
            SuperTabItem currentPage = this.tabControl.SelectedTab as SuperTabItem;
            if (currentPage == null)
                return;
            if (currentPage == this.payoffTab)
            {
                if (this.combinedPayoff == null)
                    return;
                this.combinedPayoff.SaveAsImage();
            }
            else if (currentPage == this.footerTab)
            {
                if (this.quickAlerts.CacheState == null)
                    return;
                this.quickAlerts.CacheState.SaveChartToFile();
            }
            else if (currentPage == this.portfolioTab)
            {
                if (this.quickAlerts.DataLoader == null)
                    return;
                this.quickAlerts.DataLoader.ZoomChartIn();
            }
            else if (currentPage == this.generalTab)
            {
                if (this.primaryPart == null)
                    return;
                this.primaryPart.RefreshAll();
            }
            else if (currentPage == this.headerTab)
            {
                if (this.tertiaryPart == null)
                    return;
                this.tertiaryPart.UpdateParts();
            }
            else if (currentPage == this.chartsTab)
            {
                if (this.secondaryPart == null)
                    return;
                this.secondaryPart.SaveChartImage();
            }
            else if (currentPage == this.strategiesTab)
            {
                if (this.quickAlerts.Calculator == null)
                    return;
                this.quickAlerts.Calculator.PanChart();
            }
        }

        /// <summary>
        /// Calls each view in a fixed order and skips any view that is null. The early return near
        /// the end only skips the final RefreshCorrelation call.
        /// </summary>
        public void ApplyTemplate()
        {
            if (this.combinedPayoff != null)
            {
                this.combinedPayoff.ApplyTemplate();
            }
            if (this.quickAlerts.CacheState != null)
            {
                this.quickAlerts.CacheState.ApplyChartSettings();
            }
            if (this.quickAlerts.DataLoader != null)
            {
                this.quickAlerts.DataLoader.RefreshChart();
            }
            if (this.primaryPart != null)
            {
                this.primaryPart.BuildLayout();
            }
            if (this.tertiaryPart != null)
            {
                this.tertiaryPart.RefreshParts();
            }
            if (this.secondaryPart == null)
                return;
            this.secondaryPart.RefreshCorrelation();
        }

        /// <summary>
        /// Needs a portfolio that already has a PortfolioLayout, because loaded columns are copied
        /// into that existing object. A cancelled dialog gives an empty name, and a missing file or
        /// a layout that fails to load leaves everything unchanged.
        /// </summary>
        public void LoadLayout()
        {
            if (this.quickAlerts.Portfolio == null)
                return;
            if (this.quickAlerts.Portfolio.PortfolioLayout == null)
                return;
            string title = ctlPortfolio.GetTextF() + PortfolioRecord.DecodeString(null, 3, 491054942, '±');
            string filter = ctlViewHistoryMesh.ResolveCachedText(3, 1365470152, typeof(ChartZoomPanel.ItemId));
            string fileName = beeDialogs.ShowOpenFileDialog(title, Global.layoutFolder, filter);
            if (string.IsNullOrEmpty(fileName))
                return;
            if (!File.Exists(fileName))
                return;
            PortfolioLayout layout = PortfolioLayout.LoadFromFile(fileName);
            if (layout == null)
                return;
            List<PortfolioData.Properties> totalsColumns = layout.TotalsColumns;
            if (totalsColumns != null)
            {
                // An empty totals list leaves the current columns in place, but RefreshColumns
                // still runs whenever the list is not null.
                if (totalsColumns.Count > 0)
                {
                    this.quickAlerts.Portfolio.PortfolioLayout.TotalsColumns = totalsColumns;
                }
                this.portfolioGrid.RefreshColumns();
            }
            // Strategy columns are applied only when the list is non-empty, and the same list goes
            // to both the stored layout and the strategy grid. Example: a file with 0 totals
            // columns and 4 strategy columns refreshes the totals grid with its old columns and
            // replaces the strategy columns with those 4.
            List<StrategyContext.Properties> strategiesColumns = layout.StrategiesColumns;
            if (strategiesColumns == null)
                return;
            if (strategiesColumns.Count <= 0)
                return;
            this.quickAlerts.Portfolio.PortfolioLayout.StrategiesColumns = strategiesColumns;
            this.strategyPartControl.ApplyColumnsToGrid(strategiesColumns);
        }

        /// <summary>
        /// The layout is built before the dialog opens, so a null layout means no dialog appears.
        /// An error is shown only when SaveToFile returns false, and a successful save gives no
        /// message.
        /// </summary>
        public void SaveLayout()
        {
            if (this.quickAlerts.Portfolio == null)
                return;
            PortfolioLayout layout = BuildPortfolioLayout();
            if (layout == null)
                return;
            string title = ctlPortfolio.GetTextF() + PortfolioRecord.DecodeString(null, 0, 491054941, 'm');
            string filter = ItemPickerForm.LookUpString(null, 1379919055, null, 2);
            string filenamepath = beeDialogs.ShowSaveFileDialog(title, Global.layoutFolder, filter);
            if (string.IsNullOrEmpty(filenamepath))
                return;
            if (layout.SaveToFile(filenamepath))
                return;
            beeDialogs.ShowTaskError(ctlPortfolio.GetTextE(), ctlPortfolio.GetTextA(), true, null);
        }

        /// <summary>
        /// Unlike SaveLayout, this method does not check Portfolio itself, so only a null result
        /// from BuildPortfolioLayout stops it. SetAsDefault's result chooses between the success
        /// message and the error dialog.
        /// </summary>
        public void SetCurrentLayoutAsDefault()
        {
            PortfolioLayout portfolioLayout = BuildPortfolioLayout();
            if (portfolioLayout == null)
                return;
            if ((portfolioLayout.SetAsDefault()))
            {
                beeDialogs.ShowTaskMessage(ctlPortfolio.GetTextH(), ctlPortfolio.GetTextG(), true, null);
                return;
            }
            beeDialogs.ShowTaskError(ctlPortfolio.GetTextE(), ctlPortfolio.GetTextB(), true, null);
        }

        #endregion Public
    }
}
