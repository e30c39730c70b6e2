// Proxy members of dalmeRel.Resources.* and Support.* that ctlWatchlist and the watchlist grid call and no file holds,
// written from their calls (the trailing char/int arguments are obfuscation and are ignored).
using System.Windows.Forms;

namespace dalmeRel.Resources
{
	internal static partial class frmWatchlistLoadFromPortfolio
	{
		// A file dialog on the folder with the filter; the chosen file name, or "" when none is chosen. The callers that save
		// (DataManagerUI2.ListFiles/.Templates/.ColumnLayout, left out) use the same name: which dialog their keys pick is not known.
		internal static T0 ShowOpenOrSaveDialog<T0, T1, T2>(T0 filter, T1 folder, T2 title, int keyA, char keyB) where T0 : class
		{
			using (var dlg = new OpenFileDialog { Filter = filter as string, InitialDirectory = folder as string, Title = title as string })
				return (T0)(object)(dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "");
		}
	}

	internal static partial class frmWatchlistMoneyManagement
	{
		internal static bool AreEqualObjects<T0, T1>(T0 first, T1 second, char keyA, int keyB)
		{
			return object.Equals(first, second);
		}
	}
}

namespace Support
{
	internal sealed partial class ProgressForm
	{
		// Decoder key only (ctlWatchlist.LoadWatchlistFromFile).
		internal sealed class StatusUpdate
		{
		}

		internal static void ShowErrorDialog<T0, T1, T2>(T0 title, T1 message, bool modal, T2 owner, char keyA, char keyB) where T2 : IWin32Window
		{
			beeUI.beeDialogs.ShowTaskError(title as string, message as string, modal, owner);
		}
	}
}

namespace dalmeRel
{
	public partial class frmDataManagerIndicatorParameters2
	{
		internal static string GetItemText<T0>(T0 item, int keyA, char keyB) where T0 : DevComponents.DotNetBar.BaseItem
		{
			return item.Text;
		}
	}
}
