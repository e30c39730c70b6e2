/*
 * Constructors for the payoff chart settings, plus a reset that restores its color properties to
 * the values a new instance starts with. The default constructor runs InitializeDefaults, and the
 * reset builds such an instance to read its colors from. So whatever InitializeDefaults assigns is
 * exactly what a reset brings back. The copy constructor instead takes its state from CopyFrom.
 */
using DataFeed;

namespace galdaLio.Strategies
{
	public partial class PayoffChartTemplate
	{
		public PayoffChartTemplate()
		{
			InitializeDefaults();
		}

		/// <summary>
		/// Does not run InitializeDefaults first, so any field CopyFrom does not set keeps its
		/// field initializer or type default rather than the InitializeDefaults value.
		/// </summary>
		public PayoffChartTemplate(PayoffChartTemplate rhs)
		{
            CopyFrom(rhs);
		}

		private void ResetColorsFromTemplate()
		{
			// When pendingOrderArgs is not visible the method returns early and every color keeps
			// its current value.
			if (!pendingOrderArgs.IsVisible)
				return;

			// Taking defaults from a fresh instance keeps the reset in step with
			// InitializeDefaults without repeating its values; a new instance is allocated on each
			// call that gets past the guard.
			PayoffChartTemplate defaults = new PayoffChartTemplate();

			// Only the properties assigned below are reset and all other settings stay as they
			// are, so a color property added to the class must also be added to this list to take
			// part in a reset.
			BackgroundColorTop = defaults.BackgroundColorTop;
			BackgroundColorBottom = defaults.BackgroundColorBottom;
			AreaBackgroundTop = defaults.AreaBackgroundTop;
			AreaBackgroundBottom = defaults.AreaBackgroundBottom;
			ForegroundColor = defaults.ForegroundColor;
			GridColor = defaults.GridColor;
			AtExpirySeriesColor = defaults.AtExpirySeriesColor;
			AtNowSeriesColor = defaults.AtNowSeriesColor;
			PaperTradingAtExpirySeriesColor = defaults.PaperTradingAtExpirySeriesColor;
			RealMarketAtExpirySeriesColor = defaults.RealMarketAtExpirySeriesColor;
			PointsColor = defaults.PointsColor;
			CursorLinesColor = defaults.CursorLinesColor;
			UnderlyingColor = defaults.UnderlyingColor;
			UnderlyingDividendsColor = defaults.UnderlyingDividendsColor;
			ZeroColor = defaults.ZeroColor;
			GreekColor = defaults.GreekColor;
			BepColor = defaults.BepColor;
			StddevColor = defaults.StddevColor;
			ProbabilityMapColor = defaults.ProbabilityMapColor;
			MontecarloColor = defaults.MontecarloColor;
			DisabledColor = defaults.DisabledColor;
			GreeksDeltaColor = defaults.GreeksDeltaColor;
			GreeksGammaColor = defaults.GreeksGammaColor;
			GreeksThetaColor = defaults.GreeksThetaColor;
			GreeksVegaColor = defaults.GreeksVegaColor;
			GreeksRhoColor = defaults.GreeksRhoColor;
			CrossedUpBarColor = defaults.CrossedUpBarColor;
			CrossedDownBarColor = defaults.CrossedDownBarColor;
			Crossed_DPD_OI_CallColor = defaults.Crossed_DPD_OI_CallColor;
			Crossed_DPD_OI_PutColor = defaults.Crossed_DPD_OI_PutColor;
			GreeksNegativeNumbersColor = defaults.GreeksNegativeNumbersColor;
			UnderlyingExcursionColor = defaults.UnderlyingExcursionColor;
			InitialExposureLineColor = defaults.InitialExposureLineColor;
			CrosshairBackground = defaults.CrosshairBackground;
			TheoreticalExcursionLineColor = defaults.TheoreticalExcursionLineColor;
			OpenInterestCallColor = defaults.OpenInterestCallColor;
			OpenInterestPutColor = defaults.OpenInterestPutColor;
			OpenInterestCallSecondaryColor = defaults.OpenInterestCallSecondaryColor;
			OpenInterestPutSecondaryColor = defaults.OpenInterestPutSecondaryColor;
			OpenInterestUnderlyingLast = defaults.OpenInterestUnderlyingLast;
			OpenInterestUnderlyingNetPrice = defaults.OpenInterestUnderlyingNetPrice;
			GammaScalpingLevelsColor = defaults.GammaScalpingLevelsColor;
			GammaScalpingPayoffLineColor = defaults.GammaScalpingPayoffLineColor;
			GexCallColor = defaults.GexCallColor;
			GexPutColor = defaults.GexPutColor;
			GexCallSecondaryColor = defaults.GexCallSecondaryColor;
			GexPutSecondaryColor = defaults.GexPutSecondaryColor;
			GexNetColor = defaults.GexNetColor;
			GexNetSecondaryColor = defaults.GexNetSecondaryColor;
			GexUnderlyingLast = defaults.GexUnderlyingLast;
			GexUnderlyingNetPrice = defaults.GexUnderlyingNetPrice;
			GexAbsColor = defaults.GexAbsColor;
			GexAbsSecondaryColor = defaults.GexAbsSecondaryColor;
			GexAggColor = defaults.GexAggColor;
			GexAggSecondaryColor = defaults.GexAggSecondaryColor;
			GexCallWall = defaults.GexCallWall;
			GexPutWall = defaults.GexPutWall;
			GexGammaFlip = defaults.GexGammaFlip;
		}
	}
}
