/*
 * Holds the Dispose logic, the static setup and the internal static accessors of
 * ctlAdjustVolatilityCurve. Each accessor wraps a call or property read on a chart, grid, colour,
 * resource or pricing object. Each accessor loops over an integer state. Its next states come from
 * literals or from characters of the static arrays frmVolatilitySurfaces.Ⴄ and
 * ctlVolatilitySurface.Ⴐ minus a constant. A test of ((keyA ^ keyB) - constant) ^ counter against
 * zero, with counter starting at 0, sends a match toward the wrapped member. ႭႷ and ႳႤ also write
 * into those shared arrays, and the writes persist between calls.
 */
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Dom;
using Nevron.GraphicsCore;
using elbeRen;
using beeTheoreticals;
using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;

namespace beeTheoreticalsUI.Controls
{
    public partial class ctlAdjustVolatilityCurve : UserControl
    {
        /// <summary>
        /// Starts at state 3, which has no case of its own, so the default runs first. With
        /// disposing true it moves to state 2, and state 2 goes to state 0 when r.ႷႰ is not null.
        /// State 0 disposes r.ႷႰ, then calls base.Dispose and returns. With disposing false, or
        /// with r.ႷႰ null, the next state comes from a character of one of the shared arrays minus
        /// a constant. State 5 is the path that calls only base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = 3;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        r.ႷႰ.Dispose();
                        base.Dispose(disposing);
                        return;
                    case 1:
                    case 2:
                    case 6:
                        // The null test keeps state 0 from calling Dispose on a missing r.ႷႰ.
                        state = r.ႷႰ != null ? 0 : surfaceTable[185] - 48575;
                        break;
                    case 5:
                        base.Dispose(disposing);
                        return;
                    default:
                        state = disposing ? 2 : formTable[59] - 34699;
                        break;
                }
            }
        }

        /// <summary>
        /// Calls Properties.Resources.Ⴅ once, when the type is first used, before any static member
        /// of it or any instance of the control runs.
        /// </summary>
        [SecuritySafeCritical]
        static ctlAdjustVolatilityCurve()
        {
            beeTheoreticalsUI.Properties.Resources.Ⴅ();
        }

        /// <summary>
        /// State 8 returns surface.GetBlendedVolatility(arg1, arg2, arg3, arg4) after the key check
        /// in state 2 passes, while state 11 copies arg2 into the result instead. Whichever value
        /// is held is returned from state 0.
        /// </summary>
        [SecuritySafeCritical]
        internal static double ႭႤ<T0>(T0 surface, double arg1, double arg2, double arg3, double arg4, short key1, int key2)
            where T0 : TheoreticalSurface
        {
            double blendedVolatility = 0;
            int parity = 0;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            int counter = 0;
            int state = formTable[16] - 29425;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        return blendedVolatility;
                    case 1:
                    case 6:
                    case 7:
                        state = formTable[147] - 59984;
                        break;
                    case 2:
                        // Subtraction binds before XOR, so this is ((key1 ^ key2) - 72) ^ counter.
                        // With counter at 0 it is zero only when key1 ^ key2 is 72, for example
                        // key1 = 72 and key2 = 0, and that sends control to state 8.
                        state = ((key1 ^ key2) - 72 ^ counter) == 0 ? 8 : formTable[87] - 56615;
                        break;
                    case 3:
                    case 9:
                        // parity holds key1 * key1 + key1, a product of two consecutive integers,
                        // so it is even. With key1 = 5 it is 30, parity % 2 is 0, and state 0
                        // returns the result.
                        state = parity % 2 != 0 ? 2 : 0;
                        break;
                    case 5:
                        // counter counts passes through state 5, so any later check in state 2
                        // subtracts a larger count than 0.
                        counter++;
                        parity = key1 * key1;
                        parity = key1 + parity;
                        state = formTable[5] - 23148;
                        break;
                    case 8:
                        blendedVolatility = surface.GetBlendedVolatility(arg1, arg2, arg3, arg4);
                        state = formTable[168] - 1831;
                        break;
                    case 10:
                        // Setting counter back to 0 makes the next key check compare against zero
                        // again.
                        counter = 0;
                        state = formTable[16] - 29425;
                        break;
                    case 11:
                        blendedVolatility = arg2;
                        state = 5;
                        break;
                    default:
                        state = surfaceTable[238] - 64916;
                        break;
                }
            }
        }

        /// <summary>
        /// Calls CreateControl or SuspendLayout on the control depending on the key check in state
        /// 7. It then leaves through state 0, or through state 1 or 9, and all of these end at
        /// state 8 and return.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ႭႷ<T0>(T0 control, short key1, short key2) where T0 : Control
        {
            int counter = 0;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            // State 10 has no case of its own, so the default branch zeroes counter and moves to
            // state 7.
            int state = 10;
            while (true)
            {
                switch (state)
                {
                    case 1:
                    case 9:
                    case 0:
                        // Only states 1 and 9 suspend layout here. State 0 arrives after
                        // CreateControl or after the SuspendLayout in states 2 and 3, and skips
                        // the call.
                        if (state != 0)
                            control.SuspendLayout();
                        counter++;
                        int first = 86;
                        int second = 88;
                        // second - first * 2 is 88 - 172 = -84, which is below 176, so this always
                        // moves to state 8 and returns.
                        state = 176 > second - first * 2 ? 8 : formTable[168] - 1825;
                        break;
                    case 2:
                    case 3:
                        control.SuspendLayout();
                        state = 0;
                        break;
                    case 4:
                    case 5:
                        control.CreateControl();
                        state = 0;
                        break;
                    case 6:
                        state = formTable[59] - 34704;
                        break;
                    case 7:
                        short left = key1;
                        short right = key2;
                        // Each visit to state 7 rewrites entry 186 of the shared
                        // ctlVolatilitySurface.Ⴐ array with its XOR against key1, masked by 30.
                        // The stored value is therefore an even number from 0 to 30, and it stays
                        // in the array after the method returns.
                        ctlVolatilitySurface.Ⴐ[186] = (char)((ctlVolatilitySurface.Ⴐ[186] ^ key1) & 30);
                        int next;
                        // With counter 0, key1 ^ key2 = 93 gives 0 and leads to CreateControl in
                        // state 4, and 95 gives 2 and leads to SuspendLayout in state 1. A value
                        // of 94 gives 1, whose next state comes from the form array, and every
                        // other value goes to state 6.
                        switch ((left ^ right) - 93 ^ counter)
                        {
                            case 0:
                                next = 4;
                                break;
                            case 1:
                                next = formTable[56] - 11499;
                                break;
                            case 2:
                                next = 1;
                                break;
                            default:
                                next = 6;
                                break;
                        }
                        state = next;
                        break;
                    case 8:
                        return;
                    case 11:
                        state = 7;
                        break;
                    default:
                        counter = 0;
                        state = 7;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds an opaque Color from red, green and blue in state 0 when the key check in state 6
        /// passes; otherwise state 4 leaves the empty Color. The result is returned from state 5 or
        /// 10.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color ႭႭ(int red, int green, int blue, short key1, char key2)
        {
            Color color = new Color();
            int counter = 0;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = formTable[67] - 35723;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        // Color.FromArgb sets alpha to 255 and throws ArgumentException if any
                        // component lies outside 0 to 255.
                        color = Color.FromArgb(red, green, blue);
                        state = 8;
                        break;
                    case 1:
                    case 8:
                    case 2:
                        if (state != 2)
                            counter++;
                        int first = 724;
                        int second = 230;
                        // first / 2 - second is 362 - 230 = 132, which is not above 362. So states
                        // 1, 2 and 8 always take their next state from entry 178 of the form
                        // array.
                        state = 362 < first / 2 - second ? 6 : formTable[178] - 30905;
                        break;
                    case 4:
                        // new Color() is the empty Color, whose ARGB value is zero.
                        color = new Color();
                        state = formTable[158] - 18450;
                        break;
                    case 5:
                    case 10:
                        return color;
                    case 6:
                        // key2 is a char and key1 a short; both widen to int before the XOR. With
                        // counter 0 the check passes when their XOR is 46.
                        state = ((key2 ^ key1) - 46 ^ counter) == 0 ? 0 : 4;
                        break;
                    case 7:
                        counter = 0;
                        state = formTable[67] - 35723;
                        break;
                    case 9:
                        state = surfaceTable[136] - 22469;
                        break;
                    default:
                        state = 7;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads CanvasColor from the parameters when the key check in state 2 yields 0, and stores
        /// the empty Color when it yields anything other than 0 or 1. It returns through state 4 or
        /// 5. No literal in the method leads to state 3, so BaseColor is read only when an
        /// array-derived state equals 3.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color ႭႠ(ref MetroColorGeneratorParameters parameters, short key1, short key2)
        {
            Color color = new Color();
            int counter = 0;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            int state = 2;
            while (true)
            {
                switch (state)
                {
                    case 1:
                    case 12:
                        color = parameters.CanvasColor;
                        state = 9;
                        break;
                    case 2:
                        int next;
                        // With counter 0, key2 ^ key1 = 102 selects CanvasColor, and 103 takes its
                        // next state from entry 96 of the surface array. Any other value falls to
                        // the empty Color.
                        switch ((key2 ^ key1) - 102 ^ counter)
                        {
                            case 0:
                                next = 1;
                                break;
                            case 1:
                                next = surfaceTable[96] - 41247;
                                break;
                            default:
                                next = 11;
                                break;
                        }
                        state = next;
                        break;
                    case 3:
                        color = parameters.BaseColor;
                        state = 9;
                        break;
                    case 4:
                    case 5:
                        return color;
                    case 6:
                    case 8:
                    case 10:
                        state = 2;
                        break;
                    case 7:
                        counter = 0;
                        state = 2;
                        break;
                    case 9:
                        counter++;
                        // key2 * key2 + key2 is a product of consecutive integers and so even;
                        // key2 = 3 gives 12. After each read, this therefore takes its next state
                        // from entry 175 of the form array.
                        state = (key2 * key2 + key2) % 2 == 0 ? formTable[175] - 56019 : formTable[60] - 681;
                        break;
                    case 11:
                        color = new Color();
                        state = 9;
                        break;
                    default:
                        state = 7;
                        break;
                }
            }
        }

        /// <summary>
        /// Fetches tickStyle.LineStyle when the key check in state 2 passes, and null otherwise. It
        /// returns the value cast with as, so a line style that is not an NStrokeStyle also comes
        /// back as null.
        /// </summary>
        [SecuritySafeCritical]
        internal static NStrokeStyle ႭႣ<T0>(T0 tickStyle, char key1, int key2) where T0 : NScaleTickStyle
        {
            INInvertible invertible = null;
            int counter = 0;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = surfaceTable[157] - 18209;
            while (true)
            {
                switch (state)
                {
                    case 1:
                    case 7:
                        counter++;
                        int first = 876;
                        int second = 55;
                        // first / 4 - second is 219 - 55 = 164, not above 219, so states 1 and 7
                        // always move to state 4 and return.
                        state = 219 < first / 4 - second ? 2 : 4;
                        break;
                    case 2:
                        // key1 is a char widened to int. With counter 0 the test passes when key2
                        // ^ key1 equals 25.
                        state = ((key2 ^ key1) - 25 ^ counter) == 0 ? 3 : 6;
                        break;
                    case 3:
                        invertible = tickStyle.LineStyle;
                        state = surfaceTable[122] - 3753;
                        break;
                    case 4:
                        return invertible as NStrokeStyle;
                    case 5:
                        state = surfaceTable[89] - 22055;
                        break;
                    case 6:
                        invertible = null;
                        state = surfaceTable[89] - 22055;
                        break;
                    case 8:
                        counter = 0;
                        state = surfaceTable[157] - 18209;
                        break;
                    case 9:
                        state = 2;
                        break;
                    default:
                        state = 8;
                        break;
                }
            }
        }

        /// <summary>
        /// State 7 reads charts[index] and state 3 stores null. Both then count the pass in state
        /// 11. The value is returned from state 1 cast with as, so an element that is not an NChart
        /// also yields null.
        /// </summary>
        [SecuritySafeCritical]
        internal static NChart ႭႥ<T0>(T0 charts, int index, char key1, int key2) where T0 : NChartCollection
        {
            INAttributeContainer attributeContainer = null;
            int parity = 0;
            int counter = 0;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = formTable[63] - 15163;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        // parity is key1 * key1 + key1, which is even for any key1; key1 = 4 gives
                        // 20. So state 0 moves to state 1 and returns.
                        state = parity % 2 != 0 ? surfaceTable[98] - 26295 : 1;
                        break;
                    case 1:
                        return attributeContainer as NChart;
                    case 2:
                        state = 10;
                        break;
                    case 3:
                        attributeContainer = null;
                        state = 11;
                        break;
                    case 4:
                    case 11:
                        counter++;
                        parity = key1 * key1;
                        parity = key1 + parity;
                        state = surfaceTable[177] - 45087;
                        break;
                    case 5:
                    case 9:
                        state = surfaceTable[177] - 45087;
                        break;
                    case 7:
                        // index is not tested against the size of the collection before this read.
                        attributeContainer = charts[index];
                        state = 11;
                        break;
                    case 8:
                        counter = 0;
                        state = formTable[63] - 15163;
                        break;
                    case 10:
                        // With counter 0 the check passes when key2 ^ key1 equals 87. Both
                        // outcomes take their next state from the form array.
                        state = ((key2 ^ key1) - 87 ^ counter) == 0 ? formTable[88] - 19904 : formTable[163] - 11060;
                        break;
                    default:
                        state = 8;
                        break;
                }
            }
        }

        /// <summary>
        /// Sets formatter.FormatSpecifier in state 5 when the key check in state 6 passes.
        /// formatSpecifier must be a string or null, since the (string)(object) cast throws
        /// InvalidCastException for any other type.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ႭႳ<T0, T1>(T1 formatter, T0 formatSpecifier, short key1, char key2)
            where T0 : class
            where T1 : NValueFormatter
        {
            int counter = 0;
            int parity = 0;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            // State 3 has no case of its own, so the default resets counter and moves to the key
            // check.
            int state = 3;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        // After states 5, 7 and 9, parity is key2 * key2 + key2, which is even;
                        // key2 = 97 gives 9506. In that case this takes its next state from the
                        // surface array. Only the extra key2 added in states 1 and 4 can make
                        // parity odd and lead back to the key check.
                        state = parity % 2 != 0 ? 6 : surfaceTable[115] - 14446;
                        break;
                    case 1:
                    case 4:
                        parity = key2 + parity;
                        state = 0;
                        break;
                    case 2:
                        state = 7;
                        break;
                    case 5:
                    case 7:
                    case 9:
                        if (state == 5)
                            formatter.FormatSpecifier = (string)(object)formatSpecifier;
                        counter++;
                        parity = key2 * key2;
                        parity = key2 + parity;
                        state = 0;
                        break;
                    case 6:
                        // key2 is a char. With counter 0 the test passes when key2 ^ key1 equals
                        // 42, and a mismatch goes through state 2 to state 7 without assigning.
                        state = ((key2 ^ key1) - 42 ^ counter) == 0 ? 5 : 2;
                        break;
                    case 8:
                        return;
                    default:
                        counter = 0;
                        state = 6;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns from state 7 either series.Palette, read in state 8, or the null set in state 4.
        /// The as cast also yields null if the palette is not an NPalette.
        /// </summary>
        [SecuritySafeCritical]
        internal static NPalette ႭႨ<T0>(T0 series, int key1, short key2) where T0 : NSurfaceSeriesBase
        {
            NAttribute attribute = null;
            int parity = 0;
            int counter = 0;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = 0;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        // With counter 0 the test passes when key2 ^ key1 equals 67. Both outcomes
                        // take their next state from the form array.
                        state = ((key2 ^ key1) - 67 ^ counter) == 0 ? formTable[162] - 22609 : formTable[60] - 683;
                        break;
                    case 2:
                    case 10:
                        counter = 0;
                        state = 0;
                        break;
                    case 3:
                        state = 11;
                        break;
                    case 4:
                        attribute = null;
                        state = 11;
                        break;
                    case 5:
                    case 11:
                        // State 11 follows a read or a null and counts it; state 5 recomputes
                        // parity without counting.
                        if (state == 11)
                            counter++;
                        parity = key2 * key2;
                        parity = key2 + parity;
                        state = 9;
                        break;
                    case 6:
                        state = 0;
                        break;
                    case 7:
                        return attribute as NPalette;
                    case 8:
                        attribute = series.Palette;
                        state = 11;
                        break;
                    case 9:
                        // parity is key2 * key2 + key2, which is even for any key2; key2 = 7 gives
                        // 56. So this takes its next state from entry 93 of the form array.
                        state = parity % 2 != 0 ? surfaceTable[89] - 22056 : formTable[93] - 42911;
                        break;
                    default:
                        state = 10;
                        break;
                }
            }
        }

        /// <summary>
        /// State 2 returns baseColor with its alpha replaced by the alpha argument. When the key
        /// check in state 8 fails, state 9 keeps baseColor unchanged. The result leaves through
        /// state 10.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color ႭႼ(int alpha, Color baseColor, char key1, short key2)
        {
            Color color = new Color();
            int counter = 0;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = formTable[113] - 30255;
            while (true)
            {
                switch (state)
                {
                    case 1:
                    case 4:
                        state = 8;
                        break;
                    case 2:
                        // FromArgb(alpha, baseColor) keeps the red, green and blue of baseColor
                        // and throws ArgumentException if alpha is outside 0 to 255.
                        color = Color.FromArgb(alpha, baseColor);
                        state = surfaceTable[62] - 24969;
                        break;
                    case 5:
                        counter = 0;
                        state = formTable[113] - 30255;
                        break;
                    case 6:
                    case 8:
                        // With counter 0, any key1 ^ key2 other than 84 goes to state 9 and keeps
                        // baseColor. A match takes its next state from the surface array.
                        state = ((key1 ^ key2) - 84 ^ counter) == 0 ? surfaceTable[103] - 52522 : 9;
                        break;
                    case 7:
                        counter++;
                        int first = 1472;
                        int second = 127;
                        // first / 2 - second is 736 - 127 = 609, not above 736, so state 7 always
                        // moves to state 10 and returns.
                        state = 736 < first / 2 - second ? formTable[46] - 20097 : 10;
                        break;
                    case 9:
                        color = baseColor;
                        state = formTable[64] - 19862;
                        break;
                    case 10:
                        return color;
                    default:
                        state = formTable[185] - 26394;
                        break;
                }
            }
        }

        /// <summary>
        /// Assigns inputKeys to chartControl.InputKeys in state 4 and then returns through state 7.
        /// The key check in state 1 decides what follows: a mismatch moves via state 3 to a state
        /// taken from the form array.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ႳႰ<T0>(T0 chartControl, Keys[] inputKeys, int key1, int key2) where T0 : NChartControl
        {
            int counter = 0;
            int seed = 0;
            int square = 0;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            // State 8 has no case of its own, so the default resets counter and moves to the key
            // check in state 1.
            int state = 8;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        state = 7;
                        break;
                    case 1:
                        // With counter 0 the test passes when key2 ^ key1 equals 23.
                        state = ((key2 ^ key1) - 23 ^ counter) == 0 ? formTable[166] - 23932 : 3;
                        break;
                    case 2:
                    case 4:
                    case 6:
                        if (state == 4)
                            chartControl.InputKeys = inputKeys;
                        // State 6 enters without counting; states 2 and 4 add one to counter.
                        if (state != 6)
                            counter++;
                        seed = 253;
                        // seed is 253 and square is 64009, so state 7 computes 253 + 64009 =
                        // 64262. That sum is even and leads to state 5 and the return.
                        square = seed * seed;
                        state = 7;
                        break;
                    case 3:
                    case 9:
                        state = formTable[20] - 48726;
                        break;
                    case 5:
                        return;
                    case 7:
                        // If this is reached with seed and square still 0, the sum is 0, which is
                        // also even, so the method returns.
                        square = seed + square;
                        state = square % 2 != 0 ? 1 : 5;
                        break;
                    default:
                        counter = 0;
                        state = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Looks up a resource by name through the ResourceManager when the key check in state 7
        /// passes, and returns null after a mismatch. name must be a string or null, since it is
        /// cast with (string)(object).
        /// </summary>
        [SecuritySafeCritical]
        internal static object ႳႤ<T0, T1>(T0 resourceManager, T1 name, short key1, short key2)
            where T0 : System.Resources.ResourceManager
            where T1 : class
        {
            object result = null;
            int counter = 0;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = 7;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        state = 7;
                        break;
                    case 1:
                    case 6:
                        // ResourceManager.GetObject returns null when no resource has that name
                        // and throws ArgumentNullException when name is null.
                        result = resourceManager.GetObject((string)(object)name);
                        state = surfaceTable[234] / 6;
                        break;
                    case 2:
                    case 9:
                        counter = 0;
                        state = 7;
                        break;
                    case 3:
                        result = null;
                        state = 5;
                        break;
                    case 4:
                    case 8:
                        return result;
                    case 5:
                        counter++;
                        int first = 1148;
                        int second = 57;
                        int limit = 287;
                        int value = first / 4 - second;
                        // Each pass through state 5 rewrites entry 75 of the shared form array as
                        // the sum of entries 75 and 135, masked by 105. Only bits present in 105
                        // survive, so the stored value lies between 0 and 105, and the change
                        // outlives the call.
                        formTable[75] = (char)(((uint)formTable[75] + (uint)formTable[135]) & 105u);
                        // first / 4 - second is 287 - 57 = 230, not above 287, so state 5 always
                        // moves to state 8 and returns result.
                        state = limit < value ? formTable[98] - 30753 : 8;
                        break;
                    case 7:
                        // With counter 0, key2 ^ key1 equal to 107 leads to the lookup in state 1.
                        // Any other value leads to state 3, which clears result and returns null
                        // through state 5.
                        state = ((key2 ^ key1) - 107 ^ counter) == 0 ? 1 : 3;
                        break;
                    default:
                        state = formTable[56] - 11500;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the Tag of a SuperGrid element when the key check in state 10 yields 0,
        /// following states 5, 2 and 11. A result other than 0 or 1 clears tag in state 6.
        /// </summary>
        [SecuritySafeCritical]
        internal static object ႳႠ<T0>(T0 element, int key1, int key2) where T0 : GridElement
        {
            object tag = null;
            int counter = 0;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            int state = 10;
            while (true)
            {
                switch (state)
                {
                    case 0:
                    case 6:
                    case 8:
                        tag = null;
                        state = formTable[101] - 49908;
                        break;
                    case 2:
                        counter++;
                        int seed = 833;
                        // seed * seed + seed is 693889 + 833 = 694722, which is even, so state 2
                        // always moves to state 11 and returns tag.
                        state = (seed * seed + seed) % 2 == 0 ? 11 : surfaceTable[223] - 11117;
                        break;
                    case 3:
                    case 9:
                        counter = 0;
                        state = 10;
                        break;
                    case 4:
                    case 12:
                        state = 10;
                        break;
                    case 5:
                        tag = element.Tag;
                        state = 2;
                        break;
                    case 7:
                        // State 7 reads the same Tag but continues from an array-chosen state
                        // instead of returning directly.
                        tag = element.Tag;
                        state = surfaceTable[111] - 57356;
                        break;
                    case 10:
                        int next;
                        // With counter 0, key1 ^ key2 = 103 reads the tag, and 104 takes its next
                        // state from entry 84 of the surface array. Every other value goes to
                        // state 6.
                        switch ((key1 ^ key2) - 103 ^ counter)
                        {
                            case 0:
                                next = 5;
                                break;
                            case 1:
                                next = surfaceTable[84] - 35201;
                                break;
                            default:
                                next = 6;
                                break;
                        }
                        state = next;
                        break;
                    case 11:
                        return tag;
                    default:
                        state = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// State 1 reads optionCalc.Volatility, and state 7 sets the fixed literal when the key
        /// check in state 5 fails. Both paths count the pass in state 3 and return from state 11.
        /// </summary>
        [SecuritySafeCritical]
        internal static double ႳႣ<T0>(T0 optionCalc, short key1, short key2) where T0 : OptionCalc
        {
            double volatility = 0;
            int first = 0;
            int second = 0;
            int counter = 0;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = 5;
            while (true)
            {
                switch (state)
                {
                    case 0:
                        counter = 0;
                        state = 5;
                        break;
                    case 1:
                        volatility = optionCalc.Volatility;
                        state = 3;
                        break;
                    case 3:
                    case 4:
                    case 10:
                        if (state != 10)
                        {
                            counter++;
                            second = 544;
                            first = 850;
                        }
                        // first - second * 6 is 850 - 3264 = -2414, which is below 5100, so this
                        // always returns. State 10 skips the assignments and compares whatever
                        // first and second hold. If nothing set them they are 0 and 0, which also
                        // returns.
                        state = 5100 > first - second * 6 ? 11 : 8;
                        break;
                    case 5:
                        // With counter 0, any key2 ^ key1 other than 104 selects the fixed literal
                        // in state 7. A match takes its next state from the surface array.
                        state = ((key2 ^ key1) - 104 ^ counter) == 0 ? surfaceTable[175] - 45660 : 7;
                        break;
                    case 7:
                        volatility = 0.34861742836226944;
                        state = 3;
                        break;
                    case 8:
                    case 9:
                        state = 5;
                        break;
                    case 11:
                        return volatility;
                    default:
                        state = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns chart.ChartAreas when the key check in state 11 passes and null when it fails.
        /// Either value is counted in state 0, passes the parity test in state 6 and is returned
        /// from state 1.
        /// </summary>
        [SecuritySafeCritical]
        internal static ChartAreaCollection ႳႥ<T0>(T0 chart, short key1, int key2) where T0 : Chart
        {
            object chartAreas = null;
            int parity = 0;
            int counter = 0;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            int state = 11;
            while (true)
            {
                switch (state)
                {
                    case 0:
                    case 5:
                    case 9:
                        counter++;
                        parity = key1 * key1;
                        parity = key1 + parity;
                        state = 6;
                        break;
                    case 1:
                        // Casting null succeeds, so a failed check returns null rather than
                        // throwing.
                        return (ChartAreaCollection)chartAreas;
                    case 3:
                    case 10:
                        chartAreas = chart.ChartAreas;
                        state = 0;
                        break;
                    case 4:
                        chartAreas = null;
                        state = 0;
                        break;
                    case 6:
                        // parity is key1 * key1 + key1, which is even for any key1; key1 = -3
                        // gives 6. So state 6 moves to state 1 and returns.
                        state = parity % 2 != 0 ? surfaceTable[162] - 18741 : 1;
                        break;
                    case 7:
                        counter = 0;
                        state = 11;
                        break;
                    case 8:
                        state = formTable[93] - 42907;
                        break;
                    case 11:
                        // With counter 0 the test passes when key1 ^ key2 equals 32.
                        state = ((key1 ^ key2) - 32 ^ counter) == 0 ? 10 : 4;
                        break;
                    default:
                        state = 7;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns one of the four axes of a ChartArea, or null, chosen by the value of the key
        /// check in state 1. The chosen element is held as a ChartNamedElement and cast back to
        /// Axis on return.
        /// </summary>
        [SecuritySafeCritical]
        internal static Axis ႳႳ<T0>(T0 chartArea, int key1, int key2) where T0 : ChartArea
        {
            ChartNamedElement chartNamedElement = null;
            int counter = 0;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            int state = 1;
            while (true)
            {
                switch (state)
                {
                    case 0:
                    case 13:
                        chartNamedElement = chartArea.AxisX2;
                        state = surfaceTable[162] - 18745;
                        break;
                    case 1:
                        int next;
                        // With counter 0, key1 ^ key2 = 68 selects AxisY and 70 selects AxisX2.
                        // Values 69 and 71 take their next state from the arrays, and any other
                        // value stores null.
                        switch ((key1 ^ key2) - 68 ^ counter)
                        {
                            case 0:
                                next = 14;
                                break;
                            case 1:
                                next = surfaceTable[105] - 20550;
                                break;
                            case 2:
                                next = 13;
                                break;
                            case 3:
                                next = formTable[85] - 53280;
                                break;
                            default:
                                next = 3;
                                break;
                        }
                        state = next;
                        break;
                    case 2:
                        state = formTable[2] - 46221;
                        break;
                    case 3:
                        chartNamedElement = null;
                        state = formTable[60] - 680;
                        break;
                    case 4:
                        chartNamedElement = chartArea.AxisY2;
                        state = 7;
                        break;
                    case 6:
                    case 8:
                        state = 1;
                        break;
                    case 7:
                        counter++;
                        int first = 332;
                        int second = 619;
                        // second - first * 5 is 619 - 1660 = -1041, below 3095, so state 7 always
                        // returns. AxisY2 in state 4 leads here directly.
                        state = 3095 > second - first * 5 ? 11 : 6;
                        break;
                    case 9:
                    case 10:
                        counter = 0;
                        state = 1;
                        break;
                    case 11:
                        // Casting through object lets a null element pass, so the null path
                        // returns null.
                        return (Axis)(object)chartNamedElement;
                    case 12:
                        chartNamedElement = chartArea.AxisX;
                        state = formTable[2] - 46221;
                        break;
                    case 14:
                        chartNamedElement = chartArea.AxisY;
                        state = formTable[150] - 34838;
                        break;
                    default:
                        state = 9;
                        break;
                }
            }
        }

        /// <summary>
        /// Calls beeUI.ChartHelpers.InitializeChartControl on the chart in state 6 when the key
        /// check in state 2 passes, and returns from state 8. The start state 7 falls to the
        /// default, which zeroes counter.
        /// </summary>
        [SecuritySafeCritical]
        internal static void ႳႨ<T0>(T0 chart, int key1, char key2) where T0 : Chart
        {
            int counter = 0;
            char[] formTable = beeTheoreticalsUI.Resources.Forms.frmVolatilitySurfaces.Ⴄ;
            char[] surfaceTable = ctlVolatilitySurface.Ⴐ;
            int state = 7;
            while (true)
            {
                switch (state)
                {
                    case 0:
                    case 3:
                    case 9:
                    case 6:
                        // Only state 6 initializes the chart; states 0, 3 and 9 only count the
                        // pass.
                        if (state == 6)
                            beeUI.ChartHelpers.InitializeChartControl((Chart)chart);
                        counter++;
                        // key2 * key2 + key2 is even for any key2; key2 = 2 gives 6. So each of
                        // these states takes its next state from entry 164 of the surface array.
                        state = (key2 * key2 + key2) % 2 == 0 ? surfaceTable[164] - 3835 : 1;
                        break;
                    case 1:
                    case 4:
                        state = 2;
                        break;
                    case 2:
                        // With counter 0 the test passes when key1 ^ key2 equals 111. A mismatch
                        // takes its next state from entry 189 of the form array.
                        state = ((key1 ^ key2) - 111 ^ counter) == 0 ? 6 : formTable[189] - 46815;
                        break;
                    case 5:
                        state = formTable[76] - 58092;
                        break;
                    case 8:
                        return;
                    default:
                        counter = 0;
                        state = formTable[189] - 46818;
                        break;
                }
            }
        }
    }
}
