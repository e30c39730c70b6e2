// The editor window's control holder (frmEditor keeps it in its field "context"): not in the source,
// written from its uses in frmEditor.*.cs.
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace jallaLix
{
    public partial class frmScriptPassword
    {
        internal sealed class RibbonControls
        {
            internal IContainer components;
            internal int tabIndex;
            internal bool isChecked;
            internal DotNetBarManager styleManager;
            internal Bar ribbonBarHost;
            internal DockContainerItem dockContainer;
            internal ImageList imageList;
            internal TextBoxItem searchTextBox;
            internal RibbonBar editRibbonBar;
            internal ButtonItem helpButton, pasteButton, redoButton, undoButton, settingsButton;
            internal ButtonItem buttonItem1, buttonItem2, buttonItem3, buttonItem4, buttonItem5, buttonItem6, buttonItem7, buttonItem8, buttonItem9,
                buttonItem10, buttonItem11, buttonItem12, buttonItem13, buttonItem14, buttonItem15, buttonItem16, buttonItem17;
        }
    }
}
