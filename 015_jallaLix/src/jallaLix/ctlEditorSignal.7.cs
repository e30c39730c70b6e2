/*
 * Declares this editor control's instance state: a script editor reference and a boolean flag.
 */
using System.Windows.Forms;

namespace jallaLix
{
    public partial class ctlEditorSignal : UserControl, IEditor
    {

        #region "Instance"
        private beeScriptEditor.torleDexScriptEditor primaryEditor;
        private bool isModified;
        #endregion
    }
}
