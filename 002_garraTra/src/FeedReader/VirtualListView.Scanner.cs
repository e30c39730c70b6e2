// Proxy wrapper the scanner calls on VirtualListView (not in the source, written from its call; the trailing
// arguments are obfuscation and are ignored).
namespace FeedReader
{
	internal sealed partial class VirtualListView
	{
		internal static void EditAlert(jallaLix.frmAlertProperties form, PrinoTec.EasyScript.Alert alert, bool showParameters)
		{
			form.Edit(alert, showParameters);
		}
	}
}
