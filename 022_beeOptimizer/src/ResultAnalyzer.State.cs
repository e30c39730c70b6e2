using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart.WinForm;
using System.Windows.Forms;

namespace beeOptimizer
{
    // Not in the source: the window's designer state `m` that its accessors and constructor read and write.
    // Each field's type is the one its accessor declares, or the value the constructor or Dispose gives it.
    public partial class ResultAnalyzer
    {
        private readonly DesignerState m = new DesignerState();

        private sealed class DesignerState
        {
            internal RibbonPanel Ⴀ;
            internal ButtonItem ႠႣ;
            internal ButtonItem ႠႥ;
            internal ButtonItem ႠႭ;
            internal MySuperGrid ႠႳ;
            internal ButtonItem ႠႼ;
            internal RibbonTabItem Ⴃ;
            internal bool ႣႣ;
            internal List<beeScripts.Param> ႣႤ;
            internal bool ႣႰ;
            internal DevComponents.DotNetBar.SuperGrid.SortDirection ႣႳ;
            internal Optimizer_Chart_Settings ႣႷ;
            internal PanelEx Ⴄ;
            internal RibbonBar ႤႠ;
            internal RibbonBar ႤႣ;
            internal NChartControl ႤႤ;
            internal ButtonItem ႤႥ;
            internal ButtonItem ႤႨ;
            internal RibbonTabItem ႤႰ;
            internal ButtonItem ႤႳ;
            internal RibbonTabItem ႤႷ;
            internal DevComponents.Editors.ComboItem Ⴅ;
            internal ItemContainer Ⴈ;
            internal ExpandableSplitter ႨႠ;
            internal ItemContainer ႨႣ;
            internal PanelEx ႨႤ;
            internal ItemContainer ႨႥ;
            internal SuperTabItem ႨႨ;
            internal LabelItem ႨႭ;
            internal SuperTabControl ႨႰ;
            internal ItemContainer ႨႳ;
            internal PanelEx ႨႷ;
            internal ComboBoxItem ႨႼ;
            internal Nevron.UI.WinForm.Controls.NButton Ⴐ;
            internal RibbonBar ႰႠ;
            internal OpenFileDialog ႰႣ;
            internal DevComponents.Editors.ComboItem ႰႤ;
            internal RibbonBar ႰႥ;
            internal ButtonItem ႰႨ;
            internal RibbonPanel ႰႭ;
            internal ButtonItem ႰႳ;
            internal ButtonItem ႰႷ;
            internal ComboBoxItem ႰႼ;
            internal ButtonItem Ⴓ;
            internal bool ႳႣ;
            internal List<GridRow> ႳႤ;
            internal string ႳႨ;
            internal bool ႳႭ;
            internal ItemContainer ႳႰ;
            internal string ႳႳ;
            internal ItemContainer ႳႷ;
            internal ctlResultAnalyzerTrailing ႳႼ;
            internal System.ComponentModel.IContainer Ⴗ;
            internal ItemContainer Ⴜ;

            // State the plain-named pieces (.Chart3D, .GridRows, .ColumnsLayout, .ChartButtons, .Surface3D, .FormEvents, ResultAnalyzerCode.cs, ResultAnalyzer.RibbonFields.Designer.cs) read
            // under names no file declares; each type is the one its uses give.
            internal string LayoutFileExtension;
            internal List<beeScripts.Param> SeriesList;
            internal bool IsAssigned;
            internal List<beeScripts.Param> ck;
            internal bool IsSurphaced3D;
            internal string IndicatorFilePath;
            internal bool SurfaceReady;
            internal Nevron.Chart.NTriangulatedSurfaceSeries SurfaceSeries;
            internal bool flagChart;
            internal object ChartOptions;
            internal bool selectionSuspended;
            internal bool isTranspose;
            internal int numberOf3DStatisticValue;
            internal List<beeScripts.Param> measureColumns;
            internal bool chartCreated;
            internal RibbonBar n;
        }
    }
}
