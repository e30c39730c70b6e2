using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using DataFeed;

namespace galdaLio.Options.FX
{
    // Proxy wrappers the callers name in this class: each does what its name and arguments say; the trailing
    // int/char arguments are obfuscation and ignored.
    public partial class FXOptionTouchPutWindow
    {
        internal static object GetVolatilityTermStructure<T0>(T0 identifier, bool create, char key1, char key2) => elbeRen.FXVolatilityTermStructure.GetInstance(identifier as string, create);
        internal static int ShowDialog<T0, T1, T2, T3, T4, T5>(T0 caption, T1 text, string[] buttons, T3 owner, T4 footer, T5 detail, bool showCancel, T2 extra, int key1, int key2) where T3 : System.Windows.Forms.IWin32Window => beeUI.beeDialogs.ShowTaskDialog((string)(object)caption, (string)(object)text, buttons, owner, (string)(object)footer, (string)(object)detail, showCancel, (string)(object)extra);
        internal static bool CheckPermission(calneVo.UserPermissions permission, int key1, int key2) => calneVo.UserInfo.HasPermission(permission);
    }
}
