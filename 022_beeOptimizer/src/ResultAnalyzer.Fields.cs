using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;

namespace beeOptimizer
{
    // Not in the source: the backing fields of the window's control accessors (ResultAnalyzer.cs,
    // ResultAnalyzer.RibbonFields.Designer.cs, .ControlFields/.Accessors/.Construction.Designer.cs); each field's type is the one its accessor declares.
    public partial class ResultAnalyzer
    {
        private global::Nevron.UI.WinForm.Controls.NButton _btnClear;
        private ButtonItem _OptimizeSelected;
        private ButtonItem _ExportSelected;
        private ComboBoxItem _ComboControls;
        private Button _btnRefreshView;
        private ItemContainer _ItemContainer3;
        private ApplicationButton _ABtn0002;
        private ButtonItem _run;
        private ItemContainer _ItemContainer4;
        private ItemContainer _AbtnOpenFeed;
        private ButtonItem _halt;
        private QatCustomizeItem _QatCustomizeItem0002;
        private Label _lblLog;
        private global::System.Windows.Forms.DataVisualization.Charting.Chart _chartOOS;
        private Button _btnLoad;
        private DevComponents.Editors.ComboItem _OptimizerSynchronizationToolStripMenuItem;
        private DevComponents.Editors.ComboItem _HelpMeToolStripMenuItem;
        private DevComponents.Editors.ComboItem _DataFeedSynchronizationToolStripMenuItem;
        private DevComponents.Editors.ComboItem _ComboItem1;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl _GridControl;
        private global::System.Windows.Forms.ContextMenuStrip _cmsVisible;
        private PanelEx _panelEx1;
        private ItemContainer _ItemContainer2;
        private Button _GoTop;
        private RibbonControl ႰႨ;
        private global::System.Windows.Forms.ToolStripMenuItem _itemFilterToVisible;
        private ItemContainer ႰႰႠ;
        private ItemContainer ႰႰႨ;
        private ItemContainer ႰႰႼ;
        private global::System.Windows.Forms.ToolStripMenuItem _itemFilterToAll;
        private Button _GoEnd;
        private RibbonBar _postProcessBar;
        private Button _btnSaveData;
        private ButtonItem _ButtonItem4;
        private ButtonItem _ButtonItem5;
        private ItemContainer _ItemContainer5;
        private ButtonItem _MainMenu;
    }
}
