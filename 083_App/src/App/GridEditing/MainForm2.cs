/*
 * Builds the application's single startup window. The private constructor applies a saved theme,
 * shows a connection dialog and opens the primary MySQL connection while a splash form is visible,
 * then creates a MainForm whose change event closes the splash. If the dialog is cancelled or the
 * connection fails, QueueClose is scheduled as a delayed action, and it runs CloseSplashAndSelf on
 * the form's thread. GetInstance caches one instance in a static field, and CloseMainForm closes
 * it only when no MainForm instances remain. The static helpers each do one control or reader
 * operation only when their two trailing arguments XOR to a fixed constant, and otherwise return a
 * default.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using MySql.Data.MySqlClient;

namespace App.GridEditing
{
    internal sealed partial class MainForm2 : MetroAppForm
    {
        /// <summary>
        /// Set by GetInstance and reset to null by the FormClosed handler, so the next GetInstance
        /// call after a close builds a fresh form.
        /// </summary>
        private static MainForm2 instance;
        /// <summary>
        /// Holds the splash form, the component container and the style manager that the methods
        /// below share; Dispose releases the container.
        /// </summary>
        private UiHelpers.FormState state;

        [System.Security.SecuritySafeCritical]
        static MainForm2()
        {
            // A static constructor runs once, before the first instance is created or any static
            // member is used, so this call precedes every constructor body.
            FuturesSymbolDialog.RegisterResourceResolver();
        }

        private MainForm2()
        {
            this.InitializeComponent();
            FuturesForm.PrepareControl<Control>(this, 144, 239);
            if (!SymbolManager2.Resources.Forms.FormTicks.IsControlReady<Control>(this, 463, 467))
            {
                this.CreateHandle();
            }
            // Reading Handle creates the window handle if it does not exist yet; QueueClose relies
            // on Invoke, which needs a handle even when construction stops early.
            IntPtr handle2 = this.Handle;
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetMainForm<Form>(this, 931, 'ϒ');
            SymbolManagerForm.InitializeDialogs(118, 77);
            string t = beeSettings.brameDor.UI.Theme;
            // The saved theme is applied only when it is non-empty and a predefined theme has
            // exactly that name; when nothing matches, FirstOrDefault returns a default value, and
            // the following equality check rejects it.
            if (!OptionChainForm2.IsEmptyText<string>(t, 689, '˷'))
            {
                MetroColorGeneratorParameters p = SymbolManager2.Resources.Forms.FormCategories.GetPredefinedThemes(870, 874).FirstOrDefault<MetroColorGeneratorParameters>((m) => (SymbolManager2.Resources.Forms.OptionsPanel.GetThemeName(ref m, 555, 612) == t));
                if (SymbolSettingsForm.AreEqual<string, string>(SymbolManager2.Resources.Forms.OptionsPanel.GetThemeName(ref p, 425, 486), t, 'ě', 'Ě'))
                {
                    BrokerSelectionForm.SetMetroColorParameters(p, '&', 114);
                }
            }
            // The splash is created before the dialog so that both the cancel path and the
            // connection-failure path can reach it through CloseSplashAndSelf, which checks it for
            // null.
            state.Splash = new SplashForm();
            Action closeAction = new Action(QueueClose);
            using (ConnectDialog connectDialog = new ConnectDialog())
            {
                // Any result other than OK ends construction early; the close is queued rather
                // than run inline, because the constructor has not yet returned and GetInstance
                // has not stored the form.
                if (SymbolManager2.Resources.Forms.FormCategories.ShowFormDialog<Form>(connectDialog, 325, 312) != DialogResult.OK)
                {
                    calneVo.DelayedActions.AddAction(10, closeAction);
                    return;
                }
                // The splash is shown before the connection is opened, so it is visible while the
                // open call runs.
                ConnectDialog.ShowControl<Control>(state.Splash, 'x', 20);
                RecordEditDialog.PumpMessages(26, 105);
                AppSettings.ConnectionPrimary = new MySqlConnection(BrokerSelectionForm.GetConnectionString(default(SymbolManagerConnector.Connection.ForcedDBPermissions), 802, 810));
                BrokerCostsDialog.OpenConnection<System.Data.Common.DbConnection>(AppSettings.ConnectionPrimary, 'Ͳ', 825);
                // Success is judged by the connection state rather than by an exception; any state
                // other than Open shows a message and queues the same close as cancelling.
                if (UiHelpers.GetConnectionState<System.Data.Common.DbConnection>(AppSettings.ConnectionPrimary, 1004, 1011) != ConnectionState.Open)
                {
                    SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText32(), SymbolManager2.Resources.Forms.Common.ResourceText27(), true, null, '\u0341', 808); // key U+0341 (text tools fold it into U+0301): ShowTaskDialog acts only on its pair
                    SymbolManagerForm.AddDelayedAction<Action>(10, closeAction, 416, 'Ɲ');
                    return;
                }
                BrokerEditForm.GetSymbolManagerLogger(185, 'Ñ').Debug(ComboBoxHelpers.GetCachedString('Ê', 4, 1185771442, null));
                ComboEditHelper.ApplyGridFont(this.Font);
                zalneBex.Logger.SymbolManager.Debug(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069680108, 15, 9, 6));
                // The secondary setting is given the same connection object, so both names refer
                // to one connection.
                AppSettings.ConnectionSecondary = AppSettings.ConnectionPrimary;
                AppSettings.UseDefaults = false;
            }

            // These handlers are attached only on the successful path; the early returns leave the
            // form without them.
            base.Shown += new EventHandler(this.OnShown);
            base.FormClosed += (sender, e) => instance = null;
            // The MainForm is not stored here; OnMainFormChanged receives it as the sender when it
            // raises its change event.
            MainForm s = new MainForm();
            s.AddChangeHandler(new System.EventHandler(OnMainFormChanged));
            s.RefreshMenu();
        }

        /// <summary>
        /// There is no locking; later calls return the cached form until FormClosed clears the
        /// field.
        /// </summary>
        public static MainForm2 GetInstance()
        {
            if (instance == null)
            {
                instance = new MainForm2();
            }
            return instance;
        }

        /// <summary>
        /// Detaches itself first, so it runs once for each MainForm. It then passes the MainForm to
        /// ShowControl, closes the splash and clears the reference, so a repeated call skips the
        /// close.
        /// </summary>
        private void OnMainFormChanged(object m, System.EventArgs e)
        {
            MainForm by = m as MainForm;
            if (by != null)
            {
                by.RemoveChangeHandler(new System.EventHandler(OnMainFormChanged));
                ConnectDialog.ShowControl<Control>(by, '\u0018', 116);
            }
            if (state.Splash != null)
            {
                ControlStateHelper.CloseForm<Form>(state.Splash, '\u0001', 27);
            }
            this.state.Splash = null;
        }

        public static void CloseMainForm()
        {
            // Does nothing while any MainForm remains or no instance exists; for example, with two
            // MainForms open, nothing happens until the count drops to zero.
            if (MainForm.Instances.Count >= 1 || instance == null)
            {
                return;
            }
            // The task dialog appears before the close only when AppSettings reports that it is
            // initialized.
            if (AppSettings.IsInitialized)
            {
                SymbolManager2.Resources.Forms.FormIBContractID.ShowTaskDialog<string, IWin32Window, string>(SymbolManager2.Resources.Forms.Common.ResourceText35(), SymbolManager2.Resources.Forms.Common.ResourceText44(), true, null, '\u037E', 788);
            }
            instance.Close();
        }

        /// <summary>
        /// The container created in InitializeComponent owns the StyleManager, so disposing it also
        /// releases the style manager.
        /// </summary>
        protected override void Dispose(bool m)
        {
            if (m)
            {
                if (state.Components != null)
                {
                    state.Components.Dispose();
                }
            }
            base.Dispose(m);
        }

        /// <summary>
        /// Creates the shared container and style manager first, because later steps style through
        /// them, then sets a small, centred window with no icon, no taskbar entry and no maximize
        /// or minimize box.
        /// </summary>
        private void InitializeComponent()
        {
            state.Components = new Container();
            state.StyleManager = new StyleManager(state.Components);
            ControlStateHelper.SuspendAndHide<Control>(this, 'ȍ', 531);
            ComboEditHelper.ApplyManagerStyle<StyleManager>(state.StyleManager, eStyle.VisualStudio2010Blue, 936, 920);
            SymbolManager2.Resources.Forms.FormBrokerCosts.SetMetroColorParameters<StyleManager>(state.StyleManager, new MetroColorGeneratorParameters(SymbolManager2.Resources.Forms.FrmDataLogin.GetStateColor('ȳ', 539), ControlStateHelper.CreateColorFromArgb(43, 87, 154, '͉', 875)), 'ȿ', 617);
            SymbolManager2.Editors.FormIBContractID.SetAutoScaleDimensions<ContainerControl>(this, new SizeF(7f, 14f), 712, 678);
            FileBrowserForm.SetAutoScaleMode<ContainerControl>(this, AutoScaleMode.Font, '«', '\u0099');
            SymbolManager2.Resources.Forms.FormIBContractID.SetFormClientSize<Form>(this, new Size(132, 38), 'ȉ', 621);
            OptionChainForm.SetControlFont<Font, Control>(this, new Font(ComboBoxHelpers.GetCachedString('Ã', 4, 1185774677, null), 9f, FontStyle.Regular, GraphicsUnit.Point, 0), '~', 20);
            DataFeedForm.ApplyMaximizeBox<Form>(this, false, 176, 233);
            base.MinimizeBox = false;
            base.Name = BrokerCostsWizardForm.DecodeString(1329793790, '`', 1);
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = BrokerCostsWizardForm.DecodeString(1329793733, '\u0090', 1);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Goes through SplashForm.InvokeControl so that CloseSplashAndSelf runs on the thread that
        /// owns this form's handle, which the constructor makes sure exists.
        /// </summary>
        private void QueueClose()
        {
            SplashForm.InvokeControl<Delegate, Control>(this, new MethodInvoker(CloseSplashAndSelf), 368, 'Ŝ');
        }

        private void CloseSplashAndSelf()
        {
            // The field is copied to a local so that the null check and the close use the same
            // reference.
            SplashForm splash = state.Splash;
            if (splash != null)
            {
                FileBrowserForm.CloseForm<Form>(splash, 396, 'Ǎ');
            }
            base.Close();
        }

        private void OnShown(object m, EventArgs e)
        {
            // WinForms raises Shown only the first time the form is displayed, so this runs once.
            ControlStateHelper.SuspendAndHide<Control>(this, 'Ț', 517);
        }

        internal static Control.ControlCollection GetControls<T0>(T0 control, short key1, short key2) where T0 : Control
        {
            // Returns the child collection only when key1 XOR key2 equals 83; for example, 83 with
            // 0 passes, and any other pair gives null.
            if (((key1 ^ key2) - 83) != 0)
            {
                return null;
            }
            return control.Controls;
        }

        internal static void SetDisplayFormat<T0, T1>(T1 input, T0 format, char key1, char key2) where T0 : class where T1 : DevComponents.Editors.NumericInputBase
        {
            // Assigns only when key2 XOR key1 equals 87; a format that is not a string becomes
            // null through the as cast.
            if (((key2 ^ key1) - 87) == 0)
            {
                input.DisplayFormat = format as string;
            }
        }

        internal static void SetLicenseKey<T0, T1>(T0 grid, T1 licenseKey, int key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.SuperGridControl where T1 : class
        {
            // Sets the key only when the pair XORs to 13; a value that is not a string becomes
            // null.
            if (((key2 ^ key1) - 13) == 0)
            {
                grid.LicenseKey = licenseKey as string;
            }
        }

        internal static void SetDialogResult<T0>(T0 button, DialogResult result, char key1, int key2) where T0 : ButtonX
        {
            if (((key1 ^ key2) - 98) == 0)
            {
                button.DialogResult = result;
            }
        }

        internal static OperatingSystem GetOperatingSystem(char key1, short key2)
        {
            if (((key2 ^ key1) - 55) != 0)
            {
                return null;
            }
            return Environment.OSVersion;
        }

        /// <summary>
        /// Returns 3 instead of the bar's Maximum when key1 XOR key2 differs from 70.
        /// </summary>
        internal static int GetMaximum<T0>(T0 progressBar, int key1, char key2) where T0 : DevComponents.DotNetBar.Controls.ProgressBarX
        {
            if (((key1 ^ key2) - 70) != 0)
            {
                return 3;
            }
            return progressBar.Maximum;
        }

        internal static void ApplyCellStyle<T0, T1>(T0 target, T1 style, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle where T1 : DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyle
        {
            if (((key1 ^ key2) - 25) == 0)
            {
                target.ApplyStyle(style);
            }
        }

        internal static Cursor GetWaitCursor(int key1, short key2)
        {
            if (((key1 ^ key2) - 7) != 0)
            {
                return null;
            }
            return Cursors.WaitCursor;
        }

        internal static bool IsChecked<T0>(T0 picker, int key1, char key2) where T0 : DateTimePicker
        {
            if (((key2 ^ key1) - 39) != 0)
            {
                return false;
            }
            return picker.Checked;
        }

        internal static ScrollEventArgs GetScrollEventArgs<T0>(T0 args, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridScrollEventArgs
        {
            if (((key2 ^ key1) - 62) != 0)
            {
                return null;
            }
            return args.ScrollEventArgs;
        }

        /// <summary>
        /// Falls back to 10 when the pair does not XOR to 61.
        /// </summary>
        internal static int GetRowId<T0>(T0 row, short key1, int key2) where T0 : SymbolManagerConnector.GridRowExt
        {
            if (((key2 ^ key1) - 61) != 0)
            {
                return 10;
            }
            return row.RowID;
        }

        /// <summary>
        /// After the pair check, the cast throws if value is not a string; a null value passes the
        /// cast, and ToCharArray then throws NullReferenceException.
        /// </summary>
        internal static char[] ConvertToChars<T0>(T0 value, int key1, char key2) where T0 : class
        {
            if (((key2 ^ key1) - 77) != 0)
            {
                return null;
            }
            return ((string)(object)value).ToCharArray();
        }

        /// <summary>
        /// A failed pair check yields TimeSpan.Zero; otherwise a reader of any type other than
        /// MySqlDataReader makes the cast throw.
        /// </summary>
        internal static TimeSpan ReadTimeSpan<T0>(T0 reader, int ordinal, char key1, int key2) where T0 : class
        {
            if (((key1 ^ key2) - 120) != 0)
            {
                return default(TimeSpan);
            }
            return ((MySqlDataReader)(object)reader).GetTimeSpan(ordinal);
        }

        internal static ElementStyle GetBackgroundStyle<T0>(T0 ribbon, char key1, char key2) where T0 : RibbonControl
        {
            if (((key1 ^ key2) - 21) != 0)
            {
                return null;
            }
            return ribbon.BackgroundStyle;
        }

        internal static void ApplySplitterColors<T0>(T0 splitter, Color color, char key1, short key2) where T0 : ExpandableSplitter
        {
            // The XOR result minus 70 picks the property: 0 sets BackColor2, 1 ExpandFillColor and
            // 2 HotBackColor2, and any other value leaves the splitter unchanged. For example, 70
            // with 1 gives 71, which selects ExpandFillColor.
            switch ((key2 ^ key1) - 70)
            {
                case 0:
                    splitter.BackColor2 = color;
                    break;
                case 1:
                    splitter.ExpandFillColor = color;
                    break;
                case 2:
                    splitter.HotBackColor2 = color;
                    break;
            }
        }

        /// <summary>
        /// The constructor sets nothing, so every flag starts false, the counter starts at 0 and
        /// every control reference starts null until a caller assigns them.
        /// </summary>
        internal sealed class FormControls
        {
            internal bool IsBusy;
            internal bool IsLoaded;
            internal int RetryCount;
            internal PanelEx Panel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.Label UserLabel;
            internal System.Windows.Forms.Label ServerLabel;
            internal System.Windows.Forms.Label DatabaseLabel;
            internal System.Windows.Forms.Label VersionLabel;
            internal ButtonX OkButton;
            internal ButtonX CancelButton;

            internal FormControls()
            {
            }
        }
    }
}
