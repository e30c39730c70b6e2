/*
 * Reads optional objects from a BinaryReader through extension methods that all follow one
 * pattern. Each method returns null when the reader is null or when
 * PortfolioViewPayoffSettings.ReadNullFlag, given the reader and that method's own pair of
 * integers, returns true; otherwise it returns the result of the target type's static read method.
 * The && short-circuit means ReadNullFlag never sees a null reader, and the type's reader runs
 * only after the flag check, so anything the check reads comes before the object's data.
 */
using System.IO;
using galdaLio.Portfolio;

namespace galdaLio
{
	/// <summary>
	/// Readers for deserializing objects.
	/// </summary>
	public static partial class SerializationSupport
	{
		/// <summary>
		/// The pair 447, 499 goes to ReadNullFlag unchanged, and no two methods here share a pair,
		/// so a line copied for a new type keeps the old pair unless it is edited.
		/// </summary>
		public static PriceFilters ReadPriceFilters(this BinaryReader br) { return (br != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(br, 447, 499)) ? PriceFilters.ReadBinaryReader(br) : null; }
		static internal SnapshotPropertyElement ReadSnapshotPropertyElement(this BinaryReader a) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 634, 566)) ? SnapshotPropertyElement.ReadFrom(a) : (SnapshotPropertyElement)null;

		/// <summary>
		/// The StrategyContext comes from the caller, not the stream, and is forwarded to
		/// StrategyMonetaryExchangeInfo.Deserialize without a null check here.
		/// </summary>
		static internal StrategyMonetaryExchangeInfo ReadStrategyMonetaryExchangeInfo(this BinaryReader a, StrategyContext b) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 41, 101)) ? StrategyMonetaryExchangeInfo.Deserialize(a, b) : (StrategyMonetaryExchangeInfo)null;
		static internal StrategyContextSnapshot ReadStrategyContextSnapshot(this BinaryReader a) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 705, 653)) ? StrategyContextSnapshot.Deserialize(a) : (StrategyContextSnapshot)null;
		static internal PayoffChartData ReadPayoffChartData(this BinaryReader a) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 454, 394)) ? PayoffChartData.Load(a) : (PayoffChartData)null;
		static internal CustomMarketSessionTimes ReadCustomMarketSessionTimes(this BinaryReader a) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 652, 704)) ? CustomMarketSessionTimes.ReadBinary(a) : (CustomMarketSessionTimes)null;
		static internal PortfolioSimulationParameters ReadPortfolioSimulationParameters(this BinaryReader a) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 487, 427)) ? PortfolioSimulationParameters.ReadFrom(a) : (PortfolioSimulationParameters)null;
		/// <summary>
		/// The Underlying reaches PutCallParity.Deserialize only after the flag check passes; when
		/// null is returned, b is never used.
		/// </summary>
		static internal PutCallParity ReadPutCallParity(this BinaryReader a, Underlying b) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 382, 306)) ? PutCallParity.Deserialize(a, b) : (PutCallParity)null;
		static internal PortfolioLayout ReadPortfolioLayout(this BinaryReader a) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 329, 261)) ? PortfolioLayout.ReadLayout(a) : (PortfolioLayout)null;
		static internal ChainStrikeRangeSettings ReadChainStrikeRangeSettings(this BinaryReader a) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 227, 175)) ? ChainStrikeRangeSettings.ReadSettings(a) : (ChainStrikeRangeSettings)null;
		/// <summary>
		/// The GammaScalping, GammaScalpingCall and GammaScalpingPut readers take the caller's
		/// StrategyContext, while GammaScalpingStartStatus reads from the stream alone.
		/// </summary>
		static internal GammaScalping ReadGammaScalping(this BinaryReader a, StrategyContext b) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 122, 54)) ? GammaScalping.Load(a, b) : (GammaScalping)null;
		static internal GammaScalpingStartStatus ReadGammaScalpingStartStatus(this BinaryReader a) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 632, 564)) ? GammaScalpingStartStatus.Deserialize(a) : (GammaScalpingStartStatus)null;
		static internal GammaScalpingCall ReadGammaScalpingCall(this BinaryReader a, StrategyContext b) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 924, 976)) ? GammaScalpingCall.Deserialize(a, b) : (GammaScalpingCall)null;
		static internal GammaScalpingPut ReadGammaScalpingPut(this BinaryReader a, StrategyContext b) => (a != null && !PortfolioViewPayoffSettings.ReadNullFlag<BinaryReader>(a, 857, 789)) ? GammaScalpingPut.Deserialize(a, b) : (GammaScalpingPut)null;

		private static readonly object LockPrimary;
    }
}
