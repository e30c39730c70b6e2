/*
 * Manages the form's ribbon panel and docked report tabs. It swaps a panel's ribbon bars for those
 * supplied by an ISpecializedRibbonBar, tracks the active dock item in CurrentBaseItem, and finds
 * the report hosted in each tab. Report lookup expects a tab to host a PanelDockContainer whose
 * first child control is the report, and both the tab-change handler and the lookup methods rely
 * on that layout.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace beeAnalyzer;

public partial class beeAnalyzerUI : RibbonForm
{
    /// <summary>
    /// Bars whose Tag is a TagPerRibbonBar with IsPersonalizzed set are kept, and every other
    /// RibbonBar is dropped. The provider's bars are added first, so the kept bars end up after
    /// them. If GetRibbonBars returns null, only the kept bars remain.
    /// </summary>
    public void AddSpecializzedRibbonTab(RibbonPanel RibbonPanel, ISpecializedRibbonBar Rep)
    {
        var list = new List<Control>();
        var list2 = new List<Control>();
        foreach (Control item in RibbonPanel.Controls)
        {
            if (!(item is RibbonBar))
                continue;
            if (item.Tag is TagPerRibbonBar tag && tag.IsPersonalizzed)
                list2.Add(item);
            else
                list.Add(item);
        }

        // Layout is suspended so that clearing and re-adding the bars does not trigger a layout
        // pass for each control.
        RibbonPanel.SuspendLayout();
        RibbonPanel.Controls.Clear();
        list.Clear();
        List<RibbonBar> ribbonBars = Rep.GetRibbonBars();
        if (ribbonBars is not null)
        {
            foreach (var ribbonBar in ribbonBars)
            {
                RibbonPanel.Controls.Add(ribbonBar);
            }
        }

        RibbonPanel.Controls.AddRange(list2.ToArray());
        RibbonPanel.ResumeLayout();
    }

    private void DockSite_ActiveDockContainerChanged(object sender, ActiveDockContainerChangedEventArgs e)
    {
        if (e.IsActive && e.Item is DockContainerItem && e.Item.ContainerControl is Bar)
            CurrentBaseItem = e.Item;
    }

    private void DockBar_Changed(object sender, EventArgs e)
    {
    }

    private void DockTab_Changed(object sender, DockTabChangeEventArgs e)
    {
        if (e.NewTab is DockContainerItem)
            CurrentBaseItem = e.NewTab;

        // Sums the items of visible bars only. For example, two visible bars holding 3 and 2 tabs
        // give 5, and a hidden bar adds nothing.
        var tabCount = 0;
        foreach (Bar bar in ႳႥႰ().Bars)
        {
            if (bar.Visible)
                tabCount += bar.Items.Count;
        }

        if (e.NewTab is DockContainerItem dockContainerItem && dockContainerItem.Control is PanelDockContainer panel)
        {
            if (panel.Controls.Count > 0 && panel.Controls[0] is BackTestReportBase report)
                _myUiController.RIBBON_AggiornaRibbonInBaseANuovoReportInMostra(report, tabCount);
        }
    }

    public BackTestReportBase TAB_GetReportBaseFrom_DockContainerItem(DockContainerItem DockContainerItem)
    {
        // Returns null at the first step where the expected tab layout is not met.
        if (DockContainerItem is null)
            return null;
        if (DockContainerItem.Control is null)
            return null;
        if (!(DockContainerItem.Control is PanelDockContainer panel))
            return null;
        if (panel.Controls.Count <= 0)
            return null;
        if (panel.Controls[0] is BackTestReportBase report)
            return report;
        return null;
    }

    public List<BackTestReport_ChartDotNet> TAB_Get_AllOpened_SignalChartReports()
    {
        var list1 = new List<DockContainerItem>();
        foreach (Bar bar in ႳႥႰ().Bars)
        {
            if (!bar.Visible)
                continue;
            // Items of each visible bar are cast to DockContainerItem, and only those whose first
            // hosted control is a chart report are returned.
            foreach (object item in bar.Items)
                list1.Add((DockContainerItem)RuntimeHelpers.GetObjectValue(item));
        }

        var list2 = new List<BackTestReport_ChartDotNet>();
        foreach (DockContainerItem dockContainerItem in list1)
        {
            if (dockContainerItem.Control is null)
                continue;
            if (!(dockContainerItem.Control is PanelDockContainer panel) || panel.Controls.Count <= 0)
                continue;
            if (panel.Controls[0] is BackTestReport_ChartDotNet chartReport)
                list2.Add(chartReport);
        }

        return list2;
    }
}
