/*
 * Gives a payoff chart template its settings in one of two ways: by copying them from another
 * template, or by building theme-based defaults when there is no source. CopyFrom assigns each
 * property from the source one at a time, and a null source goes to InitializeDefaults instead.
 * InitializeDefaults reads the style manager's canvas color to decide between a dark and a light
 * skin, then picks each color from a dark or light pair. Many colors are copied from colors
 * assigned earlier in the same method, so the order of the assignments matters.
 */
using System.Drawing;
using calneVo;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
	public partial class PayoffChartTemplate
	{
		/// <summary>
		/// Copies each setting by plain assignment, so the two templates share whatever a
		/// reference-typed property holds. Color values are structs and are copied.
		/// </summary>
		public void CopyFrom(PayoffChartTemplate rhs)
		{
			// A null source resets colors to the theme defaults. InitializeDefaults does not
			// assign StandardDeviations, StddevDays, SelectedGreek, FixedAnalysisDate or most Show
			// flags, so those keep their current values.
			if (rhs == null)
			{
				InitializeDefaults();
				return;
			}

			StandardDeviations = rhs.StandardDeviations;

			BackgroundColorTop = rhs.BackgroundColorTop;
			BackgroundColorBottom = rhs.BackgroundColorBottom;

			AreaBackgroundTop = rhs.AreaBackgroundTop;
			AreaBackgroundBottom = rhs.AreaBackgroundBottom;

			ForegroundColor = rhs.ForegroundColor;

			GridColor = rhs.GridColor;
			AtExpirySeriesColor = rhs.AtExpirySeriesColor;
			AtNowSeriesColor = rhs.AtNowSeriesColor;
			PaperTradingAtExpirySeriesColor = rhs.PaperTradingAtExpirySeriesColor;
			RealMarketAtExpirySeriesColor = rhs.RealMarketAtExpirySeriesColor;
			PointsColor = rhs.PointsColor;

			CursorLinesColor = rhs.CursorLinesColor;
			UnderlyingColor = rhs.UnderlyingColor;
			UnderlyingDividendsColor = rhs.UnderlyingDividendsColor;

			ZeroColor = rhs.ZeroColor;
			GreekColor = rhs.GreekColor;
			BepColor = rhs.BepColor;

			StddevColor = rhs.StddevColor;
			ProbabilityMapColor = rhs.ProbabilityMapColor;

			ShowLegs = rhs.ShowLegs;
			ShowAtExpiry = rhs.ShowAtExpiry;
			ShowAtNow = rhs.ShowAtNow;
			ShowInfoBar = rhs.ShowInfoBar;
			ShowPaperTrading = rhs.ShowPaperTrading;
			ShowRealMarket = rhs.ShowRealMarket;
			ShowGreek = rhs.ShowGreek;
			ShowBEPs = rhs.ShowBEPs;
			ShowStandardDeviations = rhs.ShowStandardDeviations;
			ShowProbabilityMap = rhs.ShowProbabilityMap;
			ShowMontecarloLines = rhs.ShowMontecarloLines;
			MontecarloColor = rhs.MontecarloColor;
			ShowCalendarEntryVolatility = rhs.ShowCalendarEntryVolatility;
			StddevDays = rhs.StddevDays;

			DisabledColor = rhs.DisabledColor;

			GreeksDeltaColor = rhs.GreeksDeltaColor;
			GreeksGammaColor = rhs.GreeksGammaColor;
			GreeksThetaColor = rhs.GreeksThetaColor;
			GreeksVegaColor = rhs.GreeksVegaColor;
			GreeksRhoColor = rhs.GreeksRhoColor;

			CrossedUpBarColor = rhs.CrossedUpBarColor;
			CrossedDownBarColor = rhs.CrossedDownBarColor;
			Crossed_DPD_OI_CallColor = rhs.Crossed_DPD_OI_CallColor;
			Crossed_DPD_OI_PutColor = rhs.Crossed_DPD_OI_PutColor;
			CrossedOverlay = rhs.CrossedOverlay;

			SelectedGreek = rhs.SelectedGreek;

			FixedAnalysisDate = rhs.FixedAnalysisDate;

			GreeksNegativeNumbersColor = rhs.GreeksNegativeNumbersColor;

			ShowUnderlyingExcursion = rhs.ShowUnderlyingExcursion;
			UnderlyingExcursionDays = rhs.UnderlyingExcursionDays;
			UnderlyingExcursionColor = rhs.UnderlyingExcursionColor;
			ShowInitialExposure = rhs.ShowInitialExposure;
			InitialExposureLineColor = rhs.InitialExposureLineColor;
			CrosshairBackground = rhs.CrosshairBackground;
			TheoreticalExcursionPeriods = rhs.TheoreticalExcursionPeriods;
			ShowTheoreticalExcursion = rhs.ShowTheoreticalExcursion;
			TheoreticalExcursionLineColor = rhs.TheoreticalExcursionLineColor;

			OpenInterestCallColor = rhs.OpenInterestCallColor;
			OpenInterestPutColor = rhs.OpenInterestPutColor;

			OpenInterestCallSecondaryColor = rhs.OpenInterestCallSecondaryColor;
			OpenInterestPutSecondaryColor = rhs.OpenInterestPutSecondaryColor;
			InfoBarDataSelection = rhs.InfoBarDataSelection;
			XAxisInPercentage = rhs.XAxisInPercentage;
			SyncAtNow = rhs.SyncAtNow;

			ShowTriggerLevels = rhs.ShowTriggerLevels;
			TriggerLevelsUseVWAP = rhs.TriggerLevelsUseVWAP;
			TriggerLevelsRounding = rhs.TriggerLevelsRounding;
			GammaScalpingLevelsColor = rhs.GammaScalpingLevelsColor;
			GammaScalpingEnabled = rhs.GammaScalpingEnabled;
			GammaScalpingPayoffLineColor = rhs.GammaScalpingPayoffLineColor;

			GexCallColor = rhs.GexCallColor;
			GexPutColor = rhs.GexPutColor;
			GexCallSecondaryColor = rhs.GexCallSecondaryColor;
			GexPutSecondaryColor = rhs.GexPutSecondaryColor;
			GexNetColor = rhs.GexNetColor;
			GexNetSecondaryColor = rhs.GexNetSecondaryColor;
			GexAbsColor = rhs.GexAbsColor;
			GexAbsSecondaryColor = rhs.GexAbsSecondaryColor;
			GexAggColor = rhs.GexAggColor;
			GexAggSecondaryColor = rhs.GexAggSecondaryColor;
			GexUnderlyingLast = rhs.GexUnderlyingLast;
			GexUnderlyingNetPrice = rhs.GexUnderlyingNetPrice;
			GexCallWall = rhs.GexCallWall;
			GexPutWall = rhs.GexPutWall;
			GexGammaFlip = rhs.GexGammaFlip;
			OpenInterestUnderlyingLast = rhs.OpenInterestUnderlyingLast;
			OpenInterestUnderlyingNetPrice = rhs.OpenInterestUnderlyingNetPrice;
		}

		private void InitializeDefaults()
		{
			// Measures the luminance of the current canvas color, and that value drives every
			// skin-dependent choice below.
			int canvasLuminance = ChainDownloadStatus.GetColorLuminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor, 213, 234);
			// A luminance at or below 127 counts as a dark skin: 127 gives dark and 128 gives
			// light.
			bool darkSkin = canvasLuminance <= 127;

			// Both gradient ends use the canvas color, so the outer background is flat and follows
			// the active theme. The plot area below is fixed to white for both skins.
			BackgroundColorTop = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
			BackgroundColorBottom = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;

			AreaBackgroundTop = Color.White;
			AreaBackgroundBottom = Color.White;

			// Foreground and grid must be set before the lines below that copy them into
			// CursorLinesColor, ZeroColor and DisabledColor.
			ForegroundColor = darkSkin ? Color.White : Color.Gray;
			GridColor = darkSkin ? Color.WhiteSmoke : Color.Silver;
			AtExpirySeriesColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
			AtNowSeriesColor = darkSkin ? Color.Teal : Color.OrangeRed;
			PaperTradingAtExpirySeriesColor = darkSkin ? Color.Lime : Color.Navy;
			RealMarketAtExpirySeriesColor = darkSkin ? Color.Red : Color.DarkRed;

			// These derived colors read values assigned a few lines above. Moving them earlier
			// would copy the previous template's values instead of the new defaults.
			PointsColor = AtNowSeriesColor;

			CursorLinesColor = ForegroundColor;

			UnderlyingDividendsColor = RealMarketAtExpirySeriesColor;

			ZeroColor = ForegroundColor;
			GreekColor = PaperTradingAtExpirySeriesColor;
			BepColor = darkSkin ? Color.PaleVioletRed : Color.Crimson;

			StddevColor = RealMarketAtExpirySeriesColor;
			ProbabilityMapColor = RealMarketAtExpirySeriesColor;
			// An alpha of 255 makes this color fully opaque.
			MontecarloColor = darkSkin ? Color.FromArgb(255, 192, 192, 255) : Color.LightSkyBlue;

			DisabledColor = GridColor;

			// CrossedUpBarColor reuses the delta color, and the GEX aggregate colors reuse the rho
			// color. Both greek colors must therefore be assigned first.
			GreeksDeltaColor = darkSkin ? Color.LightSkyBlue : Color.Lime;
			GreeksGammaColor = darkSkin ? Color.FromArgb(255, 251, 152, 152) : Color.FromArgb(255, 103, 4, 4);
			GreeksThetaColor = darkSkin ? Color.Red : Color.DarkGoldenrod;
			GreeksVegaColor = darkSkin ? Color.FromArgb(255, 152, 152, 251) : Color.Teal;
			GreeksRhoColor = darkSkin ? Color.FromArgb(255, 251, 251, 152) : Color.FromArgb(255, 103, 103, 4);

			CrossedUpBarColor = GreeksDeltaColor;
			CrossedDownBarColor = darkSkin ? Color.LightGreen : Color.OrangeRed;

			// The condition is negated here, so the first branch applies to the light skin. On a
			// dark skin the colors are orange and white, each with alpha 192.
			Crossed_DPD_OI_PutColor = !darkSkin ? Color.FromArgb(192, 255, 106, 0) : Color.FromArgb(192, 255, 165, 0);
			Crossed_DPD_OI_CallColor = !darkSkin ? Color.FromArgb(192, 72, 0, 255) : Color.FromArgb(192, 255, 255, 255);
			GreeksNegativeNumbersColor = CrossedDownBarColor;

			// One skin-dependent color feeds the underlying line, the initial exposure line and,
			// further down, the GEX and open interest underlying colors.
			UnderlyingExcursionColor = darkSkin ? Color.Orange : Color.Brown;
			UnderlyingColor = UnderlyingExcursionColor;
			InitialExposureLineColor = UnderlyingExcursionColor;
			// An alpha of 0 makes the crosshair background fully transparent whatever its RGB
			// values are.
			CrosshairBackground = Color.FromArgb(0, 128, 128, 128);
			TheoreticalExcursionPeriods = 21;
			ShowTheoreticalExcursion = false;
			TheoreticalExcursionLineColor = darkSkin ? Color.LightGoldenrodYellow : Color.BurlyWood;

			OpenInterestCallColor = darkSkin ? Color.FromArgb(192, 128, 128, 128) : Color.FromArgb(192, 36, 0, 128);
			OpenInterestPutColor = darkSkin ? Color.FromArgb(192, 160, 82, 45) : Color.FromArgb(192, 160, 53, 32);

			OpenInterestCallSecondaryColor = !darkSkin ? Color.FromArgb(192, 72, 0, 255) : Color.FromArgb(192, 255, 255, 255);
			OpenInterestPutSecondaryColor = !darkSkin ? Color.FromArgb(192, 255, 106, 0) : Color.FromArgb(192, 255, 165, 0);

			InfoBarDataSelection = InfoBarData.AtExpiry_AtNow;
			XAxisInPercentage = false;
			SyncAtNow = false;

			ShowTriggerLevels = false;
			TriggerLevelsUseVWAP = false;
			// NaN never compares equal to itself, so any code reading this value must test it with
			// double.IsNaN.
			TriggerLevelsRounding = double.NaN;

			GammaScalpingLevelsColor = Color.CadetBlue;
			// Gamma scalping is switched on by default, unlike the other toggles in this method,
			// which are set to false.
			GammaScalpingEnabled = true;
			// The three-argument FromArgb sets alpha to 255, so this payoff line is opaque on both
			// skins.
			GammaScalpingPayoffLineColor = darkSkin ? Color.FromArgb(251, 152, 251) : Color.FromArgb(103, 152, 103);

			// These four colors repeat the open interest colors above, value for value, for each
			// skin.
			GexCallColor = darkSkin ? Color.FromArgb(192, 128, 128, 128) : Color.FromArgb(192, 36, 0, 128);
			GexPutColor = darkSkin ? Color.FromArgb(192, 160, 82, 45) : Color.FromArgb(192, 160, 53, 32);
			GexCallSecondaryColor = !darkSkin ? Color.FromArgb(192, 72, 0, 255) : Color.FromArgb(192, 255, 255, 255);
			GexPutSecondaryColor = !darkSkin ? Color.FromArgb(192, 255, 106, 0) : Color.FromArgb(192, 255, 165, 0);

			// Takes the RGB of the theme base color and sets alpha to 192.
			GexNetColor = Color.FromArgb(192, DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor);
			// Lighten's result is wrapped in FromArgb(192, ...), which replaces whatever alpha it
			// returns with 192.
			GexNetSecondaryColor = Color.FromArgb(192, GexNetColor.Lighten(1.5));

			GexUnderlyingLast = UnderlyingColor;
			GexUnderlyingNetPrice = UnderlyingDividendsColor;

			GexAbsColor = darkSkin ? Color.FromArgb(192, Color.ForestGreen) : Color.FromArgb(192, Color.DarkGreen);
			GexAbsSecondaryColor = Color.FromArgb(192, GexAbsColor.Lighten(1.5));

			// Alpha 96 on the opaque rho color, then alpha 48 on the same RGB, so the secondary
			// color is half as opaque as the primary.
			GexAggColor = Color.FromArgb(96, GreeksRhoColor);
			GexAggSecondaryColor = Color.FromArgb(48, GexAggColor);

			// The call wall, put wall and gamma flip reuse the underlying, dividend and breakeven
			// colors. They must therefore come after those colors are assigned.
			GexCallWall = GexUnderlyingLast;
			GexPutWall = GexUnderlyingNetPrice;
			GexGammaFlip = BepColor;

			// The open interest underlying lines use the same two colors as the GEX underlying
			// lines.
			OpenInterestUnderlyingLast = UnderlyingColor;
			OpenInterestUnderlyingNetPrice = UnderlyingDividendsColor;
		}
	}
}
