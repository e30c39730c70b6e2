/*
 * Holds the dialog's alert result and the folder the sound browser opens in.
 */
using beeUI;
using DevComponents.DotNetBar.Controls;
using veltaNix.Properties;

namespace veltaNix
{
    partial class FrmAlertEditor
    {
        private AlertBase m_result;
        private string m_soundFolder = string.Empty;
    }
}
