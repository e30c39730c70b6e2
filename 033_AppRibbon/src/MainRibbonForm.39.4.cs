/*
 * Two static helpers return a cointegration monitor for a periodicity and interval, reusing a
 * docked one when they can. Both scan every dock container of every form in FormRefCounts, then
 * refresh and return the first monitor whose GUI periodicity and second GUI value match. Only when
 * none matches do they build a new monitor on the active form and dock it on the right.
 * CreateMonitorForPair takes its settings from a pair, while FindOrCreateMonitor takes them as
 * arguments and uses a freshly constructed CointegrationParams.
 */
namespace App.Ribbon {
    using System.Windows.Forms;

    #region : MainRibbonForm
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /* Composing Control */
        static lorriTix.ctlCointegrationMonitor CreateMonitorForPair(lorriTix.CointegrationPair p) {
// Every failed check returns null rather than throwing, so callers must handle a null monitor.
if (p == null) return null;
DataFeed.ChartSelection selectionA = p.ChartSelection1 as DataFeed.ChartSelection;
DataFeed.ChartSelection selectionB = p.ChartSelection2 as DataFeed.ChartSelection;
if (selectionA == null) return null;
if (selectionB == null) return null;
if (selectionA.SymbolSelection == null) return null;
if (selectionB.SymbolSelection == null) return null;
if (p.parameters == null) return null;
// Only the first selection's periodicity and interval are used for matching; the second selection
// is only checked for null.
DataFeed.Periodicity periodicity = selectionA.Periodicity;
int interval = selectionA.Interval;
foreach(MainRibbonForm form in FormRefCounts.Keys) {
foreach(beeUI.beeDockContainerItem dock in form.LoadDockContainers()) {
lorriTix.ctlCointegrationMonitor m = GetDockedControl(dock) as lorriTix.ctlCointegrationMonitor; if (m is lorriTix.ctlCointegrationMonitor == false) continue;
DataFeed.Periodicity elap;
int upDelta;
m.GetGUIValues(out elap, out upDelta);
if (elap != periodicity) continue;
if (upDelta != interval) continue;

// The match is keyed only on periodicity and interval, so a different pair with the same timing
// gets this existing monitor back.
RefreshControl(m);
return m;
}
}
if (GetActiveInstance() == null) return null;
DataFeed.IDataFeed df;
// The feed is looked up by the first symbol's data feed key; if it is not connected, no monitor is
// created.
if (DataFeed.DataManager.ConnectedDataFeeds.TryGetValue(selectionA.SymbolSelection.DataFeed, out df) == false) df = null;
if (df == null) return null;
string name = string.Concat(OverSpreadTexts.MonitorTitle, PeriodicityNames.Describe(periodicity, interval));

// Bar count and score periods come from the pair's parameters.
lorriTix.ctlCointegrationMonitor monitor = new lorriTix.ctlCointegrationMonitor(-1d, p.parameters.paramNumBars, p.parameters.paramScorePeriods);
monitor.Dock = DockStyle.Fill;
GetActiveInstance().BindResultEvents(monitor);
monitor.filesToImport = null;
monitor.Title = name;
// The monitor's ID keys the new dock item.
GetActiveInstance().CreateDockItem(monitor, name, MainRibbonForm.DockSide.Right, monitor.ID);

// Return the created control
return monitor;
}

internal    static lorriTix.ctlCointegrationMonitor FindOrCreateMonitor(DataFeed.Periodicity p, int numBars, string name) {
foreach(MainRibbonForm form in FormRefCounts.Keys) {
foreach(beeUI.beeDockContainerItem dock in form.LoadDockContainers()) {
lorriTix.ctlCointegrationMonitor m = GetDockedControl(dock) as lorriTix.ctlCointegrationMonitor; if (m as lorriTix.ctlCointegrationMonitor == null) continue;
DataFeed.Periodicity elap;
int upDelta;
m.GetGUIValues(out elap, out upDelta);
// numBars is compared with the same GUI value that CreateMonitorForPair matches against an
// interval.
if (elap != p) continue;
if (upDelta != numBars) continue;

RefreshControl(m);
return m;
}
}
MainRibbonForm df = GetActiveInstance() as MainRibbonForm;
if (df == null) return null;
string name_ = string.Empty;
// A null or empty name falls back to the generated title.
if (string.IsNullOrEmpty(name)) name_ = string.Concat(OverSpreadTexts.MonitorTitle, PeriodicityNames.Describe(p, numBars)); else name_ = name;

lorriTix.CointegrationParams parameters = new lorriTix.CointegrationParams();
lorriTix.ctlCointegrationMonitor monitor = new lorriTix.ctlCointegrationMonitor(-1d, parameters.paramNumBars, parameters.paramScorePeriods);
monitor.Dock = DockStyle.Fill;
df.BindResultEvents(monitor);
monitor.filesToImport = null;
monitor.Title = name_;
df.CreateDockItem(monitor, name_, MainRibbonForm.DockSide.Right, monitor.ID);

// Return the created control
return monitor;
}
        /* End of Composing Control */
    }
    #endregion
}
