/*
 * Nested helpers for the gamma exposure view: the selectable views, a fetch context and a
 * year-fraction converter. FetchGammaExposure runs the market fetch and stores the outcome in
 * Succeeded, which OnFetchCompleted later reads, so completion must follow the fetch.
 * PostStatusUpdate passes progress to the owner window by storing it in exportRequest and posting
 * a window message. The fetch and its completion share the owner's expiryController cancellation
 * source and IsRunning flag.
 */
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Color = System.Drawing.Color;
using Label = System.Windows.Forms.Label;
using ResourceView = IxroLio.GammaExposure.Resources.CtlViewGammaExposure;
using ResourceStrikes = IxroLio.GammaExposure.Resources.CtlStrikes;
using ResourceExpiry = IxroLio.GammaExposure.Resources.CtlTradingClassExpiry;

namespace IxroLio.GammaExposure.Views
{
    public partial class CtlViewGammaExposure : AbstractPartControl
    {
        public enum SelectedViewEnum
        {
            Strikes,
            Expiries,
            History,
            Signals
        }

        private sealed partial class ExposureFetchContext
        {
            /// <summary>
            /// 1026 is WM_USER + 2, in the Win32 range for private window messages.
            /// </summary>
            private const uint StatusUpdateMessage = 1026u;

            internal void PostStatusUpdate(string message, int progress, int total, int step)
            {
                // Nothing is stored or posted when either of two flags read from Owner is set.
                if (ResourceView.ReadControlFlag<Control>(Owner, 'ș', 602))
                    return;

                if (ResourceView.ReadControlFlag<Control>(Owner, 'ˎ', 650))
                    return;

                // The status travels in this field, since the posted message carries only zero
                // parameters.
                Owner.exportRequest.Value = new Tuple<string, int, int, int>(message, progress, total, step);
                UIExtensions.PostMessage(Owner.HWND, StatusUpdateMessage, IntPtr.Zero, IntPtr.Zero);
            }

            internal void FetchGammaExposure()
            {
                // The controller's cancellation source is passed so the fetch can be stopped.
                Succeeded = ResourceStrikes.GetUserDefinedUnderlying<StrategyContext>(Owner.strategy, 'ą', 268)
                    .GetGammaExposureFromMarket(DatesByUnderlying, StrikeCount, StrikeLevels, ProgressCallback, Owner.expiryController.Cancellation);
            }

            /// <summary>
            /// The task argument is not inspected; the outcome comes from Succeeded.
            /// </summary>
            internal void OnFetchCompleted(Task task)
            {
                try
                {
                    Owner.RefreshSurfaces(Succeeded, TheoreticalSurfaces);

                    if (Owner.expiryController.Cancellation != null)
                    {
                        // Clearing the field after disposal keeps later code from reusing the
                        // disposed source.
                        GammaExposureData.CancelAndDispose<CancellationTokenSource>(Owner.expiryController.Cancellation, 674, 710);
                        Owner.expiryController.Cancellation = null;
                    }
                }
                finally
                {
                    // Runs even if refreshing throws, so the controller is never left marked as
                    // running.
                    Owner.expiryController.IsRunning.Value = false;
                }
            }
        }

        /// <summary>
        /// Subtracts ReferenceValue from the value and passes the difference with two fixed
        /// arguments to ApplyMathOperation.
        /// </summary>
        private sealed class ExpiryYearFraction
        {
            public double ReferenceValue;

            internal double ToYearFraction(double value)
            {
                return ResourceExpiry.ApplyMathOperation(value - ReferenceValue, 52, 14);
            }
        }
    }
}
