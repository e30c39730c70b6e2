/*
 * Rebuilds a BackTestResults object from binary data. The caller's reader is passed with an empty
 * memory stream to calneVo.LoadSave.Read, and the method then reads that buffer from its start
 * with a second BinaryReader. After a leading int is checked against MAGIC_NUMBER and a second int
 * is skipped, the fields of a new instance are filled in one fixed sequence. Most fields are lists
 * read through LoadSave.ReadObject, date and duration lists are stored as longs and converted by
 * SerializationSupport, composite structures have their own SerializationSupport readers, and a
 * few scalars and two optional dates come last. The data carries no field names, so the order of
 * reads is the format itself, and Deserialized runs only after every assignment.
 */
using System;

namespace fenviLin
{
	
	public partial class BackTestResults
	{
		// Metodi
		
		internal static BackTestResults ReadBinaryReader(System.IO.BinaryReader br)
		{
			// A null reader counts as nothing to load rather than an error. The caller gets null
			// back and must check for it, and no buffer is created in this case.
			if (br == null)
			{
				return null;
			}
			// The memory stream is a private buffer owned by this method. The using block disposes
			// it on every exit path, including the early null return after the magic-number check
			// and any exception thrown by a later read.
			using (System.IO.MemoryStream ms2 = new System.IO.MemoryStream())
			{
				// The caller's reader and the empty buffer are both handed to LoadSave.Read, and
				// every later read in this method goes to the buffer, not to br. The method never
				// disposes br, so the caller keeps ownership of it.
				calneVo.LoadSave.Read(br, ms2);
				// All reads below start from offset 0. Without this seek they would start wherever
				// LoadSave.Read left the buffer's position, and the first ReadInt32 would not see
				// the header.
				ms2.Seek(0L, System.IO.SeekOrigin.Begin);
				// The local named BinaryReader shadows the type name and serves every remaining
				// read. The single-argument BinaryReader constructor does not leave its stream
				// open, so disposing this reader also closes ms2. The outer using then disposes an
				// already closed MemoryStream, which that class allows.
				using (System.IO.BinaryReader BinaryReader = new System.IO.BinaryReader(ms2))
				{
					// The first four bytes act as a format check. Only this int is tested, and a
					// mismatch gives null rather than an exception, so a caller cannot tell
					// foreign data from a null reader. A buffer shorter than four bytes makes
					// ReadInt32 throw EndOfStreamException instead of returning null.
					if (BinaryReader.ReadInt32() != MAGIC_NUMBER)
					{
						return null;
					}
					// The second int is read and discarded. The read still has to happen because
					// it moves the position four bytes forward. Without it, the first ReadObject
					// would start inside the header and shift every field after it.
					BinaryReader.ReadInt32();
					// The new instance is filled one field at a time below and is only partly
					// initialised until Deserialized runs at the end. If any read throws, the
					// instance is never returned.
					var qqq = new BackTestResults();
					// From here on each ReadObject call consumes the next serialized object in the
					// buffer, so the sequence of assignments is the layout. Adding, removing or
					// reordering a line changes which bytes every later field receives. Asking for
					// the wrong element type, such as List<double> where a List<int> is stored,
					// also throws off everything that follows.
					qqq._000_1_QuantitaTOTInPortafoglio = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._000_2_PrezzoMedioDiCarico = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._000_3_CurrentPL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._000_4_QtaChiusura = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._000_5_PValue = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._000_6_QuantitaProgressivaChiusura = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._000_7_PrezzoMedioDiChiusura = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// The element type varies from line to line. This list is read as List<bool>
					// and the next as List<int>, so each call's generic argument is part of the
					// format just as much as its position.
					qqq._000_8_ClosedTradeVector = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<bool>>(BinaryReader);
					qqq._000_9_1_ClosedTradeCount = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<int>>(BinaryReader);
					// Dates are stored as a List<long>, which
					// SerializationSupport.ConvertToListOfDateTime turns into the date list
					// assigned here. Every date list below uses the same two-step pattern, with
					// the ReadObject call nested inside so that the long list is consumed at
					// exactly this point in the sequence.
					qqq._000_9_ClosedTradeDate = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._001_1_TotalNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._001_2_EquityLine = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._001_3_SMA_EquityLine = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._001_4_EMA_EquityLine = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._002_1_OpenPositionPL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._003_1_GrossProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._003_2_AllTradeCommission = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._003_3_LongTradeCommission = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._003_4_ShortTradeCommission = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._004_1_GrossLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._005_1_TotalOpenedTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// Another List<int> sits in the middle of a run of doubles. Moving it or
					// changing its type shifts the byte position of every field read after it.
					qqq._005_1b_barIndex_aperturaCurrentTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<int>>(BinaryReader);
					qqq._005_2_TotalTradeChangeDate = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._005_3_MaxQtaTOTInLastTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._005_4_ClosedPartialTradeVector = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<bool>>(BinaryReader);
					qqq._005_5_H_Max = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._005_6_L_Min = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._005_7_ClosedPartialTradeDates = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._005_8_TimeInPartialTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._005_9_TradeDuration = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._005_10_TotalDaysInStrategy = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._005_11_ClosedSubTradeCount = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._006_1_piramidingPercentProfitable = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._007_1_piramidingNumberWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._007_2_NumberWinningBars = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._007_3_TotalNumberWinningBars = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._008_1_piramidingNumberLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._008_2_NumberLosingBars = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._008_3_TotalNumberLosingBars = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._009_1_piramidingLarghestWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._010_1_piramidingLarghestLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._011_1_piramidingAverageWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._012_1_piramidingAverageLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._013_1_piramidingRatioAvgWinAvgLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._014_1_piramidingConsecutiveWinnerTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._014_2_piramidingMaxConsecutiveWinner = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._015_1_piramidingConsecutiveLoserTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._015_2_piramidingMaxConsecutiveLosers = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._016_1_piramidingAvgNumBarsInWinners = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._017_1_piramidingAvgNumBarsInLosers = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._018_1_MaxIntradayDrowdown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._019_1_ProfictFactor = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._020_1_MaxNumContractHeld = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._021_1_ValoreInvestimento = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._021_2_maxValoreInvestimento = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._021_3_AccountSizeRequired = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._022_1_ReturnOnAccount = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._023_1_percProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._023_2_percProfitTRADE = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._024_1_CumProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._025_1_RunUp = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._025_2_SommaRunUp = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._026_1_DrowDown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._026_1_1_LT_DrowDown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._026_1_2_ST_DrowDown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._026_2_SommaDrowDown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._027_1_EntryEfficiency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._028_1_ExitEfficiency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._029_1_TotalEfficyency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._030_1_InterestEarned = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._031_1_CommissionPaid = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// The sequence does not follow the numbers in the field names.
					// _049_2_AdjustedProfictFactor is read here between _031_1 and _033_1, and
					// _049_3_AdjustedNetProfit comes later between _042_1 and _044_1. Sorting
					// these lines by name would therefore break loading of existing data.
					qqq._049_2_AdjustedProfictFactor = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._033_1_ReturnOnInitialCapital = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._034_1_SharpyRatio = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._035_1_AnnualRateOfReturn = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._036_1_ReturnRetracementRatio = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._037_1_ReturnOnMaxDorwDown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._038_1_KRatio = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._039_1_BuyHoldReturn = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._040_1_RINAIndex = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._041_1_CumulativeReturn = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._042_1_PercentInTheMarket = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._049_3_AdjustedNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._044_1_SelectNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._045_1_AdjustedGrossProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._046_1_SelectGrossProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._047_1_AdjustedGrossLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._048_1_SelectGrossLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._049_1_piramidingAverageTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._050_1_AVGTradeSTDDEV = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._051_1_1STDDeviationSTDEV_1VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._051_2_1STDDeviationSTDEV_2VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._052_1_CoefficientOfVariation = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._053_1_MaximumRunUp = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._054_1_AverageRunUp = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._055_1_1StdDeviationSTDDEVRunUp = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._055_2_1StdDeviationSTDDEVRunUp_DATE = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._056_1_1AvgTradeSTDDEVRunUp_1VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._056_2_1AvgTradeSTDDEVRunUp_2VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._057_1_CoefficientOfVariationRunUp = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._058_1_MaximumDrowDown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._059_1_AverageDrowDown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._060_1_1StdDeviationSTDDEVDrawdown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._060_2_1StdDeviationSTDDEVDrawdown_DATE = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._061_1_AvgTrade1STDDEVDrawdown_1VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._061_2_AvgTrade1STDDEVDrawdown_2VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._062_1_CoefficientOfVariation = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._063_NetProfit_on_LargestLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._064_1_NetProfit_on_MaxDrowDown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._065_1_AdjNetPrftLargestLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._066_1_AdjNetPrftMaxDrawdown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._067_1_OutlierTrades = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._068_1_PositiveOutliers_TOTALTRADES = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._068_2_PositiveOutliers_PROFITLOSS = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._069_1_NegativeNutliers_TOTALTRADES = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._069_2_NegativeNutliers_PROFITLOSS = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._070_1_TotalOutliers_TOTALTRADES = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._070_2_TotalOutliers_PROFITLOSS = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// These nine lists form three triples named _Delta, _Mean and _M2, for the
					// 072, 076 and 080 groups in that order. All nine come before the 071, 075 and
					// 079 sums and the averages and deviations that follow, again out of numeric
					// order.
					qqq._072_1_1StdDeviationSTDDEVTotalEff_Delta = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._072_1_1StdDeviationSTDDEVTotalEff_Mean = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._072_1_1StdDeviationSTDDEVTotalEff_M2 = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._076_1_1StdDeviationSTDDEVEntryEff_Delta = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._076_1_1StdDeviationSTDDEVEntryEff_Mean = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._076_1_1StdDeviationSTDDEVEntryEff_M2 = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._080_1_StdDeviationSTDDEVExitEff_Delta = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._080_1_StdDeviationSTDDEVExitEff_Mean = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._080_1_StdDeviationSTDDEVExitEff_M2 = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// The three sums numbered 071_0, 075_0 and 079_0 are read only after the 080
					// triple, even though their numbers are lower. They are followed by 071_1
					// onward, each group running as average, deviation, two _VAL lists and a
					// coefficient.
					qqq._071_0_Sommatoria_Total_Efficiency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._075_0_Sommatoria_Entry_Efficiency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._079_0_Sommatoria_Exit_Efficiency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._071_1_AverageTotalEfficiency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._072_1_1StdDeviationSTDDEVTotalEff = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._073_1_Avgtrade1STDDEVTotalEff_1VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._073_2_Avgtrade1STDDEVTotalEff_2VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._074_1_CoefficientOfVariation = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._075_1_AverageEntryEfficiency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._076_1_1StdDeviationSTDDEVEntryEff = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._077_1_AvgTrade1STDDEVEntryEff_1VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._077_2_AvgTrade1STDDEVEntryEff_2VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._078_1_CoefficientOfVariation = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._079_1_AverageExitEfficiency = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._080_1_StdDeviationSTDDEVExitEff = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._081_1_AvgTrade1STDDEVExitEff_1VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._081_2_AvgTrade1STDDEVExitEff_2VAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._082_1_CoefficientOfVariation = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// Its slot is consumed like any other so that _085_1_YTD and the fields after
					// it line up with the stored data.
					qqq._083_1_NON_IMPLEMENTARE = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._085_1_YTD = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// The _200_ block reads 32 lists, and the _201_ block after it reads 32 lists
					// with the same measure names in the same order. Within each block the
					// sub-numbers do not ascend: 0001 to 0003 come before 001, 0021 and 0022
					// follow 002, and 0331 sits between 033 and 034.
					qqq._200_0001_LT_GrossLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_0002_LT_GrossProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_0003_LT_CommissionPaid = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_001_LT_TotalNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_002_LT_OpenPositionPL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_0021_LT_TotalOpenedTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_0022_LT_TotalClosedTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_015_LT_NumberWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_016_LT_NumberLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_017_LT_LargestWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_018_LT_AverageWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_019_LT_AverageLoosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_020_LT_RatioAvgWinAvgLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_021_LT_ConsecutiveWinnerTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_022_LT_MaxConsecutiveWinner = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_023_LT_NumBarsInWinnersTRADE = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_024_LT_NumBarsInLooserTRADE = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_025_LT_AvgNumBarsInWinners = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_026_LT_PercentProfitable = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_027_LT_LargestLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_028_LT_AverageTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_029_LT_ConsecutiveLoserTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_030_LT_MaxConsecutiveLosers = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_031_LT_AvgNumBarsInLosers = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_032_LT_MaxIntradayDrowdown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_033_LT_ProfictFactor = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_0331_LT_MaxQtaTOTInLastTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_034_LT_MaxNumContractHeld = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_03404_LT_ValoreInvestimento = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_03405_LT_maxValoreInvestimento = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_035_LT_AccountSizeRequired = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._200_036_LT_ReturnOnAccount = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// The layout mirrors the _200_ block measure for measure, from GrossLoss
					// through ReturnOnAccount, all as List<double>.
					qqq._201_0001_ST_GrossLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_0002_ST_GrossProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_0003_ST_CommissionPaid = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_001_ST_TotalNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_002_ST_OpenPositionPL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_0021_ST_TotalOpenedTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_0022_ST_TotalClosedTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_015_ST_NumberWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_016_ST_NumberLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_017_ST_LargestWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_018_ST_AverageWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_019_ST_AverageLoosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_020_ST_RatioAvgWinAvgLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_021_ST_ConsecutiveWinnerTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_022_ST_MaxConsecutiveWinner = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_023_ST_NumBarsInWinnersTRADE = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_024_ST_NumBarsInLooserTRADE = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_025_ST_AvgNumBarsInWinners = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_026_ST_PercentProfitable = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_027_ST_LargestLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_028_ST_AverageTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_029_ST_ConsecutiveLoserTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_030_ST_MaxConsecutiveLosers = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_031_ST_AvgNumBarsInLosers = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_032_ST_MaxIntradayDrowdown = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_033_ST_ProfictFactor = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_0331_ST_MaxQtaTOTInLastTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_034_ST_MaxNumContractHeld = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_03404_ST_ValoreInvestimento = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_03405_ST_maxValoreInvestimento = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_035_ST_AccountSizeRequired = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._201_036_ST_ReturnOnAccount = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// The _5xx_ lists are again read out of numeric order.
					// _500_2_NumberLosingTrade comes after _506_1, and _502_2_AveragLoosingTrade
					// comes after _508_1, so each line's position, not its prefix, decides which
					// stored list it receives.
					qqq._500_1_NumberWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._501_1_LargestWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._502_1_AverageWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._503_1_RatioAvgWinAvgLoss = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._504_1_ConsecutiveWinner = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._504_2_MaxConsecutiveWinner = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._504_3_NumBarsInWinnersTRADE = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._504_4_NumBarsInLooserTRADE = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._505_1_AvgNumBarsInWinners = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._506_1_PercentProfitable = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._500_2_NumberLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._508_1_LargestLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._502_2_AveragLoosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._510_1_AverageTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._511_1_ConsecutiveLoserTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._511_2_MaxConsecutiveLosers = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._512_1_AvgNumBarsInLosers = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// From _551_ to _558_ each number is read as a winning list followed by its
					// losing counterpart, with _553_ holding six lists and _557_ four. All of them
					// are List<double>.
					qqq._551_1_NumberWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._551_2_NumberLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._552_1_AverageWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._552_2_AverageLoosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._553_1_OneSTDEVWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._553_2_OneSTDEVLoosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._553_3_AverageWinningTradePLUS1STDEV = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._553_4_AverageWinningTradeMINUS1STDEV = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._553_5_AverageLoosingTradePLUS1STDEV = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._553_6_AverageLoosingTradeMINUS1STDEV = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._554_1_LargestWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._554_2_LargestLoosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._555_1_LargestWinningTradeOnTotalNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._555_2_LargestLoosingTradeOnTotalNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._556_1_CoefficientOfVariationWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._556_2_CoefficientOfVariationLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._557_1_SommaProfitConsecutivi = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._557_2_SommaLossConsecutivi = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._557_3_LargestConsecutiveWinningTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._557_4_LargestConsecutiveLosingTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// The _601_ to _604_ lists are plain doubles, unlike most of the time-related
					// fields that follow.
					qqq._601_1_Years = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._602_1_Months = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._603_1_Weeks = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._604_1_Days = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// Durations are stored as List<long> and converted by ConvertToListOfTimeSpan.
					// In the 605 group, _605_2_PercentInTheMarket is the only double list, so it
					// sits between two TimeSpan conversions and must keep that position.
					qqq._605_1_TimeInTheMarket = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._605_2_PercentInTheMarket = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._605_3_LongestFlatPeriod = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._605_4_SommatoriaFlatPeriod = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._605_5_SommatoriaFlatPeriod_WinTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._605_6_SommatoriaFlatPeriod_LoseTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._605_7_TimeIn_LoseTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._605_8_TimeIn_WinTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._606_1_AverageTimeInTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._607_1_AverageTimeBeatweenTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._607_2_AverageTimeInWinningTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._608_1_AverageTimeBeatweenWinningTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._609_1_AverageTimeInLoosingTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._610_1_AverageTimeBetweenLosingTrades = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					// The _611_ group mixes element types in a fixed pattern: one int list, two
					// bool lists, two double lists, two bool lists, two date lists converted from
					// longs, two int lists and two TimeSpan lists. Each call's type has to match
					// the stored data at that point.
					qqq._611_000_ContatoreDuplicazione = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<int>>(BinaryReader);
					qqq._611_001_PrecedentINDEX_EquityLineIsARelativeMAX = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<bool>>(BinaryReader);
					qqq._611_002_PrecedentINDEX_EquityLineIsARelativeMIN = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<bool>>(BinaryReader);
					qqq._611_003_EquityAbsoluteMAX = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._611_004_EquityAbsoluteMIN = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._611_005_PrecedentEquity_ISPositivePeak = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<bool>>(BinaryReader);
					qqq._611_006_PrecedentEquity_ISNegativePeak = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<bool>>(BinaryReader);
					qqq._611_007_PrecedentLastPeak_UP_Date = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._611_008_PrecedentLastPeak_DW_Date = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._611_6_precedentContatorePeack_UP = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<int>>(BinaryReader);
					qqq._611_7_precedentContatorePeack_DW = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<int>>(BinaryReader);
					qqq._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS = SerializationSupport.ConvertToListOfTimeSpan(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					// The 612 to 617 lists hold a double, a date and a percentage for the daily
					// run-up, then the same three for the daily drawdown.
					qqq._612_1_MaximumEquityRunUpDAYLI = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._613_1_MaximumEquityRunUpDAYLI_DATE = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._615_1_MaximumEquityDrawdownDAYLI = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._616_1_MaximumEquityDrawdownDAYLI_DATE = SerializationSupport.ConvertToListOfDateTime(calneVo.LoadSave.ReadObject<System.Collections.Generic.List<long>>(BinaryReader));
					qqq._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// These are the last List<double> reads. After _654_1 the buffer holds the
					// composite structures read by the dedicated SerializationSupport helpers.
					qqq._651_1_OpenPos_UnrealizedPL_AverageTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._652_1_OpenPos_UnrealizedPL_PercentOfAverage = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._652_2_OpenPos_TimeInTrade_OpenPos = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._653_1_OpenPos_TimeInTrade_AverageTrade = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					qqq._654_1_OpenPos_TimeInTrade_PercentOfAverage = calneVo.LoadSave.ReadObject<System.Collections.Generic.List<double>>(BinaryReader);
					// Each field from here on has its own SerializationSupport reader that takes
					// the BinaryReader directly. These helpers all advance the same buffer
					// position, so they must be called in this order, and none of them receives
					// the instance being filled.
					qqq._Liste_ConsecutiveWinningAnalysi = SerializationSupport.ReadListOfConsecutiveWinningSeriesData(BinaryReader);
					qqq._Liste_ConsecutiveLoosingAnalysi = SerializationSupport.ReadListOfConsecutiveLosingSeriesData(BinaryReader);
					qqq._Liste_DayliAnalysi = SerializationSupport.ReadListOfDailyAnalysisMarketToMarket(BinaryReader);
					qqq._Liste_DayliAnalysi_RollingPeriod = SerializationSupport.ReadListOfDailyRollingPeriodAnalysisMarketToMarket(BinaryReader);
					qqq._Liste_WeeklyAnalysi = SerializationSupport.ReadListOfWeeklyAnalysisMarketToMarket(BinaryReader);
					qqq._Liste_WeeklyRollingAnalysi = SerializationSupport.ReadListOfWeeklyRollingPeriodAnalysisMarketToMarket(BinaryReader);
					qqq._Liste_MonthlyAverageAnalysisAnalysi = SerializationSupport.ReadListOfMonthly_AverageAnalysis_MarketToMarket(BinaryReader);
					qqq._Liste_MonthlyPeriodAnalysisAnalysi = SerializationSupport.ReadListOfMonthly_PeriodAnalysis_MarketToMarket(BinaryReader);
					qqq._Liste_MonthlyRollingPeriodAnalysi = SerializationSupport.ReadListOfMonthly_RollingPeriodAnalysis_MarketToMarket(BinaryReader);
					qqq._Liste_AnnualAnalysi = SerializationSupport.ReadListOfAnnualAnalysisMarketToMarket(BinaryReader);
					qqq._Liste_AnnualRollingAnalysi = SerializationSupport.ReadListOfAnnualRollingPeriodAnalysisMarketToMarket(BinaryReader);
					// The winning- and losing-series readers are each called a second time here.
					// Each call reads its own section of the buffer, so _Liste_WinAnalysi and
					// _Liste_LoosAnalysi get the sections that follow the annual lists, not the
					// ones read earlier.
					qqq._Liste_WinAnalysi = SerializationSupport.ReadListOfConsecutiveWinningSeriesData(BinaryReader);
					qqq._Liste_LoosAnalysi = SerializationSupport.ReadListOfConsecutiveLosingSeriesData(BinaryReader);
					// The series and the list of related orders are read next, and each helper
					// moves the buffer forward by however much its structure occupies.
					qqq._SerieDati = SerializationSupport.ReadSerie(BinaryReader);
					qqq._RelatedSubOrder = SerializationSupport.ReadListOfOrder(BinaryReader);
					// The analysis method is stored as a raw Int32 and cast. A C# enum cast never
					// validates, so a number with no matching ItaretionMethod member is kept as it
					// is without an error. The same holds for TimeFrame and BeckTestEngineOptions
					// below.
					qqq._AnalisyMethod = (ItaretionMethod)BinaryReader.ReadInt32();
					qqq._Trades = SerializationSupport.ReadListOfTrade(BinaryReader);
					// ReadString expects the BinaryReader string layout, a 7-bit encoded length
					// followed by UTF-8 bytes. The bytes at this point, and later those for
					// _NomeSottostante, must follow that layout.
					qqq._TS_ID = BinaryReader.ReadString();
					qqq._TimeFrame_min = (TimeFrame)BinaryReader.ReadInt32();
					// Exactly 16 bytes are taken for the Guid. If the buffer ends early, ReadBytes
					// returns a shorter array and the Guid constructor throws ArgumentException,
					// so truncated data fails here rather than producing a partial identifier.
					qqq._Grafico_GUID = new Guid(BinaryReader.ReadBytes(16));
					// The vector length comes from the stream and is not derived from the lists
					// read above. Nothing here checks that it matches their Count.
					qqq._LunghezzaVettori = BinaryReader.ReadInt32();
					qqq._cBeckTestEngineOptions = (BeckTestEngineOptions)BinaryReader.ReadInt32();
					// The back tester is read by its own helper, after the engine options and
					// before the underlying name, and its place in the sequence is as fixed as
					// that of every other field.
					qqq._MyBackTester = SerializationSupport.ReadBackTester(BinaryReader);
					qqq._NomeSottostante = BinaryReader.ReadString();
					// Each optional date is stored as a bool flag, followed by an Int64 only when
					// the flag is true. The flag therefore decides whether eight more bytes are
					// consumed.
					bool hasValue = BinaryReader.ReadBoolean();
					// When the flag is set, the Int64 becomes DateTime ticks, and values below
					// zero or above DateTime.MaxValue.Ticks throw ArgumentOutOfRangeException.
					// When it is not set, no ticks are read and the property gets
					// DateTime.MinValue wrapped in a Nullable, so HasValue is true either way. A
					// stored 0 also gives DateTime.MinValue, so the two cases cannot be told apart
					// afterwards.
					qqq.DataInizialeTS = hasValue ? new System.Nullable<System.DateTime>(new System.DateTime (BinaryReader.ReadInt64())) : new System.Nullable<System.DateTime>(System.DateTime.MinValue);
					// The same local flag is reused for the final date. It is reassigned before
					// use, so the first date's flag does not carry over to the second.
					hasValue = BinaryReader.ReadBoolean();
					// DataFinaleTS follows the same flag-then-ticks rule. With both flags false
					// the two dates take 2 bytes in total, and with both flags true they take 18
					// (two flags plus two 8-byte tick values).
					qqq.DataFinaleTS = hasValue ? new System.Nullable<System.DateTime>(new System.DateTime (BinaryReader.ReadInt64())) : new System.Nullable<System.DateTime>(System.DateTime.MinValue);
					// Deserialized is called by hand with a default StreamingContext once every
					// field, including both dates, has been assigned. It has to stay the last step
					// before returning so that it sees the fully loaded object.
					qqq.Deserialized(new System.Runtime.Serialization.StreamingContext());
					// The instance returned here is the only non-null outcome. Returning from
					// inside the using blocks disposes the reader and the buffer, but the values
					// already assigned to qqq remain referenced by it.
					return qqq;
				}
			}
		}
	}
}
