using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart.WinForm;

namespace beeOptimizer
{
    // The window's members its pieces call and no file holds. The controls are
    // created by the plain designer (ResultAnalyzer.InitializeComponent.cs).
    public partial class ResultAnalyzer
    {
        // Backing fields of the accessors in ResultAnalyzer.cs and .Accessors.Designer.cs; each type is the one its accessor declares.
        private ComboBoxItem _ComboDistribution;
        private RibbonBar ႼႰ;
        private SuperTabControlPanel _SuperTabControlPanel20;
        private PanelEx _PanelEx2;
        private ExpandableSplitter _ExpandableSplitter1;
        private SuperTabItem _SuperTabItem1;
        private SuperTabControlPanel _SuperTabControlPanel2;
        private SuperTabItem _SuperTabItem2;
        private SuperTabControlPanel _SuperTabControlPanel3;
        private PanelEx _PanelEx1;
        private ButtonItem ႳႷ;
        private SaveFileDialog ႳႨ;
        private ButtonItem ႥႤ;
        private RibbonBar ႥႣ;
        private RibbonPanel ႥႳ;
        private RibbonBar ႥႥ;
        private ComboBoxItem ႥႠ;
        private ButtonItem ႷႰ;
        private ButtonItem ႷႭ;
        private ButtonItem ႷႥ;
        private OpenFileDialog Ⴗ;

        // The window's state the constructor and handlers set and read under obfuscated names.
        private bool ႰႣႳ;
        private string _DefaultSaveFolder;
        private string ႰႣႼ;
        private int ႰႥႤ;
        private bool ႰႳႭ;
        private string _NomeFileLayoutColonneCaricato;

        // Obfuscated control getters with no setter in any file: each gets its own field (type from its uses).
        private SuperGridControl ႭႥႣ_;
        private SuperGridControl ႨႳႰ_;
        private PanelEx ႭႠႭ_;
        private ButtonItem ႭႠႰ_;
        private ButtonItem ႭႠႳ_;
        private ButtonItem ႭႠႼ_;
        private ButtonItem ႭႰႭ_;
        private Control ႭႣႼ_;
        private Control ႭႼႼ_;
        private Control ႭႥႰ_;
        private Control ႭႥႳ_;
        private Control ႭႥႼ_;
        private ComboBoxItem ႨႰႣ_;
        private ComboBoxItem ႨႷႰ_;
        private ComboBoxItem ႨႷႼ_;
        private SuperTabItem ႣႭႭ_;
        private SuperTabControlPanel ႣႥႰ_;
        private SuperTabItem ႣႭႳ_;
        private SuperTabControlPanel ႣႭႣ_;
        private SuperTabItem ႣႥႣ_;
        private SuperTabControlPanel ႨႼႳ_;
        private SuperTabControl ႨႼႰ_;
        private RibbonControl ႭႣႰ_;
        private RibbonTabItem ႭႰႳ_;
        private RibbonTabItem ႨႭႰ_;
        private RibbonTabItem ႨႭႣ_;
        private Control ႨႨႭ_;
        private Chart ႭႭႰ_;
        private ButtonItem ႨႣႰ_;
        private ButtonItem ႨႣႳ_;
        private ButtonItem ႨႣႼ_;
        private ButtonItem ႨႤႣ_;
        private ButtonItem ႨႤႰ_;
        private ButtonItem ႨႰႼ_;

