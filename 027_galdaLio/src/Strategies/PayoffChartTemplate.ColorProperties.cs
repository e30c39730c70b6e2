/*
 * Exposes the chart template's display settings as public properties whose values live in one of
 * two places: most forward to same-named underscore fields of pendingOrderArgs, while others read
 * and write fields declared on this class itself. Nothing is validated or copied on the way, so a
 * read returns exactly what the last write stored. The private region at the end converts colors
 * held by other properties of the class to and from packed 32-bit ARGB integers, so each color can
 * be handled as a single Int32 value.
 */
using DataFeed;
using System;
using System.Drawing;

namespace galdaLio.Strategies
{
    public partial class PayoffChartTemplate
    {
        /// <summary>
        /// The flag is held by whatever object pendingOrderArgs refers to at the moment of the
        /// call, so reassigning pendingOrderArgs changes what this and every other forwarding
        /// property returns.
        /// </summary>
        public bool ShowTheoreticalExcursion { get => pendingOrderArgs._ShowTheoreticalExcursion; set => pendingOrderArgs._ShowTheoreticalExcursion = value; }

        public Color TheoreticalExcursionLineColor { get => pendingOrderArgs._TheoreticalExcursionLineColor; set => pendingOrderArgs._TheoreticalExcursionLineColor = value; }

        public Color OpenInterestCallColor { get => pendingOrderArgs._OpenInterestCallColor; set => pendingOrderArgs._OpenInterestCallColor = value; }

        public Color OpenInterestPutColor { get => pendingOrderArgs._OpenInterestPutColor; set => pendingOrderArgs._OpenInterestPutColor = value; }

        public Color OpenInterestCallSecondaryColor { get => pendingOrderArgs._OpenInterestCallSecondaryColor; set => pendingOrderArgs._OpenInterestCallSecondaryColor = value; }

        public Color OpenInterestPutSecondaryColor { get => pendingOrderArgs._OpenInterestPutSecondaryColor; set => pendingOrderArgs._OpenInterestPutSecondaryColor = value; }

        public Color GexCallColor { get => pendingOrderArgs._GexCallColor; set => pendingOrderArgs._GexCallColor = value; }

        public Color GexPutColor { get => pendingOrderArgs._GexPutColor; set => pendingOrderArgs._GexPutColor = value; }

        /// <summary>
        /// Unlike its neighbours, this color is stored in the class field violetAccent, not in
        /// pendingOrderArgs, so it stays put when pendingOrderArgs is reassigned, and any other
        /// code that uses violetAccent reads or overwrites the same value.
        /// </summary>
        public Color GexCallSecondaryColor { get => violetAccent; set => violetAccent = value; }

        public Color GexPutSecondaryColor { get => pendingOrderArgs._GexPutSecondaryColor; set => pendingOrderArgs._GexPutSecondaryColor = value; }

        /// <summary>
        /// Stored in orangeHighlight on this class; writing either the property or the field
        /// changes both.
        /// </summary>
        public Color GexNetColor { get => orangeHighlight; set => orangeHighlight = value; }

        public Color GexNetSecondaryColor { get => pendingOrderArgs._GexNetSecondaryColor; set => pendingOrderArgs._GexNetSecondaryColor = value; }

        public Color GexAbsColor { get => pendingOrderArgs._GexAbsColor; set => pendingOrderArgs._GexAbsColor = value; }

        /// <summary>
        /// Backed by cachedColorSix on this class, and GexAggColor below by cachedColorSeven;
        /// neither of these two values is kept in pendingOrderArgs.
        /// </summary>
        public Color GexAbsSecondaryColor { get => cachedColorSix; set => cachedColorSix = value; }
        
        public Color GexAggColor { get => cachedColorSeven; set => cachedColorSeven = value; }

        public Color GexAggSecondaryColor { get => pendingOrderArgs._GexAggSecondaryColor; set => pendingOrderArgs._GexAggSecondaryColor = value; }

        /// <summary>
        /// Backed by redHighlight on this class; GexPutWall and OpenInterestUnderlyingLast below
        /// likewise use highlightColor and lowlightColor, so the Gex and open-interest color sets
        /// are split between pendingOrderArgs and local fields.
        /// </summary>
        public Color GexUnderlyingLast { get => redHighlight; set => redHighlight = value; }

