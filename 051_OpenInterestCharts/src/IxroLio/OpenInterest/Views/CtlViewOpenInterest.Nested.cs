/*
 * Nested types that hold the open-interest view's state and carry one fetch of open-interest data.
 * A FetchContext bundles the owning control, expiries per underlying, prices, an attempt count and
 * a progress callback. LoadOpenInterest fetches through a provider chosen by the owner's strategy,
 * and OnFetchCompleted then redraws the charts and releases the owner's cancellation source.
 * Progress reaches the UI as a tuple stored in the owner's latestSnapshot and a posted window
 * message. ViewState groups the shared panels, tabs, cancellation source and refresh flags.
 */
using calneVo;
using zalneBex;
using beeTheoreticals;
using beeUI;
using DevComponents.DotNetBar;
using IxroLio.OpenInterest.Charts;
using IxroLio.UI;
using OpenInterestCharts;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IxroLio.OpenInterest.Views
{
    public partial class CtlViewOpenInterest : AbstractPartControl
    {
        public enum SelectedViewEnum { Strikes, Expiries, ThreeD, MaxPain, PutCallRatio, Distribution }

        private sealed class OpenInterestCache
        {
            public List<double> values;
            public ConcurrentDictionary<string, HashSet<DateTime>> expiriesByUnderlying;
            public int defaultCount = 17;
        }

        /// <summary>
        /// Holds the inputs and result of one fetch; IsLoading, set by LoadOpenInterest, is what
        /// OnFetchCompleted later passes on to UpdateCharts.
        /// </summary>
        private sealed class FetchContext
        {
            public CtlViewOpenInterest Owner;
            public bool IsLoading;
            public ConcurrentDictionary<string, HashSet<DateTime>> ExpiriesByUnderlying;
            public int Attempts;
            public List<double> Prices;
            public Action<string, int, int, int> ProgressCallback;
            public TheoreticalSurfacesCollection Surfaces;

            internal void PostUpdate(string text, int current, int total, int step)
            {
                if (IsControlUsable(Owner))
                    return;

                // Only the newest tuple is kept, so updates made before the UI handles the message
                // overwrite earlier ones; the posted message itself carries no data.
                Owner.latestSnapshot.Value = new Tuple<string, int, int, int>(text, current, total, step);
                UIExtensions.PostMessage(Owner.HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
            }

            internal void LoadOpenInterest()
            {
                // The owner's cancel source is passed in so the fetch can be stopped, and the
                // provider's boolean result becomes IsLoading.
                IsLoading = IxroLio.OpenInterest.Resources.CtlTradingClassExpiry.AssemblyResolver
                    .GetOpenInterestProvider(Owner.strategy)
                    .GetOpenInterestFromMarket(ExpiriesByUnderlying, Attempts, Prices, ProgressCallback, Owner.state.CancelSource);
            }

            /// <summary>
            /// The Task parameter lets this run as a continuation of the fetch; charts are updated
            /// before the cancellation source is disposed.
            /// </summary>
            internal void OnFetchCompleted(Task task)
            {
                try
                {
                    Owner.UpdateCharts(IsLoading, Surfaces);
                    if (Owner.state.CancelSource != null)
                    {
                        // The source is disposed and then cleared, so later code finds null rather
                        // than a disposed source.
                        IxroLio.OpenInterest.Resources.CtlViewOpenInterest.ControlHelpers.CancelAndDispose(Owner.state.CancelSource);
                        Owner.state.CancelSource = null;
                    }
                }
                finally
                {
                    // Cleared in finally so the owner stops being marked busy even if updating the
                    // charts throws.
                    Owner.isBusy.Value = false;
                }
            }
        }

        private sealed class OffsetAdjuster
        {
            public double Offset;

            internal double ApplyOffset(double value)
            {
                // The distance from Offset, as 048's twin orders the strikes nearest the
                // underlying: with Offset 102.5 and value 100, 2.5.
                return Math.Abs(value - Offset);
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order these fields freely, so code must not rely on this
        /// struct's memory layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ViewState
        {
            internal ThreadSafeObject<Tuple<bool, TheoreticalSurfacesCollection>> SurfaceCache;
            internal OpenInterestChartPanel PrimaryPanel;
            internal OpenInterestPanel SecondaryPanel;
            internal OpenInterestChartControl ChartPanel;
            internal OpenInterestChartPart GridPanel;
            internal CtlDistribution ChartControl;
            internal ConcurrentQueue<Control> PendingControls;
            internal CancellationTokenSource CancelSource;
            internal DateTime LastUpdated;
            internal bool IsRefreshing;
            internal EventHandler RefreshHandler;
            internal PanelEx Host;
            internal SuperTabControl TabHost;
            internal SuperTabControlPanel FirstTabPanel;
            internal SuperTabControlPanel SecondTabPanel;
            internal SuperTabItem FirstTab;
            internal SuperTabItem SecondTab;
            internal beeTableLayoutPanel LayoutHost;
            internal Label StatusLabel;
            internal SuperTabControlPanel ThirdTabPanel;
        }
    }
}
