/*
 * Converts the payoff chart template's Color properties to and from int values through private get
 * and set methods. Each getter copies its Color property into a local, passes that local by
 * reference to FXOptionPutWindowBarrierDownIn.ColorToArgb along with a number and a character, and
 * returns the int it gets back. Each setter passes an int and two numbers to
 * UnderlyingStock.MakeColor and stores the resulting Color in the property it is named after. The
 * methods share no state beyond those properties, and they need no order of calls.
 */
using galdaLio.Options.FX;
using galdaLio.Underlyings;
using System.Drawing;

namespace galdaLio.Strategies
{ public partial class PayoffChartTemplate {
#region Argb accessors
/// <summary>
/// Assigns through the TheoreticalExcursionLineColor property, so any logic in that property's
/// setter runs; the two trailing integers belong to this call alone and are passed as written.
/// </summary>
private void SetTheoreticalExcursionLineColor(int a) { TheoreticalExcursionLineColor = UnderlyingStock.MakeColor(a, 687, 751); }
/// <summary>
/// The copy into a local is required because C# cannot pass a property by ref. Color is a struct,
/// so any change ColorToArgb makes to the local never reaches OpenInterestCallColor.
/// </summary>
private int GetOpenInterestCallColorArgb() { Color a = OpenInterestCallColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 97, '{'); }
/// <summary>
/// A value from GetOpenInterestCallColorArgb can be passed back here. Whether the same Color comes
/// out depends on ColorToArgb and MakeColor, since the getter and setter use different trailing
/// arguments.
/// </summary>
private void SetOpenInterestCallColor(int a) { OpenInterestCallColor = UnderlyingStock.MakeColor(a, 361, 297); }
private int GetOpenInterestPutColorArgb() { Color a = OpenInterestPutColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 147, '\u0089'); }
private void SetOpenInterestPutColor(int a) { OpenInterestPutColor = UnderlyingStock.MakeColor(a, 417, 481); }
private int GetOpenInterestCallSecondaryColorArgb() { Color a = OpenInterestCallSecondaryColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 236, 'ö'); }
private void SetOpenInterestCallSecondaryColor(int a) { OpenInterestCallSecondaryColor = UnderlyingStock.MakeColor(a, 156, 220); }
private int GetOpenInterestPutSecondaryColorArgb() { Color a = OpenInterestPutSecondaryColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 731, 'ˁ'); }
private void SetOpenInterestPutSecondaryColor(int a) { OpenInterestPutSecondaryColor = UnderlyingStock.MakeColor(a, 151, 215); }
/// <summary>
/// The gamma scalping getters use the same copy-then-ref pattern; only the property and the
/// trailing number and character change.
/// </summary>
private int GetGammaScalpingLevelsColorArgb() { Color a = GammaScalpingLevelsColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 542, 'Ȅ'); }
private void SetGammaScalpingLevelsColor(int a) { GammaScalpingLevelsColor = UnderlyingStock.MakeColor(a, 719, 655); }
private int GetGammaScalpingPayoffLineColorArgb() { Color a = GammaScalpingPayoffLineColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 404, 'Ǝ'); }
private void SetGammaScalpingPayoffLineColor(int a) { GammaScalpingPayoffLineColor = UnderlyingStock.MakeColor(a, 656, 720); }
/// <summary>
/// The Gex call, put, secondary and net color accessors from here on keep the same shape. When
/// adding a new color, copy a whole pair and give it its own trailing arguments rather than reusing
/// another line's.
/// </summary>
private int GetGexCallColorArgb() { Color a = GexCallColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 779, '̑'); }
private void SetGexCallColor(int a) { GexCallColor = UnderlyingStock.MakeColor(a, 641, 705); }
private int GetGexPutColorArgb() { Color a = GexPutColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 984, 'ς'); }
private void SetGexPutColor(int a) { GexPutColor = UnderlyingStock.MakeColor(a, 164, 228); }
private int GetGexCallSecondaryColorArgb() { Color a = GexCallSecondaryColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 32, ':'); }
private void SetGexCallSecondaryColor(int a) { GexCallSecondaryColor = UnderlyingStock.MakeColor(a, 879, 815); }
private int GetGexPutSecondaryColorArgb() { Color a = GexPutSecondaryColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 977, 'ϋ'); }
private void SetGexPutSecondaryColor(int a) { GexPutSecondaryColor = UnderlyingStock.MakeColor(a, 271, 335); }
private int GetGexNetColorArgb() { Color a = GexNetColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 643, 'ʙ'); }
private void SetGexNetColor(int a) { GexNetColor = UnderlyingStock.MakeColor(a, 439, 503); }
private int GetGexNetSecondaryColorArgb() { Color a = GexNetSecondaryColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 754, '˨'); }
private void SetGexNetSecondaryColor(int a) { GexNetSecondaryColor = UnderlyingStock.MakeColor(a, 822, 886); }
/// <summary>
/// The character argument here is '\0'. It is passed the same way as the other characters, so the
/// call does not treat it as an end marker.
/// </summary>
private int GetGexUnderlyingLastArgb() { Color a = GexUnderlyingLast; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 26, '\0'); }
private void SetGexUnderlyingLast(int a) { GexUnderlyingLast = UnderlyingStock.MakeColor(a, 642, 706); }
private int GetGexUnderlyingNetPriceArgb() { Color a = GexUnderlyingNetPrice; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 839, '͝'); }
private void SetGexUnderlyingNetPrice(int a) { GexUnderlyingNetPrice = UnderlyingStock.MakeColor(a, 223, 159); }
private int GetGexCallWallArgb() { Color a = GexCallWall; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 425, 'Ƴ'); }
private void SetGexCallWall(int a) { GexCallWall = UnderlyingStock.MakeColor(a, 928, 992); }
private int GetGexPutWallArgb() { Color a = GexPutWall; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 405, 'Ə'); }
private void SetGexPutWall(int a) { GexPutWall = UnderlyingStock.MakeColor(a, 102, 38); }
/// <summary>
/// Like the wall markers above, GexGammaFlip is read and written through the same two helpers as
/// the bar colors.
/// </summary>
private int GetGexGammaFlipArgb() { Color a = GexGammaFlip; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 356, 'ž'); }
private void SetGexGammaFlip(int a) { GexGammaFlip = UnderlyingStock.MakeColor(a, 936, 1000); }
private int GetOpenInterestUnderlyingLastArgb() { Color a = OpenInterestUnderlyingLast; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 73, 'S'); }
private void SetOpenInterestUnderlyingLast(int a) { OpenInterestUnderlyingLast = UnderlyingStock.MakeColor(a, 286, 350); }
private int GetOpenInterestUnderlyingNetPriceArgb() { Color a = OpenInterestUnderlyingNetPrice; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 303, 'ĵ'); }
private void SetOpenInterestUnderlyingNetPrice(int a) { OpenInterestUnderlyingNetPrice = UnderlyingStock.MakeColor(a, 414, 478); }
/// <summary>
/// The absolute and aggregate Gex colors follow the same pattern. Their setters differ from their
/// getters only in which helper and which trailing values they use.
/// </summary>
private int GetGexAbsColorArgb() { Color a = GexAbsColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 800, '̺'); }
private void SetGexAbsColor(int a) { GexAbsColor = UnderlyingStock.MakeColor(a, 255, 191); }
private int GetGexAbsSecondaryColorArgb() { Color a = GexAbsSecondaryColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 66, 'X'); }
private void SetGexAbsSecondaryColor(int a) { GexAbsSecondaryColor = UnderlyingStock.MakeColor(a, 717, 653); }
private int GetGexAggColorArgb() { Color a = GexAggColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 3, '\u0019'); }
private void SetGexAggColor(int a) { GexAggColor = UnderlyingStock.MakeColor(a, 666, 730); }
private int GetGexAggSecondaryColorArgb() { Color a = GexAggSecondaryColor; return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref a, 928, 'κ'); }
/// <summary>
/// This is the last setter in the group. Its result replaces GexAggSecondaryColor outright, and
/// nothing here keeps the previous Color.
/// </summary>
private void SetGexAggSecondaryColor(int a) { GexAggSecondaryColor = UnderlyingStock.MakeColor(a, 310, 374); }
#endregion Argb accessors
} }
