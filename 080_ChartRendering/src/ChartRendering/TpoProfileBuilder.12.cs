/*
 * Draws a price label in the chart's left margin and builds a price interval from a subset of
 * profile levels. DrawLabel maps a price to a vertical position through the owner, formats the
 * price with an optional caption, and draws a connector line plus a caption box right-aligned in
 * the margin. BuildProfile takes a share-scaled number of level keys from the calculator and folds
 * each level's entries into one interval.
 */
using System;
using System.Drawing;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;

namespace ChartRendering
{
    internal sealed partial class TpoProfileBuilder : ChartPanel
    {
        private sealed partial class LabelRenderState
        {
            internal void DrawLabel(double price, string caption, D2DColor color)
            {
                var y = Owner.LookupLevel(price, LevelHeights);
                price = ChartExtensions.RoundToTick(Provider.GetTextColor().SymbolSelection, price, 142, 254);
                var text = OnExceptionEventArgs.Ⴅ(Provider.GetTextColor().SymbolSelection, price, 947, 1003) as string;
                if (!LineOnCloseRenderer.IsNullOrEmptyString(caption, 602, 610))
                    text = SupportResistanceZonesLengthExtensions.Ⴓ<string, object, object>(ElementState.ResolveString(1699189541, 17, 1, 'B'), caption, text, 226, 134) as string;
                var size = Owner.Chart.ႷႤႨ(Graphics, text, RectangleDrawing.GetControlFont<Control>(Owner.Chart, 474, 473));
                // A label whose measured width reaches the margin width Left is skipped entirely,
                // so neither the connector line nor the box is drawn.
                if (size.width >= Left)
                    return;
                var halfHeight = size.height * 0.5f;
                var textColor = HeikinAshiParameters.Ⴗ(ref color, 642, 721);
                // The box ends 4 units before the margin's right edge and is centered on y; with
                // LeftBound 0, Left 60 and text 40 wide, it spans 16 to 56.
                var rect = new D2DRect(LeftBound + Left - size.width - 4f, y - halfHeight, size.width, size.height);
                // The connector runs at the label's height from the margin's left edge to the
                // box's left side.
                LineRenderer.Ⴈ(Graphics, LeftBound, y, rect.left, y, color, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 1008, 960);
                OnPanelAddedRemovedEventArgs.Ⴅ(Graphics, rect, color, '\u02CE', 680);
                D2DWinFormExtensions.DrawText(Graphics, text, textColor, RectangleDrawing.GetControlFont<Control>(Owner.Chart, 934, 933), rect,
                    DWriteTextAlignment.Center, DWriteParagraphAlignment.Center,
                    Owner.Chart.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal,
                    Owner.Chart.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal,
                    DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
            }
        }

        private sealed class ProfileState
        {
            public VolumeProfileCalculator Levels;
            public int ValueAreaPercent;

            internal Interval BuildProfile(double share)
            {
                ConcurrentDictionary<int, SeriesBounds> entries = default(ConcurrentDictionary<int, SeriesBounds>);
                double high = 0;
                // Starting at (+infinity, -infinity) means the interval comes back inverted when
                // no level contributes, as when count is zero or every key is missing or empty.
                var range = new Interval(double.PositiveInfinity, double.NegativeInfinity);
                // For ValueAreaPercent 70 and share 25 this gives 17.5, rounded away from zero to
                // 18 keys; a zero or negative count takes no keys.
                var count = (int)CandleVolumeRenderer.RoundValue(ValueAreaPercent * share / 100d, 0, MidpointRounding.AwayFromZero, 414, 489);
                foreach (var key in Levels.LevelsByKey.Keys.OrderBy(CachedDelegates.Instance.ႳႣ).Take(count))
                {
                    // A key removed from the concurrent dictionary after the keys were listed
                    // fails this lookup and is skipped.
                    if (!Levels.LevelsByKey.TryGetValue(key, out entries))
                        entries = null;

                    if (entries == null)
                        continue;

                    if (entries.Count <= 0)
                        continue;

                    high = entries.Select(CachedDelegates.Instance.ႳႼ).Max();
                    var low = entries.Select(CachedDelegates.Instance.ႰႳ).Min();
                    range.Start = SeriesBuilder.RoundToTick(range.Start, low, '\u00C2', 245);
                    range.End = SeriesBuilder.RoundToTick(range.End, high, '\u0362', 852);
                }

                return range;
            }
        }
    }
}