        internal virtual SuperGridControl ႭႥႣ() => ႭႥႣ_;
        internal virtual SuperGridControl ႨႳႰ() => ႨႳႰ_;
        internal virtual PanelEx ႭႠႭ() => ႭႠႭ_;
        internal virtual ButtonItem ႭႠႰ() => ႭႠႰ_;
        internal virtual ButtonItem ႭႠႳ() => ႭႠႳ_;
        internal virtual ButtonItem ႭႠႼ() => ႭႠႼ_;
        internal virtual ButtonItem ႭႰႭ() => ႭႰႭ_;
        internal virtual Control ႭႣႼ() => ႭႣႼ_;
        internal virtual Control ႭႼႼ() => ႭႼႼ_;
        internal virtual Control ႭႥႰ() => ႭႥႰ_;
        internal virtual Control ႭႥႳ() => ႭႥႳ_;
        internal virtual Control ႭႥႼ() => ႭႥႼ_;
        internal virtual ComboBoxItem ႨႰႣ() => ႨႰႣ_;
        internal virtual ComboBoxItem ႨႷႰ() => ႨႷႰ_;
        internal virtual ComboBoxItem ႨႷႼ() => ႨႷႼ_;
        internal virtual SuperTabItem ႣႭႭ() => ႣႭႭ_;
        internal virtual SuperTabControlPanel ႣႥႰ() => ႣႥႰ_;
        internal virtual SuperTabItem ႣႭႳ() => ႣႭႳ_;
        internal virtual SuperTabControlPanel ႣႭႣ() => ႣႭႣ_;
        internal virtual SuperTabItem ႣႥႣ() => ႣႥႣ_;
        internal virtual SuperTabControlPanel ႨႼႳ() => ႨႼႳ_;
        internal virtual SuperTabControl ႨႼႰ() => ႨႼႰ_;
        internal virtual RibbonControl ႭႣႰ() => ႭႣႰ_;
        internal virtual RibbonTabItem ႭႰႳ() => ႭႰႳ_;
        internal virtual RibbonTabItem ႨႭႰ() => ႨႭႰ_;
        internal virtual RibbonTabItem ႨႭႣ() => ႨႭႣ_;
        internal virtual Control ႨႨႭ() => ႨႨႭ_;
        internal virtual Chart ႭႭႰ() => ႭႭႰ_;
        internal virtual ButtonItem ႨႣႰ() => ႨႣႰ_;
        internal virtual ButtonItem ႨႣႳ() => ႨႣႳ_;
        internal virtual ButtonItem ႨႣႼ() => ႨႣႼ_;
        internal virtual ButtonItem ႨႤႣ() => ႨႤႣ_;
        internal virtual ButtonItem ႨႤႰ() => ႨႤႰ_;
        internal virtual ButtonItem ႨႰႼ() => ႨႰႼ_;

        // The setters the constructor calls with null after disposing the removed 2D tab (ႣႭႳ) and its panel (ႣႭႣ).
        internal virtual void ႣႭႠ(SuperTabItem value)
        {
            ႣႭႳ_ = value;
        }

        internal virtual void ႣႭႷ(SuperTabControlPanel value)
        {
            ႣႭႣ_ = value;
        }

        // Controls the plain-named pieces (.Chart3D, .VisualSettings, .RowSelection, .ScaleBreak, .ChartZoom, .HistoryFiles, .ColumnsLayout, .ChartButtons, .Surface3D, .FormEvents, ResultAnalyzerCode.cs) use and no
        // designer declares; each type is the one its uses give.
        private NChartControl Actual_NChart;
        private NChartControl ctl1;
        private NChartControl NChartControl1;
        private NChartControl NChartControl_3DSurface;
        private Chart Chart;
        private ComboBoxItem Chart_WhatIf_Window_Samples;
        private ComboBoxItem RibbonHomeTab_Ribbon_GridType;
        private ComboBoxItem ComboBox_FillMode;
        private ComboBoxItem Combo_FrameModality;
        private ComboBoxItem Combo_SurfaceColor;
        private ComboBoxItem Measures_3DSurface_ComboBoxItem;
        private ComboBoxItem Parameters_X_ComboBoxItem;
        private ComboBoxItem Parameters_Y_ComboBoxItem;
        private ComboBoxItem comboBoxItem_paramsChangeLine;
        private ComboBoxItem comboBoxItem_paramsPerPoint;
        private ComboBoxItem comboBox_measuresChangeLine;
        private ComboBoxItem ComboBoxSurfaceType1;
        private ComboBoxItem ComboBoxSurfaceType2;
        private ComboBoxItem ComboBoxSurfacecolor;
        private CheckBoxItem comboBoxItem_DrawFlat;
        private CheckBoxItem comboBoxItem_ShowBlueArea;
        private CheckBoxItem comboBoxItem_ShowRedArea;
        private CheckBoxItem comboBoxItem_SurfaceFrameMode;
        private CheckBoxItem comboBoxItem_UseDefaultPalette;
        private CheckBoxItem CheckBoxItem_ShowSurface;
        private CheckBoxItem CheckBoxItem_ShowExtremum_Max;
        private CheckBoxItem CheckBoxItem_ShowExtremum_Min;
        private CheckBoxItem CheckBox_Contour;
        private RadioButton radioButton_DragPan;
        private RadioButton radioButton_DragRotate;
        private RadioButton radioButton_DragZoom;
        private ButtonItem ButtonItem_ShowWireframe;
        private ButtonItem ButtonItem_CoursorMode_Pan;
        private ButtonItem ButtonItem_CoursorMode_Rotate;
        private ButtonItem ButtonItem_CoursorMode_Zoom;
        private ButtonItem _ButtonItem15;
        private ButtonItem _ButtonItem16;
        private ButtonItem _DragsWithPressedMouseWhileInteractiveChartingIsOn;
        private ButtonItem historicRecord_buttonItem;
        private ButtonItem highLightedInThisBlock_buttonItem;
        private ButtonItem highlightedInanyOptimization_buttonItem;
        private ButtonItem rowsInCurrentOptimization_buttonItem;
        private ButtonItem LayoutChoiceItem;
        private ButtonItem NoTrailingButton;
        private ButtonItem TrailingButton;
        private ButtonItem BreakEvenButton;
        private PanelEx Panel_3DSurfaceContainer;
        private PanelEx Panel_3DSurfaceGrid;
        private PanelEx panel_Chart3D;
        private GroupBox GroupBoxForm;
        private GroupBox GroupBoxForm2;
        private SuperGridControl SuperGrid1;
        private SuperGridControl SuperGrid2;
        private SuperGridControl SuperGridControl_3DSurface;
        private SuperGridControl _myGrid;
        private SuperGridControl TopLevelSuperGridControl;
        private SuperTabControlPanel SuperTabControlPanel_3DSurface;
        private SuperTabControl SuperTabControl_Results;
        private SuperTabItem SuperTabItem_3DSurface;
        private OpenFileDialog _OpenFileDialog1;
        private SaveFileDialog _SalvaFileLayoutColonne;
        private Control _recordStorici;
        private ExpandableSplitter _recordStoriciSplitter;
        private ToolStripButton showStorico_toolStripButton;
        private Button ResetZoomButton;
        private Control SelectionDetailsControl;

