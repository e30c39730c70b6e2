using System;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;

namespace Forms.Styling
{
    internal sealed partial class MainForm : MetroForm
    {
        /// <summary>The controls of the preview that the designer builds.</summary>
        internal sealed class ControlSet
        {
            public StyleManager Manager;
            public PanelEx Panel;
            public SuperTabControl Tabs;
            public SuperTabControlPanel TabPanel;
            public ExpandableSplitter Splitter;
            public beeUI.beeTableLayoutPanel Layout;
            public TextBoxX Input;
            public SuperTabItem TabItem;
        }

        /// <summary>Reads a whole number; false (and value left as it was) when the text is not one.</summary>
        [SecuritySafeCritical]
        internal static bool TryParseInt<T>(T text, ref int value, char key1, int key2) where T : class
        {
            if (!int.TryParse(text as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out int parsed))
                return false;
            value = parsed;
            return true;
        }

        [SecuritySafeCritical]
        internal static void SetWindowState<T>(T form, FormWindowState state, int key1, int key2) where T : RibbonForm
        {
            form.WindowState = state;
        }

        [SecuritySafeCritical]
        internal static void SetClientSize<T>(T form, Size size, int key1, char key2) where T : Form
        {
            form.ClientSize = size;
        }

        /// <summary>Builds the preview controls once the theme is applied, then paints the form in the theme's colours.</summary>
        private void LoadGlobalStyle()
        {
            InitializeComponent();
            layoutApplied = true;
            StyleManager.UpdateAmbientColors(this);
        }

        internal sealed partial class ControlStyleHelpers
        {
            internal sealed partial class ControlStyleSetters
            {
                [SecuritySafeCritical]
                internal static bool IsHandleReady<T>(T control, char key1, int key2) where T : Control => control.IsHandleCreated;

                [SecuritySafeCritical]
                internal static void ႷႥ<T>(T grid, ExpandButtonType buttonType, char key1, int key2) where T : SuperGridControl
                {
                    grid.ExpandButtonType = buttonType;
                }

                [SecuritySafeCritical]
                internal static void ႷႠ<T0, T1>(T1 grid, T0 licenseKey, char key1, char key2) where T0 : class where T1 : SuperGridControl
                {
                    grid.LicenseKey = (string)(object)licenseKey;
                }

                /// <summary>The keys pick the property, in the designer's name order: 98 AllowEdit, 99
                /// AllowRowHeaderResize, 100 AllowRowResize.</summary>
                [SecuritySafeCritical]
                internal static void ႷႨ<T>(T panel, bool value, int key1, int key2) where T : GridPanel
                {
                    switch ((key1 ^ key2) - 98)
                    {
                        case 0: panel.AllowEdit = value; break;
                        case 1: panel.AllowRowHeaderResize = value; break;
                        case 2: panel.AllowRowResize = value; break;
                    }
                }

                /// <summary>String decoder: its table is not in the source, so it returns no text.</summary>
                internal sealed partial class ControlStyler
                {
                    internal static string DecodeString(int a, int b, int c, char d) => "";
                }
            }
        }
    }
}
