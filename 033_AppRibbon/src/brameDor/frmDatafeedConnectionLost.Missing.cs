// The close that HideDatafeedDisconnected calls (frmDatafeedConnectionLost.cs) and no file
// holds. The data feed reports its reconnection from its own thread, so the close is marshalled to the form's thread, as its twin
// ColumnLayoutForm.CloseSafely does.
using System.Windows.Forms;

namespace brameDor
{
    public partial class frmDatafeedConnectionLost
    {
        public void CloseSafe()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }
    }
}
