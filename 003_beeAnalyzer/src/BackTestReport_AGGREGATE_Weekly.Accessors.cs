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
        internal void ႥႣ(MyNRichTextLabel value) { lblViewRicco_LastXYears = value; }
        internal void ႥႨ(MyNRichTextLabel value) { lblViewRicco_Total = value; }
        internal void ႥႭ(MySuperGrid value) { tableAggregate_1min = value; }
        internal void ႥႰ(MySuperGrid value) { tableAggregate = value; }
        internal void ႠႣ(ReflectionLabel value) { lblTotalWinning = value; }
        internal void ႠႤ(ReflectionLabel value) { lblTotalLossing = value; }
        internal void ႠႨ(SuperTabControl value) { SuperTabControl1 = value; }
        internal void ႭႰ(SuperTabItem value) { SuperTabItem2 = value; }
        internal void ႠႭ(SuperTabControlPanel value) { SuperTabControlPanel2 = value; }
        internal void ႥႤႨ(SuperTabItem value) { SuperTabItem1 = value; }
        internal void ႥႤႤ(SuperTabControlPanel value) { SuperTabControlPanel1 = value; }
        internal void ႼႰ(SuperTabItem value) { SuperTabItem3 = value; }
        internal void ႼႨ(SuperTabControlPanel value) { SuperTabControlPanel3 = value; }
        internal void ႥႤႣ(PanelEx value) { PanelEx1 = value; }
        internal void ႼႭ(PanelEx value) { PanelEx2 = value; }
        internal void ႠႰ(PanelEx value) { panelLeft = value; }
        internal void ႭႭ(ProgressBarX value) { ProgressBar1 = value; }
        internal void ႥႤႰ(beeUI.beeTableLayoutPanel value) { TopTablePanel = value; }
        internal void ႥႤႭ(beeUI.beeTableLayoutPanel value) { TablePanelContainer = value; }

        internal MyNRichTextLabel ႥႥ() { return lblViewRicco_LastXYears; }
        internal MyNRichTextLabel ႥႠ() { return lblViewRicco_Total; }
        internal MySuperGrid ႥႷ() { return tableAggregate_1min; }
        internal MySuperGrid ႥႳ() { return tableAggregate; }
        internal ReflectionLabel ႠႥ() { return lblTotalWinning; }
        internal ReflectionLabel ႥႼ() { return lblTotalLossing; }
        internal SuperTabControl ႠႠ() { return SuperTabControl1; }
        internal SuperTabItem ႭႳ() { return SuperTabItem2; }
        internal SuperTabControlPanel ႠႷ() { return SuperTabControlPanel2; }
        internal SuperTabItem ႥႤႠ() { return SuperTabItem1; }
        internal SuperTabControlPanel ႼႼ() { return SuperTabControlPanel1; }
        internal SuperTabItem ႼႳ() { return SuperTabItem3; }
        internal SuperTabControlPanel ႭႼ() { return SuperTabControlPanel3; }
        internal PanelEx ႥႤႥ() { return PanelEx1; }
        internal PanelEx ႼႷ() { return PanelEx2; }
        internal PanelEx ႠႳ() { return panelLeft; }
        internal ProgressBarX ႭႨ() { return ProgressBar1; }
        internal beeUI.beeTableLayoutPanel ႥႤႳ() { return TopTablePanel; }
        internal beeUI.beeTableLayoutPanel ႥႤႷ() { return TablePanelContainer; }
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
