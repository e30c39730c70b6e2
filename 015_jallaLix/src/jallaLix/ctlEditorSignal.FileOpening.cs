/*
 * Opens a signal editor from a file and supplies the folder, filter and title for an open-file
 * dialog. NewFromFile returns null, not an editor, when the file check or script loading fails.
 */
using calneVo;
using beeScriptEditor;
using beeUI;
using System.Windows.Forms;

#nullable disable
namespace jallaLix
{
  public partial class ctlEditorSignal : System.Windows.Forms.UserControl, IEditor
  {
    public static ctlEditorSignal NewFromFile(string fileName)
    {
      if (!ctlDebugEasyScriptWindows.FileExists<string>(fileName, 'ć', 265))
        return null;
      ctlEditorSignal editor = new ctlEditorSignal();
      // A failed load drops the new editor, so callers never receive a partly loaded one.
      if (!LoadScript(editor, fileName))
        return null;
      // Cleared after loading so content read from the file does not count as an unsaved change.
      editor.isModified = false;
      return editor;
    }

    public static void GetOpenFileParams(out string folder, out string filter, out string title)
    {
      folder = brameDorFolders.strategyFolder;
      filter = jallaLix.Resources.Editors.ctlEditorExpert.DecodeString(30, 8, 1311665281);
      title = jallaLix.Resources.Editors.ctlEditorIndicator.ResolveCachedString(7, 2, 1659748607);
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (indicatorOutput.components != null))
      {
        indicatorOutput.components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
