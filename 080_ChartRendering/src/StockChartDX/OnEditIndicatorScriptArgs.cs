/*
 * Carries the name of the indicator whose Edit Indicator Script menu entry was clicked. It also
 * nests a font-name helper and a field-only holder for TPO drawing settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using unvell.D2DLib;

namespace StockChartDX
{
    /// <summary>
    /// Provides event data for a click on the Edit Indicator Script entry of an indicator's context menu.
    /// </summary>
    public class OnEditIndicatorScriptArgs : EventArgs
    {
        /// <summary>
        /// The argument is cast with as, so anything that is not a FontFamily becomes null and
        /// reading Name then throws NullReferenceException.
        /// </summary>
        internal static string GetFontFamilyName<T0>(T0 family, int key, int salt) where T0 : class => (family as global::System.Drawing.FontFamily).Name;

        /// <summary>
        /// The name of the indicator.
        /// </summary>
        public string IndicatorName = string.Empty;

        internal sealed class TpoDrawOptions
        {
            internal Color BackColor;
            internal Color BorderColor;
            internal Color TextColor;
            internal Color HighlightColor;
            internal Color ValueAreaColor;
            internal Color PocColor;
            internal bool ShowPoc;
            internal bool ShowValueArea;
            internal int LineWidth;
            internal bool ShowLabels;
            internal int Opacity;
            internal bool ShowProfile;
            internal List<TPOOptionsReferenceLine> ReferenceLines;
            internal int RowHeight;
            internal double TickSize;
            internal int StartIndex;
            internal bool IsExtended;
            internal int MaxWidth;
            internal int Offset;
            internal bool IsVisible;
            /// <summary>
            /// Unlike the System.Drawing colors above, this line color and its dash style are typed
            /// for the D2DLib renderer.
            /// </summary>
            internal D2DColor LineColor;
            internal D2DDashStyle LineDashStyle;
            internal bool ShowOutline;

            /// <summary>
            /// No field is set here, so every color starts as Color.Empty, every number as zero,
            /// every flag as false, and ReferenceLines as null until assigned.
            /// </summary>
            internal TpoDrawOptions()
            {
            }
        }
    }
}
