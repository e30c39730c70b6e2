using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using beeUI;

namespace App.OptionStrategyEditors
{
	internal sealed partial class UnderlyingDetailsPanel : UserControl
	{
		[SecuritySafeCritical]
		internal static bool SendWindowMessage(HandleRef handle, uint message, IntPtr wParam, IntPtr lParam, char seed1, short seed2)
		{
			// PostMessage queues the message and returns without waiting for it to be handled; the
			// result only reports whether it was posted.
			return UIExtensions.PostMessage(handle, message, wParam, lParam);
		}

		[SecuritySafeCritical]
		internal static Exception GetLastException(short seed1, char seed2)
		{
			return calneVo.LoadSave.GetLastException();
		}
    
        internal static bool IsExpanded(DevComponents.DotNetBar.SuperGrid.GridRow row)
        {
            return row.Expanded;
        }
}
}
