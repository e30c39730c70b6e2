/*
 * Supplies the loading steps of the real-time volatility panel: two 16-entry colour palettes built
 * once per type, tests of a value against the view's Average and Spread, and the start, progress
 * and finish of a refresh. BeginLoading prepares the bottom panel, progress bar and action button
 * before work begins. PostViewState passes progress to the window's message loop by storing a
 * tuple in realTimeView.SharedState and then posting a message. RefreshSurfaces applies the
 * acquired surfaces, reports failure, releases the cancellation source and clears isRunning.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using beeTheoreticals;
using DevComponents.DotNetBar.Controls;

namespace VolatilityCharts
{
    sealed partial class RealTimeVolatilityPanel : IxroLio.UI.AbstractPartControl
    {
        static RealTimeVolatilityPanel()
        {
            // Both palettes hold 16 entries. Most dark entries use about half the RGB arguments of
            // the light entry at the same index, for example 240,128,128 becomes 120,64,64.
            LightPalette = new[]
            {
                ImpliedVolatilityChart.MakeColor(135, 206, 135, '̱', 816),
                ImpliedVolatilityChart.MakeColor(50,205,50, 'Ô', 213),
                ImpliedVolatilityChart.MakeColor(186,85,211, 'Ǳ', 496), // medium orchid
                ImpliedVolatilityChart.MakeColor(240,128,128, '˯', 750), // light coral
                ImpliedVolatilityChart.MakeColor(70,130,180, '\u008F', 142), // steel blue
                ImpliedVolatilityChart.MakeColor(154,205,50, 'ș', 536), // yellow green
                ImpliedVolatilityChart.MakeColor(64,224,208, 'ń', 325), // turquoise
                ImpliedVolatilityChart.MakeColor(255,105,180, 'Β', 915), // hot pink
                ImpliedVolatilityChart.MakeColor(240,230,140, 'ċ', 266), // khaki
                ImpliedVolatilityChart.MakeColor(210,180,140, '_', 94), // tan
                ImpliedVolatilityChart.MakeColor(143,188,139, '͈', 841), // dark sea green
                ImpliedVolatilityChart.MakeColor(100, 149, 237, '˲', 755), // cornflower blue
                ImpliedVolatilityChart.MakeColor(221,160,221, '͂', 835), // plum
                ImpliedVolatilityChart.MakeColor(95,158,160, 'ǽ', 508), // cadet blue
                ImpliedVolatilityChart.MakeColor(255,218,185, 'Ƶ', 436), // peach puff
                ImpliedVolatilityChart.MakeColor(255, 160, 122, '4', 53), // light salmon
            };

            DarkPalette = new[]
            {
                ImpliedVolatilityChart.MakeColor(68,103,68, 'à', 225),
                ImpliedVolatilityChart.MakeColor(25,103,25, '\u0374', 885), // key U+0374 (text tools fold it into U+02B9): MakeColor acts only on its pair
                ImpliedVolatilityChart.MakeColor(93, 43, 106, 'ű', 368),
                ImpliedVolatilityChart.MakeColor(120,64,64, 'ͺ', 891),
                ImpliedVolatilityChart.MakeColor(35,75,90, 'ɮ', 623),
                ImpliedVolatilityChart.MakeColor(77,103,25, '̪', 811),
                ImpliedVolatilityChart.MakeColor(32,112,104, 'ê', 235),
                Color.FromArgb(128, 53, 90),
                Color.FromArgb(120, 115, 70),
                Color.FromArgb(105, 90,70),
                Color.FromArgb(72, 94, 70),
                Color.FromArgb(50,75,119),
                Color.FromArgb(111,80,111),
                Color.FromArgb(48,79,80),
                Color.FromArgb(128, 109, 93),
                Color.FromArgb(128, 80,61),
            };

        }

        private bool IsInRange(double value)
        {
            // Both ends are inclusive, so with Average 0.2 and Spread 0.4 the values 0.2, 0.3 and
            // 0.4 pass and 0.41 fails.
            return value >= realTimeView.Average && value <= realTimeView.Spread;
        }

        private bool IsAboveLowerBound(double value)
        {
            // The difference from Average goes through ComputeAdjustedValue, and the result must
            // exceed double.Epsilon, so a zero or negative result counts as not above.
            return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value - realTimeView.Average, 'ͧ', 853) > double.Epsilon;
        }

        private double ComputeLowerDistance(double value)
        {
            // Returns the same adjusted difference that IsAboveLowerBound tests, without applying
            // the threshold.
            return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value - realTimeView.Average, '̊', 824);
        }

        private bool IsAboveUpperBound(double value)
        {
            // This mirrors IsAboveLowerBound, measured from Spread instead of Average.
            return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value - realTimeView.Spread, 'ů', 349) > double.Epsilon; 
        }

        private double ComputeUpperDistance(double value)
        {
            // Returns the same adjusted difference that IsAboveUpperBound tests, without applying
            // the threshold.
            return IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.ComputeAdjustedValue(value - realTimeView.Spread, 'ù', 203);
        }

        private void BeginLoading()
        {
            IxroLio.Volatility.Controls.ctlVolatility.SetControlVisibility<Control>(this.bottomPanel, true, 'χ', 938);
            IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, Control>(this.progressBar, IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString1(), 401, 444);
            // Resets the bar to 0 so the value left from a previous run is not shown when the new
            // one starts.
            UiPropertyHelpers.SetProgressValue<ProgressBarX>(this.progressBar, 0, 422, 480);
            IxroLio.Volatility.Controls.Charts.ctlVolatilityCone.SetControlText<string, Control>(this.realTimeView.ActionButton, IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceStringAndMask4(), 929, 908);
            IxroLio.Volatility.Forms.FrmTriggerLevels.SetControlEnabled<Control>(this.realTimeView.ActionButton, true, 934, 981);
            this.realTimeView.ActionButton.Visible = true;
            // Records the time this load started.
            this.lastUpdateTime = DateTime.Now;
            this.Cursor = Cursors.WaitCursor;
        }

        private void PostViewState(string status, int progress, int current, int total)
        {
            object state;
            // If either check returns true, the update is dropped before SharedState is touched.
            if (ImpliedVolatilityChart2.IsControlDisposed<Control>(this, 'ͷ', 892))
            {
                return;
            }
            if (IxroLio.Volatility.Resources.ctlImpliedRealTime.IsControlReady<Control>(this, '̼', 824))
            {
                return;
            }

            // The four values are packed into one tuple so the reader gets a matching status,
            // progress, current and total.
            state = new Tuple<string, int, int, int>(status, progress, current, total);
            // SharedState holds a single value, so a second call made before the message is
            // handled overwrites the first and only the latest progress is read.
            this.realTimeView.SharedState.Value = state as Tuple<string, int, int, int>;

            // Both message parameters are zero, so the handler must read the tuple from
            // SharedState. That is why the tuple is stored before this post. PostMessage queues
            // the message and returns without waiting.
            beeUI.UIExtensions.PostMessage(this.HWND, 0x0403, IntPtr.Zero, IntPtr.Zero);
        }

        private void RefreshSurfaces(bool success, TheoreticalSurfacesCollection surfaces)
        {
            try
            {
                string securityName = IxroLio.Volatility.Controls.VolatilityViewSettings.GetSecurityName<Security>(
                    IxroLio.Volatility.Controls.Charts.IVCompareDataSerializationSupport.GetMainUnderlying<StrategyContext>(strategy, 871, 879), '̥', '̾');
                if (IxroLio.Volatility.Controls.VolatilityViewSettings.IsTextEmpty<string>(securityName, '\u0083', 137))
                {
                    // An empty name is replaced with a fixed text, so the failure message never
                    // shows a blank name.
                    securityName = IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 8, 1604673006);
                }

                // The result is applied before any failure report, so the panel state is updated
                // even when the acquisition failed.
                this.ApplyAcquisitionResult(success, surfaces);
                if (!success)
                {
                    IxroLio.Volatility.Resources.ctlImpliedRealTime.ShowTaskForm<IWin32Window, string, string>(securityName, IxroLio.Volatility.Resources.ctlImpliedVolatilityStandard.GetResourceString4(), true, null, '͞', 799);
                }

                if (this.refreshCancellation != null)
                {
                    this.refreshCancellation.Dispose();
                }
                // The field is cleared after Dispose, so the null check above skips it on the next
                // refresh and the same source is never disposed twice.
                this.refreshCancellation = null;
            }
            finally
            {
                // This runs even if a step above throws, so a failed refresh cannot leave
                // isRunning set.
                this.isRunning.Value = false;
            }
        }
    }
}
