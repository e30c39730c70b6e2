/*
 * Holds the settings of a volatility view as public fields: three expiry selections for each of
 * two skew charts, plus drawing, reference volatility and time-frame options. Only DrawEnabled and
 * StockVolatilityReference start with non-default values.
 */
using DataFeed;

namespace IxroLio.Volatility.Controls
{
	public partial class VolatilityViewSettings
	{
		public VolatilityViewSettings()
		{
		}

		/// <summary>
		/// Selection fields start unset until a caller assigns them.
		/// </summary>
		public OptionChainTradingClassExpirySelection SkewSelection1;
		public OptionChainTradingClassExpirySelection SkewSelection2;
		public OptionChainTradingClassExpirySelection SkewSelection3;
		public OptionChainTradingClassExpirySelection SkewByStrikeSelection1;
		public OptionChainTradingClassExpirySelection SkewByStrikeSelection2;
		public OptionChainTradingClassExpirySelection SkewByStrikeSelection3;
		public bool DrawEnabled = true;
		/// <summary>
		/// New settings compare against HV30 until changed.
		/// </summary>
		public StockVolatilityReference StockVolatilityReference = StockVolatilityReference.HV30;
		public PeriodicityPair VegaInOutTimeFrame;
		public bool HasStockVolatilityCrosshair;
		public bool StockVolatilityOscillator;
		public PeriodicityPair RealTimeImpliedVolatilityTimeFrame;
	}
}
