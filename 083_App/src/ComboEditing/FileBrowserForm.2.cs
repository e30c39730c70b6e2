/*
 * Runs FuturesSymbolForm.EnsureResourceResolver once, before this form's first instance or static
 * use.
 */
namespace ComboEditing
{
    internal sealed partial class FileBrowserForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        static FileBrowserForm()
        {
            FuturesSymbolForm.EnsureResourceResolver();
        }
    }
}