        public Color GexUnderlyingNetPrice { get => pendingOrderArgs._GexUnderlyingNetPrice; set => pendingOrderArgs._GexUnderlyingNetPrice = value; }
        /// <summary>
        /// GexCallWall and GexGammaFlip are kept in pendingOrderArgs while GexPutWall between them
        /// is kept locally, so these wall and flip colors are not stored together.
        /// </summary>
        public Color GexCallWall { get => pendingOrderArgs._GexCallWall; set => pendingOrderArgs._GexCallWall = value; }

        public Color GexPutWall { get => highlightColor; set => highlightColor = value; }

        public Color GexGammaFlip { get => pendingOrderArgs._GexGammaFlip; set => pendingOrderArgs._GexGammaFlip = value; }

        public Color OpenInterestUnderlyingLast { get => lowlightColor; set => lowlightColor = value; }

        public Color OpenInterestUnderlyingNetPrice { get => pendingOrderArgs._OpenInterestUnderlyingNetPrice; set => pendingOrderArgs._OpenInterestUnderlyingNetPrice = value; }

        /// <summary>
        /// The setter only stores the reference in infoBarData; no other step, such as a redraw or
        /// notification, runs here.
        /// </summary>
        public InfoBarData InfoBarDataSelection
        {
            get => infoBarData;
            set => infoBarData = value;
        }

        /// <summary>
        /// Only the flag is kept; nothing in this setter recomputes or rescales an axis.
        /// </summary>
        public bool XAxisInPercentage { get => pendingOrderArgs._XAxisInPercentage; set => pendingOrderArgs._XAxisInPercentage = value; }

        /// <summary>
        /// The value is stored in the field showCrosshair, so SyncAtNow and any code that reads
        /// showCrosshair always see the same value; changing one changes the other.
        /// </summary>
        public bool SyncAtNow { get => showCrosshair; set => showCrosshair = value; }

        /// <summary>
        /// Same pattern: ShowTriggerLevels reads and writes the field showZeroLine.
        /// </summary>
        public bool ShowTriggerLevels { get => showZeroLine; set => showZeroLine = value; }

        /// <summary>
        /// TriggerLevelsUseVWAP reads and writes the field showGrid.
        /// </summary>
        public bool TriggerLevelsUseVWAP { get => showGrid; set => showGrid = value; }

        /// <summary>
        /// Stored in missingValue with no range check, so zero, negative or NaN values are kept
        /// exactly as given.
        /// </summary>
        public double TriggerLevelsRounding { get => missingValue; set => missingValue = value; }

        /// <summary>
        /// Written with block bodies but behaves like the expression-bodied properties: a direct
        /// read and write of pendingOrderArgs._LastSelectedTimeFrame.
        /// </summary>
        public PeriodicityPair LastSelectedTimeFrame
        {
            get { return pendingOrderArgs._LastSelectedTimeFrame; }
            set { pendingOrderArgs._LastSelectedTimeFrame = value; }
        }

        /// <summary>
        /// Backed by cadetBlueAccent on this class, while the enable flag and payoff line color
        /// below live in pendingOrderArgs.
        /// </summary>
        public Color GammaScalpingLevelsColor { get => cadetBlueAccent; set => cadetBlueAccent = value; }

        public bool GammaScalpingEnabled { get => pendingOrderArgs._GammaScalpingEnabled; set => pendingOrderArgs._GammaScalpingEnabled = value; }
        
        public Color GammaScalpingPayoffLineColor { get => pendingOrderArgs._GammaScalpingPayoffLineColor; set => pendingOrderArgs._GammaScalpingPayoffLineColor = value; }

        #region Plain Colors

        /// <summary>
        /// ToArgb packs alpha, red, green and blue into one Int32 with alpha in the top byte, so
        /// opaque white becomes -1 and any color whose alpha is 128 or more comes out negative.
        /// </summary>
        private Int32 GetBackgroundColorTopValue() { return BackgroundColorTop.ToArgb(); }

        /// <summary>
        /// Color.FromArgb(int) rebuilds the color from those four bytes, so -1 gives opaque white;
        /// a named color such as Color.White comes back unnamed, and Color equality compares names,
        /// so the result is not Equal to the original even though both give the same ToArgb value.
        /// </summary>
        private void SetBackgroundColorTopValue(Int32 value) { BackgroundColorTop = Color.FromArgb(value); }

