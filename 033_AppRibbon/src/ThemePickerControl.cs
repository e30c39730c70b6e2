/*
 * Lists the predefined Metro themes alphabetically in a combo box, preselects the theme stored in
 * settings, and shows a preview program in a hosted control whenever the selection changes. The
 * constructor fills the list and records the starting theme in ThemeValue. StyleChanged queues
 * work that builds the preview's arguments and executable path. ApplyTheme saves the selection to
 * settings only when it differs from that recorded starting theme.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;
using beeUI;

namespace App.Ribbon
{
    internal sealed partial class ThemePickerControl : UserControl
    {
        #region Declaration

        /// <summary>
        /// Theme read from settings at construction; ApplyTheme compares the selection against it
        /// to skip saving an unchanged theme.
        /// </summary>
        private string ThemeValue = string.Empty;

        #endregion

        #region Constructor

        public ThemePickerControl()
        {
            // inizialize
            InitializeComponent();

            this.SuspendLayout();

            // create handle
            if (!brameDor.Resources.UserControls.DataManager.IsDesignMode(this))
                this.CreateHandle();
            // Reading Handle creates the window handle if it does not exist yet, which BeginInvoke
            // in StyleChanged needs.
            IntPtr iValue = this.Handle;

            // add builtin style names
            MetroColorGeneratorParameters[] belist = MetroColorGeneratorParameters.GetAllPredefinedThemes();
            combobox_UIThemes.BeginUpdate();
            combobox_UIThemes.Items.Clear();
            foreach (MetroColorGeneratorParameters item in belist.OrderBy(p => p.ThemeName))
                combobox_UIThemes.Items.Add(item.ThemeName);
            combobox_UIThemes.EndUpdate();

            // select current theme
            string theme = beeSettings.brameDor.UI.Theme;
            if (!string.IsNullOrEmpty(theme))
            {
                // IndexOf returns -1 when the stored name is not a predefined theme, so the combo
                // box is left with no selection.
                int idx = combobox_UIThemes.Items.IndexOf(theme);
                if (idx >= 0 && idx < combobox_UIThemes.Items.Count)
                    combobox_UIThemes.SelectedIndex = idx;
            }

            ThemeValue = theme;

            this.ResumeLayout(true);
        }


        #endregion
        #region Functions

        /// <summary>
        /// Returns without saving when nothing is selected or the selection equals the starting
        /// theme; otherwise it saves the theme and shows a message to the user.
        /// </summary>
        public void ApplyTheme()
        {
            string sText = combobox_UIThemes.SelectedItem as string;
            if (string.IsNullOrEmpty(sText))
                return;

            if (sText == ThemeValue)
                return;

            beeSettings.brameDor.UI.Theme = sText;
            beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.frmUIPreview.ThemeChangedTitle, brameDor.Resources.Forms.frmUIPreview.ThemeChangedMessage, true, null);
        }

        #endregion
        #region ComboBox_SelectionChanged

        private void StyleChanged(object sender, EventArgs e)
        {
            string sText = combobox_UIThemes.SelectedItem as string;
            if (string.IsNullOrEmpty(sText))
                return;

            if (this.IsDisposed || this.Disposing)
                return;

            // The work runs later on the UI thread, so the control may be disposed by then, and
            // the dispose check is repeated inside.
            this.BeginInvoke(
                new MethodInvoker(
                    delegate
                    {
                        if (this.IsDisposed || this.Disposing)
                            return;

                        string exeName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "PREVIEW_EXE");
                        if (!File.Exists(exeName))
                            return;

                        // The arguments are joined with no separator between parts, e.g. theme
                        // "Dark" at screen (100,200) with size 300x150 gives "Dark100,200300,150".
                        string mouseatS = string.Format("{0}", sText);

                        Point mouseat = vEMKitUserControl1.PointToScreen(Point.Empty);
                        mouseatS = string.Concat(mouseatS, string.Format("{0},{1}", mouseat.X, mouseat.Y));

                        Size size = vEMKitUserControl1.ClientSize;
                        mouseatS = string.Concat(mouseatS, string.Format("{0},{1}", size.Width, size.Height));

                        // Read before the new name and arguments are assigned, so only a preview
                        // that was already running is reloaded.
                        bool running = vEMKitUserControl1.AppRunning;
                        vEMKitUserControl1.ExeArguments = mouseatS;
                        vEMKitUserControl1.ExeName = exeName;

                        if (running)
                            ReloadAppControl();
                    }));
        }

        public void ReloadAppControl()
        {
            vEMKitUserControl1.OnShow();
        }

        #endregion


    }
}
