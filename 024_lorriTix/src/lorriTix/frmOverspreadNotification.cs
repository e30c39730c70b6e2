/*
 * Shows a pop-up notification for a two-leg spread order: a title, each leg's side, quantity and
 * name, a timestamp, and a note that differs between real and non-real markets. Text colours are
 * chosen from the brightness of the current canvas colour. The constructor creates the window
 * handle and records its thread. ShowNotification re-posts calls from any other thread onto that
 * thread before touching labels. Closing only hides the form, so the same instance can be shown
 * again.
 */
namespace lorriTix
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Metro;
    using DevComponents.DotNetBar.Metro.ColorTables;

    public partial class frmOverspreadNotification : MetroForm
    {
        /// <summary>
        /// Managed id of the thread that built the form; ShowNotification compares against it to
        /// decide whether to marshal.
        /// </summary>
        protected int m_guiThreadID;

        public frmOverspreadNotification()
        {
            // Must exist before ShowNotification and Dispose reach its labels and components.
            this.viewControls = new lorriTix.Resources.Controls.ctlSpreadViewStatistical_it.ViewControls();
            InitializeComponent();
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 1, null, 868755599), App.Charting.PairChartControl.DecodeString(8, 34843380, 5, typeof(App.Charting.CointegrationMonitorView2)));
            // If the icon file is absent, the form keeps its default icon.
            if (File.Exists(iconPath))
                this.Icon = new Icon(iconPath);
            // Forces the control and window handle into existence on this thread, so calls can be
            // marshalled to the form before it is first shown.
            this.CreateControl();
            if (!this.IsHandleCreated)
                this.CreateHandle();
            var windowHandle = this.Handle;
            this.m_guiThreadID = Thread.CurrentThread.ManagedThreadId;
        }

        public void ShowNotification(string title, string buySell1, double qty1, string name1, string buySell2, double qty2, string name2, bool realMarket)
        {
            // From another thread, the same call with the same arguments is queued to the form's
            // thread and this call returns; the queued call then passes this check.
            if (this.m_guiThreadID != Thread.CurrentThread.ManagedThreadId)
            {
                lorriTix.Resources.Classes.Filters.InvokeOnControl<Delegate, Control>(this, new MethodInvoker(() => this.ShowNotification(title, buySell1, qty1, name1, buySell2, qty2, name2, realMarket)), 'ʞ', 680);
                return;
            }

            MetroColorGeneratorParameters colorParameters = ctlSpreadViewStategy.GetMetroColorParameters(541, 587);
            // Brightness above 127 is treated as a light background and picks darker text colours;
            // 127 or less picks lighter ones.
            int brightness = lorriTix.Resources.Controls.Common.GetLuminance(lorriTix.Resources.Controls.ctlSpreadViewComplete_it.GetCanvasColor(ref colorParameters, 269, 284), '˳', 680);

            if (realMarket)
            {
                this.viewControls.NoteLabel.Text = lorriTix.Resources.Controls.Common.GetSymbolsText();
                this.viewControls.NoteLabel.ForeColor = brightness > 127 ? App.Charting.BinaryIoExtensions.GetAlertColor(331, 'ĵ') : App.Charting.BinaryIoExtensions.GetAlertColor(689, 'ˊ');
            }
            else
            {
                this.viewControls.NoteLabel.Text = lorriTix.Resources.Controls.Common.GetLabel();
                this.viewControls.NoteLabel.ForeColor = brightness > 127 ? lorriTix.Resources.Classes.AssetInternalPosition.ChooseColor('φ', 980) : lorriTix.Resources.Classes.AssetInternalPosition.ChooseColor('ˋ', 730);
            }

            this.lblTitle.Text = title;
            this.viewControls.TitleLabel.Text = buySell1;
            this.viewControls.ValueLabel.Text = buySell2;
            this.lblQty1.Text = qty1.ToString(lorriTix.Resources.Classes.Filters.DecodeCachedString(5, 26, null, 1323792955), ctlSpreadViewTechnical.GetFormatProvider(507, 493));
            this.lblQty2.Text = qty2.ToString(lorriTix.Resources.Classes.Filters.DecodeCachedString(8, 23, null, 1323792950), ctlSpreadViewTechnical.GetFormatProvider(696, 686));
            this.lblName1.Text = name1;
            this.viewControls.UnitLabel.Text = name2;
            this.lblTime.Text = DateTime.Now.ToString(lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, name1, 1098415467, 0));

            // Only a strictly positive qty1 takes this branch. For example, qty1 = 5 makes leg one
            // green and leg two red, while qty1 = 0 or -5 reverses them, so the legs always
            // differ.
            if (qty1 > double.Epsilon)
            {
                this.lblQty1.ForeColor = brightness > 127 ? Color.Green : Color.PaleGreen;
                this.lblQty2.ForeColor = brightness > 127 ? Color.Red : Color.Coral;
            }
            else
            {
                this.lblQty1.ForeColor = brightness > 127 ? Color.Red : Color.Coral;
                this.lblQty2.ForeColor = brightness > 127 ? Color.Green : Color.PaleGreen;
            }

            // Non-modal, so the caller is not blocked.
            this.Show();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, keeping the instance alive for the next notification.
            this.Hide();
        }

        /// <summary>
        /// Also disposes the components held by viewControls when called with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((this.viewControls.components != null))
                {
                    this.viewControls.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal sealed class QuoteSnapshot
        {
            internal double Amount;
            internal double Level;
            internal string Code;
            internal DateTime Timestamp;
            internal double Ratio;
            internal int Index;
        }
    }
}
