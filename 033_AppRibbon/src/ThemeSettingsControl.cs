/*
 * Lists the predefined Metro themes, sorted by name, in a combo box and preselects the theme
 * stored in the UI settings. Picking a theme builds launch arguments from the theme and the
 * embedded app control's screen position and size, and hands them to that control. The control is
 * restarted only if it was already running. ApplyTheme saves the choice and shows a notice only
 * when it differs from the theme loaded at construction.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using beeCustomUserControls = beeUI.AppControl;
using DevComponents.DotNetBar.Controls;

namespace App.Ribbon
{
    sealed partial class ThemeSettingsControl : UserControl
    {
        #region Methods

        public ThemeSettingsControl()
        {
            InitializeComponent();

            // The handle must exist before setting SelectedIndex below, because that raises
            // SelectedIndexChanged, whose BeginInvoke throws on a control without a handle.
            CreateControl();
            if (!IsDisposed) CreateHandle();
            Handle.ToString();

            var colorGenerators = MetroColorGeneratorParameters.GetAllPredefinedThemes().OrderBy(p => p.ThemeName);
            cbTheme.BeginUpdate();
            cbTheme.Items.Clear();
            foreach (var cg in colorGenerators) cbTheme.Items.Add(cg.ThemeName);
            cbTheme.EndUpdate();

            var actualTheme = beeSettings.brameDor.UI.Theme;
            if (!String.IsNullOrEmpty(actualTheme))
            {
                var i = cbTheme.Items.IndexOf(actualTheme);
                // IndexOf returns -1 when the stored theme is not among the predefined ones, and
                // then nothing is preselected.
                if ((i >= 0) && (i < cbTheme.Items.Count)) cbTheme.SelectedIndex = i;
            }
            // This is the baseline ApplyTheme compares against. It is set even when the stored
            // theme was empty or not found.
            backupTheme = actualTheme;
        }

        public void ApplyTheme()
        {
            var theme = cbTheme.SelectedItem as string;
            if (String.IsNullOrEmpty(theme)) return;
            // The comparison is case-sensitive, so reselecting the loaded theme neither writes
            // settings nor shows the notice.
            if (theme.Equals(backupTheme)) return;

            beeSettings.brameDor.UI.Theme = theme;
            beeUI.beeDialogs.ShowTaskMessage(brameDor.Resources.Forms.frmUIPreview.GetThemeChangedTitle(), brameDor.Resources.Forms.frmUIPreview.GetThemeChangedMessage(), true, null);
        }

        private void cbTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            var theme = cbTheme.SelectedItem as string;
            if (String.IsNullOrEmpty(theme)) return;
            if (IsDisposed || Disposing) return;

            // The work is deferred to the message loop, so the control can be disposed before it
            // runs, which is why disposal is checked again inside.
            BeginInvoke(new MethodInvoker(() =>
            {
                if (IsDisposed || Disposing) return;

                var exeName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "");
                var arguments = String.Format("", theme);
                var location = aboutControl.PointToScreen(new System.Drawing.Point(aboutControl.Left, aboutControl.Top));
                arguments += String.Format("", location.X, location.Y);
                var size = aboutControl.ClientSize;
                arguments += String.Format("", size.Width, size.Height);

                // The running state is read before the properties change, so a stopped control is
                // only reconfigured and not started.
                var running = aboutControl.AppRunning;
                aboutControl.ExeArguments = arguments;
                aboutControl.ExeName = exeName;
                if (running) RefreshAppControl();
            }));
        }

        public void RefreshAppControl()
        {
            aboutControl.Restart();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region private methods

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemeSettingsControl));
            this.containerStart = new DevComponents.DotNetBar.PanelEx();
            this.tlpWelcome = new beeUI.beeTableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTheme = new ComboBoxEx();
            this.groupPanel1 = new GroupPanel();
            this.aboutControl = new beeCustomUserControls();
            this.containerStart.SuspendLayout();
            this.tlpWelcome.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            this.containerStart.CanvasColor = System.Drawing.Color.Empty;
            this.containerStart.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.containerStart.Controls.Add(this.tlpWelcome);
            this.containerStart.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.containerStart, "containerStart.Text");
            this.containerStart.Name = "containerStart.Title";
            this.containerStart.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.containerStart.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.containerStart.Style.Border = eBorderType.SingleLine;
            this.containerStart.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.containerStart.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.containerStart.Style.GradientAngle = 90;
            resources.ApplyResources(this.tlpWelcome, "tlpWelcome.Text");
            this.tlpWelcome.Controls.Add(this.label1, 1, 1);
            this.tlpWelcome.Controls.Add(this.cbTheme, 2, 1);
            this.tlpWelcome.Controls.Add(this.groupPanel1, 1, 2);
            this.tlpWelcome.Name = "tlpWelcome.Name";
            resources.ApplyResources(this.label1, "label1.Text");
            this.label1.Name = "";
            this.tlpWelcome.SetColumnSpan(this.cbTheme, 3);
            this.cbTheme.DisplayMember = "";
            resources.ApplyResources(this.cbTheme, "cbTheme.Text");
            this.cbTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTheme.FormattingEnabled = true;
            this.cbTheme.Name = "";
            this.cbTheme.Style = eDotNetBarStyle.StyleManagerControlled;
            this.cbTheme.SelectedIndexChanged += new EventHandler(this.cbTheme_SelectedIndexChanged);
            this.groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.tlpWelcome.SetColumnSpan(this.groupPanel1, 4);
            this.groupPanel1.Controls.Add(this.aboutControl);
            resources.ApplyResources(this.groupPanel1, "groupPanel1.Text");
            this.groupPanel1.Name = "groupPanel1.Title";
            this.groupPanel1.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            resources.ApplyResources(this.aboutControl, "aboutControl.Text");
            this.aboutControl.ExeArguments = "";
            this.aboutControl.ExeName = "";
            this.aboutControl.Name = "aboutControl.Title";
            resources.ApplyResources(this, "$this.Text");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.containerStart);
            this.DoubleBuffered = true;
            this.Name = "$this.Name";
            this.containerStart.ResumeLayout(false);
            this.tlpWelcome.ResumeLayout(false);
            this.tlpWelcome.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        #endregion

        #region Fields

        private System.ComponentModel.IContainer components;

        private beeCustomUserControls aboutControl;
        private DevComponents.DotNetBar.PanelEx containerStart;
        private beeUI.beeTableLayoutPanel tlpWelcome;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbTheme;
        private GroupPanel groupPanel1;
        /// <summary>
        /// Starts empty and holds the theme read from settings at construction.
        /// </summary>
        private string backupTheme = string.Empty;

        #endregion
    }
}
