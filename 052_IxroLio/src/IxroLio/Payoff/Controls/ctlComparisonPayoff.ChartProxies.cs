/*
 * Provides static helpers for the payoff comparison control. Each one reads or writes a single
 * member of a chart element, WinForms or DotNetBar control, spline or settings object, or calls
 * one method on it, but only when two integer keys combine to an expected value. Most helpers XOR
 * their keys, subtract a constant and act when the result is zero. Otherwise setters do nothing
 * and getters return a fixed fallback. The nested PayoffState holds concurrent caches and private
 * range and date fields, and exposes one locked read of a settings tolerance.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using calneVo;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        [System.Security.SecuritySafeCritical]
        internal static void SetInterval<T0>(T0 timer, int interval, char key1, int key2)
            where T0 : System.Windows.Forms.Timer
        {
            // The char key is widened to int before the XOR. For example, key1 = (char)1 and key2
            // = 2 give 1 ^ 2 = 3, and 3 - 3 = 0, so the interval is set. Any other combination
            // leaves the timer untouched.
            switch ((key2 ^ key1) - 3)
            {
                case 0:
                    timer.Interval = interval;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBackGradientStyle<T0>(T0 stripLine, System.Windows.Forms.DataVisualization.Charting.GradientStyle style, int key1, short key2)
            where T0 : StripLine
        {
            // Keys whose XOR is 8, such as 12 and 4, assign the gradient style. Every other pair
            // is a no-op, so the strip line keeps its previous style without any error.
            switch ((key2 ^ key1) - 8)
            {
                case 0:
                    stripLine.BackGradientStyle = style;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetSplineValue<T0>(T0 spline, double value, int key1, char key2)
            where T0 : Spline
        {
            double result;
            // When the keys XOR to 106, the spline is evaluated at value. Otherwise the input is
            // returned unchanged, so a non-matching key pair looks like an identity mapping to the
            // caller.
            switch ((key1 ^ key2) - 106)
            {
                case 0:
                    result = spline.Get(value);
                    break;
                default:
                    result = value;
                    break;
            }

            return result;
        }

        [System.Security.SecuritySafeCritical]
        internal static int CountDecimalDigits(double value, short key1, short key2)
        {
            int result;
            // Three outcomes depend on the key XOR: 39 rounds the value to an int, 40 uses the
            // GetDecimalDigits extension, and any other result yields the constant 9.
            switch ((key2 ^ key1) - 39)
            {
                case 0:
                    // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                    // one, so 2.5 gives 2 and 3.5 gives 4. It throws OverflowException for NaN or
                    // for values outside the int range.
                    result = System.Convert.ToInt32(value);
                    break;
                case 1:
                    result = value.GetDecimalDigits();
                    break;
                default:
                    result = 9;
                    break;
            }

            return result;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool IsDownloading<T0>(T0 underlying, short key1, short key2)
            where T0 : Underlying
        {
            bool result;
            // A key XOR of 16 reads the live downloading flag. Any other pair reports true,
            // whatever the underlying's actual state.
            switch ((key2 ^ key1) - 16)
            {
                case 0:
                    result = underlying.IsDownloadingData;
                    break;
                default:
                    result = true;
                    break;
            }

            return result;
        }

        [System.Security.SecuritySafeCritical]
        internal static void AddPoint<T0>(T0 spline, double x, double y, short key1, char key2)
            where T0 : Spline
        {
            // With keys that XOR to 77, the point (x, y) is appended through spline.Add. Otherwise
            // nothing is added and no error is raised.
            switch ((key2 ^ key1) - 77)
            {
                case 0:
                    spline.Add(x, y);
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static StrategyContext GetStrategy<T0>(T0 control, int key1, int key2)
            where T0 : AbstractPartControl
        {
            object result;
            // Keys that XOR to 47 read control.Strategy. Any other pair produces null.
            switch ((key1 ^ key2) - 47)
            {
                case 0:
                    result = control.Strategy;
                    break;
                default:
                    result = null;
                    break;
            }

            // The value is held as object and cast back, so a null result passes through the cast
            // as null instead of throwing.
            return (StrategyContext)result;
        }

        [System.Security.SecuritySafeCritical]
        internal static AxisType GetAxisType<T0>(T0 cursor, short key1, short key2)
            where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor
        {
            AxisType result;
            // AxisType.Primary is returned whenever the keys do not XOR to 65.
            switch ((key1 ^ key2) - 65)
            {
                case 0:
                    result = cursor.AxisType;
                    break;
                default:
                    result = AxisType.Primary;
                    break;
            }

            return result;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Color GetBackImageTransparentColor<T0>(T0 properties, int key1, short key2)
            where T0 : DataPointCustomProperties
        {
            System.Drawing.Color result;
            // A mismatched key pair yields default(Color), which is Color.Empty, not the colour
            // stored in the properties.
            switch ((key2 ^ key1) - 66)
            {
                case 0:
                    result = properties.BackImageTransparentColor;
                    break;
                default:
                    result = default(System.Drawing.Color);
                    break;
            }

            return result;
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetSingleStrategyWidth<T0>(T0 settings, char key1, int key2)
            where T0 : PortfolioViewPayoffSettings
        {
            int result;
            switch ((key2 ^ key1) - 101)
            {
                case 0:
                    result = settings.SingleStrategyWidth;
                    break;
                default:
                    // On a key mismatch, the second key itself is returned as the width. For key1
                    // = (char)0 and key2 = 50, the XOR is 50, and 50 - 101 is not zero, so the
                    // result is 50 instead of the setting.
                    result = key2;
                    break;
            }

            return result;
        }

        [System.Security.SecuritySafeCritical]
        internal static byte GetAlpha(ref System.Drawing.Color color, char key1, int key2)
        {
            // color is passed by ref, so the struct is read in place. A key XOR of 79 returns its
            // alpha, and any other pair returns 30.
            byte result;
            switch ((key2 ^ key1) - 79)
            {
                case 0:
                    result = color.A;
                    break;
                default:
                    result = 30;
                    break;
            }

            return result;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAutoSetIncrement<T0>(T0 input, bool autoSetIncrement, int key1, int key2)
            where T0 : beeDoubleInput
        {
            // Only keys that XOR to 122 change the input's AutoSetIncrement flag.
            switch ((key2 ^ key1) - 122)
            {
                case 0:
                    input.AutoSetIncrement = autoSetIncrement;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetButtonImage<T0, T1>(T1 button, T0 image, int key1, int key2)
            where T0 : System.Drawing.Image
            where T1 : ButtonX
        {
            // The generic parameter order differs from the argument order: T1 is the button and T0
            // is the image. Keys that XOR to 101 assign the image.
            switch ((key1 ^ key2) - 101)
            {
                case 0:
                    button.Image = image;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDropDownWidth<T0>(T0 comboBox, int width, char key1, char key2)
            where T0 : System.Windows.Forms.ComboBox
        {
            // Both keys are chars here, and their XOR must be 9, for example (char)8 and (char)1.
            switch ((key1 ^ key2) - 9)
            {
                case 0:
                    comboBox.DropDownWidth = width;
                    break;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetHistoryColors<T0>(T0 settings, System.Drawing.Color color, short key1, int key2)
            where T0 : PortfolioViewHistoryDataSettings
        {
            // No constant is subtracted here, so the raw XOR picks the target: 0 sets the bottom
            // background colour, 1 the grid colour and 2 the negative colour. For key1 = 5 and
            // key2 = 7 the XOR is 2, so NegativeColor is set. Results above 2 change nothing.
            switch (key1 ^ key2)
            {
                case 0:
                    settings.BackgroundBottomColor = color;
                    break;
                case 1:
                    settings.GridColor = color;
                    break;
                case 2:
                    settings.NegativeColor = color;
                    break;
            }
        }

        private sealed partial class PayoffState
        {
            /// <summary>
            /// The public caches are ConcurrentDictionary instances, so several threads can read
            /// and write entries without taking the PayoffState lock. They are not initialised in
            /// their declarations, so each stays null until assigned.
            /// </summary>
            public ConcurrentDictionary<double, double> spotPriceCache;
            public ConcurrentDictionary<double, double> volatilityCache;
            public ConcurrentDictionary<double, double> priceCache;
            /// <summary>
            /// Each of these maps nests one double-to-double dictionary per Security key, so every
            /// Security gets its own independent table.
            /// </summary>
            public ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> spotPriceCacheBySecurity;
            public ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> curvesBySecurity;
            public ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> payoffsBySecurity;
            public ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> dividendCacheBySecurity;
            public ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> scenariosBySecurity;
            private DateTime startDate;
            private DateTime endDate;
            private DateTime currentDate;
            private DateTime expiryDate;
            private double[] priceSamples;
            private double minPrice;
            private double maxPrice;
            private double margin;
            private double[] gridPrices;
            private double[] payoffValues;
            private Tuple<double, double> priceRange;
            private Tuple<double, double> priceRange2;
            private double breakEven;
            private double strikePrice;
            private string label;
            public ConcurrentDictionary<double, double> greeksCache;
            public ConcurrentDictionary<double, double> impliedVolatilityCache;
            public ConcurrentDictionary<double, double> deltaCache;
            public ConcurrentDictionary<double, double> gammaCache;
            private frmComparisonPayoffSettings.PayoffParameters settings;

            public double Evaluate()
            {
                // Locking on the instance serialises this read with any other code that locks the
                // same PayoffState object.
                lock (this)
                {
                    return settings.Tolerance;
                }
            }
        }
    }
}
