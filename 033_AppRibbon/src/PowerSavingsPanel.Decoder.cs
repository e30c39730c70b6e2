using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using beeUI;
using static brameDor.Resources.UserControls.DataManager;
using brameDor.Resources.Forms;
using static brameDor.Resources.Forms.frmMain_it;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class PowerSavingsPanel : UserControl
    {
        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, int salt, int length, int extra)
        {
            return string.Empty;
        }
    }
}
