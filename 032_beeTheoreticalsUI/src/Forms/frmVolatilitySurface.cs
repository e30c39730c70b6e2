/*
 * Shows an underlying's merged call or put volatility surface in a 3D control and lets the user
 * load, save, acquire and apply surface sets. The form works on its own surfaces collection, built
 * from the underlying's surfaces, and ApplySurfaces copies it back into the underlying.
 * Acquisition runs through the static RunAcquisition on a worker task. Worker callbacks never
 * touch controls: they store their data in single-slot holders and post private window messages,
 * and WndProc handles those messages on the UI thread. A static list of open forms lets
 * CloseByStrategy close every form tied to a strategy.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DataFeed;
using IxroLio.UI;
using Nevron.GraphicsCore;
using calneVo;
using zalneBex;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeTheoreticalsUI.Controls;
using beeUI;
using Texts = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces;
using ComboItem = DevComponents.Editors.ComboItem;
using Bar = DevComponents.DotNetBar.Bar;

namespace beeTheoreticalsUI.Forms
{
    public partial class frmVolatilitySurface : RibbonForm
    {
        /// <summary>
        /// Private window messages that the form posts to its own handle. WndProc turns each one
        /// back into a UI-thread call: redraw, acquisition result, or progress update.
        /// </summary>
        private const int WmRedraw = 0x401;
        private const int WmAcquisitionComplete = 0x402;
        private const int WmAcquisitionProgress = 0x404;

        private static string formTitle = Texts.FormTitle();
        /// <summary>
        /// Every open form adds itself in the constructor and removes itself in FormClosed.
        /// CloseByStrategy searches this list.
        /// </summary>
        public static List<frmVolatilitySurface> instances = new List<frmVolatilitySurface>();

        /// <summary>
        /// Wraps the window handle so worker threads can post messages to the form without calling
        /// Handle themselves. It is set once in the constructor, after the handle is forced into
        /// existence.
        /// </summary>
        private readonly HandleRef handleRef;
        private TheoreticalSurfacesCollection surfaces;
        private CancellationTokenSource cancellation;
        /// <summary>
        /// Set by btnAcquire_Click with a test-and-set so only one acquisition runs per form.
        /// OnAcquisitionComplete clears it in a finally block, and Dispose waits on it.
        /// </summary>
        private readonly ThreadSafeBool acquisitionRunning;
        private int progressTotal;
        private int progressCompleted;
        private bool forceClose;
        private bool isClosing;

        private IContainer components = null;
        private StrategyContext strategy;
        /// <summary>
        /// Single-slot holders for data coming from the worker. A new value overwrites the previous
        /// one, so several progress notifications posted before the UI handles any of them reduce
        /// to the latest. WndProc clears the slot when it takes the value.
        /// </summary>
        private readonly ThreadSafeObject<Tuple<bool, TheoreticalSurfacesCollection>> pendingResult;
        private readonly ThreadSafeObject<Tuple<string, int, int, int>> pendingProgress;
        private string lastFileName;
        /// <summary>
        /// DateTime.MinValue means no acquisition is running. timerElapsed_Tick shows nothing while
        /// it holds this value.
        /// </summary>
        private DateTime acquisitionStart;
        /// <summary>
        /// The managed id of the thread that built the form. OnAcquisitionCompleted compares
        /// against it to decide whether it must post the result instead of handling it directly.
        /// </summary>
        private int uiThreadId;
        private Underlying underlying;
        private int progressMaximum;

        private ctlVolatilitySurface ctlSurface;
        private RibbonControl ribbonControl;
        private RibbonPanel ribbonPanel;
        private RibbonBar ribbonBarView;
        private RibbonBar ribbonBarEdit;
        private ItemContainer itemContainerFile;
        private ButtonItem btnEdit;
        private ApplicationButton applicationButton;
        private RibbonTabItem ribbonTabHome;
        private QatCustomizeItem qatCustomizeItem;
        private ButtonItem buttonItem1;
        private ButtonItem buttonItem2;
        private ButtonItem buttonItem3;
        private System.Windows.Forms.Label label1;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private ButtonItem btnAcquire;
        private ButtonItem btnRotate;
        private ButtonItem btnZoom;
        private ButtonItem btnPan;
        private ButtonItem btnOpen;
        private ItemContainer itemContainerView;
        private ButtonItem btnPerspective;
        private ButtonItem btnResetView;
        private Nevron.UI.WinForm.Controls.NSplitter splitter;
        private ctlVolatilitySurface ctlSurface2;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer2;
        private ComboBoxItem cmbSeries;
        private ComboItem itemCalls;
        private ComboItem itemPuts;
        private ItemContainer itemContainer3;
        private LabelItem lblStrikes;
        private ComboBoxItem cmbStrikes;
        private ComboItem item5Strikes;
        private ComboItem item9Strikes;
        private ComboItem item17Strikes;
        private ComboItem item33Strikes;
        private ComboItem item65Strikes;
        private ComboItem itemAllStrikes;
        private beeTableLayoutPanel tableLayoutProgress;
        private System.Windows.Forms.Label label2;
        private ButtonItem btnSave;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblElapsed;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelStrategyColor;
        private PanelEx panelMain;
        private PanelEx panelProgress;
        private PanelEx panelSurfaces;
        private ButtonItem btnCancel;
        private ProgressBarItem progressAcquisition;
        private Bar barProgress;
        private System.Windows.Forms.Timer timerElapsed;

        public StrategyContext Strategy
        {
            get { return strategy; }
            set { strategy = value; }
        }

        public event EventHandler<EventArgs> OnEditComplete;

        /// <summary>
        /// Builds the form for one underlying, which may be null. A null underlying leaves surfaces
        /// null, so drawing, opening and saving do nothing until surfaces exist.
        /// </summary>
        public frmVolatilitySurface(Underlying underlying)
        {
            pendingResult = new ThreadSafeObject<Tuple<bool, TheoreticalSurfacesCollection>>(null);
            pendingProgress = new ThreadSafeObject<Tuple<string, int, int, int>>(null);
            acquisitionRunning = new ThreadSafeBool(false);
            lastFileName = string.Empty;
            acquisitionStart = DateTime.MinValue;

            InitializeComponent();

            // The handle must exist before handleRef is built. Without it, messages posted from
            // worker threads would have no window to go to.
            CreateControl();
            if (!IsHandleCreated)
                CreateHandle();
            handleRef = new HandleRef(this, Handle);

            // Each ribbon button gets a large and a small image loaded from files under the
            // application base directory. Only the icon load is guarded by File.Exists.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string iconPath = Path.Combine(baseDirectory, "", "");
            if (File.Exists(iconPath))
                Icon = new Icon(iconPath);

            btnAcquire.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnAcquire.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnEdit.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnEdit.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnSave.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnSave.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnRotate.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnRotate.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnZoom.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnZoom.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnPan.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnPan.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnPerspective.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnPerspective.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnResetView.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnResetView.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnOpen.Image = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);
            btnOpen.ImageSmall = Image.FromFile(Path.Combine(baseDirectory, "", ""), true);

            CreateControl();
            if (!IsHandleCreated)
                CreateHandle();
            _ = Handle;

            // Recorded after the handle is created, on the thread running the constructor. That
            // thread is treated as the UI thread from here on.
            uiThreadId = Thread.CurrentThread.ManagedThreadId;
            this.underlying = underlying;
            cmbSeries.SelectedItem = itemCalls;

            if (underlying != null)
            {
                Text = string.Concat(underlying.Name, "", formTitle);
                ctlSurface.OptionChain = underlying.OptionsChain;
                ctlSurface2.OptionChain = underlying.OptionsChain;
                // Merged call and put surfaces are created on the underlying's collection if
                // either is missing. They are created again on the form's collection if that one
                // still lacks either. DrawSurface reads only the merged surfaces.
                underlying.EnsureVolatilitySurfacesExists();
                if (underlying.VolatilitySurfaces != null)
                {
                    if (underlying.VolatilitySurfaces.MergedCall == null || underlying.VolatilitySurfaces.MergedPut == null)
                        underlying.VolatilitySurfaces.CreatedMergedSurfaces();
                    // The form edits this collection, not the underlying's. ApplySurfaces copies
                    // it back only when the two references differ.
                    surfaces = new TheoreticalSurfacesCollection(underlying.VolatilitySurfaces);
                    if (surfaces.MergedCall == null || surfaces.MergedPut == null)
                        surfaces.CreatedMergedSurfaces();
                }
                // A strategy name replaces the underlying name in the title, and the strategy
                // colour is shown in the side panel.
                if (underlying.Strategy != null)
                {
                    panelStrategyColor.BackColor = underlying.Strategy.Color;
                    if (!string.IsNullOrEmpty(underlying.Strategy.Name))
                        Text = string.Concat(underlying.Strategy.Name, "", formTitle);
                }
            }

            // The all-strikes entry is taken out of the list but still gets its tag, so code that
            // adds it back can still read a count. Each tag is the strike count handed to
            // NumStrikesFromATM: choosing the 33 item sets 33 on both controls.
            cmbStrikes.Items.Remove(itemAllStrikes);
            item5Strikes.Tag = 5;
            item9Strikes.Tag = 9;
            item17Strikes.Tag = 17;
            item33Strikes.Tag = 33;
            item65Strikes.Tag = 65;
            itemAllStrikes.Tag = 1000;
            cmbStrikes.SelectedItem = item33Strikes;

            // Starts in single view: the second surface control has zero width and the splitter is
            // hidden. FormClosing and panelSurfaces_Resize both test these two values.
            ctlSurface2.Width = 0;
            splitter.Visible = false;

            LoadFolderMenu();
            LoadPerspectives();
            RequestRedraw();

            btnEdit.Visible = false;
            instances.Add(this);
        }

        /// <summary>
        /// If an acquisition is still running, this cancels it and pumps messages for up to 30000
        /// ms until the running flag clears. Pumping lets posted completion messages reach WndProc
        /// while the form is still alive.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                isClosing = true;
                if (acquisitionRunning.Value)
                {
                    if (cancellation != null)
                        cancellation.Cancel();
                    int start = Environment.TickCount;
                    do
                    {
                        Application.DoEvents();
                        Thread.Yield();
                    }
                    while (Environment.TickCount - start <= 30000 && acquisitionRunning.Value);
                }
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Dispatches the three private messages. Each handler takes the pending value out of its
        /// slot, so a duplicate message finds null and does nothing. Other messages go to the base
        /// WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WmRedraw:
                    RequestRedraw();
                    return;
                case WmAcquisitionComplete:
                    {
                        Tuple<bool, TheoreticalSurfacesCollection> result = pendingResult.Set(null);
                        if (result != null)
                            OnAcquisitionCompleted(result.Item1, result.Item2);
                        return;
                    }
                case WmAcquisitionProgress:
                    {
                        Tuple<string, int, int, int> progress = pendingProgress.Set(null);
                        if (progress != null)
                            UpdateProgress(progress.Item1, progress.Item2, progress.Item3, progress.Item4);
                        return;
                    }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Works on a copy of the list, because closing a form runs FormClosed, which removes that
        /// form from instances during the loop. A form matches on its own Strategy property or on
        /// its underlying's strategy.
        /// </summary>
        public static void CloseByStrategy(StrategyContext strategy)
        {
            List<frmVolatilitySurface> forms = new List<frmVolatilitySurface>(instances);
            foreach (frmVolatilitySurface form in forms)
                if (form.strategy == strategy || (form.underlying != null && form.underlying.Strategy == strategy))
                    form.ForceClose();
        }

        /// <summary>
        /// Sets the flag that makes FormClosing skip the apply/save prompt.
        /// </summary>
        private void ForceClose()
        {
            forceClose = true;
            Close();
        }

        /// <summary>
        /// The prompt appears only in split view (second control wider than zero) and only when the
        /// close was not forced. Return codes 100 to 102 follow the order of the button captions,
        /// and any other code cancels the close.
        /// </summary>
        private void frmVolatilitySurface_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (forceClose)
                return;
            if (ctlSurface2.Width <= 0)
                return;

            int choice = beeDialogs.ShowTaskDialog(Texts.ConfirmCloseTitle(), Texts.ConfirmCloseText(),
                new string[] { Texts.ConfirmCloseApplyAndSave(), Texts.ConfirmCloseApply(), Texts.ConfirmCloseDiscard(), Texts.ConfirmCloseCancel() },
                null, "", "", false, "");

            switch (choice)
            {
                case 100:
                    ApplySurfaces(true);
                    btnSave_Click(null, null);
                    return;
                case 101:
                    ApplySurfaces(true);
                    return;
                case 102:
                    // On discard, the underlying's merged call and put surfaces are requested
                    // again and their results are not used.
                    underlying?.GetMergedVolatilitySurface(OptionSeries.CALL);
                    underlying?.GetMergedVolatilitySurface(OptionSeries.PUT);
                    return;
                default:
                    e.Cancel = true;
                    return;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only the primary control gets a surface here, chosen by the series combo. For any other
        /// control the surface stays null and the method returns. The surface is drawn against the
        /// underlying's historical volatility and its median profit/loss price.
        /// </summary>
        private void DrawSurface(ctlVolatilitySurface ctl)
        {
            if (ctl == null)
                return;
            if (underlying == null || surfaces == null)
                return;

            TheoreticalSurface surface = null;
            if (ctl == ctlSurface)
                surface = cmbSeries.SelectedItem == itemCalls ? surfaces.MergedCall : surfaces.MergedPut;

            if (surface == null)
                return;

            ctl.DrawSurface(surface, underlying.HistoricalVolatility, underlying.GetProfitLossPrice(ProfitLossPrice.MEDIAN));
        }

        /// <summary>
        /// Safe to call from any thread. Off the UI thread it posts WmRedraw, and WndProc then
        /// calls back here on the UI thread.
        /// </summary>
        private void RequestRedraw()
        {
            if (InvokeRequired)
            {
                UIExtensions.PostMessage(handleRef, (uint)WmRedraw, IntPtr.Zero, IntPtr.Zero);
                return;
            }
            DrawSurface(ctlSurface);
        }

        /// <summary>
        /// Asks the user for acquisition parameters, then fetches parametric curves from the market
        /// on a worker task. Every early exit (no underlying, one already acquiring, no option
        /// chain, dialog cancelled) still calls onComplete with false, on the calling thread. After
        /// a successful start, onStart runs on the caller, while onNotifyItem and onComplete run on
        /// worker threads.
        /// </summary>
        public static void RunAcquisition(StrategyContext strategy, CancellationTokenSource cancel, Action onStart, Action<string, int, int, int> onNotifyItem, Action<bool, TheoreticalSurfacesCollection> onComplete)
        {
            Underlying underlying = strategy?.MainUnderlying;
            if (underlying == null)
            {
                onComplete?.Invoke(false, null);
                return;
            }

            if (strategy.MainUnderlying.IsAcquiring)
            {
                beeDialogs.ShowTaskMessage(Texts.AcquisitionBusyTitle(), Texts.AcquisitionBusyText(), false, null);
                onComplete?.Invoke(false, null);
                return;
            }

            if (strategy.MainUnderlying.OptionsChain == null)
            {
                beeDialogs.ShowTaskMessage(Texts.NoOptionChainTitle(), Texts.NoOptionChainText(), false, null);
                onComplete?.Invoke(false, null);
                return;
            }

            // Defaults used only if the dialog does not replace them. On OK, expiries, strike
            // count and custom strikes all come from the dialog.
            int numStrikes = 17;
            List<double> customStrikes = null;
            strategy.MainUnderlying.OptionsChain.GetTradingClassesAndExpiries();
            _ = strategy.Expiries;
            ConcurrentDictionary<string, HashSet<DateTime>> expiries = strategy.GetIdealAcquisitionExpiries();

            using (frmAcquisitionParams dialog = new frmAcquisitionParams(strategy, strategy.MainUnderlying.OptionsChain, expiries, strategy.MainUnderlying.GetProfitLossPrice(ProfitLossPrice.MEDIAN), true))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    onComplete?.Invoke(false, null);
                    return;
                }
                expiries = dialog.Result;
                numStrikes = dialog.NumStrikes;
                customStrikes = dialog.CustomStrikes;
            }

            onStart?.Invoke();

            bool success = false;
            TheoreticalSurfacesCollection acquired = null;
            // The closure writes success and acquired, and ContinueWith reads them after the task
            // ends. The merged surfaces and their names are set only when acquisition succeeds
            // with a collection.
            Task.Run(() =>
            {
                success = strategy.MainUnderlying.GetParametricVolatilityCurvesFromMarket(expiries, numStrikes, customStrikes, onNotifyItem, cancel, out acquired, true, false);
                if (!success || acquired == null)
                    return;

                acquired.CreatedMergedSurfaces();
                string name = string.Format("", strategy.MainUnderlying.Name, DateTime.Now);
                if (acquired.MergedCall != null)
                    acquired.MergedCall.Name = name;
                if (acquired.MergedPut != null)
                    acquired.MergedPut.Name = name;
            }).ContinueWith(task => onComplete?.Invoke(success, acquired));
        }

        /// <summary>
        /// Runs twice for a worker-side completion: first on the worker, where it stores the result
        /// and posts WmAcquisitionComplete, then on the UI thread from WndProc. The result replaces
        /// the form's surfaces only if both merged surfaces exist. The UI is restored whether or
        /// not it succeeded.
        /// </summary>
        private void OnAcquisitionCompleted(bool success, TheoreticalSurfacesCollection acquired)
        {
            if (IsDisposed || Disposing)
                return;

            if (uiThreadId != Thread.CurrentThread.ManagedThreadId)
            {
                pendingResult.Value = new Tuple<bool, TheoreticalSurfacesCollection>(success, acquired);
                UIExtensions.PostMessage(handleRef, (uint)WmAcquisitionComplete, IntPtr.Zero, IntPtr.Zero);
                return;
            }

            try
            {
                if (success && acquired != null && acquired.MergedCall != null && acquired.MergedPut != null)
                {
                    surfaces = acquired;
                    RequestRedraw();
                }
                panelProgress.Visible = false;
                barProgress.Visible = false;
                ctlSurface.Visible = true;
                applicationButton.Enabled = true;
                ribbonBarView.Enabled = true;
                ribbonBarEdit.Enabled = true;
                lblElapsed.Text = string.Empty;
                acquisitionStart = DateTime.MinValue;
            }
            finally
            {
                // The cursor reset sits in finally so a failure while restoring the panels cannot
                // leave the wait cursor showing.
                Cursor = Cursors.Default;
            }

            if (!success)
                return;

            // Codes 100 and 101 (apply, apply and save) return to single view and copy the new
            // surfaces into the underlying without the applied message. Code 101 also opens the
            // save dialog. Any other choice keeps the result only in the form.
            int choice = beeDialogs.ShowTaskDialog(Texts.AcquisitionDoneTitle(), Texts.AcquisitionDoneText(),
                new string[] { Texts.AcquisitionDoneApply(), Texts.AcquisitionDoneApplyAndSave(), Texts.AcquisitionDoneKeep() },
                null, "", "", false, "");

            if (choice == 100 || choice == 101)
            {
                ctlSurface2.Width = 0;
                splitter.Visible = false;
                ApplySurfaces(false);
            }
            if (choice == 101)
                btnSave_Click(null, null);
        }

        /// <summary>
        /// The timer is switched off while the tick runs and back on in finally, so a slow tick
        /// cannot overlap the next one. Errors are ignored so the label simply keeps its last text.
        /// </summary>
        private void timerElapsed_Tick(object sender, EventArgs e)
        {
            timerElapsed.Enabled = false;
            try
            {
                if (acquisitionStart == DateTime.MinValue || acquisitionStart == DateTime.MaxValue)
                    return;

                TimeSpan elapsed = DateTime.Now - acquisitionStart;
                // For example, a start 75 seconds ago gives an elapsed span of 00:01:15, formatted
                // into the label text.
                lblElapsed.Text = string.Format(Texts.ElapsedFormat(), elapsed.ToString(""));
            }
            catch
            {
            }
            finally
            {
                timerElapsed.Enabled = true;
            }
        }

        /// <summary>
        /// TestAndSet fails when the flag is already true, so a second click during an acquisition
        /// does nothing. The form's handlers are passed as callbacks, and the strategy comes from
        /// the underlying, so a missing strategy ends at once through onComplete.
        /// </summary>
        private void btnAcquire_Click(object sender, EventArgs e)
        {
            if (!acquisitionRunning.TestAndSet(false, true))
                return;

            Action onStart = OnAcquisitionStarted;
            Action<string, int, int, int> onNotify = OnAcquisitionNotify;
            Action<bool, TheoreticalSurfacesCollection> onComplete = OnAcquisitionComplete;

            cancellation = new CancellationTokenSource();
            StrategyContext context = underlying?.Strategy;
            RunAcquisition(context, cancellation, onStart, onNotify, onComplete);
        }

        /// <summary>
        /// Runs on the UI thread from WndProc. The bar is updated only when both maximum and count
        /// are positive, with Value set to count. The percentage uses done over count: done 3 of
        /// count 12 gives 25.
        /// </summary>
        private void UpdateProgress(string itemName, int maximum, int count, int done)
        {
            if (IsDisposed || Disposing)
                return;
            if (isClosing)
                return;

            if (maximum > 0 && count > 0)
            {
                if (progressAcquisition.Maximum != maximum)
                    progressAcquisition.Maximum = maximum;
                progressAcquisition.Value = count;
            }

            double percent = 0d;
            if (count > 0)
                percent = done / (double)count * 100d;

            Logger.Iceberg.Info(itemName);
            string text = string.Format(Texts.ProgressFormat(), itemName, done, count, percent.ToString("", CultureInfo.InvariantCulture));

            lblProgress.Text = text;
            progressMaximum = maximum;

            progressTotal = count;
            progressCompleted = done;
            lblProgress.Invalidate();
            lblProgress.Update();
        }

        /// <summary>
        /// Only signals the token. Completion still arrives through the normal callback, which
        /// restores the UI and disposes the token source.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (cancellation == null)
                return;

            cancellation.Cancel();
            btnCancel.Text = Texts.Cancelling();
            btnCancel.Enabled = false;
            progressAcquisition.Text = Texts.CancellingProgress();
        }

        public void ParametricAcquisition()
        {
            btnAcquire_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// For callers opening the form just to load a file: if the user cancels or loading fails,
        /// the form closes and the result is false.
        /// </summary>
        public bool OpenFromFile()
        {
            if (OpenFile())
                return true;
            Close();
            return false;
        }

        /// <summary>
        /// Closes the form when the save dialog is cancelled or the save is rejected.
        /// </summary>
        public void SaveToFile()
        {
            if (!SaveFile())
                Close();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFile();
        }

        /// <summary>
        /// Fails without a dialog when there is no underlying. Otherwise the file is loaded from
        /// the selected path.
        /// </summary>
        private bool OpenFile()
        {
            if (underlying == null)
                return false;

            openFileDialog.InitialDirectory = Global.volatilityFolder;
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return false;

            return LoadFromFile(openFileDialog.FileName);
        }

        /// <summary>
        /// Suggests the last saved name, or a name built from the underlying name and the current
        /// time. A reserved path inside the volatility folder is refused with a message. What gets
        /// written is the underlying's collection, renamed after the chosen file, not the form's
        /// working copy.
        /// </summary>
        private bool SaveFile()
        {
            if (underlying == null)
                return false;

            string fileName = lastFileName;
            if (string.IsNullOrEmpty(fileName))
                fileName = string.Format("", underlying.Name, DateTime.Now.ToString(""));

            saveFileDialog.InitialDirectory = Global.volatilityFolder;
            saveFileDialog.FileName = fileName;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return false;

            string reservedFile = Path.Combine(Global.volatilityFolder, "");
            if (string.Equals(saveFileDialog.FileName, reservedFile))
            {
                beeDialogs.ShowTaskMessage(formTitle, Texts.CannotOverwrite(), true, null);
                return false;
            }

            string surfacesName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
            TheoreticalSurfacesCollection current = underlying.VolatilitySurfaces;
            if (current != null)
                current.SetSurfacesName(surfacesName);

            underlying.VolatilitySurfaces?.SaveToFile(saveFileDialog.FileName);

            // Only the file name part is kept. The next save dialog opens in the volatility folder
            // with this name filled in.
            lastFileName = Path.GetFileName(saveFileDialog.FileName);
            Text = string.Concat(Path.GetFileNameWithoutExtension(saveFileDialog.FileName), "", formTitle);
            return true;
        }

        /// <summary>
        /// The volatility folder is created first so the directory listing below does not fail on a
        /// fresh install. A reload entry is added ahead of the folder contents.
        /// </summary>
        private void LoadFolderMenu()
        {
            Directory.CreateDirectory(Global.volatilityFolder);

            ButtonItem reloadItem = new ButtonItem();
            reloadItem.Text = "";
            reloadItem.Click += reloadItem_Click;
            btnOpen.SubItems.Add(reloadItem);

            AddFolderItems(Global.volatilityFolder, btnOpen, true);
            btnOpen.Enabled = true;
        }

        /// <summary>
        /// Builds the open menu recursively: subfolders come first, sorted, and each becomes a
        /// submenu, then the files of this folder. Only the first item at the top level starts a
        /// group, because beginGroup is cleared before the recursive call.
        /// </summary>
        private void AddFolderItems(string folder, ButtonItem parent, bool beginGroup = false)
        {
            if (parent == null)
                return;

            string[] directories = Directory.GetDirectories(folder);
            if (directories != null)
            {
                foreach (string directory in directories.OrderBy(d => d))
                {
                    ButtonItem folderItem = new ButtonItem();
                    folderItem.Text = Path.GetFileNameWithoutExtension(directory);
                    folderItem.BeginGroup = beginGroup;
                    beginGroup = false;
                    parent.SubItems.Add(folderItem);
                    AddFolderItems(directory, folderItem, beginGroup);
                }
            }

            string[] files = Directory.GetFiles(folder, "");
            if (files != null)
            {
                foreach (string file in files.OrderBy(f => f))
                {
                    ButtonItem fileItem = new ButtonItem();
                    fileItem.Text = Path.GetFileNameWithoutExtension(file);
                    // Copied to a loop-local variable so each menu item's click handler loads its
                    // own file.
                    string filePath = file;
                    fileItem.Click += (sender, e) => LoadFromFile(Path.Combine(folder, filePath));
                    parent.SubItems.Add(fileItem);
                }
            }
        }

        private void ribbonControl_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Leaves split view and applies the form's surfaces to the underlying, with the
        /// confirmation message.
        /// </summary>
        private void btnSingleView_Click(object sender, EventArgs e)
        {
            ctlSurface2.Width = 0;
            splitter.Visible = false;
            ApplySurfaces(true);
        }

        /// <summary>
        /// Copies the form's surfaces into the underlying's collection when both exist and are
        /// different objects. Other cases are only logged. Errors are logged, not thrown. The
        /// finally block always posts a redraw and raises OnEditComplete, even when nothing was
        /// copied.
        /// </summary>
        private void ApplySurfaces(bool notify = true)
        {
            if (IsDisposed || Disposing)
                return;

            try
            {
                Func<string> strategyName = GetStrategyName;
                if (underlying != null)
                {
                    underlying.EnsureVolatilitySurfacesExists();
                    if (underlying.VolatilitySurfaces == null)
                        Logger.Iceberg.WarnFormat("", strategyName(), underlying.Name);
                    else if (surfaces == null)
                        Logger.Iceberg.InfoFormat("", strategyName());
                    else if (underlying.VolatilitySurfaces != surfaces)
                        underlying.VolatilitySurfaces.CopyFrom(surfaces, false);
                }
                else
                {
                    Logger.Iceberg.InfoFormat("", strategyName());
                }

                if (notify)
                {
                    string message = Texts.SurfacesApplied();
                    if (underlying != null)
                    {
                        if (!string.IsNullOrEmpty(underlying.Name))
                            message = string.Format(Texts.SurfacesAppliedTo(), underlying.Name);
                        // Checked after the underlying name, so a named strategy takes the place
                        // of the underlying name in the message.
                        if (underlying.Strategy != null && !string.IsNullOrEmpty(underlying.Strategy.Name))
                            message = string.Format(Texts.SurfacesAppliedTo(), underlying.Strategy.Name);
                    }
                    beeDialogs.ShowTaskMessage(Texts.SurfacesAppliedTitle(), message, false, null);
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                UIExtensions.PostMessage(handleRef, (uint)WmRedraw, IntPtr.Zero, IntPtr.Zero);
                OnEditComplete?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rotate, zoom and pan act as one exclusive group on both controls. Clicking the active
        /// button clears drag mode. Clicking an inactive one unchecks the other two and sets its
        /// mode. The checked state flips at the end, so it is read before the change.
        /// </summary>
        private void btnRotate_Click(object sender, EventArgs e)
        {
            if (btnRotate.Checked)
            {
                ctlSurface.ClearDragMode();
                ctlSurface2.ClearDragMode();
            }
            else
            {
                btnZoom.Checked = false;
                btnPan.Checked = false;
                ctlSurface.SetDragModeRotate();
                ctlSurface2.SetDragModeRotate();
            }
            btnRotate.Checked = !btnRotate.Checked;
        }

        private void btnZoom_Click(object sender, EventArgs e)
        {
            if (btnZoom.Checked)
            {
                ctlSurface.ClearDragMode();
                ctlSurface2.ClearDragMode();
            }
            else
            {
                btnRotate.Checked = false;
                btnPan.Checked = false;
                ctlSurface.SetDragModeZoom();
                ctlSurface2.SetDragModeZoom();
            }
            btnZoom.Checked = !btnZoom.Checked;
        }

        private void btnPan_Click(object sender, EventArgs e)
        {
            if (btnPan.Checked)
            {
                ctlSurface.ClearDragMode();
                ctlSurface2.ClearDragMode();
            }
            else
            {
                btnRotate.Checked = false;
                btnZoom.Checked = false;
                ctlSurface.SetDragModePan();
                ctlSurface2.SetDragModePan();
            }
            btnPan.Checked = !btnPan.Checked;
        }

        /// <summary>
        /// One menu entry per value of the projection enum, with the value stored in Tag for
        /// perspectiveItem_Click to read.
        /// </summary>
        private void LoadPerspectives()
        {
            btnPerspective.SubItems.Clear();
            foreach (object projection in Enum.GetValues(typeof(PredefinedProjection)))
            {
                ButtonItem item = new ButtonItem(projection.ToString(), projection.ToString());
                item.Tag = projection;
                item.Click += perspectiveItem_Click;
                btnPerspective.SubItems.Add(item);
            }
        }

        private void perspectiveItem_Click(object sender, EventArgs e)
        {
            ButtonItem item = sender as ButtonItem;
            if (item == null)
                return;

            PredefinedProjection projection = (PredefinedProjection)item.Tag;
            ctlSurface.SetPerspective(projection);
            ctlSurface2.SetPerspective(projection);
        }

        private void btnResetView_Click(object sender, EventArgs e)
        {
            ctlSurface.ResetView();
            ctlSurface2.ResetView();
        }

        /// <summary>
        /// Changing series clears the remembered file name and the selected expiry on both controls
        /// before redrawing. The points text shows valid over acquired points: 80 of 100 gives 80
        /// percent. It is blank when both counts are zero.
        /// </summary>
        private void cmbSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            lastFileName = string.Empty;
            if (underlying == null)
                return;

            TheoreticalSurface callSurface = underlying.GetMergedVolatilitySurface(OptionSeries.CALL);
            TheoreticalSurface putSurface = underlying.GetMergedVolatilitySurface(OptionSeries.PUT);
            // Index 0 is treated as the calls series here, while the titles below compare against
            // itemCalls directly.
            TheoreticalSurface surface = cmbSeries.SelectedIndex == 0 ? callSurface : putSurface;

            ctlSurface.SelectedExpiry = DateTime.MinValue;
            ctlSurface2.SelectedExpiry = DateTime.MinValue;
            RequestRedraw();

            if (surface != null && (surface.AcquiredPoints != 0 || surface.ValidAcquiredPoints != 0))
            {
                double percent = 0d;
                if (surface.AcquiredPoints > 0)
                    percent = surface.ValidAcquiredPoints / (double)surface.AcquiredPoints * 100d;
                ctlSurface.PointsText = string.Format(Texts.PointsFormat(), surface.ValidAcquiredPoints, surface.AcquiredPoints, percent.ToString("", CultureInfo.InvariantCulture));
            }
            else
            {
                ctlSurface.PointsText = string.Empty;
            }

            if (cmbSeries.SelectedItem == itemCalls)
            {
                ctlSurface.Title = Texts.SurfaceTitleCalls();
                ctlSurface2.Title = Texts.SecondSurfaceTitleCalls();
                return;
            }
            ctlSurface.Title = Texts.SurfaceTitlePuts();
            ctlSurface2.Title = Texts.SecondSurfaceTitlePuts();
        }

        private void cmbStrikes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboItem item = cmbStrikes.SelectedItem as ComboItem;
            if (item == null)
                return;

            int numStrikes = (int)item.Tag;
            ctlSurface.NumStrikesFromATM = numStrikes;
            ctlSurface2.NumStrikesFromATM = numStrikes;
            RequestRedraw();
        }

        /// <summary>
        /// Only in split view, the second control takes half of the width left after the splitter.
        /// A 1000-pixel panel with a 4-pixel splitter gives 498.
        /// </summary>
        private void panelSurfaces_Resize(object sender, EventArgs e)
        {
            if (!splitter.Visible)
                return;

            Size size = panelSurfaces.Size;
            int width = (int)Math.Round((size.Width - splitter.Width) / 2d);
            ctlSurface2.Width = width;
        }

        private void frmVolatilitySurface_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (instances.Contains(this))
                instances.Remove(this);
        }

        /// <summary>
        /// Enforces a minimum size of 850 by 640. A designed size of 800 by 700 becomes 850 by 700.
        /// </summary>
        private void frmVolatilitySurface_Load(object sender, EventArgs e)
        {
            int width = Math.Max(Size.Width, 850);
            int height = Math.Max(Size.Height, 640);
            Size = new Size(width, height);
        }

        /// <summary>
        /// Runs on the calling thread before the worker starts. It hides the surface, shows
        /// progress and cancel, disables the ribbon bars and starts the elapsed clock.
        /// </summary>
        private void OnAcquisitionStarted()
        {
            ctlSurface.Visible = false;
            panelProgress.Visible = true;
            progressAcquisition.Text = Texts.AcquisitionProgress();
            progressAcquisition.Value = 0;
            btnCancel.Text = Texts.CancelText();
            btnCancel.Enabled = true;
            btnCancel.Visible = true;
            barProgress.Visible = true;
            applicationButton.Enabled = false;
            ribbonBarView.Enabled = false;
            ribbonBarEdit.Enabled = false;
            acquisitionStart = DateTime.Now;
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Called from the worker. It stores only the newest progress values and posts a message,
        /// and does nothing once the form is closing or disposed.
        /// </summary>
        private void OnAcquisitionNotify(string itemName, int maximum, int count, int done)
        {
            if (IsDisposed || Disposing)
                return;
            if (isClosing)
                return;

            pendingProgress.Value = new Tuple<string, int, int, int>(itemName, maximum, count, done);
            UIExtensions.PostMessage(handleRef, (uint)WmAcquisitionProgress, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Handles failure and cleanup after the result is passed to OnAcquisitionCompleted. When
        /// called from the worker, that call only posts the result, so the failure message, token
        /// disposal and flag reset below run on the worker thread. The flag is cleared in finally
        /// so a failed completion still allows another acquisition.
        /// </summary>
        private void OnAcquisitionComplete(bool success, TheoreticalSurfacesCollection acquired)
        {
            try
            {
                OnAcquisitionCompleted(success, acquired);
                if (!success)
                    beeDialogs.ShowTaskMessage(formTitle, Texts.AcquisitionFailed(), true, null);

                CancellationTokenSource source = cancellation;
                if (source != null)
                    source.Dispose();
                cancellation = null;
            }
            finally
            {
                acquisitionRunning.Value = false;
            }
        }

        /// <summary>
        /// Drops edits by copying the underlying's surfaces back into the form's collection. It
        /// then reruns the series handler to refresh the points text, titles and drawing.
        /// </summary>
        private void reloadItem_Click(object sender, EventArgs e)
        {
            if (surfaces == null || underlying == null)
                return;

            surfaces.CopyFrom(underlying.VolatilitySurfaces);
            cmbSeries_SelectedIndexChanged(cmbSeries, EventArgs.Empty);
        }

        /// <summary>
        /// Gives log messages a fixed fallback text when there is no strategy or it has no name.
        /// </summary>
        private string GetStrategyName()
        {
            if (strategy == null)
                return "";
            if (string.IsNullOrEmpty(strategy.Name))
                return "";
            return strategy.Name;
        }
    }
}
