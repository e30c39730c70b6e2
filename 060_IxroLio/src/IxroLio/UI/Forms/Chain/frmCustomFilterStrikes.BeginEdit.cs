using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace IxroLio.UI.Forms.Chain {
	public partial class frmCustomFilterStrikes : MetroForm {
		// Not in the source (the constructor hooks it next to grdRanges_EndEdit): no cell edit starts while the form
		// closes after Cancel, as grdRanges_EndEdit ignores one that ends then.
		private void grdRanges_BeginEdit(object sender, GridEditEventArgs e) {
			if (_closing) {
				e.Cancel = true;
			}
		}
	}
}