        internal virtual ButtonItem GetNoTrailingButton() => NoTrailingButton;

        internal virtual ButtonItem GetTrailingButton() => TrailingButton;

        internal virtual ButtonItem GetBreakEvenButton() => BreakEvenButton;

        internal virtual SuperGridControl GetTopLevelSuperGridControl() => TopLevelSuperGridControl;

        internal virtual Control GetSelectionDetailsControl() => SelectionDetailsControl;

        // The 3D chart the chart-property buttons (.ColumnsLayout) and the drag-mode setting (.VisualSettings) act on.
        internal virtual NChartControl GetActual3dChart() => Actual_NChart;

        // The result grid (.cs's ResultGrid) whose first column the show/hide buttons of .RowSelection toggle.
        internal virtual SuperGridControl GetResultsGrid() => ResultGrid;

        // The proxies of this class its pieces call, pinned by their argument and result types.
        // The grid's primary panel.
        internal static GridPanel GetPrimaryGrid<T0>(T0 grid, int a, int b) where T0 : SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        // The control's size.
        internal static Size GetSize<T0>(T0 control, int a, int b) where T0 : Control
        {
            return control.Size;
        }

        // The projection's zoom.
        internal static double GetZoom<T0>(T0 projection, char a, int b) where T0 : Nevron.GraphicsCore.NProjection
        {
            return projection.Zoom;
        }

        // The file dialog given the layout files' extension as its default one.
        private void ApplyFileExtensions(FileDialog dialog, string extension)
        {
            dialog.DefaultExt = extension;
        }

        // The selectors of SetScaleBreak (.ScaleBreak): a point's largest and smallest Y value, a strip line's offset.
        private static double GetPointMaximum(DataPoint point)
        {
            return point.YValues.Max();
        }

        private static double GetPointMinimum(DataPoint point)
        {
            return point.YValues.Min();
        }

        private static double GetStripLineValue(StripLine stripLine)
        {
            return stripLine.IntervalOffset;
        }

        // Not pinned by any caller (no body in any file, nothing they must touch): they do nothing or return the
        // empty value of their type.
        private void ႣႷႭ()
        {
        }

        private void ႷႥႳ()
        {
        }

        private Image GetDialogImage(ImageType IconaEmbedded)
        {
            return null;
        }

        private void RefreshResults()
        {
        }

        private void ResetDataGridBackgroundImage(SuperGridControl grid, GridPanel panel)
        {
        }

        private void SetupParametersDropdown()
        {
        }

        // The one step its caller pins: ShowResult keeps the result rows in a list (FillResultRows), sets the grid's
        // virtual row count (ActivateFirstResultRow) and the grid loads each row from the list (Grid_LoadVirtualRow).
        private void SetupSuperGrid(SuperGridControl grid)
        {
            grid.PrimaryGrid.VirtualMode = true;
        }

        // Not pinned by any caller, and no file holds their bodies: empty. ShowEquityChart gets a result row's net-profit
        // curve and the chart options (Grid_LoadVirtualRow); updateAssettedDatagridColumns runs after the column editor
        // and after a column is moved; RibbonHomeTab_Home_Save_Layout_Click_Click is the layout-save handler's, which no
        // control wires.
        private void ShowEquityChart(object values, object options)
        {
        }

        private void updateAssettedDatagridColumns()
        {
        }

