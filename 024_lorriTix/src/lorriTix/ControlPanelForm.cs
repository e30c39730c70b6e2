// ControlPanelForm: named by ctlCointegrationResult and held by no file. Written from its calls: the permission check the
// result grid asks before showing its quality columns, and the result grid's progress/click holder. (The scanner's notice
// dialog is the tree's App.Grids.NoticeForm; its callers open that form.)
using System;
using calneVo;

namespace lorriTix
{
	internal sealed partial class ControlPanelForm
	{
		internal static bool CheckPermission(UserPermissions permission, char key1, int key2)
		{
			return UserInfo.HasPermission(permission);
		}

		// The result grid's holder: the progress bar its InitializeComponent creates and the handler raised when its filters are done.
		internal sealed class FormControls
		{
			internal DevComponents.DotNetBar.Controls.ProgressBarX ProgressBar;

			internal EventHandler<EventArgs> ClickHandler;
		}
	}
}
