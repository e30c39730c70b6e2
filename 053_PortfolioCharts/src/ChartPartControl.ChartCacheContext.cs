/*
 * Passes a finished cache task's result to the owning chart control, and defines small adjusters
 * that add a stored constant to a value. OnTaskCompleted either returns early or stores Cache in
 * the owner's sync state and then posts a message to the owner's window. The adjusters ignore
 * their date argument.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        #region Methods

        internal sealed partial class ChartCacheContext
        {
            internal void OnTaskCompleted(Task task)
            {
                // When this check succeeds, the cache is neither stored nor announced.
                if (PieChartSettingsPanel.TryFocusControl<Control>(Owner, 868, 816))
                    return;

                // The state is set before the message is posted, so the value is in place before
                // the message is queued.
                Owner.syncState.Set(Cache);
                UIExtensions.PostMessage(Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        internal sealed class OffsetCalculator
        {
            public double FirstOffset;
            public double SecondOffset;

            /// <summary>
            /// For example, with FirstOffset 2.5, a value of 10 gives 12.5.
            /// </summary>
            internal double AddFirstOffset(DateTime date, double value)
            {
                return value + FirstOffset;
            }

            internal double AddSecondOffset(DateTime date, double value)
            {
                return value + SecondOffset;
            }

            internal double AddSharedOffset(DateTime date, double value)
            {
                return value + SecondOffset;
            }
        }

        internal sealed class HedgeChartPanelKey
        {
            public double Shift;

            internal double ApplyShift(DateTime date, double value)
            {
                return value + Shift;
            }
        }

        internal sealed class AmountCalculator
        {
            public double Amount;

            internal double ApplyAmount(DateTime date, double value)
            {
                return value + Amount;
            }
        }

        #endregion
    }
}
