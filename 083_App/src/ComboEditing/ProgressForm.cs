/*
 * A fixed-size progress dialog whose constructor builds its panel, layout and bar, loads an icon
 * from the application base directory when that file exists, and sets the bar range from zero to a
 * given maximum. UpdateProgress can be called from any thread: it moves itself onto the UI thread,
 * clamps the value into range, shows a rounded percentage with a suffix, and pumps pending
 * messages so the dialog repaints during long work on that thread. The class also holds static
 * generic helpers that each perform one property read, write or call on their first argument, and
 * a static constructor that runs a resolver setup before first use.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace ComboEditing
{
    internal sealed class ProgressForm : MetroForm
    {
        private PanelEx panel;
        private ProgressBarX progressBar;
        private beeTableLayoutPanel tableLayoutPanel;
        private IContainer components = null;

        public ProgressForm(int maximum = 100)
        {
            this.InitializeComponent();
            // The icon path is built from the base directory and two resource strings; if no file
            // is found, the form keeps its default icon.
            string iconPath = DataLoginForm2.CombineToString<string, string, string>(AppDomain.CurrentDomain.BaseDirectory, SymbolManager2.Properties.Resources.Ⴍ(2042843758, null, 6), FormText.ႠႭ(4, 1083013946, 3), 675, 650) as string;
            if (File.Exists(iconPath))
            {
                this.Icon = new Icon(iconPath);
            }
            // A maximum below one is raised to one, so the percentage division in UpdateProgress
            // never divides by zero; for example, ProgressForm(0) gives a bar ranging from 0 to 1.
            if (maximum < 1)
            {
                maximum = 1;
            }
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = maximum;
            this.progressBar.Value = 0;
            this.progressBar.Text = BrokerCostForm.DecodeString(0, 13L, 1351606994);
        }

        public void UpdateProgress(int value)
        {
            // Returns without touching the bar when either helper check on this form reports true;
            // this test runs before the thread check, so it runs on the caller's thread.
            if (RecordEditForm.FocusControl<Control>(this, 'ø', 234) || GridMainForm.IsControlReady<Control>(this, 292, 335))
            {
                return;
            }
            if (base.InvokeRequired)
            {
                // Invoke blocks, so the calling thread waits until this method has run again on
                // the UI thread.
                base.Invoke(new MethodInvoker(() => this.UpdateProgress(value)));
                return;
            }
            if (value < 0)
            {
                value = 0;
            }
            // Together with the check above, this clamps the value into 0..Maximum, so neither the
            // bar nor the percentage can go out of range.
            value = Math.Min(value, this.progressBar.Maximum);
            this.progressBar.Value = value;
            // With Maximum 200 and value 50, 50/200*100 gives 25, which is shown as "25" plus the
            // suffix; Math.Round rounds halves to even by default, so with Maximum 8 and value 1,
            // 12.5 is shown as 12.
            int percent = (int)Math.Round((double)value / (double)this.progressBar.Maximum * 100.0);
            this.progressBar.Text = percent.ToString() + FormText.ႠႭ(8, 1083011571, 24);
            // Processes queued window messages so the dialog can repaint while the UI thread is
            // busy; other event handlers may run re-entrantly at this point.
            Application.DoEvents();
        }

        /// <summary>
        /// Disposes the components container only on an explicit Dispose call, not when the form is
        /// finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the panel takes the table layout and the table places the bar
        /// in cell (1,1); layout then resumes from the inner containers outward.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressForm));
            this.panel = new PanelEx();
            this.tableLayoutPanel = new beeTableLayoutPanel();
            this.progressBar = new ProgressBarX();
            this.panel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.panel, SymbolManager2.Resources.Forms.FormLegend.Ⴃ(6, 15L, null, 539264717));
            this.panel.CanvasColor = Color.Empty;
            this.panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.panel.Controls.Add(this.tableLayoutPanel);
            this.panel.DisabledBackColor = Color.Empty;
            this.panel.Name = SymbolManager2.Resources.Forms.FormLegend.Ⴃ(0, 6L, null, 539264715);
            this.panel.Style.Alignment = StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.panel.Style.Border = eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            resources.ApplyResources(this.tableLayoutPanel, FormText.ႠႭ(0, 1083013671, 29));
            this.tableLayoutPanel.Controls.Add(this.progressBar, 1, 1);
            this.tableLayoutPanel.Name = FormText.ႠႭ(1, 1083013670, 13);
            resources.ApplyResources(this.progressBar, BrokerCostForm.DecodeString(8, 12L, 1351608956));
            this.progressBar.BackgroundStyle.CornerType = eCornerType.Square;
            this.progressBar.Name = BrokerCostForm.DecodeString(8, 14L, 1351608956);
            this.progressBar.Style = eDotNetBarStyle.StyleManagerControlled;
            this.progressBar.TextVisible = true;
            resources.ApplyResources(this, SymbolManager2.Resources.Forms.FormLegend.Ⴃ(6, 0L, null, 539264713));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = BrokerCostForm.DecodeString(6, 4L, 1351606826);
            this.panel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        [SecuritySafeCritical]
        static ProgressForm()
        {
            // Runs once, before the first instance is created or any static member is used.
            FuturesSymbolForm.EnsureResourceResolver();
        }

        /// <summary>
        /// Each helper below forwards to exactly one member of its first argument.
        /// </summary>
        [SecuritySafeCritical]
        internal static string ReadColumnString<T0>(T0 reader, int column, short key1, short key2) where T0 : DbDataReader
        {
            return reader.GetString(column);
        }

        [SecuritySafeCritical]
        internal static void SetControlName<T0, T1>(T0 control, T1 name, short key1, short key2) where T0 : Control where T1 : class
        {
            control.Name = (string)(object)name;
        }

        [SecuritySafeCritical]
        internal static InputButtonSettings GetButtonSettings<T0>(T0 input, int key1, int key2) where T0 : NumericInputBase
        {
            return input.ButtonFreeText;
        }

        [SecuritySafeCritical]
        internal static void SetShowCheckBox<T0>(T0 container, bool value, char key1, int key2) where T0 : GridContainer
        {
            container.ShowCheckBox = value;
        }

        [SecuritySafeCritical]
        internal static void SetCheckBoxes<T0>(T0 listView, bool value, short key1, int key2) where T0 : ListView
        {
            listView.CheckBoxes = value;
        }

        [SecuritySafeCritical]
        internal static DateTime OffsetDate(ref DateTime date, double days, short key1, short key2)
        {
            // AddDays returns a new value, so the date passed by ref keeps its value.
            return date.AddDays(days);
        }

        [SecuritySafeCritical]
        internal static void SetFilterHelpCancel<T0>(T0 args, bool value, short key1, char key2) where T0 : GridFilterHelpOpeningEventArgs
        {
            args.Cancel = value;
        }

        [SecuritySafeCritical]
        internal static void SetHoverImage<T0, T1>(T0 button, T1 image, char key1, int key2) where T0 : ButtonItem where T1 : Image
        {
            button.HoverImage = image;
        }

        [SecuritySafeCritical]
        internal static void SetReadOnly<T0>(T0 container, bool value, short key1, char key2) where T0 : GridContainer
        {
            container.ReadOnly = value;
        }

        [SecuritySafeCritical]
        internal static void SetStretchBehavior<T0>(T0 editor, StretchBehavior value, int key1, char key2) where T0 : GridComboBoxExEditControl
        {
            editor.StretchBehavior = value;
        }

        [SecuritySafeCritical]
        internal static object GetSetting<T0, T1>(T1 settings, T0 name, short key1, short key2) where T0 : class where T1 : SettingsBase
        {
            // The name is cast to string, so passing a name of any other type throws
            // InvalidCastException.
            return settings[(string)(object)name];
        }

        [SecuritySafeCritical]
        internal static void LockObject<T0>(T0 target, ref bool lockTaken, char key1, short key2)
        {
            // Monitor.Enter sets lockTaken to true once the lock is held; releasing it with
            // Monitor.Exit is left to the caller.
            Monitor.Enter(target, ref lockTaken);
        }

        [SecuritySafeCritical]
        internal static void SetFinishButtonTabIndex<T0>(T0 wizard, int value, char key1, int key2) where T0 : Wizard
        {
            wizard.FinishButtonTabIndex = value;
        }

        [SecuritySafeCritical]
        internal static void SetDataSource<T0, T1>(T0 comboBox, T1 source, short key1, char key2) where T0 : ComboBox
        {
            comboBox.DataSource = source;
        }
    }
}
