// The members of the Exporter form that its pieces use and no file holds, written from their callers: the
// pieces name one control or field under several names (the InitializeComponent names, the accessors of
// Exporter.ControlAccessors.Designer.cs, the fields of Exporter.Designer.cs and the obfuscated names); each name here leads to
// the one store.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Nevron.UI.WinForm.Controls;
using beeUI;

namespace beeImportExport
{
    public delegate void ExportCompletedEventHandler(object sender, EventArgs e);

    public partial class Exporter
    {
        // The control holder the constructor creates (ႳႥ): the buttons, panel, label, text box and image list
        // that the Get/Set accessors keep, the conditions folder and the script handed in to export.
        internal sealed class ႭႳ : ExportContext
        {
        }

        internal class ExportContext
        {
            internal ButtonX Ⴃ, Ⴓ, Ⴐ, Ⴅ;
            internal ImageList Ⴀ;
            internal PanelEx Ⴗ;
            internal TextBoxX Ⴈ;
            internal Label Ⴄ;
            internal string _AlertsPath;
            internal bool Ⴜ;
            internal beeScripts.ScriptBase _ExportThis;
            internal beeScripts.ScriptBase ExportThis { get { return _ExportThis; } }
            internal string AlertsPath { get { return _AlertsPath; } }
        }

        // The fields of Exporter.Designer.cs under their obfuscated names.
        private NTreeList TreeList { get { return treeList; } set { treeList = value; } }
        private ButtonX Ⴈ { get { return buttonX1; } set { buttonX1 = value; } }
        private ButtonX Ⴗ { get { return buttonX2; } set { buttonX2 = value; } }
        private ButtonX Ⴍ { get { return buttonX3; } set { buttonX3 = value; } }
        private ButtonX ႥႥ { get { return buttonX4; } set { buttonX4 = value; } }
        private CheckBoxX Ⴐ { get { return checkBoxX1; } set { checkBoxX1 = value; } }
        private SaveFileDialog SaveFileDialog { get { return saveFileDialog; } set { saveFileDialog = value; } }
        private beeTableLayoutPanel TableLayoutPanel { get { return tableLayoutPanel; } set { tableLayoutPanel = value; } }
        private TextBoxX ႥႳ { get { return textBoxX1; } set { textBoxX1 = value; } }
        private LabelX ႥႰ { get { return labelX1; } set { labelX1 = value; } }
        private string ExportValue1 { get { return exportValue1; } set { exportValue1 = value; } }
        private string ExportValue2 { get { return exportValue2; } set { exportValue2 = value; } }
        private string ExportValue3 { get { return exportValue3; } set { exportValue3 = value; } }
        private string ExportValue4 { get { return exportValue4; } set { exportValue4 = value; } }
        private string ExportValue5 { get { return exportValue5; } set { exportValue5 = value; } }
        private string ExportValue6 { get { return exportValue6; } set { exportValue6 = value; } }
        private string ExportValue7 { get { return exportValue7; } set { exportValue7 = value; } }
        private bool ExportFlag { get { return exportFlag; } set { exportFlag = value; } }
        private List<string> ExportItems { get { return exportItems; } set { exportItems = value; } }
        private beeUserFunctionManager.UserFunctionManager UserFunctionManager { get { return userFunctionManager; } set { userFunctionManager = value; } }
        private int ExportCount { get { return exportCount; } set { exportCount = value; } }
        private ref ExportCompletedEventHandler ႠႠ { get { return ref exportCompletedHandler; } }
        private ExportContext ႳႥ { get { return exportContext; } set { exportContext = value; } }

