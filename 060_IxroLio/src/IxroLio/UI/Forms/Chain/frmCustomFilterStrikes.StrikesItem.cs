using DevComponents.DotNetBar.Metro;

namespace IxroLio.UI.Forms.Chain {
	// Not in the source: the column ids of the strikes grid, from the form's own uses (Lower, LowerPercent, Upper, UpperPercent, Increment).
	public partial class frmCustomFilterStrikes : MetroForm {
		internal enum StrikesItem {
			Lower,
			LowerPercent,
			Upper,
			UpperPercent,
			Increment
		}

		// Key type the string decoders are called with.
		internal sealed class StrikeFilterItem {
		}
	}
}
