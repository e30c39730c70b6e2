// Members of ctlCointegrationResult that its pieces and subclasses name and that no file holds: written from their callers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
	public partial class ctlCointegrationResult
	{
		// Named beside FireRemovePair/FireOnCreateChart (ctlCointegrationResult.Construction.cs) by the saved-view restore (.CalculateThread.cs, the monitor's .CalculateThread.cs) and the
		// view context (.ForcedPair.cs): raises OnCreateView.
		internal void FireOnCreateViewEvent(CointegrationPair pair, TCointergationView view, SpreadViewTemplate template, System.Guid id)
		{
			if (onCreateView != null)
				onCreateView(pair, view, template, id);
		}

		// The pair the grid has selected (m_currentlySelectedPair).
		public CointegrationPair GetPair()
		{
			return m_currentlySelectedPair;
		}

		// The listed pair of the given PairID: the main window's restore (033's MainRibbonForm.41.cs) looks up
		// each saved alert setting by its key, which the saved data writes as the pair's PairID (ctlCointegrationMonitor.PairLoading.cs,
		// CtlCointegrationResult_it); the lookup's predicate is PairIdFilter (ctlCointegrationResult.ForcedPair.cs), which no
		// other member creates.
		public CointegrationPair GetPair(string pairId)
		{
			PairIdFilter filter = new PairIdFilter();
			filter.PairId = pairId;
			if (Pairs == null)
				return null;
			lock (this)
			{
				return Pairs.Find(filter.Matches);
			}
		}

		// The listed pair of the two saved selections (the saved views name their pair by its two selections).
		protected CointegrationPair GetPair(ChartSelection cs0, ChartSelection cs1)
		{
			if (Pairs == null || cs0 == null || cs1 == null || cs0.SymbolSelection == null || cs1.SymbolSelection == null)
				return null;
			lock (this)
			{
				foreach (CointegrationPair pair in Pairs)
				{
					if (pair == null || pair.AssetA == null || pair.Actions == null || pair.AssetA.selection == null || pair.Actions.selection == null)
						continue;
					if (cs0.SymbolSelection.Equals(pair.AssetA.selection.SymbolSelection) && cs1.SymbolSelection.Equals(pair.Actions.selection.SymbolSelection))
						return pair;
				}
			}
			return null;
		}

		// ctlCointegrationMonitor overrides it (ctlCointegrationMonitor.PairEvents.cs); the base result grid adds no forced pair.
		protected virtual void CalculateForcedPairThread(ChartSelection cs0, ChartSelection cs1, double weight0, double weight1)
		{
		}

		// Called by AddManualPair (ctlCointegrationResult.cs); its thread context ForcedPairContext (ctlCointegrationResult.ForcedPair.cs) pins
		// the body: the forced pair is calculated on a registered worker thread, which CalculateForcedPairThread deregisters.
		protected void CalculateForcedPair(ChartSelection cs0, ChartSelection cs1, double weight0, double weight1)
		{
			ForcedPairContext context = new ForcedPairContext { Owner = this, FirstSelection = cs0, SecondSelection = cs1, FirstValue = weight0, SecondValue = weight1 };
			Thread thread = new Thread(context.Run);
			lock (m_calculationThreads)
			{
				m_calculationThreads.Add(thread);
			}
			thread.Start();
		}

		// Called by CreateNewInstance (CtlCointegrationResult_it.cs) on a new scanner; its thread context CalculateState
		// (ctlCointegrationResult.ForcedPair.cs) pins the body as CalculateForcedPair's: the scan runs on a registered worker thread,
		// which CalculateThread deregisters when it ends.
		public void Calculate(List<ChartSelection> symbols, OverspreadScannerData data, bool forceRecalculation)
		{
			CalculateState state = new CalculateState { Owner = this, Selections = symbols, OverspreadData = data, ForceRecalculation = forceRecalculation };
			Thread thread = new Thread(state.Run);
			lock (m_calculationThreads)
			{
				m_calculationThreads.Add(thread);
			}
			thread.Start();
		}

		// The designer is in no file: the declared controls created and added in their plainest form (the grid sits in panelEx1,
		// where ctlCointegrationMonitor's designer reorders it; the progress bar the calculation holder names sits in pnlProgress).
		private void InitializeComponent()
		{
			this.components = new Container();
			this.mnuPopup = new ContextMenuStrip(this.components);
			this.colorizeMenuItem = new ToolStripMenuItem();
			this.addPairMenuItem = new ToolStripMenuItem();
			this.mnuCopySymbols = new ToolStripMenuItem();
			this.mnuSendToMonitor = new ToolStripMenuItem();
			this.mnuRemovePair = new ToolStripMenuItem();
			this.columnsMenuItem = new ToolStripMenuItem();
			this.alertsMenuItem = new ToolStripMenuItem();
			this.clearColorMenuItem = new ToolStripMenuItem();
			this.mnuAlertsSettings = new ToolStripMenuItem();
			this.mnuShowInvalidData = new ToolStripMenuItem();
			this.lblDateTime = new Label();
			this.actionButton = new ButtonX();
			this.contentPanel = new Panel();
			this.infoLabel2 = new Label();
			this.statusLabel = new Label();
			this.lblLegendB = new Label();
			this.lblStatus = new Label();
			this.layoutLegend = new beeUI.beeTableLayoutPanel();
			this.pnlLegend = new PanelEx();
			this.grd = new SuperGridControl();
			this.pnlProgress = new PanelEx();
			this.calculation.ProgressBar = new ProgressBarX();
			this.panelEx1 = new PanelEx();
			this.leftPanel = new Panel();
			this.rightPanel = new Panel();
			this.infoLabel = new Label();
			this.statusLabel2 = new Label();
			this.valueLabel = new Label();
			this.dateLabel = new Label();
			this.countLabel = new Label();
			this.SuspendLayout();
			this.mnuPopup.Items.AddRange(new ToolStripItem[] { this.colorizeMenuItem, this.addPairMenuItem, this.mnuCopySymbols, this.mnuSendToMonitor, this.mnuRemovePair, this.columnsMenuItem, this.alertsMenuItem, this.clearColorMenuItem, this.mnuAlertsSettings, this.mnuShowInvalidData });
			this.mnuPopup.Name = "mnuPopup";
			this.colorizeMenuItem.Name = "colorizeMenuItem";
			this.addPairMenuItem.Name = "addPairMenuItem";
			this.mnuCopySymbols.Name = "mnuCopySymbols";
			this.mnuSendToMonitor.Name = "mnuSendToMonitor";
			this.mnuRemovePair.Name = "mnuRemovePair";
			this.columnsMenuItem.Name = "columnsMenuItem";
			this.alertsMenuItem.Name = "alertsMenuItem";
			this.clearColorMenuItem.Name = "clearColorMenuItem";
			this.mnuAlertsSettings.Name = "mnuAlertsSettings";
			this.mnuShowInvalidData.Name = "mnuShowInvalidData";
			this.grd.Dock = DockStyle.Fill;
			this.grd.Name = "grd";
			this.panelEx1.Controls.Add(this.grd);
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Name = "panelEx1";
			this.calculation.ProgressBar.Dock = DockStyle.Fill;
			this.calculation.ProgressBar.Name = "ProgressBar";
			this.pnlProgress.Controls.Add(this.calculation.ProgressBar);
			this.pnlProgress.Dock = DockStyle.Bottom;
			this.pnlProgress.Name = "pnlProgress";
			this.layoutLegend.Controls.Add(this.lblLegendB);
			this.layoutLegend.Dock = DockStyle.Fill;
			this.layoutLegend.Name = "layoutLegend";
			this.lblLegendB.Name = "lblLegendB";
			this.pnlLegend.Controls.Add(this.layoutLegend);
			this.pnlLegend.Dock = DockStyle.Bottom;
			this.pnlLegend.Name = "pnlLegend";
			this.contentPanel.Controls.Add(this.actionButton);
			this.contentPanel.Controls.Add(this.infoLabel2);
			this.contentPanel.Controls.Add(this.statusLabel);
			this.contentPanel.Controls.Add(this.lblStatus);
			this.contentPanel.Controls.Add(this.lblDateTime);
			this.contentPanel.Dock = DockStyle.Top;
			this.contentPanel.Name = "contentPanel";
			this.actionButton.Name = "actionButton";
			this.infoLabel2.Name = "infoLabel2";
			this.statusLabel.Name = "statusLabel";
			this.lblStatus.Name = "lblStatus";
			this.lblDateTime.Name = "lblDateTime";
			this.leftPanel.Name = "leftPanel";
			this.rightPanel.Name = "rightPanel";
			this.infoLabel.Name = "infoLabel";
			this.statusLabel2.Name = "statusLabel2";
			this.valueLabel.Name = "valueLabel";
			this.dateLabel.Name = "dateLabel";
			this.countLabel.Name = "countLabel";
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.pnlLegend);
			this.Controls.Add(this.pnlProgress);
			this.Controls.Add(this.contentPanel);
			this.Name = "ctlCointegrationResult";
			this.ResumeLayout(false);
		}
	}
}
