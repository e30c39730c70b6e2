using galdaLio;
using brameDor.Forms.Subviews;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.Windows.Forms;

namespace App.Ribbon
{
    /// <summary>
    /// Control with other user interface stuff
    /// </summary>
    internal sealed partial class WelcomeControl : UserControl
    {
        /// <summary>
        /// Each button handler does nothing when Controller is null, so clicks before a controller
        /// is assigned are ignored.
        /// </summary>
        private void OnFirstButtonClick(object sender, EventArgs e) => Controller?.LoadChartsFromRibbon(null, null);

        private void OnSecondButtonClick(object sender, EventArgs e) => Controller?.RefreshWatchlistView(null, null);

        private void OnThirdButtonClick(object sender, EventArgs e) => Controller?.LoadStrategyFolderAsync();

        /// <summary>
        /// The portfolio folder name comes from the resource lookup at click time, not from a
        /// stored field.
        /// </summary>
        private void OnFourthButtonClick(object sender, EventArgs e) => Controller?.LoadPortfolioFolder(brameDor.Resources.Forms.Ribbon.RibbonWatchlist.GetString(1162288546, 3, null));

        private void OnFifthButtonClick(object sender, EventArgs e) => Controller?.RunWelcomeAction();

        /// <summary>
        /// Sets the value indicating whether a control is checked.
        /// </summary>
        internal static void SetCheckedState<T0>(T0 checkBox, bool isChecked, char keyA, char keyB) where T0 : CheckBoxX
        {
            ((CheckBoxX)checkBox).Checked = isChecked;
        }

        /// <summary>
        /// Gets the value indicating whether a control is checked.
        /// </summary>
        internal static bool GetCheckedState<T0>(T0 checkBox, char keyA, short keyB) where T0 : CheckBoxX
        {
            // The key arguments are not read; the result depends only on the checkbox.
            return ((CheckBoxX)checkBox).Checked;
        }

        /// <summary>
        /// Returns the directory name or the file name without extension of a path.
        /// </summary>
        internal static string ResolvePathPart<T0>(T0 path, short keyA, char keyB) where T0 : class
        {
            // The selector is keyA XOR keyB minus 120, so only an XOR of 120 or 121 picks a path
            // part; any other pair returns null rather than throwing. For example, keyA 100 and
            // keyB 28 give 120 and the directory name.
            switch ((keyA ^ keyB) - 120)
            {
                case 0:
                    // The cast through object lets any reference type in; a non-string argument
                    // throws InvalidCastException here instead of at the call site.
                    return System.IO.Path.GetDirectoryName((string)(object)path);
                case 1:
                    return System.IO.Path.GetFileNameWithoutExtension((string)(object)path);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Sets the image of a button.
        /// </summary>
        internal static void SetButtonImage<T0, T1>(T0 button, T1 image, int keyA, int keyB) where T0 : ButtonX where T1 : System.Drawing.Image
        {
            ((ButtonX)button).Image = (System.Drawing.Image)image;
        }

        /// <summary>
        /// Gets the control box of a super tabs.
        /// </summary>
        internal static SuperTabControlBox GetTabControlBox<T0>(T0 tabControl, int keyA, short keyB) where T0 : SuperTabControl
        {
            // Returns the live control box object, so changes made through it affect the tab
            // control directly.
            return ((SuperTabControl)tabControl).ControlBox;
        }

        /// <summary>
        /// Type-safe wrapper for the KeyPress event
        /// </summary>
        internal static void AttachKeyPressHandler<T0, T1>(T0 control, T1 handler, short keyA, short keyB) where T0 : System.Windows.Forms.Control where T1 : System.Windows.Forms.KeyPressEventHandler
        {
            ((System.Windows.Forms.Control)control).KeyPress += (System.Windows.Forms.KeyPressEventHandler)handler;
        }

        /// <summary>
        /// Sets the tab item.
        /// </summary>
        internal static void AssignTabItem<T0, T1>(T0 panel, T1 tabItem, int keyA, char keyB) where T0 : SuperTabControlPanel where T1 : SuperTabItem
        {
            ((SuperTabControlPanel)panel).TabItem = (SuperTabItem)tabItem;
        }

        /// <summary>
        /// Sets the control attached to a tab item.
        /// </summary>
        internal static void AssignAttachedControl<T0, T1>(T1 tabItem, T0 control, int keyA, short keyB) where T0 : System.Windows.Forms.Control where T1 : SuperTabItem
        {
            ((SuperTabItem)tabItem).AttachedControl = (System.Windows.Forms.Control)control;
        }

        /// <summary>
        /// Returns an image on disk.
        /// </summary>
        internal static System.Drawing.Image LoadImageFromFile<T0>(T0 fileName, bool useEmbeddedColorManagement, short keyA, short keyB) where T0 : class
        {
            // Image.FromFile keeps the file locked until the returned image is disposed, so the
            // caller owns the image and must dispose it.
            return System.Drawing.Image.FromFile((string)(object)fileName, useEmbeddedColorManagement);
        }

        /// <summary>
        /// Gets the ID of a chart.
        /// </summary>
        internal static System.Guid GetChartId<T0>(T0 chart, int keyA, int keyB) where T0 : miraFen.ctlChart
        {
            return ((miraFen.ctlChart)chart).ID;
        }

        /// <summary>
        /// Disposes a strategy context.
        /// </summary>
        internal static void DisposeStrategyContext<T0>(T0 context, int keyA, int keyB) where T0 : StrategyContext
        {
            ((StrategyContext)context).Dispose();
        }

        /// <summary>
        /// Creates an instance of a type.
        /// </summary>
        internal static object CreateInstanceOfType<T0>(T0 type, short keyA, char keyB) where T0 : System.Type
        {
            // This needs a public parameterless constructor on the type, otherwise Activator
            // throws.
            return System.Activator.CreateInstance((System.Type)type);
        }

        /// <summary>
        /// Holds the settings panels together as one unit; all fields start null until assigned.
        /// </summary>
        internal sealed class ControlBundle
        {
            internal AutoSaveSettingsControl HeaderPanel;
            internal SoundSettingsPanel ContentPanel;
            internal LanguageSelectorControl FooterPanel;
            internal CtlSettingsMessages SettingsMessages;
            internal PowerSavingsSidebar Toolbar;
            internal GroupPanel LeftGroup;
            internal GroupPanel RightGroup;

            internal ControlBundle()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields, so this struct must not be passed to
        /// native code that expects a fixed layout.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct HeaderLayout
        {
            internal System.Windows.Forms.Label TitleLabel;

            internal System.Windows.Forms.Label SubtitleLabel;

            internal System.Windows.Forms.Label StatusLabel;

            internal beeUI.beeTableLayoutPanel MainLayout;

            internal beeUI.beeTableLayoutPanel DetailLayout;
        }
    }
}
