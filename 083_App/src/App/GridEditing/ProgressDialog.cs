/*
 * Shows a fixed-size dialog with one progress bar that any thread can move. The constructor builds
 * the controls, loads an optional icon and sets the bar's range. UpdateProgress clamps the value,
 * writes a percentage into the bar's text and, when called off the UI thread, wraps the value in a
 * ProgressUpdater and invokes itself again on the UI thread. The class also carries small generic
 * helpers, each of which sets one property or makes one call on the object it is given.
 */
#region Using

using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManager2;
using SymbolManager2.Resources.Forms;

#endregion //Using

namespace App.GridEditing
{
    // <summary>
    // Window that shows the progress of a long-running operation.
    // </summary>
    sealed partial class ProgressDialog : MetroForm
    {
        #region Constructors

        /// <summary>
        /// Holds the panels that InitializeComponent fills in and Dispose reads through Components.
        /// </summary>
        private DataFeedForm.LayoutControls layout;

        // <summary>
        // Initializes a new instance of the <see cref="ProgressDialog"/> class.
        // </summary>
        public ProgressDialog(int max = 100)
        {
            // Must come before InitializeComponent, which assigns layout.MainPanel and
            // layout.LayoutPanel.
            layout = new DataFeedForm.LayoutControls();
            InitializeComponent();

            // The icon is set only when the combined path names an existing file; otherwise the
            // form keeps its default icon.
            if (CtlSecurityDetailsVirtual.CombinePath<string, string, string>(AppDomain.CurrentDomain.BaseDirectory, DataFeedForm.DecodeString(6, 1L, 1083098817), FormWizardCommissioni.DecodeString(235219371, 'O', 1), 286, 342) is string style && DataGridForm.FileExists<string>(style, 160, 251)) Icon = new Icon(style);

            // A maximum of at least 1 keeps the percentage division in UpdateProgress from
            // dividing by zero.
            if (max < 1) max = 1;
            progressBar.Minimum = 0;
            progressBar.Maximum = max;
            progressBar.Value = 0;
            progressBar.Text = BrokerCostsWizardForm.DecodeString(1329797230, '\u00A0', 7);
        }

        #endregion //Constructors

        #region Methods

        // <summary>
        // Sets the progress bar to the given position and shows the percentage.
        // </summary>
        // <param name="m">The position.</param>
        public void UpdateProgress(int m)
        {
            // The updater is built first so that the value can be handed to the UI thread
            // unchanged.
            var updater = new ProgressUpdater
                {
                    Owner = this,
                    Progress = m
                };
            if (IsDisposed || FormTicks.IsControlReady<Control>(this, 928, 955)) return;

            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread has rerun UpdateProgress with the same value,
                // and clamping happens there.
                Invoke(new MethodInvoker(updater.InvokeUpdate));
                return;
            }

            // Values are clamped to 0..Maximum, so m = -5 shows 0 and m = 300 with Maximum 200
            // shows 200.
            if (updater.Progress < 0) updater.Progress = 0;
            updater.Progress = Math.Min(updater.Progress, progressBar.Maximum);
            progressBar.Value = updater.Progress;
            // With Maximum 200 and a value of 50, this gives 50 / 200 * 100 = 25. Math.Round
            // rounds midpoints to even, so 12.5 becomes 12.
            int        number = Convert.ToInt32(Math.Round(updater.Progress / (double)progressBar.Maximum * 100));
            progressBar.Text = number + DataManagerExt.ResolveText(4, 7, null, 62028770);
            // Pumps pending messages so the bar repaints even while the UI thread is busy with the
            // long operation.
            Application.DoEvents();
        }

        #endregion //Methods

        #region Helpers

        internal static void SetBackColor<T0>(T0 control, Color color, short key, int salt) where T0 : Control
        {
            control.BackColor = color;
        }

        internal static void SetGridFlags<T0>(T0 grid, bool value, short key, char salt) where T0 : GridContainer
        {
            // Only the results 0 and 1 act. For example, key ^ salt = 69 sets ReadOnly, 70 sets
            // ShowTreeButton, and any other value changes nothing.
            switch ((key ^ salt) - 69)
            {
            case 0:
                grid.ReadOnly = value;
                break;

            case 1:
                grid.ShowTreeButton = value;
                break;
            }
        }

        internal static void CloseConnection<T0>(T0 connection, short key, short salt) where T0 : DbConnection
        {
            connection.Close();
        }

        internal static void SetEditorType<T0, T1>(T1 column, T0 editorType, int key, short salt) where T0 : Type where T1 : GridColumn
        {
            column.EditorType = editorType;
        }

        internal static void ReportProgress<T0, T1>(T0 form, int value, int maximum, T1 text, char key, int salt) where T0 : frmProgress where T1 : class
        {
            form.NotifyProgress(value, maximum, text as string);
        }

        internal static Cursor ResolveCursor(int key, char salt)
        {
            return Cursors.Default;
        }

        internal static SQLiteDataReader RunReader<T0>(T0 command, short key, char salt) where T0 : class
        {
            // The cast throws InvalidCastException when command is not a SQLiteCommand.
            return ((SQLiteCommand)(object)command).ExecuteReader();
        }

        internal static void SetHeaderStyle<T0>(T0 listView, ColumnHeaderStyle style, char key, char salt) where T0 : ListView
        {
            listView.HeaderStyle = style;
        }

        internal static TypeCode GetTypeCodeOf<T0>(T0 type, int key, char salt) where T0 : Type
        {
            return Type.GetTypeCode(type);
        }

        internal static void AddPages<T0>(T0 pages, WizardPage[] items, short key, short salt) where T0 : WizardPageCollection
        {
            pages.AddRange(items);
        }

        internal static Assembly ResolveRequestingAssembly<T0>(T0 args, short key, char salt) where T0 : ResolveEventArgs
        {
            return args.RequestingAssembly;
        }

        #endregion //Helpers

        #region Nested Types

        #region Sealed Classes

        /// <summary>
        /// Carries a progress update to the UI thread.
        /// </summary>
        private sealed class ProgressUpdater
        {
            #region Fields

            /// <summary>
            /// The dialog whose UpdateProgress is called again on the UI thread.
            /// </summary>
            public ProgressDialog Owner;

            /// <summary>
            /// The requested position, passed through without clamping.
            /// </summary>
            public int Progress;

            #endregion //Fields

            // <summary>
            // Initializes a new instance of
            // the <see cref="ProgressUpdater"/> class.
            // </summary>
            public ProgressUpdater() { }

            /// <summary>
            /// Runs once, before the first ProgressUpdater is created.
            /// </summary>
            static ProgressUpdater()
            {
                FuturesSymbolDialog.RegisterResourceResolver();
            }

            #region Methods

            internal void InvokeUpdate() => Owner.UpdateProgress(Progress);

            #endregion //Methods
        }

        #endregion //Sealed Classes

        #endregion //Nested Types
    }
}
