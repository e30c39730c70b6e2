/*
 * Connects the gamma exposure panel's events to handlers held in its shared data object, rebuilds
 * synthetic GEX data from the current strategy's underlying, formats prices, and adds strip lines
 * to the exposure chart. The four event methods only forward to whichever delegate is stored in
 * data, so their behavior depends on what the owner assigns there. Each static helper acts only
 * when its two key arguments, XORed and reduced by a constant, give zero or a small case index.
 * Otherwise it returns a fallback such as null, the input, or a default value.
 */
using System;
using System.Drawing;
using System.Security;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.GammaExposure.Classes;
using IxroLio.GammaExposure.Resources;
using IxroLio.UI;

namespace GammaExposureCharts
{
    internal sealed partial class GammaExposurePanel : AbstractPartControl
    {
        [SecuritySafeCritical]
        static GammaExposurePanel()
        {
            CtlViewGammaExposure.InitializeResolver();
        }

        /// <summary>
        /// Forwards to data.OnLoadHandler, not to a refresh-specific handler, and does nothing when
        /// none is set.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            // Copying the delegate into a local first means that a handler cleared between the
            // null check and the call cannot cause a null invocation.
            EventHandler handler = data.OnLoadHandler;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            EventHandler handler = data.OnClickHandler;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        private void OnDataLoaded(object sender, EventArgs e)
        {
            EventHandler handler = data.OnCloseHandler;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        private void OnCalculationDone(object sender, EventArgs e)
        {
            EventHandler handler = data.OnResizeHandler;
            if (handler == null)
            {
                return;
            }
            handler(sender, e);
        }

        private string FormatUnderlyingPrice(double price)
        {
            // Each lookup step returns null when its input is missing: no strategy, no underlying,
            // or no security. Callers must therefore accept a null string.
            StrategyContext strategyBase = strategy;

            if (strategyBase == null)
            {
                return null;
            }
            Underlying underlying = CtlStrikes.GetUserDefinedUnderlying(strategyBase, '\u02AC', 676);
            if (underlying == null)
            {
                return null;
            }

            return SyntheticGexEstimator.GetSecuritySymbol<Security>(underlying, '\u00AD', 174)?.GetPriceString(price);
        }

        private void RecalculateGexData()
        {
            // A fresh instance is built each time. It is published to SharedData only when
            // Calculate reports success, so a failed run leaves the previous value in place.
            SyntheticGexData gexData = new SyntheticGexData();

            StrategyContext strategyBase = strategy;
            // With no strategy, a null underlying is still passed to Calculate, which decides how
            // to treat it.
            Underlying underlying = strategyBase == null ? null : CtlStrikes.GetUserDefinedUnderlying(strategyBase, 'E', 77);

            if (gexData.Calculate(underlying, 14, 10))
            {
                data.SharedData.Value = gexData;
            }
        }

        private void HandleExpiryUpdate(Task task)
        {
            // The task argument is ignored. The method only sends message 1025 with zero
            // parameters to this panel's window handle.
            CtlTradingClassExpiry.SendWindowMessage(HWND, 1025u, IntPtr.Zero, IntPtr.Zero, 850, '\u034F');
        }

        private void AddStripLine(int interval, int intervalOffset, Color color)
        {
            // 61 XOR 94 is 99, and so is 391 XOR 484, so both calls apply their alpha instead of
            // returning the color unchanged.
            Color strongColor = ColorWithAlpha(128, color, 61, 94);
            Color lightColor = ColorWithAlpha(48, color, 391, 484);

            StripLine stripLine = new StripLine();
            GammaExposureCalculator.ConfigureStripLine(stripLine, interval, 141, 173);
            GammaExposureCalculator.ConfigureStripLine(stripLine, intervalOffset, 761, 728);
            SetStripLineColors(stripLine, lightColor, 252, 163);
            SetStripLineColors(stripLine, strongColor, 190, 222);
            CtlViewGammaExposure.SetBackGradientStyle(stripLine, GradientStyle.VerticalCenter, 818, 787);
            SetStripLineColors(stripLine, data.BackgroundColor, 959, 990);
            stripLine.BorderColor = Color.Transparent;
            stripLine.BorderDashStyle = ChartDashStyle.Solid;
            stripLine.BorderWidth = 0;

            // The strip line is added to the first chart area's X axis only after all of its
            // properties are set. A chart with no chart areas would throw here.
            data.ExposureChart.ChartAreas[0].AxisX.StripLines.Add(stripLine);
        }

        private void RefreshView()
        {
            ClearLabelsSafe();
        }

        [SecuritySafeCritical]
        internal static Color ColorWithAlpha(int alpha, Color color, short keyA, short keyB)
        {
            // Example: keys 61 and 94 give 99, so the color gets the new alpha. Any other
            // combination returns the color as it came in.
            if ((keyA ^ keyB) - 99 != 0)
            {
                return color;
            }
            return Color.FromArgb(alpha, color);
        }

        [SecuritySafeCritical]
        internal static ChartHatchStyle GetBackHatchStyle<T>(T item, short keyA, short keyB) where T : DataPointCustomProperties
        {
            if ((keyA ^ keyB) - 32 != 0)
            {
                return ChartHatchStyle.None;
            }
            return item.BackHatchStyle;
        }

        [SecuritySafeCritical]
        internal static void SetLegendHatchStyle<T>(T item, ChartHatchStyle hatchStyle, short keyA, short keyB) where T : LegendItem
        {
            if ((keyB ^ keyA) - 109 == 0)
            {
                item.BackHatchStyle = hatchStyle;
            }
        }

        [SecuritySafeCritical]
        internal static int GetMarkerMetric<T>(T item, short keyA, char keyB) where T : DataPointCustomProperties
        {
            // An XOR result of 73 returns BorderWidth, 74 returns MarkerBorderWidth and 75 returns
            // MarkerSize. Any other value returns 13.
            switch ((keyA ^ keyB) - 73)
            {
                case 0:
                    return item.BorderWidth;
                case 1:
                    return item.MarkerBorderWidth;
                case 2:
                    return item.MarkerSize;
                default:
                    return 13;
            }
        }

        [SecuritySafeCritical]
        internal static void SetStripDashStyle<T>(T stripLine, ChartDashStyle dashStyle, short keyA, short keyB) where T : StripLine
        {
            if ((keyA ^ keyB) - 42 == 0)
            {
                stripLine.BorderDashStyle = dashStyle;
            }
        }

        [SecuritySafeCritical]
        internal static StripLinesCollection GetStripLines<T>(T axis, char keyA, int keyB) where T : Axis
        {
            // A mismatched key pair returns null rather than an empty collection, so callers must
            // check before adding to it.
            if ((keyB ^ keyA) - 57 != 0)
            {
                return null;
            }
            return axis.StripLines;
        }

        [SecuritySafeCritical]
        internal static NRange1DD GetSliderRange<T>(T slider, char keyA, short keyB) where T : NRangeSlider
        {
            // A mismatched key pair yields default(NRange1DD) rather than the slider's actual
            // range.
            if ((keyB ^ keyA) - 99 != 0)
            {
                return default(NRange1DD);
            }
            return slider.Range;
        }

        [SecuritySafeCritical]
        internal static double ApplyMathOperation(double x, double y, short keyA, short keyB)
        {
            // An XOR result of 12 gives Max, 13 gives Min and 14 gives Pow, so x=2 and y=3 return
            // 3, 2 or 8. Any other value returns x unchanged.
            switch ((keyB ^ keyA) - 12)
            {
                case 0:
                    return Math.Max(x, y);
                case 1:
                    return Math.Min(x, y);
                case 2:
                    return Math.Pow(x, y);
                default:
                    return x;
            }
        }

        [SecuritySafeCritical]
        internal static int GetSizeDimension(ref Size size, short keyA, char keyB)
        {
            // An XOR result of 106 selects Width and 107 selects Height. Anything else gives 0.
            switch ((keyA ^ keyB) - 106)
            {
                case 0:
                    return size.Width;
                case 1:
                    return size.Height;
                default:
                    return 0;
            }
        }

        [SecuritySafeCritical]
        internal static Brush GetBackgroundBrush(short keyA, short keyB)
        {
            if ((keyB ^ keyA) - 91 != 0)
            {
                return null;
            }
            // Brushes.Black is a shared system brush, so callers must not dispose it.
            return Brushes.Black;
        }
    }
}
