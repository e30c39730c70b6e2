/*
 * Decides whether every chart color on this template still matches the value a newly constructed
 * template starts with, and stores that yes/no answer in pendingOrderArgs.IsVisible. The single
 * method builds one default instance and then walks a fixed list of color properties. For each
 * property it compares this instance's value with the default instance's value and folds the
 * result into one flag. The first and longer group goes through
 * FXOptionPutWindowBarrierDownIn.ColorToArgb, and the closing group calls ToArgb directly. A color
 * property added to the class only takes part in the check once a matching pair of lines is added
 * here.
 */
using System.Drawing;
using calneVo;
using System.Runtime.CompilerServices;
using galdaLio;
using beeCorrelation;
using galdaLio;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.WhatIf;

namespace galdaLio.Strategies
{
    public partial class PayoffChartTemplate
    {
        /// <summary>
        /// Nothing is returned, so callers must read pendingOrderArgs.IsVisible after calling. The
        /// method reads the template's properties and writes only that one property at the end.
        /// Because the check is a fixed, hand-written list, reordering the pairs does not change
        /// the result, but leaving a property out silently removes it from the check.
        /// </summary>
        private void CompareColors()
        {
            // Starts true so that the conjunction below ends true only if every pairwise check
            // holds. Once a single mismatch makes it false, no later comparison can set it back to
            // true.
            bool isDefault = true;
            // The reference values are whatever the parameterless constructor assigns, so changing
            // a default there also changes what counts as unchanged here. A fresh instance is
            // built on every call and dropped when the method returns.
            PayoffChartTemplate defaults = new PayoffChartTemplate();
            // Each property is copied into the local before the call because the helper takes its
            // argument by ref. Reassigning color before every call also keeps anything the helper
            // does to the local from carrying over into the next property's comparison.
            Color color = BackgroundColorTop;
            // Each property is handled as a pair: the result for the current value is kept in
            // argb, then compared with the result for the default instance's same property. The
            // integer and character arguments differ from call to call, including between the two
            // halves of a pair. When moving or adding lines, keep each call's arguments attached
            // to its own property.
            int argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 130, '\u0098');
            color = defaults.BackgroundColorTop;
            // The &= operator on bool does not short-circuit. Every later property is therefore
            // still read and passed to the helper even after a mismatch has already made isDefault
            // false, so property getters run on every call regardless of earlier results.
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 329, 'œ');
            color = BackgroundColorBottom;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 118, 'l');
            color = defaults.BackgroundColorBottom;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 202, 'Ð');
            color = AreaBackgroundTop;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 545, 'Ȼ');
            color = defaults.AreaBackgroundTop;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 291, 'Ĺ');
            color = AreaBackgroundBottom;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 919, '\u038D');
            color = defaults.AreaBackgroundBottom;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 782, '̔');
            // Foreground and grid colors are checked independently of the background colors above.
            // A change to any single one of them is enough to clear the flag.
            color = ForegroundColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 12, '\u0016');
            color = defaults.ForegroundColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 729, '˃');
            color = GridColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 667, 'ʁ');
            color = defaults.GridColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 328, 'Œ');
            color = AtExpirySeriesColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 443, 'ơ');
            color = defaults.AtExpirySeriesColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 617, 'ɳ');
            color = AtNowSeriesColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 293, 'Ŀ');
            color = defaults.AtNowSeriesColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 507, 'ǡ');
            // The paper-trading and real-market at-expiry series colors are separate properties,
            // each compared with its own default. Either one differing is enough to make the
            // result false.
            color = PaperTradingAtExpirySeriesColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 766, 'ˤ');
            color = defaults.PaperTradingAtExpirySeriesColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 638, 'ɤ');
            color = RealMarketAtExpirySeriesColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 293, 'Ŀ');
            color = defaults.RealMarketAtExpirySeriesColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 317, 'ħ');
            color = PointsColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 264, 'Ē');
            color = defaults.PointsColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 883, 'ͩ');
            color = CursorLinesColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 564, 'Ȯ');
            color = defaults.CursorLinesColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 702, 'ʤ');
            color = UnderlyingColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 884, 'ͮ');
            color = defaults.UnderlyingColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 641, 'ʛ');
            color = UnderlyingDividendsColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 47, '5');
            color = defaults.UnderlyingDividendsColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 726, 'ˌ');
            color = ZeroColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 172, '¶');
            color = defaults.ZeroColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 982, 'ό');
            // GreekColor and the five Greeks…Color properties below are distinct properties. Each
            // is compared with its own default, so changing one Greek's color does not depend on
            // the others.
            color = GreekColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 388, 'ƞ');
            color = defaults.GreekColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 87, 'M');
            color = BepColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 870, 'ͼ');
            color = defaults.BepColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 723, 'ˉ');
            color = StddevColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 496, 'Ǫ');
            color = defaults.StddevColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 531, 'ȉ');
            color = ProbabilityMapColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 105, 's');
            color = defaults.ProbabilityMapColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 248, 'â');
            color = MontecarloColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 382, 'Ť');
            color = defaults.MontecarloColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 79, 'U');
            color = DisabledColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 195, 'Ù');
            color = defaults.DisabledColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 627, 'ɩ');
            color = GreeksDeltaColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 904, 'Β');
            color = defaults.GreeksDeltaColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 405, 'Ə');
            color = GreeksGammaColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 647, 'ʝ');
            color = defaults.GreeksGammaColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 1016, 'Ϣ');
            color = GreeksThetaColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 999, 'Ͻ');
            color = defaults.GreeksThetaColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 221, 'Ç');
            color = GreeksVegaColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 986, 'π');
            color = defaults.GreeksVegaColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 620, 'ɶ');
            color = GreeksRhoColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 1011, 'ϩ');
            color = defaults.GreeksRhoColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 430, 'ƴ');
            // The crossed up and down bar colors and the two Crossed_DPD_OI colors follow the same
            // pair pattern, with the current value first and the default second.
            color = CrossedUpBarColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 321, 'ś');
            color = defaults.CrossedUpBarColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 648, 'ʒ');
            color = CrossedDownBarColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 62, '$');
            color = defaults.CrossedDownBarColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 308, 'Į');
            color = Crossed_DPD_OI_CallColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 831, '̥');
            color = defaults.Crossed_DPD_OI_CallColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 477, 'Ǉ');
            color = Crossed_DPD_OI_PutColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 379, 'š');
            color = defaults.Crossed_DPD_OI_PutColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 954, 'Π');
            color = GreeksNegativeNumbersColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 286, 'Ą');
            color = defaults.GreeksNegativeNumbersColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 219, 'Á');
            color = UnderlyingExcursionColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 583, 'ɝ');
            color = defaults.UnderlyingExcursionColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 83, 'I');
            color = InitialExposureLineColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 319, 'ĥ');
            color = defaults.InitialExposureLineColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 553, 'ȳ');
            color = CrosshairBackground;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 460, 'ǖ');
            color = defaults.CrosshairBackground;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 717, '˗');
            color = TheoreticalExcursionLineColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 146, '\u0088');
            color = defaults.TheoreticalExcursionLineColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 815, '̵');
            // The open-interest call and put colors and their secondary variants are four separate
            // checks. A template that changes only a secondary color still reports false.
            color = OpenInterestCallColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 375, 'ŭ');
            color = defaults.OpenInterestCallColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 539, 'ȁ');
            color = OpenInterestPutColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 229, 'ÿ');
            color = defaults.OpenInterestPutColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 243, 'é');
            color = OpenInterestCallSecondaryColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 84, 'N');
            color = defaults.OpenInterestCallSecondaryColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 690, 'ʨ');
            color = OpenInterestPutSecondaryColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 973, 'ϗ');
            color = defaults.OpenInterestPutSecondaryColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 133, '\u009F');
            color = GammaScalpingLevelsColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 29, '\u0007');
            color = defaults.GammaScalpingLevelsColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 913, '\u038B');
            color = GammaScalpingPayoffLineColor;
            argb = galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 647, 'ʝ');
            color = defaults.GammaScalpingPayoffLineColor;
            isDefault &= argb == galdaLio.Options.FX.FXOptionPutWindowBarrierDownIn.ColorToArgb(ref color, 887, 'ͭ');
            // From here on, values are compared with ToArgb directly instead of through the
            // helper, with no copy into the local and no extra arguments. ToArgb packs alpha, red,
            // green and blue into one int. For example, Color.Red and Color.FromArgb(255, 255, 0,
            // 0) give the same value and match, while the same red with alpha 128 gives a
            // different int and clears the flag.
            argb = GexCallColor.ToArgb();
            isDefault &= argb == defaults.GexCallColor.ToArgb();
            argb = GexPutColor.ToArgb();
            isDefault &= argb == defaults.GexPutColor.ToArgb();
            argb = GexCallSecondaryColor.ToArgb();
            isDefault &= argb == defaults.GexCallSecondaryColor.ToArgb();
            argb = GexPutSecondaryColor.ToArgb();
            isDefault &= argb == defaults.GexPutSecondaryColor.ToArgb();
            argb = GexNetColor.ToArgb();
            isDefault &= argb == defaults.GexNetColor.ToArgb();
            argb = GexNetSecondaryColor.ToArgb();
            isDefault &= argb == defaults.GexNetSecondaryColor.ToArgb();
            // GexUnderlyingLast, GexUnderlyingNetPrice and the two OpenInterestUnderlying
            // properties have no Color suffix but are compared through ToArgb in exactly the same
            // way as the Gex…Color properties around them.
            argb = GexUnderlyingLast.ToArgb();
            isDefault &= argb == defaults.GexUnderlyingLast.ToArgb();
            argb = GexUnderlyingNetPrice.ToArgb();
            isDefault &= argb == defaults.GexUnderlyingNetPrice.ToArgb();
            argb = OpenInterestUnderlyingLast.ToArgb();
            isDefault &= argb == defaults.OpenInterestUnderlyingLast.ToArgb();
            argb = OpenInterestUnderlyingNetPrice.ToArgb();
            isDefault &= argb == defaults.OpenInterestUnderlyingNetPrice.ToArgb();
            argb = GexAbsColor.ToArgb();
            isDefault &= argb == defaults.GexAbsColor.ToArgb();
            argb = GexAbsSecondaryColor.ToArgb();
            isDefault &= argb == defaults.GexAbsSecondaryColor.ToArgb();
            argb = GexAggColor.ToArgb();
            isDefault &= argb == defaults.GexAggColor.ToArgb();
            argb = GexAggSecondaryColor.ToArgb();
            isDefault &= argb == defaults.GexAggSecondaryColor.ToArgb();
            // The wall and gamma-flip properties are the last entries in the list. A property
            // added to the template after them is only covered once a pair like these is placed
            // before the final assignment below.
            argb = GexCallWall.ToArgb();
            isDefault &= argb == defaults.GexCallWall.ToArgb();
            argb = GexPutWall.ToArgb();
            isDefault &= argb == defaults.GexPutWall.ToArgb();
            argb = GexGammaFlip.ToArgb();
            isDefault &= argb == defaults.GexGammaFlip.ToArgb();
            // Writes the combined result. It is true only when every listed property matched its
            // default, and false as soon as any one differs. The assignment is unconditional, so
            // any earlier value of IsVisible is replaced on each call.
            pendingOrderArgs.IsVisible = isDefault;
        }
    }
}
