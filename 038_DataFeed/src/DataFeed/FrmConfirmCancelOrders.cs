using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using calneVo;

namespace DataFeed
{
	/// <summary>
	/// Confirmation dialog for cancelling several orders at once (FrmCancelOrderConfirmation is the
	/// one-order form), with the task-dialog wrappers its callers name here. Written from its callers;
	/// the trailing char/int arguments of the wrappers are obfuscation and are ignored.
	/// </summary>
	public class FrmConfirmCancelOrders : DevComponents.DotNetBar.Metro.MetroForm
	{
		internal DevComponents.DotNetBar.Controls.CheckBoxX confirmCheckBox;

		/// <summary>The identity and running flag a chart source keeps for its order requests.</summary>
		internal struct OrderTicket
		{
			public Guid Identifier;
			public ThreadSafeBool Active;
			public MarketDepth Depth;
		}

		public FrmConfirmCancelOrders(List<SingleRealMarketOrder> orders)
		{
			var list = new ListBox { Dock = DockStyle.Fill };
			foreach (var order in orders)
				list.Items.Add(order?.Request?.ToString() ?? string.Empty);
			confirmCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX { Dock = DockStyle.Bottom };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
			var ok = new Button { DialogResult = DialogResult.OK, Text = "OK" };
			var cancel = new Button { DialogResult = DialogResult.Cancel, Text = "Cancel" };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			Controls.Add(list);
			Controls.Add(confirmCheckBox);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 260);
		}

		public static bool DontShowAgain => beeUI.beeDialogs.DontShowAgain;

		public static int Show(string title, string message, string[] buttons, IWin32Window owner, string footerText, string iconPath, bool dontShowAgain, string footerSymbol)
		{
			return beeUI.beeDialogs.ShowTaskDialog(title, message, buttons, owner, footerText, iconPath, dontShowAgain, footerSymbol);
		}

		internal static int ShowConfirmTaskDialog<T0, T1, T2, T3, T4, T5>(T0 title, T1 message, T2[] buttons, T3 owner, T4 footerText, T5 iconPath, bool dontShowAgain, object footerSymbol, int key1, int key2)
		{
			return beeUI.beeDialogs.ShowTaskDialog(title as string, message as string, buttons as string[], owner as IWin32Window,
				footerText as string ?? string.Empty, iconPath as string ?? string.Empty, dontShowAgain, footerSymbol as string ?? string.Empty);
		}

		internal static bool FileExists<T0>(T0 path, int key1, char key2) where T0 : class => File.Exists(path as string);

		internal static Color DarkenColor(Color color, double amount, int key1, int key2) => ControlPaint.Dark(color);

		internal static byte GetRedComponent(ref Color color, int key1, char key2) => color.R;
	}
}
