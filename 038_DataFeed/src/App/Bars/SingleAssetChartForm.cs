/*
 * A modal dialog that lets the user pick a data symbol, an orders symbol and a start and end time
 * of day through an embedded order edit panel, and hands them back as a ChartSourceAssetElement.
 * The constructor forces the window handle into existence and posts itself a private message, so
 * focus moves to the panel once the message loop runs. Accept builds the selection and closes with
 * OK; Cancel, Escape on either button and the panel's events route through the same two handlers,
 * and every close is held back while the panel's CanSelectSymbol check fails.
 */
using calneVo;
using beeUI;
using DataFeed;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;

namespace App.Bars
{
    internal sealed partial class SingleAssetChartForm : MetroForm
    {
        /// <summary>
        /// 0x401 is one above WM_USER (0x400), so it lies in the range Windows leaves for a
        /// window's own private messages.
        /// </summary>
        private const int WM_FOCUSSELECTION = 0x401;

        private readonly HandleRef _handle;
        /// <summary>
        /// Stays null unless Accept succeeds, so callers should read SelectedAsset only after a
        /// DialogResult of OK.
        /// </summary>
        private ChartSourceAssetElement _selected = null;

        public ChartSourceAssetElement SelectedAsset
        { get { return _selected; } }

        public SingleAssetChartForm()
        {
            InitializeComponent();

            // The handle must exist before Handle is read for the HandleRef; otherwise the
            // PostMessage at the end would have no window to target.
            CreateControl();

            if (!IsHandleCreated)
                CreateHandle();

            _handle = new HandleRef(this, Handle);

            string co = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Application.ico");

            if (File.Exists(co))
                this.Icon = new Icon(co);

            FormClosing += FrmSelectDatafeed_FormClosing;

            orderEditPanel.AddSelectionChanged(new EventHandler(OnSelectionChanged));
            orderEditPanel.AddConfirmRequested(new EventHandler(OnConfirmRequested));

            ((Control)BtnAccept).KeyUp += BtnAccept_KeyUp;
            ((Control)BtnCancel).KeyUp += BtnCancel_KeyUp;

            // Posted rather than sent, so it is queued and handled once the form is shown, when
            // focusing the panel can take effect.
            UIExtensions.PostMessage(_handle, (uint)WM_FOCUSSELECTION, IntPtr.Zero, IntPtr.Zero);
        }

        protected override void WndProc(ref Message p)
        {
            if (p.Msg == WM_FOCUSSELECTION)
            {
                orderEditPanel.Focus();
                // The message is consumed here and never reaches the base window procedure.
                return;
            }

            base.WndProc(ref p);
        }

        public void ApplySelection(SymbolSelection dataAsset, SymbolSelection orderAsset, TimeSpan from, TimeSpan to)
        {
            orderEditPanel.SetSymbolsAndTimes(dataAsset, orderAsset, from, to);
        }

        private void FrmSelectDatafeed_FormClosing(object sender, FormClosingEventArgs e)
        { e.Cancel = !orderEditPanel.CanSelectSymbol(); }

        private void Cancel_Click(object sender, EventArgs e)
        {
            if (!orderEditPanel.CanSelectSymbol())
                return;

            DialogResult = System.Windows.Forms.DialogResult.Cancel;

            this.Close();
        }

        private void Accept_Click(object sender, EventArgs e)
        {
            // Without a primary symbol the click is ignored and the dialog stays open with no
            // result.
            if (!orderEditPanel.HasPrimarySymbol())
                return;

            _selected = new ChartSourceAssetElement {
                DataSymbol = orderEditPanel.GetPrimarySymbol(), OrdersSymbol = orderEditPanel.GetSecondarySymbol(),
                FromTime  = orderEditPanel.GetStartTimeOfDay(), ToTime = orderEditPanel.GetEndTimeOfDay() };

            DialogResult = System.Windows.Forms.DialogResult.OK;

            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            Cancel_Click(this, EventArgs.Empty);
        }

        private void OnConfirmRequested(object sender, EventArgs e)
        {
            Accept_Click(this, EventArgs.Empty);
        }

        private void BtnAccept_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Cancel_Click(this, EventArgs.Empty);
        }

        private void BtnCancel_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Cancel_Click(this, EventArgs.Empty);
        }

        internal sealed class SelectionState
        {
            internal ChartSelection chartSelection;
            internal ThreadSafeBool busyFlag;

            internal SelectionState()
            {
            }
        }
    }
}
