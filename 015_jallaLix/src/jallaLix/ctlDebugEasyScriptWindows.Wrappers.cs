// Proxy wrappers the obfuscated files call on ctlDebugEasyScriptWindows: not in the source, written from
// their calls (trailing char/int arguments are obfuscation and are ignored, except where a key pair
// selects which grid setting is set, as the other wrappers of these files do).
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beeScripts;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;

namespace jallaLix
{
    public partial class ctlDebugEasyScriptWindows
    {
        /// <summary>Shows an error message box (title, text, modal, owner).</summary>
        internal static void ShowErrorDialog<T0, T1, T2>(T0 title, T2 text, bool modal, T1 owner, int key1, int key2) where T0 : class where T1 : IWin32Window where T2 : class
            => beeDialogs.ShowTaskError(title as string, text as string, modal, owner);

        internal static void SetDock<T0>(T0 control, DockStyle dock, int key1, int key2) where T0 : Control => control.Dock = dock;

        internal static void SetLocation<T0>(T0 control, Point location, int key1, char key2) where T0 : Control => control.Location = location;

        /// <summary>Sets one of the grid's switches, chosen by the key pair.</summary>
        internal static void ConfigureGridPanel(GridPanel panel, bool value, int key1, int key2)
        {
            switch ((key1 ^ key2) - 79)
            {
                case 0: panel.AllowRowResize = value; break;
                case 1: panel.MultiSelect = value; break;
                case 2: panel.ShowRowDirtyMarker = value; break;
                default: panel.ShowRowGridIndex = value; break;
            }
        }

        internal static void SetScriptText<T0, T1>(T1 script, T0 text, int key1, int key2) where T0 : class where T1 : UfnScript => script.O_LoadFrom = text as string;

        /// <summary>Hooks a handler to the closing of the manager's dock tabs.</summary>
        internal static void AddDockTabHandlers(DotNetBarManager manager, DockTabClosingEventHandler handler, int key1, char key2) => manager.DockTabClosing += handler;

        internal static bool FileExists<T0>(T0 path, char key1, int key2) where T0 : class => File.Exists(path as string);

        internal static string GetAppDataFolder() => AppDomain.CurrentDomain.BaseDirectory;

        internal static ElementStyle GetMouseOverStyle<T0>(T0 panel, int key1, int key2) where T0 : PanelControl => panel.StyleMouseOver;

        internal static object GetSetting<T0, T1>(T1 settings, T0 name, int key1, int key2) where T0 : class where T1 : SettingsBase => settings[name as string];

        internal static bool IsChecked<T0>(T0 check, int key1, int key2) where T0 : CheckBoxX => check.Checked;

        internal static void SetBarMaximized<T0>(T0 bar, bool value, char key1, int key2) where T0 : Bar => bar.CanMaximizeFloating = value;

        internal static void SetSelectedTabIndex<T0>(T0 tabs, int index, int key1, char key2) where T0 : SuperTabControl => tabs.SelectedTabIndex = index;

        internal static void ToggleDataUpdate<T0>(T0 panel, int key1, int key2) where T0 : GridPanel => panel.SuperGrid?.Refresh();
    }
}
