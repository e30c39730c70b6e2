/*
 * Builds the main Metro-styled window. The constructor sets up its controls and makes sure a
 * window handle exists. It then applies an optional position, client size and predefined Metro
 * theme, and finally runs LoadGlobalStyle through Invoke. Position and size arguments equal to
 * int.MinValue leave those values at their defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

namespace Forms.Styling
{
    internal sealed partial class MainForm : MetroForm
    {
        #region Private variables

        private System.ComponentModel.IContainer components;
        private GroupPanel groupPanel;
        private StyleManagerAmbient ambientStyleManager;
        private CheckBoxX themeCheckBox;
        private ComboBoxEx comboBox;
        private DevComponents.Editors.ComboItem themeItemFirst;
        private DevComponents.Editors.ComboItem themeItemSecond;
        private DevComponents.Editors.ComboItem themeItemThird;
        private PanelEx panel;
        private static bool layoutApplied;
        private ControlSet settings;

        #endregion Private variables

        #region Constructor/Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        /// <param name="metroThemeName">Initial metro theme name to show.</param>
        /// <param name="formX">Initial form X position. Use -2147483648 to use Windows position.</param>
        /// <param name="formY">Initial form Y position. Use -2147483648 to use Windows position.</param>
        /// <param name="formWidth">Initial form width. Use -2147483648 to use Windows position.</param>
        /// <param name="formHeight">Initial form height. Use -2147483648 to use Windows position.</param>
        public MainForm(string metroThemeName = "Default", int formX= int.MinValue, int formY = int.MinValue, int formWidth = int.MinValue, int formHeight = int.MinValue)
        {
            // Created before InitializeComponent2 so that settings is not null when it is used
            // later, as on the TabItem line.
            settings = new ControlSet();

            InitializeComponent2();
            ControlStyleHelpers.ControlStyleSetters.ControlStyler.PrepareControl<Control>(this, 783, 883);

            if (!ControlStyleHelpers.ControlStyleSetters.IsHandleReady<Control>(this, 'Ń', 298))
                CreateHandle();
            // Reading Handle forces the window handle to exist, because the Invoke call at the end
            // throws if the form has no handle yet.
            IntPtr p = Handle;

            SetWindowState<RibbonForm>(this, FormWindowState.Normal, 147, 243);

            // Both coordinates must be given. For example, formX=100 with formY=int.MinValue
            // leaves Location unchanged.
            if (formX != int.MinValue && formY != int.MinValue)
                Location = new System.Drawing.Point(formX, formY);

            // As with the location, one sentinel dimension skips resizing entirely.
            if (formWidth != int.MinValue && formHeight != int.MinValue)
                SetClientSize<Form>(this, new Size(formWidth, formHeight), 543, 'ɘ');

            if (!String.IsNullOrEmpty(metroThemeName))
            {
                var theme = ((IEnumerable<MetroColorGeneratorParameters>)ControlStyleHelpers.ControlStyleSetters.ControlStyler.GetPredefinedThemes(309, 'ő')).FirstOrDefault(t => t.ThemeName == metroThemeName);
                // The name check means StyleManager is only changed when a predefined theme with
                // exactly this name was found. Otherwise the current Metro parameters stay.
                if (theme.ThemeName == metroThemeName)
                    StyleManager.MetroColorGeneratorParameters = theme;
            }

            // This runs even when no theme matched or the name was null or empty, so the tab can
            // show a name that was not applied.
            settings.TabItem.Text = metroThemeName;

            Invoke(new MethodInvoker(LoadGlobalStyle));
        }
        #endregion Constructor/Destructors
    }
}
