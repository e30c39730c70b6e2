/*
 * Moves a computed cache from a finished background task to the owning control, and defines small
 * adjusters that each add one stored field to a value. OnTaskCompleted stores the cache in the
 * owner's thread-safe state before posting message 1025 to the owner's window handle, so the state
 * is already set when the message is queued.
 */
using System;
using System.Threading.Tasks;
using beeUI;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : AbstractPartControl
    {
        internal sealed partial class CacheClosure
        {
            internal void OnTaskCompleted(Task task)
            {
                // A disposed owner gets neither the cache nor the message.
                if (Owner.IsDisposed)
                {
                    return;
                }
                Owner.threadSafeState.Set(Cache);
                UIExtensions.PostMessage(Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        internal sealed class OptionGreekSample
        {
            public double Rate;
            public double Offset;

            /// <summary>
            /// The date is ignored; with Rate 0.5, a value of 2.0 becomes 2.5.
            /// </summary>
            internal double AddRate(DateTime date, double value)
            {
                return value + Rate;
            }

            internal double AddOffset(DateTime date, double value)
            {
                return value + Offset;
            }

            internal double AddOffsetAgain(DateTime date, double value)
            {
                return value + Offset;
            }
        }

        private sealed class ScaleCalculator
        {
            public double Scale;

            /// <summary>
            /// Scale is added to the value, not multiplied, and the date is ignored.
            /// </summary>
            internal double ApplyScale(DateTime date, double value)
            {
                return value + Scale;
            }
        }

        internal sealed class GreekSample
        {
            public double Delta;

            internal double ApplyDelta(DateTime date, double value)
            {
                return value + Delta;
            }
        }
    }
}
