/*
 * Closes and disposes the Host on the main form's UI thread. InvokeOnForm gets a Form from
 * BarBuffer.GetMainForm and, when both that form and Host exist, runs ReleaseHost through
 * Form.Invoke, which blocks the caller until the UI thread finishes it. ReleaseHost marks Host
 * initialized, passes it to QuoteRecord.CloseForm and MessageHub.DisposeComponent, then clears it.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Feed
{
    internal sealed partial class ChartDataCache : System.IDisposable
    {
        private sealed partial class DispatchState
        {
            static DispatchState()
            {
                MessageHub.RegisterResourceResolver();
            }

            internal void InvokeOnForm(Task task)
            {
                var form = BarBuffer.GetMainForm(1014, 902) as Form;
                if (form == null)
                {
                    return;
                }
                if (Host == null)
                {
                    return;
                }
                // The delegate is built once and cached in Invoker, so later calls reuse it
                // instead of allocating a new one.
                var invoker = Invoker;
                if (invoker == null)
                {
                    invoker = new MethodInvoker(ReleaseHost);
                    Invoker = invoker;
                }

                form.Invoke(invoker);
            }
            internal void ReleaseHost()
            {
                Host.SetInitialized(true);
                QuoteRecord.CloseForm<System.Windows.Forms.Form>(Host, 771, 840);
                MessageHub.DisposeComponent<System.ComponentModel.Component>(Host, 319, 313);
                // Clearing Host makes any later InvokeOnForm return at its Host check, so the host
                // is released only once.
                Host = null;
            }
        }
    }
}
