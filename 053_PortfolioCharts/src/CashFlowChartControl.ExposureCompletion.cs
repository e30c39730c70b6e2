/*
 * Hands a finished exposure calculation's state to the owning chart control and posts it a window
 * message, unless the control is disposed. Two helper classes provide (date, value) functions: one
 * adds a stored offset to the value, the other returns a fixed difference of two fields.
 */
using calneVo;
using renlaVel;
using elbeRen;
using galdaLio;
using galdaLio.Analysis;
using beeUI;
using DevComponents.AdvTree;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.UI.Controls;
using Nevron.Chart.WinForm;
using Nevron.GraphicsCore;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartControl : AbstractPartControl
    {
        internal sealed partial class ExposureCalculator
        {
            internal void OnCompleted(Task task)
            {
                // A disposed owner cannot take the result, so completion is dropped.
                if (Owner.IsDisposed)
                {
                    return;
                }

                // State is stored before posting, so the message handler can read it.
                Owner.exportState.Set(State);
                UIExtensions.PostMessage(Owner.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        internal sealed class OffsetEvaluator
        {
            public double FirstOffset;
            public double SecondOffset;
            public double ThirdOffset;
            /// <summary>
            /// Matches each Add method's signature, so any of them can be assigned here.
            /// </summary>
            public Func<DateTime, double, double> Transform;

            internal double AddFirstOffset(DateTime date, double value)
            {
                return value + FirstOffset;
            }

            internal double AddSecondOffset(DateTime date, double value)
            {
                return value + SecondOffset;
            }

            internal double AddThirdOffset(DateTime date, double value)
            {
                return value + ThirdOffset;
            }

            internal double AddThirdOffsetAndMaskTable(DateTime date, double value)
            {
                return value + ThirdOffset;
            }

            internal double AddThirdOffsetCopy(DateTime date, double value)
            {
                return value + ThirdOffset;
            }
        }

        private sealed class DateExposure
        {
            public double Minuend;
            public double Subtrahend;

            /// <summary>
            /// Ignores both arguments: Minuend 10 and Subtrahend 4 give 6 for any date.
            /// </summary>
            internal double Subtract(DateTime date, double value)
            {
                return Minuend - Subtrahend;
            }
        }
    }
}