        /// <summary>
        /// Every pair below follows the same round trip: the getter reads the color property
        /// through ToArgb and the setter replaces it with Color.FromArgb, keeping the alpha byte,
        /// so a stored 0 restores fully transparent black.
        /// </summary>
        private Int32 GetBackgroundColorBottomValue() { return BackgroundColorBottom.ToArgb(); }

        private void SetBackgroundColorBottomValue(Int32 value) { BackgroundColorBottom = Color.FromArgb(value); }

        private Int32 GetAreaBackgroundTopValue() { return AreaBackgroundTop.ToArgb(); }

        private void SetAreaBackgroundTopValue(Int32 value) { AreaBackgroundTop = Color.FromArgb(value); }

        private Int32 GetAreaBackgroundBottomValue() { return AreaBackgroundBottom.ToArgb(); }

        private void SetAreaBackgroundBottomValue(Int32 value) { AreaBackgroundBottom = Color.FromArgb(value); }

        private Int32 GetForegroundColorValue() { return ForegroundColor.ToArgb(); }

        private void SetForegroundColorValue(Int32 value) { ForegroundColor = Color.FromArgb(value); }

        private Int32 GetGridColorValue() { return GridColor.ToArgb(); }

        private void SetGridColorValue(Int32 value) { GridColor = Color.FromArgb(value); }

        private Int32 GetAtExpirySeriesColorValue() { return AtExpirySeriesColor.ToArgb(); }

        private void SetAtExpirySeriesColorValue(Int32 value) { AtExpirySeriesColor = Color.FromArgb(value); }

        private Int32 GetAtNowSeriesColorValue() { return AtNowSeriesColor.ToArgb(); }

        private void SetAtNowSeriesColorValue(Int32 value) { AtNowSeriesColor = Color.FromArgb(value); }

        private Int32 GetPaperTradingAtExpirySeriesColorValue() { return PaperTradingAtExpirySeriesColor.ToArgb(); }

        private void SetPaperTradingAtExpirySeriesColorValue(Int32 value) { PaperTradingAtExpirySeriesColor = Color.FromArgb(value); }

        private Int32 GetRealMarketAtExpirySeriesColorValue() { return RealMarketAtExpirySeriesColor.ToArgb(); }

        private void SetRealMarketAtExpirySeriesColorValue(Int32 value) { RealMarketAtExpirySeriesColor = Color.FromArgb(value); }

        private Int32 GetPointsColorValue() { return PointsColor.ToArgb(); }

        private void SetPointsColorValue(Int32 value) { PointsColor = Color.FromArgb(value); }

        private Int32 GetCursorLinesColorValue() { return CursorLinesColor.ToArgb(); }

        private void SetCursorLinesColorValue(Int32 value) { CursorLinesColor = Color.FromArgb(value); }

        private Int32 GetUnderlyingColorValue() { return UnderlyingColor.ToArgb(); }

        private void SetUnderlyingColorValue(Int32 value) { UnderlyingColor = Color.FromArgb(value); }

        private Int32 GetUnderlyingDividendsColorValue() { return UnderlyingDividendsColor.ToArgb(); }

        private void SetUnderlyingDividendsColorValue(Int32 value) { UnderlyingDividendsColor = Color.FromArgb(value); }

        private Int32 GetZeroColorValue() { return ZeroColor.ToArgb(); }

        private void SetZeroColorValue(Int32 value) { ZeroColor = Color.FromArgb(value); }

        private Int32 GetGreekColorValue() { return GreekColor.ToArgb(); }

        private void SetGreekColorValue(Int32 value) { GreekColor = Color.FromArgb(value); }

        private Int32 GetBepColorValue() { return BepColor.ToArgb(); }

        private void SetBepColorValue(Int32 value) { BepColor = Color.FromArgb(value); }

        private Int32 GetStddevColorValue() { return StddevColor.ToArgb(); }

        private void SetStddevColorValue(Int32 value) { StddevColor = Color.FromArgb(value); }

        private Int32 GetProbabilityMapColorValue() { return ProbabilityMapColor.ToArgb(); }

