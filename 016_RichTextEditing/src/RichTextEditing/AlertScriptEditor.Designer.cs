// Missing designer code of AlertScriptEditor, written from its fields and handlers: a tab strip with the alert editor
// (panelEditor), the plain advisor text (ScriptTextBox), the rich advisor text (ResourceStore, zoomed by Slider) and the
// chart settings (Owner). The tab texts came from resources that are not in the source.
using System.Windows.Forms;
using AlertEditor;
using DevComponents.DotNetBar;

namespace RichTextEditing
{
    internal sealed partial class AlertScriptEditor
    {
        private void InitializeComponent()
        {
            controls.Components = new System.ComponentModel.Container();
            tabControl = new SuperTabControl();
            panelEditor = new PanelEx();
            controls.ScriptTextBox = new FastColoredTextBoxNS.FastColoredTextBox();
            controls.ResourceStore = new EditorControl();
            controls.Slider = new TrackBar();
            controls.Owner = new ChartSettingsControl();
            SuspendLayout();
            controls.TabChart = tabControl.CreateTab(string.Empty);
            tabPanel1 = (SuperTabControlPanel)controls.TabChart.AttachedControl;
            controls.TabIndicators = tabControl.CreateTab(string.Empty);
            tabPanel2 = (SuperTabControlPanel)controls.TabIndicators.AttachedControl;
            controls.TabGeneral = tabControl.CreateTab(string.Empty);
            controls.PanelGeneral = (SuperTabControlPanel)controls.TabGeneral.AttachedControl;
            controls.TabTemplate = tabControl.CreateTab(string.Empty);
            controls.PanelIndicators = (SuperTabControlPanel)controls.TabTemplate.AttachedControl;
            panelEditor.Dock = DockStyle.Fill;
            tabPanel1.Controls.Add(panelEditor);
            controls.ScriptTextBox.Dock = DockStyle.Fill;
            controls.ScriptTextBox.AllowDrop = true;
            controls.ScriptTextBox.KeyUp += OnScriptKeyUp;
            controls.ScriptTextBox.DragEnter += OnScriptDragEnter;
            controls.ScriptTextBox.DragDrop += OnScriptDragDrop;
            controls.ScriptTextBox.TextChanged += OnScriptTextChanged;
            tabPanel2.Controls.Add(controls.ScriptTextBox);
            controls.ResourceStore.Dock = DockStyle.Fill;
            controls.Slider.Dock = DockStyle.Bottom;
            controls.Slider.Maximum = 20;
            controls.Slider.ValueChanged += OnZoomChanged;
            controls.PanelGeneral.Controls.Add(controls.ResourceStore);
            controls.PanelGeneral.Controls.Add(controls.Slider);
            controls.Owner.Dock = DockStyle.Fill;
            controls.PanelIndicators.Controls.Add(controls.Owner);
            tabControl.Dock = DockStyle.Fill;
            tabControl.SelectedTabChanged += OnTabChanged;
            Controls.Add(tabControl);
            ResumeLayout(false);
        }
    }
}