        private void RibbonHomeTab_Home_Save_Layout_Click_Click()
        {
        }

        // Handlers nothing pins (the controls' accessors hook them; no file holds their bodies): empty.
        private void ႷႥႣ(object sender, EventArgs e)
        {
        }

        private void ႷႥႠ(object sender, EventArgs e)
        {
        }

        private void ႷႥႷ(object sender, EventArgs e)
        {
        }

        private void ႷႥႰ(object sender, EventArgs e)
        {
        }

        private void ႷႭႥ(object sender, EventArgs e)
        {
        }

        private void ႷႭႭ(object sender, EventArgs e)
        {
        }

        private void ႷႭႨ(object sender, EventArgs e)
        {
        }

        private void ႷႭႣ(object sender, EventArgs e)
        {
        }

        private void ႷႥႤ(object sender, EventArgs e)
        {
        }

        private void ႣႠႥ(object sender, EventArgs e)
        {
        }

        private void ႣႠႭ(object sender, EventArgs e)
        {
        }

        private void ႣႠႨ(object sender, EventArgs e)
        {
        }

        private void ႣႠႣ(object sender, EventArgs e)
        {
        }

        private void ႣႠႷ(object sender, EventArgs e)
        {
        }

        private void ႣႠႰ(object sender, EventArgs e)
        {
        }

        private void ႣႠႤ(object sender, EventArgs e)
        {
        }

        private void ႣႠႳ(object sender, EventArgs e)
        {
        }

        // The projection menu's items (RiempiDropDownRelativaAlleProjezioni): each item's Tag holds its predefined
        // projection, which the 3D chart takes.
        private void btnclick(object sender, EventArgs e)
        {
            if (sender is ButtonItem item && item.Tag is Nevron.GraphicsCore.PredefinedProjection projection)
            {
                GetActual3dChart().Charts[0].Projection.SetPredefinedProjection(projection);
                GetActual3dChart().Refresh();
            }
        }

        // Handlers nothing pins (the designer's accessors hook them; no file holds their bodies): empty.
        private void btnClear_Click(object sender, EventArgs e)
        {
        }

        // The grid's first and last buttons: the result grid's first or last row becomes the active one.
        private void GoTop_Click(object sender, EventArgs e)
        {
            GridVirtualRows rows = SuperGrid1.PrimaryGrid.VirtualRows;
            if (rows.MaxRowIndex >= 0)
                rows[0].SetActive(true);
        }

        private void GoEnd_Click(object sender, EventArgs e)
        {
            GridVirtualRows rows = SuperGrid1.PrimaryGrid.VirtualRows;
            if (rows.MaxRowIndex >= 0)
                rows[rows.MaxRowIndex].SetActive(true);
        }

        // Handlers nothing pins (the designer's accessors hook them; no file holds their bodies): empty.
        private void ItemFilterToVisible_Click(object sender, EventArgs e)
        {
        }

        private void ItemFilterToAll_Click(object sender, EventArgs e)
        {
        }

        private void panelEx2_Resize(object sender, EventArgs e)
        {
        }

        // The ribbon's halt and run buttons (ResultAnalyzer.RibbonFields.Designer.cs): the window is made over a finished
        // result (008's optimizer runner, or a result file) and holds no optimiser, script or cancellation that
        // they could start or stop, and no container shows them, so nothing pins what they do: empty.
        private void halt_Click(object sender, EventArgs e)
        {
        }

        private void run_Click(object sender, EventArgs e)
        {
        }

        // Handlers nothing pins (the ribbon's accessors hook them; no file holds their bodies): empty.
        private void ButtonItem1_Click(object sender, EventArgs e)
        {
        }

        private void ButtonItem2_Click(object sender, EventArgs e)
        {
        }

        private void ButtonItem4_Click(object sender, EventArgs e)
        {
        }

        private void ButtonItem5_Click(object sender, EventArgs e)
        {
        }

        private void ButtonItem6_Click(object sender, EventArgs e)
        {
        }
    }
}

namespace beeOptimizer
{
    public partial class ResultAnalyzer
    {
        // The paint callback's constructor, as .15 (ChartPaintCallback, the same class under its plain name) writes it:
        // the owning window kept in its state, which the paint override of .PaintCallback reads (Ⴐ.Ⴀ).
        private sealed partial class ႰႠႥႠ
        {
            private readonly ႳႰ Ⴐ = new ႳႰ();

            public ႰႠႥႠ(ResultAnalyzer a)
            {
                Ⴐ.Ⴀ = a;
            }

            private sealed class ႳႰ
            {
                internal ResultAnalyzer Ⴀ;
            }
        }
    }
}