        private void SetProbabilityMapColorValue(Int32 value) { ProbabilityMapColor = Color.FromArgb(value); }

        private Int32 GetMontecarloColorValue() { return MontecarloColor.ToArgb(); }

        private void SetMontecarloColorValue(Int32 value) { MontecarloColor = Color.FromArgb(value); }

        private Int32 GetDisabledColorValue() { return DisabledColor.ToArgb(); }

        private void SetDisabledColorValue(Int32 value) { DisabledColor = Color.FromArgb(value); }

        private Int32 GetGreeksDeltaColorValue() { return GreeksDeltaColor.ToArgb(); }

        private void SetGreeksDeltaColorValue(Int32 value) { GreeksDeltaColor = Color.FromArgb(value); }

        private Int32 GetGreeksGammaColorValue() { return GreeksGammaColor.ToArgb(); }

        private void SetGreeksGammaColorValue(Int32 value) { GreeksGammaColor = Color.FromArgb(value); }

        private Int32 GetGreeksThetaColorValue() { return GreeksThetaColor.ToArgb(); }

        private void SetGreeksThetaColorValue(Int32 value) { GreeksThetaColor = Color.FromArgb(value); }

        private Int32 GetGreeksVegaColorValue() { return GreeksVegaColor.ToArgb(); }

        private void SetGreeksVegaColorValue(Int32 value) { GreeksVegaColor = Color.FromArgb(value); }

        private Int32 GetGreeksRhoColorValue() { return GreeksRhoColor.ToArgb(); }

        private void SetGreeksRhoColorValue(Int32 value) { GreeksRhoColor = Color.FromArgb(value); }

        private Int32 GetCrossedUpBarColorValue() { return CrossedUpBarColor.ToArgb(); }

        private void SetCrossedUpBarColorValue(Int32 value) { CrossedUpBarColor = Color.FromArgb(value); }

        private Int32 GetCrossedDownBarColorValue() { return CrossedDownBarColor.ToArgb(); }

        private void SetCrossedDownBarColorValue(Int32 value) { CrossedDownBarColor = Color.FromArgb(value); }

        /// <summary>
        /// These pairs convert Crossed_DPD_OI_CallColor and Crossed_DPD_OI_PutColor, whose names
        /// differ in form from the accessor names, so search by the property name when tracing
        /// where a value goes.
        /// </summary>
        private Int32 GetCrossedDpdOiCallColorValue() { return Crossed_DPD_OI_CallColor.ToArgb(); }

        private void SetCrossedDpdOiCallColorValue(Int32 value) { Crossed_DPD_OI_CallColor = Color.FromArgb(value); }

        private Int32 GetCrossedDpdOiPutColorValue() { return Crossed_DPD_OI_PutColor.ToArgb(); }

        private void SetCrossedDpdOiPutColorValue(Int32 value) { Crossed_DPD_OI_PutColor = Color.FromArgb(value); }

        private Int32 GetGreeksNegativeNumbersColorValue() { return GreeksNegativeNumbersColor.ToArgb(); }

        private void SetGreeksNegativeNumbersColorValue(Int32 value) { GreeksNegativeNumbersColor = Color.FromArgb(value); }

        private Int32 GetUnderlyingExcursionColorValue() { return UnderlyingExcursionColor.ToArgb(); }

        private void SetUnderlyingExcursionColorValue(Int32 value) { UnderlyingExcursionColor = Color.FromArgb(value); }

        private Int32 GetInitialExposureLineColorValue() { return InitialExposureLineColor.ToArgb(); }

        private void SetInitialExposureLineColorValue(Int32 value) { InitialExposureLineColor = Color.FromArgb(value); }

        private Int32 GetCrosshairBackgroundValue() { return CrosshairBackground.ToArgb(); }

        private void SetCrosshairBackgroundValue(Int32 value) { CrosshairBackground = Color.FromArgb(value); }

        /// <summary>
        /// Converts the public TheoreticalExcursionLineColor declared near the top of this file,
        /// which reads pendingOrderArgs._TheoreticalExcursionLineColor, so this getter returns that
        /// stored color packed as ARGB.
        /// </summary>
        private Int32 GetTheoreticalExcursionLineColorValue() { return TheoreticalExcursionLineColor.ToArgb(); }
        #endregion
    }
}
