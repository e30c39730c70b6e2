/*
 * Finds or opens a docked cointegration monitor for one periodicity and interval. Both methods
 * scan the dock items of every form registered in InstanceCounts and return the first monitor
 * whose periodicity and interval match, after refreshing its owner. If none matches, they build a
 * new monitor, wire its result events to the form that FindOpenForm returns, and dock it there as
 * a document. GetOrCreateMonitor takes its settings from a cointegration pair, while
 * GetOrCreateMonitorByPeriod uses default parameters and an optional title.
 */
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using lorriTix;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal MainRibbonForm.ChartPanel3 ChartTab;

		internal MainRibbonForm.AddItemButton AddItem;

		internal MainRibbonForm.AlertsPanel3 AlertsPanel;

		internal MainRibbonForm.OptionsPanel2 OptionsPanel;

		internal MainRibbonForm.AlertsPanel2 ChartPanel;

		private MainRibbonForm.SettingsPanel settingsPanel;

		internal MainRibbonForm.ChartTabItem ChartControls;

		internal MainRibbonForm.AlertNotifier Tabs;

		internal MainRibbonForm.AlertControls AlertPanel;

		internal MainRibbonForm.AccountTabSection WatchlistPanel;

		internal MainRibbonForm.AccountPanel statusBar;

		/// <summary>
		/// Only the keys are read here, as the set of forms whose dock items are searched for an
		/// existing monitor.
		/// </summary>
		internal static readonly ConcurrentDictionary<MainRibbonForm, int> InstanceCounts;

		internal readonly HandleRef WindowHandle;

		private bool isLoaded2;

		/// <summary>
		/// Returns null if the pair, either selection, either symbol selection or the parameters
		/// are missing. It also returns null when no open form is found, or when the first
		/// selection's data feed is absent from ConnectedDataFeeds.
		/// </summary>
		private static ctlCointegrationMonitor GetOrCreateMonitor(CointegrationPair p)
		{
			if (p == null)
			{
				return null;
			}
			ChartSelection firstSelection = p.Selection1;
			ChartSelection secondSelection = p.Selection2;
			if (firstSelection == null || secondSelection == null || firstSelection.SymbolSelection == null || secondSelection.SymbolSelection == null)
			{
				return null;
			}
			if (p.parameters == null)
			{
				return null;
			}
			// Only the first selection's periodicity and interval decide which monitor matches;
			// the second selection is just checked for null.
			Periodicity periodicity = firstSelection.Periodicity;
			int interval = firstSelection.Interval;
			foreach (MainRibbonForm form in InstanceCounts.Keys)
			{
				foreach (beeDockContainerItem dockItem in form.GetDockItems())
				{
					ctlCointegrationMonitor monitor = GetDockedContent(dockItem) as ctlCointegrationMonitor;
					if (monitor == null)
					{
						continue;
					}
					Periodicity monitorPeriodicity;
					int monitorInterval;
					monitor.GetPeriodicity(out monitorPeriodicity, out monitorInterval);
					// Matching looks at periodicity and interval only, so an existing monitor is
					// reused even if its bar count or score periods differ from the pair's
					// parameters.
					if (monitorPeriodicity != periodicity || monitorInterval != interval)
					{
						continue;
					}
					RefreshControlOwner(monitor);
					return monitor;
				}
			}
			if (FindOpenForm() == null)
			{
				return null;
			}
			IDataFeed dataFeed;
			// A new monitor is created only when the first symbol's data feed is connected; a
			// reused monitor skips this check.
			if (!DataManager.ConnectedDataFeeds.TryGetValue(firstSelection.SymbolSelection.DataFeed, out dataFeed) || dataFeed == null)
			{
				return null;
			}
			string title = "Cointegration " + Program.FormatPeriodicity(periodicity, interval, 356, 274);
			// Bar count and score periods come from the pair's parameters.
			ctlCointegrationMonitor newMonitor = new ctlCointegrationMonitor(-1.0, p.parameters.paramNumBars, p.parameters.paramScorePeriods)
			{
				Dock = DockStyle.Fill
			};
			FindOpenForm().WireResultEvents(newMonitor);
			newMonitor.filesToImport = null;
			newMonitor.Title = title;
			FindOpenForm().CreateDockItem(newMonitor, title, MainRibbonForm.ViewMode.Document, newMonitor.ID);
			return newMonitor;
		}

		internal static ctlCointegrationMonitor GetOrCreateMonitorByPeriod(Periodicity p, int Interval, string description)
		{
			foreach (MainRibbonForm form in InstanceCounts.Keys)
			{
				foreach (beeDockContainerItem dockItem in form.GetDockItems())
				{
					ctlCointegrationMonitor monitor = GetDockedContent(dockItem) as ctlCointegrationMonitor;
					if (monitor == null)
					{
						continue;
					}
					Periodicity monitorPeriodicity;
					int monitorInterval;
					monitor.GetPeriodicity(out monitorPeriodicity, out monitorInterval);
					if (monitorPeriodicity != p || monitorInterval != Interval)
					{
						continue;
					}
					RefreshControlOwner(monitor);
					return monitor;
				}
			}
			MainRibbonForm openForm = FindOpenForm();
			if (openForm == null)
			{
				return null;
			}
			string title = string.Empty;
			// A null or empty description falls back to a title built from the periodicity and
			// interval.
			if (string.IsNullOrEmpty(description))
			{
				title = "Cointegration " + Program.FormatPeriodicity(p, Interval, 338, 292);
			}
			else
			{
				title = description;
			}

			// A fresh CointegrationParams supplies the default bar count and score periods.
			CointegrationParams param = new CointegrationParams();
			ctlCointegrationMonitor newMonitor = new ctlCointegrationMonitor(-1.0, param.paramNumBars, param.paramScorePeriods)
			{
				Dock = DockStyle.Fill
			};
			openForm.WireResultEvents(newMonitor);
			newMonitor.filesToImport = null;
			newMonitor.Title = title;
			openForm.CreateDockItem(newMonitor, title, MainRibbonForm.ViewMode.Document, newMonitor.ID);
			return newMonitor;
		}
	}
}
