// Members of the signal reports that their pieces call and no file holds: the
// piramiding summary's designer and labels, the monthly report's grid setup, the measure chart's ribbon handlers, and
// the base class's labels the summary reports read through base. Each says what pins it; the bodies no caller pins are
// grouped per class under one comment (they do nothing or return the empty value of their type).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace beeAnalyzer
{
    public partial class BackTestReportBase_Signal
    {
        // The labels BackTestReport_Summary (GetBaseLabel) and _Summary_Piramiding (ႼႳ/ႼႭ) read and set through base.
        internal MyNRichTextLabel ႨႳ;
        internal MyNRichTextLabel ႳႤ;
    }

    public partial class BackTestReport_Summary_Piramiding
    {
        // The labels InitializeBindings (BackTestReport_Summary_Piramiding.Bindings.Designer.cs) binds, each its own label.
        private MyNRichTextLabel LabelAverage, LabelOP, LabelFreeMoneyn, LabelFreeMoneyLeverage, LabelGainmax, LabelGainTot,
            LabelProfit, LabelDirectionalTotmoveSpot, LabelDrawDownPerc, LabelExpectation, LabelExpectationPerc,
            LabelExpectationPercOnMargin, LabelFreeMoneynTotal;

        // The constructor calls ႨႣ and ႨႳႼ where its twin BackTestReport_Time.2.Designer.cs calls InitializeComponent
        // and its binding setup: ႨႣ is the designer in its plainest form (the declared controls created and added),
        // ႨႳႼ the class's one binding setup, InitializeBindings.
        private void ႨႣ()
        {
            components = new System.ComponentModel.Container();
            bindingSource = new BindingSource(components);
            superTabControl = new SuperTabControl();
            superTabControlPanel = new SuperTabControlPanel();
            superTabItem = new SuperTabItem();
            richTextLabel1 = new MyNRichTextLabel();
            richTextLabel2 = new MyNRichTextLabel();
            richTextLabel3 = new MyNRichTextLabel();
            richTextLabel4 = new MyNRichTextLabel();
            richTextLabel5 = new MyNRichTextLabel();
            richTextLabel6 = new MyNRichTextLabel();
            richTextLabel7 = new MyNRichTextLabel();
            richTextLabel8 = new MyNRichTextLabel();
            richTextLabel9 = new MyNRichTextLabel();
            richTextLabel10 = new MyNRichTextLabel();
            richTextLabel11 = new MyNRichTextLabel();
            richTextLabel12 = new MyNRichTextLabel();
            richTextLabel13 = new MyNRichTextLabel();
            LabelAverage = new MyNRichTextLabel();
            LabelOP = new MyNRichTextLabel();
            LabelFreeMoneyn = new MyNRichTextLabel();
            LabelFreeMoneyLeverage = new MyNRichTextLabel();
            LabelGainmax = new MyNRichTextLabel();
            LabelGainTot = new MyNRichTextLabel();
            LabelProfit = new MyNRichTextLabel();
            LabelDirectionalTotmoveSpot = new MyNRichTextLabel();
            LabelDrawDownPerc = new MyNRichTextLabel();
            LabelExpectation = new MyNRichTextLabel();
            LabelExpectationPerc = new MyNRichTextLabel();
            LabelExpectationPercOnMargin = new MyNRichTextLabel();
            LabelFreeMoneynTotal = new MyNRichTextLabel();
            SuspendLayout();
            superTabControl.Dock = DockStyle.Fill;
            superTabControl.Controls.Add(superTabControlPanel);
            superTabControl.Tabs.Add(superTabItem);
            superTabControlPanel.Dock = DockStyle.Fill;
            superTabControlPanel.Controls.AddRange(new Control[] { richTextLabel1, richTextLabel2, richTextLabel3, richTextLabel4,
                richTextLabel5, richTextLabel6, richTextLabel7, richTextLabel8, richTextLabel9, richTextLabel10, richTextLabel11,
                richTextLabel12, richTextLabel13, LabelAverage, LabelOP, LabelFreeMoneyn, LabelFreeMoneyLeverage, LabelGainmax,
                LabelGainTot, LabelProfit, LabelDirectionalTotmoveSpot, LabelDrawDownPerc, LabelExpectation, LabelExpectationPerc,
                LabelExpectationPercOnMargin, LabelFreeMoneynTotal });
            Controls.Add(superTabControl);
            ResumeLayout(false);
        }

        private void ႨႳႼ() => InitializeBindings();
    }

    public partial class BackTestReport_Monthly
    {
        // The constructor runs ႨႨႷ on each of its three grids' panels where its twin BackTestReport_AGGREGATE_Monthly
        // runs GridPanel_Init on each of its grids: the class's one panel setup, InitializeGridColumns
        // (BackTestReport_Monthly.Grid.Designer.cs, called by nothing else).
        private void ႨႨႷ(GridPanel panel) => InitializeGridColumns(panel);

        // The grid whose rows the row handlers read as Monthly_PeriodAnalysis_MarketToMarket: the period grid (the
        // constructor names its panel the period panel).
        internal virtual MySuperGrid ႥႳ() => _MySuperGrid2;

        // Not pinned by any caller: three setup calls of the constructor (its twin calls SuperGridControl_Init and
        // CreateColumnMonthlyAnalysis, in no file) and the period panel's fill (also called by the cell handler).
        private void ႨႨႨ() { }
        private void ႨႨႠ() { }
        private void ႨႨႥ() { }
        private void ႨႨႣ(GridPanel panel) { }
    }

    public partial class BackTestReport_ChartDotNet_SingleNewMeasure
    {
        // The date parts of a period key split on the separators given ('/': the row handler reads year, month, day).
        internal static object Split<T>(T text, char[] separators, int key1, int key2) => ((string)(object)text).Split(separators);

        // Not pinned by any caller: the measure chart ribbon's button and combo handlers (hooked in GetRibbonBars), the
        // colour picker's image, and the panel's text compared with a decoded name.
        private void ႥႠ(object sender, EventArgs e) { }
        private void ႥႷ(object sender, EventArgs e) { }
        private void ႥႭ(object sender, EventArgs e) { }
        private void ႥႰ(object sender, EventArgs e) { }
        private void ႥႨ(object sender, EventArgs e) { }
        private void ႥႳ(object sender, EventArgs e) { }
        private void ႨႥ(object sender, EventArgs e) { }
        internal virtual Image ႨႼ() => null;
        internal static string ႤႣ<T>(T panel, char key1, int key2) => "";
    }

    public partial class Tools
    {
        // A control's Tag set (the ribbon bar gets its TagPerRibbonBar).
        internal static void SetTag<T0, T1>(T1 control, T0 tag, char key1, int key2) where T1 : Control
        {
            control.Tag = tag;
        }
    }

    public partial class RibbonTabDrawingButton
    {
        // The colour picker's handler hooked on its colour change (the only EventHandler event of ColorPickerDropDown).
        internal static void Ⴐ<T0, T1>(T1 picker, T0 handler, int key1, int key2) where T0 : Delegate where T1 : ColorPickerDropDown
        {
            picker.SelectedColorChanged += (EventHandler)(object)handler;
        }
    }

    public partial class MyPropertygridFormAdvanced
    {
        // A button's sub items (the measure chart's menu button gets its three buttons).
        internal static SubItemsCollection GetSubItems(ButtonItem button, int key1, int key2) => button.SubItems;
    }

    public partial class MyNRichTextLabel
    {
        // Not pinned by any caller: a bool on the ribbon bar.
        internal static void ႷႷ<T>(T bar, bool value, char key1, int key2) where T : RibbonBar { }
    }
}
