/*
 * Forwarding helpers for the implied-volatility chart. Each method combines two key arguments with
 * XOR and subtracts a constant, and it runs its wrapped call (logger, colours, axes, legend
 * styling, task dialog, surface or price values, grid text, wait-handle reset) only when the
 * result is zero. A mismatch yields a fixed fallback instead. The static constructor registers a
 * resource resolver before any of these helpers can run.
 */
using System;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeUI;
using IxroLio.UI;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart : AbstractPartControl
    {
        #region Constructor
        /// <summary>
        /// The runtime calls this once, before the first static member is used or the first
        /// instance is created, so the resolver is registered before any helper call.
        /// </summary>
        [SecuritySafeCritical]
        static ImpliedVolatilityChart() { UiPropertyHelpers.RegisterResourceResolver(); }
        #endregion

        #region helpers

        /// <summary>
        /// Returns the shared logger when the key pair matches.
        /// </summary>
        [SecuritySafeCritical]
        internal static Logger ResolveLogger(int keyA, int keyB)
        {
            // Keys pass only when their XOR is 122: keyA 100 and keyB 30 give 1100100 ^ 0011110 =
            // 1111010 = 122. Any other pair returns null, so callers must handle a null logger.
            if ((keyA ^ keyB) - 122 != 0) return null;
            return Logger.Iceberg;
        }

        /// <summary>
        /// Returns a named colour for the given code.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color ColorForCode(char code, int key)
        {
            // The offset from 93 picks one of six colours. Code 'a' (97) with key 60 gives 97 ^ 60
            // = 93, so offset 0 selects DimGray; any offset outside 0–5 falls through to
            // Color.Empty.
            switch ((code ^ key) - 93)
            {
                case 0:
                    return Color.DimGray;
                case 1:
                    return Color.DarkOrange;
                case 2:
                    return Color.Transparent;
                case 3:
                    return Color.PaleGreen;
                case 4:
                    return Color.Yellow;
                case 5:
                    return Color.Maroon;
                default:
                    return default(Color);
            }
        }

        [SecuritySafeCritical]
        internal static MetroColorGeneratorParameters GetMetroParameters(int keyA, short keyB)
        {
            // Mismatched keys return the type's default value rather than the style manager's
            // current parameters.
            if ((keyA ^ keyB) - 95 != 0) return default(MetroColorGeneratorParameters);
            return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
        }

        /// <summary>
        /// Returns a named colour for the given code.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color PickNamedColor(char code, short key)
        {
            // Same selection scheme as ColorForCode, with base 87 and a different palette;
            // unmatched offsets give Color.Empty.
            switch ((code ^ key) - 87)
            {
                case 0:
                    return Color.Silver;
                case 1:
                    return Color.Navy;
                case 2:
                    return Color.LightSkyBlue;
                case 3:
                    return Color.Orange;
                case 4:
                    return Color.SlateBlue;
                case 5:
                    return Color.DarkGray;
                default:
                    return default(Color);
            }
        }

        [SecuritySafeCritical]
        internal static Axis[] GetAxes<T0>(T0 area, short keyA, short keyB) where T0 : ChartArea
        {
            // A null array here means the keys did not match, not that the area has no axes.
            if ((keyB ^ keyA) - 81 != 0) return null;
            return area.Axes;
        }

        [SecuritySafeCritical]
        internal static Color MakeColor(int red, int green, int blue, char keyA, int keyB)
        {
            // Mismatched keys give Color.Empty. With matching keys, Color.FromArgb throws
            // ArgumentException for any component outside 0–255.
            if ((keyA ^ keyB) - 1 != 0) return default(Color);
            return Color.FromArgb(red, green, blue);
        }

        [SecuritySafeCritical]
        internal static void StyleLegend<T0>(T0 legend, Color color, char keyA, short keyB) where T0 : Legend
        {
            // Offset 0 sets the text colour and offset 1 sets the secondary background colour; any
            // other offset leaves the legend untouched.
            switch ((keyB ^ keyA) - 88)
            {
                case 0:
                    legend.ForeColor = color;
                    break;
                case 1:
                    legend.BackSecondaryColor = color;
                    break;
            }
        }

        [SecuritySafeCritical]
        internal static int ShowDialog<T0, T1, T2, T3, T4, T5>(T1 textA, T2 textB, string[] buttons, T3 owner, T5 textC, T0 textD, bool flag, T4 textE, short keyA, short keyB)
            where T0 : class where T1 : class where T2 : class where T3 : IWin32Window where T4 : class where T5 : class
        {
            // Returns 0 without showing anything when the keys differ.
            if ((keyB ^ keyA) - 99 != 0) return 0;
            // The `as string` casts turn non-string arguments into null before they reach the
            // dialog.
            return beeDialogs.ShowTaskDialog(textA as string, textB as string, buttons, owner, textC as string, textD as string, flag, textE as string);
        }

        [SecuritySafeCritical]
        internal static double GetSurfaceValue<T0>(T0 surface, short keyA, char keyB) where T0 : TheoreticalSurface
        {
            // On mismatch, a fixed constant is returned in place of the surface's last acquired
            // underlying value.
            if ((keyA ^ keyB) - 68 != 0) return 0.11010986927961622;
            return surface.AcquiredUnderlyingLast;
        }

        [SecuritySafeCritical]
        internal static LegendItemsCollection GetLegendItems<T0>(T0 args, short keyA, char keyB) where T0 : CustomizeLegendEventArgs
        {
            if ((keyA ^ keyB) - 74 != 0) return null;
            return args.LegendItems;
        }

        [SecuritySafeCritical]
        internal static int GetBorderWidth<T0>(T0 properties, int keyA, short keyB) where T0 : DataPointCustomProperties
        {
            // Mismatched keys return 14 regardless of the point's actual border width.
            if ((keyA ^ keyB) - 85 != 0) return 14;
            return properties.BorderWidth;
        }

        [SecuritySafeCritical]
        internal static bool ResetHandle<T0>(T0 handle, char keyA, char keyB) where T0 : EventWaitHandle
        {
            // Reset reports success with true, and a mismatch also returns true without resetting,
            // so callers cannot tell the two apart.
            if ((keyA ^ keyB) - 76 != 0) return true;
            return handle.Reset();
        }

        [SecuritySafeCritical]
        internal static void SetGridNoRowsText<T0, T1>(T1 panel, T0 text, short keyA, char keyB) where T0 : class where T1 : GridPanel
        {
            // A mismatch is a silent no-op; a non-string text argument sets NoRowsText to null.
            if ((keyA ^ keyB) - 18 != 0) return;
            panel.NoRowsText = text as string;
        }

        [SecuritySafeCritical]
        internal static double GetNetPriceValue<T0, T1>(T1 underlying, DateTime firstDate, T0 text, DateTime secondDate, double value, short keyA, int keyB) where T0 : class where T1 : Underlying
        {
            // On mismatch, the input value passes through unchanged, so the caller gets back the
            // price it supplied.
            if ((keyB ^ keyA) - 89 != 0) return value;
            return underlying.GetNetPrice(firstDate, text as string, secondDate, value);
        }

        #endregion
    }
}
