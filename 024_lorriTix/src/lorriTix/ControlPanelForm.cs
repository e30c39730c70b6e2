// ControlPanelForm: the scanner's notice dialog and its control holder, named by ctlCointegrationResult, ctlCointegrationMonitor
// and ctlSpreadViewControl and held by no file (M14). Written from its calls: a form showing one status text, the permission
// check the result grid asks before showing its quality columns, and the result grid's progress/click holder.
using System;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar.Metro;

namespace lorriTix
{
	internal sealed partial class ControlPanelForm : MetroForm
	{
		internal Label statusLabel;

		public ControlPanelForm()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.statusLabel = new Label();
			this.SuspendLayout();
			this.statusLabel.Dock = DockStyle.Fill;
			this.statusLabel.Name = "statusLabel";
			this.Controls.Add(this.statusLabel);
			this.Name = "ControlPanelForm";
			this.ResumeLayout(false);
		}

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
