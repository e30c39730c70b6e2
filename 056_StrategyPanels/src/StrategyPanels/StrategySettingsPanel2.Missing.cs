// Members of StrategySettingsPanel2 its set-up and designer call and
// no file holds. SetStyleClass and AddCheckedChangedHandler are designer steps, each the plain line of the same step in the
// panel's designer (BackgroundStyle.Class of the time input; a check box's CheckedChanged, as the designers of 008, 039
// attach it). SendWarningMessage is the session mode combo's change handler: it posts the panel's own message WM_USER + 4,
// which its WndProc answers with RefreshControlStates (the custom hours inputs follow the combo's mode) and no other
// line posts; posted as the panel's other messages are (UIExtensions.PostMessage on windowHandle, StrategySettingsPanel2.SettingsSaving).
// Resources.Strings2 holds the session combo's first three texts (values 0 to 2) the panel's set-up names; its resource
// table is not in the source, so they give no text. The trailing keys are obfuscation and are ignored.
using System;
using beeUI;

namespace StrategyPanels
{
    partial class StrategySettingsPanel2
    {
        internal static void SetStyleClass<T0, T1>(T1 style, T0 styleClass, int key1, int key2) where T0 : class where T1 : DevComponents.DotNetBar.ElementStyle
        {
            style.Class = styleClass as string;
        }

        internal static void AddCheckedChangedHandler<T0, T1>(T1 checkBox, T0 handler, int key1, int key2) where T0 : Delegate where T1 : DevComponents.DotNetBar.Controls.CheckBoxX
        {
            checkBox.CheckedChanged += handler as EventHandler;
        }

        private void SendWarningMessage(object sender, EventArgs e)
        {
            UIExtensions.PostMessage(this.windowHandle, WM_USER + 4, IntPtr.Zero, IntPtr.Zero);
        }

        private static class Resources
        {
            internal static class Strings2
            {
                internal static string frmStrategySettingsCurrency => string.Empty;

                internal static string frmStrategySettingsCurrency2 => string.Empty;

                internal static string frmStrategySettingsCurrency3 => string.Empty;
            }
        }
    }
}
