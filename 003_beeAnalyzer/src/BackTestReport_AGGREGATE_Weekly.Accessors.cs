using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace beeAnalyzer
{
    // The accessors of this report's 19 controls under the names its designer
    // (BackTestReport_AGGREGATE_Weekly.2.Designer.cs) calls them: one setter a control where it creates it, one getter
    // a control where it sets it up. Setters and getters pair in the designer's own order (it creates, suspends, sets
    // up and resumes the controls in one order). Each control is told by what the designer does with it:
    // the one tab control holds three tabs (item, panel); the tab whose panel holds the progress bar and the two
    // reflection labels is the waiting tab the constructor drops once the rows are built (SuperTabItem2); of the two
    // others, the one laid out at the tab control's present size (1237 wide) is the one that stays (SuperTabItem3, its
    // grid tableAggregate), the one left at an older, smaller size is the one the constructor drops for good
    // (SuperTabItem1, its grid tableAggregate_1min). Which of the two rich labels and the two table panels is which
    // name is not pinned (nothing reads them by name): they follow the order of their properties.
    public partial class BackTestReport_AGGREGATE_Weekly
    {
        internal void SetlblViewRicco_LastXYears(MyNRichTextLabel value) { lblViewRicco_LastXYears = value; }
        internal void SetlblViewRicco_Total(MyNRichTextLabel value) { lblViewRicco_Total = value; }
        internal void SettableAggregate_1min(MySuperGrid value) { tableAggregate_1min = value; }
        internal void SettableAggregate(MySuperGrid value) { tableAggregate = value; }
        internal void SetlblTotalWinning(ReflectionLabel value) { lblTotalWinning = value; }
        internal void SetlblTotalLossing(ReflectionLabel value) { lblTotalLossing = value; }
        internal void SetSuperTabControl1(SuperTabControl value) { SuperTabControl1 = value; }
        internal void SetSuperTabItem2(SuperTabItem value) { SuperTabItem2 = value; }
        internal void SetSuperTabControlPanel2(SuperTabControlPanel value) { SuperTabControlPanel2 = value; }
        internal void SetSuperTabItem1(SuperTabItem value) { SuperTabItem1 = value; }
        internal void SetSuperTabControlPanel1(SuperTabControlPanel value) { SuperTabControlPanel1 = value; }
        internal void SetSuperTabItem3(SuperTabItem value) { SuperTabItem3 = value; }
        internal void SetSuperTabControlPanel3(SuperTabControlPanel value) { SuperTabControlPanel3 = value; }
        internal void SetPanelEx1(PanelEx value) { PanelEx1 = value; }
        internal void SetPanelEx2(PanelEx value) { PanelEx2 = value; }
        internal void SetpanelLeft(PanelEx value) { panelLeft = value; }
        internal void SetProgressBar1(ProgressBarX value) { ProgressBar1 = value; }
        internal void SetTopTablePanel(beeUI.beeTableLayoutPanel value) { TopTablePanel = value; }
        internal void SetTablePanelContainer(beeUI.beeTableLayoutPanel value) { TablePanelContainer = value; }

        internal MyNRichTextLabel GetlblViewRicco_LastXYears() { return lblViewRicco_LastXYears; }
        internal MyNRichTextLabel GetlblViewRicco_Total() { return lblViewRicco_Total; }
        internal MySuperGrid GettableAggregate_1min() { return tableAggregate_1min; }
        internal MySuperGrid GettableAggregate() { return tableAggregate; }
        internal ReflectionLabel GetlblTotalWinning() { return lblTotalWinning; }
        internal ReflectionLabel GetlblTotalLossing() { return lblTotalLossing; }
        internal SuperTabControl GetSuperTabControl1() { return SuperTabControl1; }
        internal SuperTabItem GetSuperTabItem2() { return SuperTabItem2; }
        internal SuperTabControlPanel GetSuperTabControlPanel2() { return SuperTabControlPanel2; }
        internal SuperTabItem GetSuperTabItem1() { return SuperTabItem1; }
        internal SuperTabControlPanel GetSuperTabControlPanel1() { return SuperTabControlPanel1; }
        internal SuperTabItem GetSuperTabItem3() { return SuperTabItem3; }
        internal SuperTabControlPanel GetSuperTabControlPanel3() { return SuperTabControlPanel3; }
        internal PanelEx GetPanelEx1() { return PanelEx1; }
        internal PanelEx GetPanelEx2() { return PanelEx2; }
        internal PanelEx GetpanelLeft() { return panelLeft; }
        internal ProgressBarX GetProgressBar1() { return ProgressBar1; }
        internal beeUI.beeTableLayoutPanel GetTopTablePanel() { return TopTablePanel; }
        internal beeUI.beeTableLayoutPanel GetTablePanelContainer() { return TablePanelContainer; }
    }
    // The fields the properties of BackTestReport_AGGREGATE_Weekly.cs wrap that no piece
    // declares, typed by their properties: the grid tableAggregate wraps (Ⴓ), and the holder Ⴜ (its own type is in no
    // file) with the other controls, the timer and the flag the constructor sets. Both names hide the base's proxies.
    public partial class BackTestReport_AGGREGATE_Weekly
    {
        internal new MySuperGrid _tableAggregate;
        internal new FieldsHolder Ⴜ = new FieldsHolder();

        internal class FieldsHolder
        {
            internal SuperTabControlPanel Ⴀ;
            internal System.Windows.Forms.Timer Ⴃ;
            internal MyNRichTextLabel Ⴅ;
            internal ProgressBarX Ⴈ;
            internal bool Ⴍ;
            internal ReflectionLabel Ⴐ;
            internal SuperTabItem Ⴓ;
            internal SuperTabControl Ⴗ;
        }
    }
}
