/*
 * Checks this chart template's colour properties against those of a newly built instance, and can
 * copy those default colours back onto it. CompareColorsToDefaults builds a throwaway template,
 * ANDs together one ARGB match per property and stores the outcome in dailyTrade.IsVisible.
 * ResetColorsToDefaults uses that same flag as its gate, so the two methods share state through
 * dailyTrade, and the compare step decides whether the reset step does anything. Both treat
 * whatever the parameterless constructor assigns as the defaults, so changing the constructor
 * changes what both methods consider default.
 */
namespace galdaLio
{
    public partial class PayoffChartTemplate
    {
        /// <summary>
        /// Sets dailyTrade.IsVisible to true only when every listed colour has the same ARGB value
        /// as a freshly constructed template; one differing colour makes it false. A colour added
        /// to the template but not listed here is never checked, so it cannot clear the flag.
        /// </summary>
        private void CompareColorsToDefaults()
        {
            // Starts true so that a list with no mismatch leaves it true. Each &= can only keep it
            // or clear it, never set it back. Because &= on bool does not short-circuit, every
            // comparison below still runs after a mismatch.
            var equal = true;
            // The new instance is the reference for defaults: whatever its constructor and field
            // initializers assign is what the checks below expect. It is held as object, so every
            // access casts it back to PayoffChartTemplate.
            object year = new PayoffChartTemplate();

            // ToArgb packs alpha, red, green and blue into one int, so colours match only when all
            // four channels are equal. A colour that differs only in alpha, for example 128
            // against 255, counts as changed. Comparing the ints also ignores how each colour was
            // created, such as by name or from channel values.
            equal &= BackgroundColorTop.ToArgb() == ((PayoffChartTemplate) year).BackgroundColorTop.ToArgb();
            equal &= BackgroundColorBottom.ToArgb() == ((PayoffChartTemplate) year).BackgroundColorBottom.ToArgb();
            equal &= AreaBackgroundTop.ToArgb() == ((PayoffChartTemplate) year).AreaBackgroundTop.ToArgb();
            equal &= AreaBackgroundBottom.ToArgb() == ((PayoffChartTemplate) year).AreaBackgroundBottom.ToArgb();
            equal &= ForegroundColor.ToArgb() == ((PayoffChartTemplate) year).ForegroundColor.ToArgb();
            equal &= GridColor.ToArgb() == ((PayoffChartTemplate) year).GridColor.ToArgb();



            // If only AtNowSeriesColor was changed, equal is still true up to this block and turns
            // false at the next line. It then stays false through every remaining comparison.
            equal &= AtExpirySeriesColor.ToArgb() == ((PayoffChartTemplate) year).AtExpirySeriesColor.ToArgb();
            equal &= AtNowSeriesColor.ToArgb() == ((PayoffChartTemplate) year).AtNowSeriesColor.ToArgb();
            equal &= PaperTradingAtExpirySeriesColor.ToArgb() ==
                ((PayoffChartTemplate) year).PaperTradingAtExpirySeriesColor.ToArgb();
            equal &= RealMarketAtExpirySeriesColor.ToArgb() ==
                ((PayoffChartTemplate) year).RealMarketAtExpirySeriesColor.ToArgb();
            equal &= PointsColor.ToArgb() == ((PayoffChartTemplate) year).PointsColor.ToArgb();
            equal &= CursorLinesColor.ToArgb() == ((PayoffChartTemplate) year).CursorLinesColor.ToArgb();


            equal &= UnderlyingColor.ToArgb() == ((PayoffChartTemplate) year).UnderlyingColor.ToArgb();
            equal &= UnderlyingDividendsColor.ToArgb() == ((PayoffChartTemplate) year).UnderlyingDividendsColor.ToArgb();
            equal &= ZeroColor.ToArgb() == ((PayoffChartTemplate) year).ZeroColor.ToArgb();
            equal &= GreekColor.ToArgb() == ((PayoffChartTemplate) year).GreekColor.ToArgb();
            equal &= BepColor.ToArgb() == ((PayoffChartTemplate) year).BepColor.ToArgb();
            equal &= StddevColor.ToArgb() == ((PayoffChartTemplate) year).StddevColor.ToArgb();
            equal &= ProbabilityMapColor.ToArgb() == ((PayoffChartTemplate) year).ProbabilityMapColor.ToArgb();
            equal &= MontecarloColor.ToArgb() == ((PayoffChartTemplate) year).MontecarloColor.ToArgb();
            equal &= DisabledColor.ToArgb() == ((PayoffChartTemplate) year).DisabledColor.ToArgb();

            // Each Greek colour is checked on its own, so restoring one Greek colour to its
            // default does not restore the flag while another still differs.
            equal &= GreeksDeltaColor.ToArgb() == ((PayoffChartTemplate) year).GreeksDeltaColor.ToArgb();
            equal &= GreeksGammaColor.ToArgb() == ((PayoffChartTemplate) year).GreeksGammaColor.ToArgb();
            equal &= GreeksThetaColor.ToArgb() == ((PayoffChartTemplate) year).GreeksThetaColor.ToArgb();
            equal &= GreeksVegaColor.ToArgb() == ((PayoffChartTemplate) year).GreeksVegaColor.ToArgb();
            equal &= GreeksRhoColor.ToArgb() == ((PayoffChartTemplate) year).GreeksRhoColor.ToArgb();


            // The bar and crossed open-interest colours are part of the same all-or-nothing
            // result. A change to any one of them clears the flag just as a background change
            // would.
            equal &= CrossedUpBarColor.ToArgb() == ((PayoffChartTemplate) year).CrossedUpBarColor.ToArgb();
            equal &= CrossedDownBarColor.ToArgb() == ((PayoffChartTemplate) year).CrossedDownBarColor.ToArgb();

            equal &= Crossed_DPD_OI_CallColor.ToArgb() == ((PayoffChartTemplate) year).Crossed_DPD_OI_CallColor.ToArgb();
            equal &= Crossed_DPD_OI_PutColor.ToArgb() == ((PayoffChartTemplate) year).Crossed_DPD_OI_PutColor.ToArgb();
            equal &= GreeksNegativeNumbersColor.ToArgb() ==
                ((PayoffChartTemplate) year).GreeksNegativeNumbersColor.ToArgb();
            equal &= UnderlyingExcursionColor.ToArgb() == ((PayoffChartTemplate) year).UnderlyingExcursionColor.ToArgb();
            equal &= InitialExposureLineColor.ToArgb() == ((PayoffChartTemplate) year).InitialExposureLineColor.ToArgb();
            equal &= CrosshairBackground.ToArgb() == ((PayoffChartTemplate) year).CrosshairBackground.ToArgb();
            equal &= TheoreticalExcursionLineColor.ToArgb() ==
                ((PayoffChartTemplate) year).TheoreticalExcursionLineColor.ToArgb();
            equal &= OpenInterestCallColor.ToArgb() == ((PayoffChartTemplate) year).OpenInterestCallColor.ToArgb();
            equal &= OpenInterestPutColor.ToArgb() == ((PayoffChartTemplate) year).OpenInterestPutColor.ToArgb();
            equal &= OpenInterestCallSecondaryColor.ToArgb() ==
                ((PayoffChartTemplate) year).OpenInterestCallSecondaryColor.ToArgb();
            equal &= OpenInterestPutSecondaryColor.ToArgb() ==
                ((PayoffChartTemplate) year).OpenInterestPutSecondaryColor.ToArgb();
            equal &= GammaScalpingLevelsColor.ToArgb() == ((PayoffChartTemplate) year).GammaScalpingLevelsColor.ToArgb();
            equal &= GammaScalpingPayoffLineColor.ToArgb() ==
                ((PayoffChartTemplate) year).GammaScalpingPayoffLineColor.ToArgb();

            // The Gex block also includes the underlying last and net price line colours for both
            // the Gex and open interest views. Changing any of them clears the flag too.
            equal &= GexCallColor.ToArgb() == ((PayoffChartTemplate) year).GexCallColor.ToArgb();
            equal &= GexPutColor.ToArgb() == ((PayoffChartTemplate) year).GexPutColor.ToArgb();
            equal &= GexCallSecondaryColor.ToArgb() == ((PayoffChartTemplate) year).GexCallSecondaryColor.ToArgb();
            equal &= GexPutSecondaryColor.ToArgb() == ((PayoffChartTemplate) year).GexPutSecondaryColor.ToArgb();
            equal &= GexNetColor.ToArgb() == ((PayoffChartTemplate) year).GexNetColor.ToArgb();
            equal &= GexNetSecondaryColor.ToArgb() == ((PayoffChartTemplate) year).GexNetSecondaryColor.ToArgb();
            equal &= GexUnderlyingLast.ToArgb() == ((PayoffChartTemplate) year).GexUnderlyingLast.ToArgb();
            equal &= GexUnderlyingNetPrice.ToArgb() == ((PayoffChartTemplate) year).GexUnderlyingNetPrice.ToArgb();
            equal &= OpenInterestUnderlyingLast.ToArgb() == ((PayoffChartTemplate) year).OpenInterestUnderlyingLast.ToArgb();
            equal &= OpenInterestUnderlyingNetPrice.ToArgb() == ((PayoffChartTemplate) year).OpenInterestUnderlyingNetPrice.ToArgb();
            equal &= GexAbsColor.ToArgb() == ((PayoffChartTemplate) year).GexAbsColor.ToArgb();
            equal &= GexAbsSecondaryColor.ToArgb() == ((PayoffChartTemplate) year).GexAbsSecondaryColor.ToArgb();
            equal &= GexAggColor.ToArgb() == ((PayoffChartTemplate) year).GexAggColor.ToArgb();
            equal &= GexAggSecondaryColor.ToArgb() == ((PayoffChartTemplate) year).GexAggSecondaryColor.ToArgb();

            // The flag is written on every call, in both directions: a full match sets it true
            // even if it was false before, and any mismatch sets it false.
            dailyTrade.IsVisible = equal;
        }

