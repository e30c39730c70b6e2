/*
 * Sums chart volume and level statistics around the price in Threshold. AccumulateTotals adds up
 * the volume of items near Threshold, then fills Totals with the panel count and with panel counts
 * from profile levels above and below Threshold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace App.Charting
{
internal sealed class SeriesStatistics
{
public double Span;
public System.Collections.Generic.List<ResourceReader> Panels;
public double Threshold;
public ControlStyleHelper Totals;
public double Total;
/// <summary>
/// high and low are left as passed in unless key XOR salt equals 0x57.
/// </summary>
[System.Security.SecuritySafeCritical] internal static void ComputeRange<TBar>(TBar bar, ref double high, ref double low, short key, int salt) where TBar: DataFeed.BarInterface {
if ((key ^ salt) - 0x57 == 0) {
((DataFeed.BarInterface)bar).GetHighLow(out high, out low);
}
}
public void AccumulateTotals(double range) {
// Each item's range is widened by half the given range on both sides: range 2 gives offset 1, so
// Low 10, High 12 counts for Threshold 9 to 13.
double offset = range * 0.5d;
var inRange = System.Linq.Enumerable.Where(System.Linq.Enumerable.SelectMany(Panels, panel => panel.Items), item => item.Channels.Low - offset <= Threshold && Threshold <= item.Channels.High + offset);
Total = System.Linq.Enumerable.Sum(inRange, item => item.Channels.Volume);
Totals.StateCode = System.Linq.Enumerable.Count(Panels);
// Only the first panel's Decoder is used as the profile for both level counts.
var profile = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Select(Panels, panel => panel.Decoder));
// Only levels with more than one panel are counted, and a level exactly at Threshold goes into
// neither sum.
Totals.StyleCode = System.Linq.Enumerable.Sum(((TpoProfile)profile).Levels.Where(level => level.Key > Threshold && System.Linq.Enumerable.Count(level.Value.Panels) > 1), level => System.Linq.Enumerable.Count(level.Value.Panels));
Totals.SizeCode = System.Linq.Enumerable.Sum(((TpoProfile)profile).Levels.Where(level => level.Key < Threshold && System.Linq.Enumerable.Count(level.Value.Panels) > 1), level => System.Linq.Enumerable.Count(level.Value.Panels));
}
internal sealed class PanelLayout {
internal ChannelState Layout;
internal ToolState Style;
internal float Width;
internal float Height;
internal PanelLayout() {
}
}
}
}
