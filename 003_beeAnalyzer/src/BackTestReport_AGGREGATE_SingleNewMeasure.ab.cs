using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
    public partial class beeAnalyzerUI
    {
        // The form keeps most of its fields in this holder; the field is declared in no piece of the source.
        internal BackTestReport_AGGREGATE_SingleNewMeasure.ab ႳႣ;
    }

    public partial class BackTestReport_AGGREGATE_SingleNewMeasure
    {
        // Not in the source: the holder of beeAnalyzerUI's fields (its field ႳႣ), written from their uses in
        // beeAnalyzerUI's pieces (the type of each is the one the property or method wrapping it gives).
        internal class ab
        {
            internal bool ႠႠ;
            internal List<BackTestReportBase> ႠႣ;
            internal string ႠႤ;
            internal string ႠႥ;
            internal bool ႠႨ;
            internal IDialogManager ႠႰ;
            internal Informative ႠႷ;
            internal fenviLin.CompleteReport ႣႠ;
            internal Lingua ႣႣ;
            internal ButtonItem ႣႤ;
            internal RibbonPanel ႣႥ;
            internal ButtonItem ႣႨ;
            internal QatCustomizeItem ႣႭ;
            internal RibbonBar ႣႰ;
            internal RibbonTabItem ႣႳ;
            internal DevComponents.Editors.ComboItem ႣႷ;
            internal string ႣႼ;
            internal ButtonItem ႨႠ;
            internal RibbonPanel ႨႣ;
            internal ButtonItem ႨႤ;
            internal ButtonItem ႨႥ;
            internal ButtonItem ႨႼ;
            internal ButtonItem ႭႠ;
            internal RibbonBar ႭႣ;
            internal RibbonBar ႭႤ;
            internal RibbonBar ႭႥ;
            internal RibbonBar ႭႨ;
            internal ButtonItem ႭႭ;
            internal ButtonItem ႭႰ;
            internal ButtonItem ႭႳ;
            internal RibbonBar ႭႷ;
            internal ButtonItem ႭႼ;
            internal ButtonItem ႰႠ;
            internal ButtonItem ႰႣ;
            internal RibbonBar ႰႤ;
            internal ButtonItem ႰႥ;
            internal ButtonItem ႰႨ;
            internal ButtonItem ႰႭ;
            internal LabelItem ႰႰ;
            internal ButtonItem ႰႳ;
            internal ButtonItem ႰႷ;
            internal ButtonItem ႰႼ;
            internal RibbonBar ႳႠ;
            internal RibbonTabItem ႳႣ;
            internal ItemContainer ႳႨ;
            internal RibbonBar ႳႭ;
            internal ButtonItem ႳႰ;
            internal RibbonPanel ႳႷ;
            internal RibbonBar ႳႼ;
            internal RibbonBar ႷႠ;
            internal ButtonItem ႷႣ;
            internal ButtonItem ႷႤ;
            internal ButtonItem ႷႥ;
            internal RibbonPanel ႷႨ;
            internal ButtonItem ႷႭ;
            internal ButtonItem ႷႰ;
            internal ButtonItem ႷႳ;
            internal ButtonItem ႷႷ;
            internal RibbonBar ႷႼ;
        }
    }
}
