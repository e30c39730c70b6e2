using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // Members of the report window that its pieces use and no piece declares.
    // The fields are the window's controls, each of the type its uses give; the designer that creates them
    // (InitializeComponent, ႳႥႥ in the obfuscated pieces) is in no file either.
    public partial class beeAnalyzerUI
    {
        internal BaseItem CurrentBaseItem;
        internal BaseItem ActiveTabItem;
        internal SuperTabControl SuperTabControl_Reports;
        internal NTreeViewEx GroupsNetTrees;
        internal NTreeViewEx TreeViewReports;
        internal SaveFileDialog SaveFileDialog_AggregateTemplate;
        internal OpenFileDialog OpenFileDialog_AggregateTemplate;
        internal CircularProgressItem CircularProgressItem1;
        internal DockSite MainDOCKSITE;
        internal System.Windows.Forms.Timer LoadingTimer;
        internal ButtonItem ItemDraw;
        internal ButtonItem ButtonMonthlyStandard;
        internal ButtonItem ButtonMonthlyAlternative;
        internal ButtonItem ButtonGanttShowAtMarket;
        internal bool IsAsyncReportSpawned;

        // the bar the reports open in (ApriUnReportSpecifico's BAR; the pieces name it in several ways)
        internal Bar ReportsBar;
        internal Bar myGraphicsPainter => ReportsBar;
        internal Bar GetJpegImageAsStretch() => ReportsBar;
        internal Bar GetNewNodeId() => ReportsBar;

        // the designer's manager and ribbon (the pieces call them by the names of their accessors)
        internal DotNetBarManager DotNetBarManager1 => GetDotNetBarManager1();
        internal RibbonControl RibbonControl1 => GetRibbonControl1();

        // the obfuscated pieces' getters of the same controls: the tab shown (their twins in the plain pieces
        // read ActiveTabItem at the same step), the reports bar, the ribbon, the manager, the micro chart (the
        // designer's one MicroChart)
        internal BaseItem ႤႼႳ() => ActiveTabItem;
        internal Bar ႳႣႳ() => ReportsBar;
        internal RibbonControl ႳႥႳ() => GetRibbonControl1();
        internal DotNetBarManager ႳႥႰ() => GetDotNetBarManager1();
        internal MicroChart ႳႰႤ() => microChart1;

        // the dock item that holds the report
        internal DockContainerItem FindDockContainerItem(BackTestReportBase report) => TAB_Get_DockContainerItem(report);

        // closes the report's tab in its bar
        internal void TAB_CloseDockItem(Bar bar, DockContainerItem dockItem)
        {
            bar.CloseDockTab(dockItem);
        }

        // The reports' own ribbon bars taken off the report ribbon panel (the bars AddSpecializzedRibbonTab puts
        // there; the personalised ones stay), when no report is shown (the window opening, every tab closed).
        internal void Ribbon_HideAllSpecializzedRibbon()
        {
            foreach (Control bar in new List<Control>(ႷႥႤ().Controls.Cast<Control>()))
            {
                if (bar is RibbonBar && !(bar.Tag is TagPerRibbonBar tag && tag.IsPersonalizzed))
                {
                    ႷႥႤ().Controls.Remove(bar);
                }
            }
        }

        // The bodies below are in no file and nothing pins what the buttons they serve do (no texts, no layout of
        // the window's ribbon in any file): they do nothing.
        private void btnEditItem_Click(object sender, EventArgs e) { }
        private void ButtonItem4_Click(object sender, EventArgs e) { }
        private void ItemCopy_Click(object sender, EventArgs e) { }
        private void ItemSave_Click(object sender, EventArgs e) { }
        private void ButtonItem5_Click(object sender, EventArgs e) { }
        private void ButtonItem6_Click(object sender, EventArgs e) { }
        private void ButtonItem7_Click(object sender, EventArgs e) { }
    }
}
