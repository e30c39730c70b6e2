using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;

namespace beeOptimizer
{
    // Not in the source: the backing fields of the window's control accessors (ResultAnalyzer.cs,
    // ResultAnalyzer.RibbonFields.Designer.cs, .ControlFields/.Accessors/.Construction.Designer.cs); each field's type is the one its accessor declares.
    public partial class ResultAnalyzer
    {
        private global::Nevron.UI.WinForm.Controls.NButton Ⴀ;
        private ButtonItem ႠႥ;
        private ButtonItem ႠႷ;
        private ComboBoxItem ႠႼ;
        private Button Ⴃ;
        private ItemContainer ႣႣ;
        private ApplicationButton ႣႤ;
        private ButtonItem ႣႥ;
        private ItemContainer ႣႭ;
        private ItemContainer ႣႰ;
        private ButtonItem ႣႳ;
        private QatCustomizeItem ႣႼ;
        private Label Ⴅ;
        private global::System.Windows.Forms.DataVisualization.Charting.Chart Ⴈ;
        private Button Ⴍ;
        private DevComponents.Editors.ComboItem ႭႣ;
        private DevComponents.Editors.ComboItem ႭႤ;
        private DevComponents.Editors.ComboItem ႭႨ;
        private DevComponents.Editors.ComboItem ႭႼ;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl Ⴐ;
        private global::System.Windows.Forms.ContextMenuStrip ႰႣ;
        private PanelEx ႰႤ;
        private ItemContainer ႰႤႼ;
        private Button ႰႥ;
        private RibbonControl ႰႨ;
        private global::System.Windows.Forms.ToolStripMenuItem ႰႭ;
        private ItemContainer ႰႰႠ;
        private ItemContainer ႰႰႨ;
        private ItemContainer ႰႰႼ;
        private global::System.Windows.Forms.ToolStripMenuItem ႰႳ;
        private Button ႰႷ;
        private RibbonBar ႰႼ;
        private Button Ⴓ;
        private ButtonItem ႳႣ;
        private ButtonItem ႳႭ;
        private ItemContainer ႳႰ;
        private ButtonItem ႼႣ;
    }
}