        // The controls under the names InitializeComponent and the other pieces give them.
        private NTreeList NTreeList1 { get { return GetTreeList(); } set { SetTreeList(value); } }
        private NTreeList TreeListResources { get { return GetTreeList(); } }
        private NTreeList tlGrid { get { return GetTreeList(); } }
        private ButtonX ButtonX1 { get { return GetButton1(); } set { SetButton1(value); } }
        private ButtonX ButtonX2 { get { return GetButton2(); } set { SetButton2(value); } }
        private ButtonX ButtonX3 { get { return GetButton3(); } set { SetButton3(value); } }
        private ButtonX ButtonX4 { get { return GetButton4(); } set { SetButton4(value); } }
        private ButtonX ButtonX5 { get { return GetButton5(); } set { SetButton5(value); } }
        private ButtonX ButtonX6 { get { return GetButton6(); } set { SetButton6(value); } }
        private ButtonX ButtonX7 { get { return GetButton7(); } set { SetButton7(value); } }
        private ButtonX ButtonX8 { get { return GetButton8(); } set { SetButton8(value); } }
        private ImageList ImageList1 { get { return GetImageList(); } set { SetImageList(value); } }
        private ImageList TreeListImageList { get { return GetImageList(); } }
        private CheckBoxX CheckBoxX1 { get { return GetCheckBox(); } set { SetCheckBox(value); } }
        private CheckBoxX CheckExploreExporter { get { return GetCheckBox(); } }
        private SaveFileDialog SaveFileDialog1 { get { return GetSaveFileDialog(); } set { SetSaveFileDialog(value); } }
        private PanelEx PanelEx1 { get { return GetPanel(); } set { SetPanel(value); } }
        private beeTableLayoutPanel TableLayoutPanel1 { get { return GetTableLayoutPanel(); } set { SetTableLayoutPanel(value); } }
        private TextBoxX TextBoxX1 { get { return GetTextBox1(); } set { SetTextBox1(value); } }
        private TextBoxX SearchForm { get { return GetTextBox1(); } }
        private Label Label1 { get { return GetLabel(); } set { SetLabel(value); } }
        private TextBoxX TextBoxX2 { get { return GetTextBox2(); } set { SetTextBox2(value); } }
        private LabelX LabelX1 { get { return GetLabelX(); } set { SetLabelX(value); } }
        private LabelX ControlForm { get { return GetLabelX(); } }
        private LabelX FolderWatcher { get { return GetLabelX(); } }
        private LabelX LoadingIndicator { get { return GetLabelX(); } }

        private NTreeList ႠႤႠ() { return GetTreeList(); }
        private SaveFileDialog ႠႠႥ() { return GetSaveFileDialog(); }
        private ButtonX ႠႤႳ() { return GetButton2(); }
        private ButtonX ႠႤႰ() { return GetButton3(); }
        private ButtonX ႠႤႼ() { return GetButton6(); }
        private ButtonX ႠႠႠ() { return GetButton7(); }
        private void ႠႤႤ() { InitializeComponent(); }
        private void ႠႨႥ(int value) { ProgressEx(value); }
        private void ႠႨႳ(bool askPassword) { SaveToFile(askPassword); }
        private void SetEnabled(bool enabled) { SetControlsEnabled(enabled); }
        private void EnableCommands(bool enabled) { SetControlsEnabled(enabled); }
        private void EnableControls(bool enabled) { SetControlsEnabled(enabled); }

        // The handlers the accessors hook to the controls.
        private void ႠႨႣ(object sender, EventArgs e) { EmptyEventHandler(sender, e); }
        private void ႠႨႷ(object sender, EventArgs e) { btnSelectAll_Click(sender, e); }
        private void ႠႨႰ(object sender, EventArgs e) { btnOk_Click(sender, e); }
        private void ႠႰႤ(object sender, EventArgs e) { BrowseFile_Click(sender, e); }
        private void ႠႰႠ(object sender, EventArgs e) { BrowseFileInFolder_Click(sender, e); }
        private void ႠႰႭ(object sender, EventArgs e) { Close(); }
        private void ႠႰႣ(object sender, NLightUIItemNotifyData e) { tlGrid_Notify(sender, e); }
    }
}
