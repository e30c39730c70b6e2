// Call wrappers used by the start (Program.cs, AppStartup.cs); the trailing key arguments are obfuscation.
using System.Security;
using System.Speech.Synthesis;
using System.Windows.Forms;

namespace brameDor
{
    internal partial class frmAbout
    {
        [SecuritySafeCritical]
        internal static void SetExceptionMode(UnhandledExceptionMode mode, int key, int salt)
        {
            Application.SetUnhandledExceptionMode(mode);
        }

        [SecuritySafeCritical]
        internal static VoiceAge GetVoiceAge(VoiceInfo voice, int key, int salt)
        {
            return voice.Age;
        }

        [SecuritySafeCritical]
        internal static string GetBaseDirectory<T>(T domain, int key, char salt) where T : class
        {
            return (domain as System.AppDomain).BaseDirectory;
        }

        [SecuritySafeCritical]
        internal static System.Guid CreateGuid(char key, int salt)
        {
            return System.Guid.NewGuid();
        }

        [SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SubItemsCollection GetRibbonItems<T>(T ribbon, int key, int salt) where T : DevComponents.DotNetBar.RibbonControl
        {
            return ribbon.Items;
        }

        [SecuritySafeCritical]
        internal static void SetShowToolTips<T>(T manager, bool value, int key, int salt) where T : DevComponents.DotNetBar.DotNetBarManager
        {
            manager.ShowToolTips = value;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetOldFilesDaysToKeep(int key, int salt)
        {
            return global::beeSettings.OldFiles.DaysToKeep;
        }

        [System.Security.SecuritySafeCritical]
        internal static void ShowMessage<T0>(T0 message, int key, int salt) where T0 : class
        {
            System.Windows.Forms.MessageBox.Show(message as string);
        }
    }
}