        /// <summary>
        /// Copies every default colour onto this template, but only while dailyTrade.IsVisible is
        /// true; when it is false the method changes nothing. The flag is read as it stands, so
        /// CompareColorsToDefaults must run first if the colours may have changed.
        /// </summary>
        private void ResetColorsToDefaults()
        {
            // Stays null when the flag is false, so no reference template is built when nothing
            // will be copied.
            object year = null;

            // The gate is the result stored by the last comparison, not a new check. If colours
            // changed after CompareColorsToDefaults last ran, this branch acts on that older
            // value.
            if (dailyTrade.IsVisible)
            {
                // One throwaway instance supplies every value below, so all copied colours come
                // from the same construction.
                year = new PayoffChartTemplate();

                // These are plain assignments of the reference values. After this block every
                // listed property matches the reference on its ARGB, so a following
                // CompareColorsToDefaults call would set the flag true, provided the constructor
                // yields the same colours each time.
                BackgroundColorTop = ((PayoffChartTemplate) year).BackgroundColorTop;
                BackgroundColorBottom = ((PayoffChartTemplate) year).BackgroundColorBottom;
                AreaBackgroundTop = ((PayoffChartTemplate) year).AreaBackgroundTop;
                AreaBackgroundBottom = ((PayoffChartTemplate) year).AreaBackgroundBottom;
                ForegroundColor = ((PayoffChartTemplate) year).ForegroundColor;
                GridColor = ((PayoffChartTemplate) year).GridColor;
                AtExpirySeriesColor = ((PayoffChartTemplate) year).AtExpirySeriesColor;
                AtNowSeriesColor = ((PayoffChartTemplate) year).AtNowSeriesColor;
                PaperTradingAtExpirySeriesColor = ((PayoffChartTemplate) year).PaperTradingAtExpirySeriesColor;
                RealMarketAtExpirySeriesColor = ((PayoffChartTemplate) year).RealMarketAtExpirySeriesColor;
                PointsColor = ((PayoffChartTemplate) year).PointsColor;
                CursorLinesColor = ((PayoffChartTemplate) year).CursorLinesColor;
                UnderlyingColor = ((PayoffChartTemplate) year).UnderlyingColor;
                UnderlyingDividendsColor = ((PayoffChartTemplate) year).UnderlyingDividendsColor;
                ZeroColor = ((PayoffChartTemplate) year).ZeroColor;
                GreekColor = ((PayoffChartTemplate) year).GreekColor;
                BepColor = ((PayoffChartTemplate) year).BepColor;
                StddevColor = ((PayoffChartTemplate) year).StddevColor;
                ProbabilityMapColor = ((PayoffChartTemplate) year).ProbabilityMapColor;
                MontecarloColor = ((PayoffChartTemplate) year).MontecarloColor;
                DisabledColor = ((PayoffChartTemplate) year).DisabledColor;
                GreeksDeltaColor = ((PayoffChartTemplate) year).GreeksDeltaColor;
                GreeksGammaColor = ((PayoffChartTemplate) year).GreeksGammaColor;
                GreeksThetaColor = ((PayoffChartTemplate) year).GreeksThetaColor;
                GreeksVegaColor = ((PayoffChartTemplate) year).GreeksVegaColor;
                GreeksRhoColor = ((PayoffChartTemplate) year).GreeksRhoColor;
                CrossedUpBarColor = ((PayoffChartTemplate) year).CrossedUpBarColor;
                CrossedDownBarColor = ((PayoffChartTemplate) year).CrossedDownBarColor;
                Crossed_DPD_OI_CallColor = ((PayoffChartTemplate) year).Crossed_DPD_OI_CallColor;
                Crossed_DPD_OI_PutColor = ((PayoffChartTemplate) year).Crossed_DPD_OI_PutColor;
                GreeksNegativeNumbersColor = ((PayoffChartTemplate) year).GreeksNegativeNumbersColor;
                UnderlyingExcursionColor = ((PayoffChartTemplate) year).UnderlyingExcursionColor;
                InitialExposureLineColor = ((PayoffChartTemplate) year).InitialExposureLineColor;
                CrosshairBackground = ((PayoffChartTemplate) year).CrosshairBackground;
                TheoreticalExcursionLineColor = ((PayoffChartTemplate) year).TheoreticalExcursionLineColor;
                OpenInterestCallColor = ((PayoffChartTemplate) year).OpenInterestCallColor;
                OpenInterestPutColor = ((PayoffChartTemplate) year).OpenInterestPutColor;
                OpenInterestCallSecondaryColor = ((PayoffChartTemplate) year).OpenInterestCallSecondaryColor;
                OpenInterestPutSecondaryColor = ((PayoffChartTemplate) year).OpenInterestPutSecondaryColor;
                GammaScalpingLevelsColor = ((PayoffChartTemplate) year).GammaScalpingLevelsColor;
                GammaScalpingPayoffLineColor = ((PayoffChartTemplate) year).GammaScalpingPayoffLineColor;
                GexCallColor = ((PayoffChartTemplate) year).GexCallColor;
                GexPutColor = ((PayoffChartTemplate) year).GexPutColor;
                GexCallSecondaryColor = ((PayoffChartTemplate) year).GexCallSecondaryColor;
                GexPutSecondaryColor = ((PayoffChartTemplate) year).GexPutSecondaryColor;
                GexNetColor = ((PayoffChartTemplate) year).GexNetColor;
                GexNetSecondaryColor = ((PayoffChartTemplate) year).GexNetSecondaryColor;
                GexUnderlyingLast = ((PayoffChartTemplate) year).GexUnderlyingLast;
                GexUnderlyingNetPrice = ((PayoffChartTemplate) year).GexUnderlyingNetPrice;
                GexAbsColor = ((PayoffChartTemplate) year).GexAbsColor;
                GexAbsSecondaryColor = ((PayoffChartTemplate) year).GexAbsSecondaryColor;
                GexAggColor = ((PayoffChartTemplate) year).GexAggColor;
                GexAggSecondaryColor = ((PayoffChartTemplate) year).GexAggSecondaryColor;
                // These two are copied last, after the Gex block, while the comparison checks them
                // between the Gex entries. Each property is still assigned exactly once from the
                // same reference.
                OpenInterestUnderlyingLast = ((PayoffChartTemplate) year).OpenInterestUnderlyingLast;
                OpenInterestUnderlyingNetPrice = ((PayoffChartTemplate) year).OpenInterestUnderlyingNetPrice;
            }
        }
    }
}
