using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;

namespace SymbolGrid
{
    internal sealed partial class DisclaimerForm : global::DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Signature matches ShowOnUiThread so the method can re-post itself to the owning thread.
        /// </summary>
        internal delegate void ShowHandler();

        /// <summary>
        /// Set only by the close button; once true, ShowOnUiThread no longer shows the window.
        /// </summary>
        public bool DisclaimerAccepted = false;
        /// <summary>
        /// Thread that created the form, compared against the caller to decide whether to marshal.
        /// </summary>
        private int ownerThreadId;

        public DisclaimerForm()
        {
            this.InitializeComponent();

            // --- Frame Icon
            string filepath = AppDomain.CurrentDomain.BaseDirectory + IB.ctlBookSettings.Ⴅ(8, 1355201135, null, 13L) + SymbolGridWindow.DecodeString(1812926600, 6, 0);
            // A missing icon file is not an error; the default frame icon stays.
            if (File.Exists(filepath))
            {
                Icon = new Icon(filepath);
            }

            ownerThreadId = IB.FrmDisclaimer.ႭႼ<System.Threading.Thread>(IB.frmLoginNotice.ႳႣ('ʮ', 649), 787, 862);

            StringDecoder.PrepareControl<System.Windows.Forms.Control>(this, 533, 'Ʉ');
            // The handle must exist before any cross-thread invoke, or marshalling to this control
            // would fail.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            _ = this.Handle;

            System.Windows.Forms.LinkLabel.Link linkS = new System.Windows.Forms.LinkLabel.Link();

            linkS.LinkData = SerializationHelper.DecryptString(null, 8, 83099771);

            supportLinkLabel.Links.Add(linkS);
        }

        /// <summary>
        /// Safe to call from any thread; re-enters itself on the owner thread when needed.
        /// </summary>
        public void ShowOnUiThread()
        {
            if (IB.ctlBookSettings.ႠႼ<System.Windows.Forms.Control>(this, 775, 836))
            {
                return;
            }

            // Called off the owner thread, so the same method is queued on the form's thread and
            // this call returns.
            if (ownerThreadId != IB.FrmDisclaimer.ႭႼ<System.Threading.Thread>(IB.frmLoginNotice.ႳႣ('ɶ', 593), 756, 697))
            {
                ShowHandler handler = ShowOnUiThread;
                SymbolGridPanel.InvokeOnControl<System.Windows.Forms.Control, Delegate>(this, handler, '£', 233);
                return;
            }

            if (!DisclaimerAccepted)
            {
                base.Show();
                base.BringToFront();
            }
        }

        void OnSupportLinkClicked(
          object sender,
          System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(IB.Resources.IB.ႭႰ<System.Windows.Forms.LinkLabelLinkClickedEventArgs>(e, 307, 270).LinkData as string);
        }

        void OnCloseButtonClick(
          object sender,
          System.EventArgs e)
        {
            // An unticked switch leaves acceptance false, so the disclaimer is shown again next
            // time.
            DisclaimerAccepted = this.agreeCheckBox.Checked;
            base.Close();
        }

        void OnFormClosing(
          object sender,
          System.Windows.Forms.FormClosingEventArgs e)
        {
            System.Windows.Forms.CloseReason closeReason = e.CloseReason;

            // User and unspecified closes only hide the window so it can be shown again; other
            // reasons close it for real.
            if (closeReason == CloseReason.UserClosing || closeReason == CloseReason.None)
            {
                Hide();
                e.Cancel = true;
            }
        }
    }
}
