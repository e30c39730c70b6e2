/*
 * Supplies a RichTextBox whose native window class can change at creation, depending on whether a
 * library loaded through kernel32 passes a pointer check.
 */
namespace RichTextEditing
{
  using System;
  using System.Windows.Forms;

  internal sealed class LibraryRichTextBox : RichTextBox
  {
    internal static char[] CharTable;

    protected override CreateParams CreateParams
    {
      get
      {
        var obj = base.CreateParams;

        // Each read of CreateParams loads the library again; when the check passes, the window is
        // created under a different native class name.
        if (ExpertSerializer.ComparePointers(LoadLibrary(ExpertDialog.ResolveString(1776585974, 8, 12)), IntPtr.Zero, 'ɦ', 546))
        {
          obj.ClassName = beeExpertGenerator.GeneratorData.ResolveText(737001949, typeof(beeExpertGenerator.GeneratorData.SymbolNameSelector), typeof(RichTextEditor.ClipboardSnapshot), 7);
        }

        return obj;
      }
    }

    [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, EntryPoint = "LoadLibrary")]
    private static extern nint LoadLibrary(string p0);
  }
}
