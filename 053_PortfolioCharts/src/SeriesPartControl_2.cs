/*
 * Once the background task finishes, its Data goes to the owning control, unless that control is
 * already disposed. A window message is then posted so the owner can pick the result up on its own
 * thread.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Windows.Forms;
using calneVo;
using beeHistoricalData;
using beeNetwork;
using galdaLio.Analysis;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;
namespace PortfolioCharts
{
    internal sealed partial class SeriesPartControl : AbstractPartControl
    {
        private sealed partial class ControlContext
        {
            internal void OnComplete(Task task)
            {
                if (JsonSerializerAdapter.IsControlDisposed<Control>(Owner, 'y', '\n'))
                {
                    return;
                }
                // Data is stored before the message is posted, so the message handler finds it
                // already set.
                Owner.sharedState.Set(Data);
                UIExtensions.PostMessage(Owner.HWND, 1025, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }
}
