/*
 * Fills an aggregate backtest summary from one index of the report in
 * MyStrategyAggregatePerformanceReport. AssegnaValoriDelReport reads each metric and passes it to
 * FormatStringOfMyNRichTextLabel, together with a target returned by a parameterless member of
 * this class and a third argument that is either null or the result of a static call. The report
 * must be assigned before that method runs. The same index is used for every indexed field, so all
 * values shown come from one slot. A generic helper sets a DotNetBar ButtonItem's HoverImage, but
 * only when its two integer arguments pass a XOR test.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using fenviLin;
using calneVo;
using beeUI;
using DevComponents.DotNetBar;

namespace beeAnalyzer
{
	public partial class BackTestReport_Aggregate_Summary : BackTestReportBase_Aggregate
	{
		/// <summary>
		/// Makes one sequential pass of 76 calls and returns nothing. IndiceVettore must be a valid
		/// index into every indexed field read here. There is no try/catch, so if a call throws
		/// partway through, the calls before it have already taken effect and the calls after it
		/// never run.
		/// </summary>
		public void AssegnaValoriDelReport(int IndiceVettore)
		{
			// The report is read into an object and cast back at every call. If it is not an
			// AggregatePerfomanceReport, the first cast throws before anything is formatted. If it
			// is null, the cast succeeds but the first field access throws.
			object obj = this.MyStrategyAggregatePerformanceReport;
			// The AGG_ALL_ block runs through the twenty-eighth call. For most metrics the third
			// argument comes from BackTestReport_Summary.ႳႷ with constant arguments. The
			// count-style fields (trade, winner, loser, consecutive-run and asset counts) pass
			// null instead. How null is handled is decided inside FormatStringOfMyNRichTextLabel.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_001_1_TotalNetProfit[IndiceVettore], this.ႰႰႰ(), BackTestReport_Summary.ႳႷ(531608570, 6U, 3L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_003_1_GrossProfit[IndiceVettore], this.ႰႰႳ(), BackTestReport_Summary.ႳႷ(531608572, 0U, 14L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_003_2_Commission[IndiceVettore], this.ႳႼႳ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 1L));
			// This is the first null third argument. The same pattern repeats for the
			// winning-trade and losing-trade counts and for the consecutive-run fields below.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_005_1_TotalNumOfTrade[IndiceVettore], this.ႰႰႠ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_500_1_NumWinningTrade[IndiceVettore], this.ႰႰႭ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_002_1_OpenPositionPL[IndiceVettore], this.ႰႤႠ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 0L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_004_1_GrossLoss[IndiceVettore], this.ႰႤႳ(), BackTestReport_Summary.ႳႷ(531608572, 0U, 5L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_506_1_PercentProfitable[IndiceVettore], this.ႰႤႰ(), BackTestReport_Summary.ႳႷ(531608564, 8U, 11L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_500_2_NumberLosingTrade[IndiceVettore], this.ႰႰႼ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_501_1_LargestWinningTrade[IndiceVettore], this.ႰႥႭ(), BackTestReport_Summary.ႳႷ(531608573, 1U, 2L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_502_1_AverageWinningTrade[IndiceVettore], this.ႰႥႠ(), BackTestReport_Summary.ႳႷ(531608572, 0U, 0L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_503_1_RatioAvgWinAvgLoss[IndiceVettore], this.ႰႥႳ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 11L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_508_1_LargestLosingTrade[IndiceVettore], this.ႰႣႭ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 3L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_502_2_AverageLosingTrade[IndiceVettore], this.ႰႣႠ(), BackTestReport_Summary.ႳႷ(531608575, 3U, 11L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_510_1_AvgTradeWinLos[IndiceVettore], this.ႰႣႳ(), BackTestReport_Summary.ႳႷ(531608574, 2U, 7L));
			// Both consecutive-run fields in this block pass null, just like the trade counts
			// above.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_504_2_MaxConsecWinners[IndiceVettore], this.ႰႣႼ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_511_2_MaxConsecLoser[IndiceVettore], this.ႰႣႰ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_505_1_AvgNumBarInWinners[IndiceVettore], this.ႰႳႰ(), BackTestReport_Summary.ႳႷ(531608573, 1U, 3L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_512_1_AvgNumBarInLosers[IndiceVettore], this.ႰႠႠ(), BackTestReport_Summary.ႳႷ(531608575, 3U, 13L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_018_1_MaxIntradayDrawDown[IndiceVettore], this.ႰႠႼ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 11L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_019_1_ProfictFactor[IndiceVettore], this.ႰႳႠ(), BackTestReport_Summary.ႳႷ(531608574, 2U, 13L));
			// This is the only call whose third argument comes from
			// BackTestReport_AGGREGATE_Weekly.ႣႣ rather than BackTestReport_Summary.ႳႷ. The
			// matching contract-held fields in the AGG_LG_ and AGG_SH_ blocks pass null instead.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_020_1_MaxNumContracHeld[IndiceVettore], this.ႰႥႼ(), BackTestReport_AGGREGATE_Weekly.ႣႣ(2, null, 2, 1061743808));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_021_3_AccountSizeRequired[IndiceVettore], this.ႰႳႳ(), BackTestReport_Summary.ႳႷ(531608571, 7U, 2L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_022_1_ReturnOnAccount[IndiceVettore], this.ႰႠႰ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 7L));
			// AGG_ALL_XXX_NumAssets is the only field read without IndiceVettore. The same value
			// is therefore passed whatever index the caller supplies, while the win, lose and
			// percentage asset fields that follow are indexed.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_XXX_NumAssets, this.ႥႳႰ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_XXX_NumWinAssets[IndiceVettore], this.ႥႳႳ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_XXX_NumLoseAssets[IndiceVettore], this.ႥႳႭ(), null);
			// This asset percentage is the last AGG_ALL_ value and the only asset field given a
			// non-null third argument.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_ALL_XXX_PercentProfitableAssets[IndiceVettore], this.ႥႳႠ(), BackTestReport_Summary.ႳႷ(531608570, 6U, 7L));
			// The AGG_LG_ block starts here and has twenty-four calls. Its order follows the
			// AGG_ALL_ block: profit and commission fields first, then trade counts, per-trade
			// extremes and averages, consecutive runs, bar counts, drawdown, factor, contracts
			// held, account size and return.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_001_LT_TotalNetProfit[IndiceVettore], this.ႤႠႭ(), BackTestReport_Summary.ႳႷ(531608564, 8U, 9L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_0002_LT_GrossProfit[IndiceVettore], this.ႤႠႼ(), BackTestReport_Summary.ႳႷ(531608570, 6U, 0L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_0003_LT_CommissionPaid[IndiceVettore], this.ႳႼႠ(), BackTestReport_Summary.ႳႷ(531608569, 5U, 11L));
			// Closed-trade and winning-trade counts pass null, like their AGG_ALL_ counterparts.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_0022_LT_TotalClosedTrade[IndiceVettore], this.ႤႣႰ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_015_LT_NumberWinningTrade[IndiceVettore], this.ႤႥႭ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_002_LT_OpenPositionPL[IndiceVettore], this.ႤႳႠ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 12L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_0001_LT_GrossLoss[IndiceVettore], this.ႤႳႳ(), BackTestReport_Summary.ႳႷ(531608574, 2U, 11L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_026_LT_PercentProfitable[IndiceVettore], this.ႤႤႼ(), BackTestReport_Summary.ႳႷ(531608572, 0U, 12L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_016_LT_NumberLosingTrade[IndiceVettore], this.ႤႤႭ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_017_LT_LargestWinningTrade[IndiceVettore], this.ႤႤႠ(), BackTestReport_Summary.ႳႷ(531608575, 3U, 13L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_018_LT_AverageWinningTrade[IndiceVettore], this.ႤႤႳ(), BackTestReport_Summary.ႳႷ(531608564, 8U, 0L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_020_LT_RatioAvgWinAvgLoss[IndiceVettore], this.ႤႰႠ(), BackTestReport_Summary.ႳႷ(531608564, 8U, 9L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_027_LT_LargestLosingTrade[IndiceVettore], this.ႤႰႭ(), BackTestReport_Summary.ႳႷ(531608570, 6U, 4L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_019_LT_AverageLoosingTrade[IndiceVettore], this.ႤႨႼ(), BackTestReport_Summary.ႳႷ(531608570, 6U, 9L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_028_LT_AverageTrade[IndiceVettore], this.ႤႨႰ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 5L));
			// Consecutive-winner and consecutive-loser counts pass null.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_022_LT_MaxConsecutiveWinner[IndiceVettore], this.ႰႼႠ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_030_LT_MaxConsecutiveLosers[IndiceVettore], this.ႰႼႰ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_025_LT_AvgNumBarsInWinners[IndiceVettore], this.ႰႷႭ(), BackTestReport_Summary.ႳႷ(531608572, 0U, 1L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_031_LT_AvgNumBarsInLosers[IndiceVettore], this.ႰႭႼ(), BackTestReport_Summary.ႳႷ(531608575, 3U, 1L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_032_LT_MaxIntradayDrowdown[IndiceVettore], this.ႰႷႳ(), BackTestReport_Summary.ႳႷ(531608575, 3U, 14L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_033_LT_ProfictFactor[IndiceVettore], this.ႰႼႼ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 15L));
			// Contracts held passes null here, unlike the AGG_ALL_ call that uses ႣႣ.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_034_LT_MaxNumContractHeld[IndiceVettore], this.ႰႭႳ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_035_LT_AccountSizeRequired[IndiceVettore], this.ႰႼႭ(), BackTestReport_Summary.ႳႷ(531608564, 8U, 0L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_LG_200_036_LT_ReturnOnAccount[IndiceVettore], this.ႰႭႠ(), BackTestReport_Summary.ႳႷ(531608575, 3U, 12L));
			// The AGG_SH_ block starts here and has twenty-four calls in the same order as the
			// AGG_LG_ block. It also puts null in the same positions: closed trades, winning
			// trades, losing trades, both consecutive-run fields and contracts held.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_001_sT_TotalNetProfit[IndiceVettore], this.ႳႠႳ(), BackTestReport_Summary.ႳႷ(531608564, 8U, 3L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_0002_sT_GrossProfit[IndiceVettore], this.ႳႠႠ(), BackTestReport_Summary.ႳႷ(531608571, 7U, 7L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_0003_ST_CommissionPaid[IndiceVettore], this.ႳႼႼ(), BackTestReport_Summary.ႳႷ(531608570, 6U, 9L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_0022_ST_TotalClosedTrade[IndiceVettore], this.ႳႠႭ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_015_sT_NumberWinningTrade[IndiceVettore], this.ႳႥႳ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_002_sT_OpenPositionPL[IndiceVettore], this.ႳႳႰ(), BackTestReport_Summary.ႳႷ(531608569, 5U, 12L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_0001_sT_GrossLoss[IndiceVettore], this.ႳႤႼ(), BackTestReport_Summary.ႳႷ(531608569, 5U, 8L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_026_sT_PercentProfitable[IndiceVettore], this.ႳႤႠ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 7L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_016_sT_NumberLosingTrade[IndiceVettore], this.ႳႤႳ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_017_sT_LargestWinningTrade[IndiceVettore], this.ႳႤႰ(), BackTestReport_Summary.ႳႷ(531608573, 1U, 11L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_018_sT_AverageWinningTrade[IndiceVettore], this.ႳႰႼ(), BackTestReport_Summary.ႳႷ(531608574, 2U, 14L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_020_sT_RatioAvgWinAvgLoss[IndiceVettore], this.ႳႰႰ(), BackTestReport_Summary.ႳႷ(531608570, 6U, 6L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_027_sT_LargestLosingTrade[IndiceVettore], this.ႳႰႳ(), BackTestReport_Summary.ႳႷ(531608570, 6U, 4L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_019_sT_AverageLoosingTrade[IndiceVettore], this.ႳႨႠ(), BackTestReport_Summary.ႳႷ(531608572, 0U, 6L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_028_ST_AverageTrade[IndiceVettore], this.ႤႼႭ(), BackTestReport_Summary.ႳႷ(531608572, 0U, 8L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_022_sT_MaxConsecutiveWinner[IndiceVettore], this.ႤႼႰ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_030_sT_MaxConsecutiveLosers[IndiceVettore], this.ႤႷႭ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_023_sT_NumBarsInWinnersTRADE[IndiceVettore], this.ႤႷႳ(), BackTestReport_Summary.ႳႷ(531608574, 2U, 6L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_031_sT_AvgNumBarsInLosers[IndiceVettore], this.ႤႭႠ(), BackTestReport_Summary.ႳႷ(531608575, 3U, 5L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_032_sT_MaxIntradayDrowdown[IndiceVettore], this.ႤႭႼ(), BackTestReport_Summary.ႳႷ(531608574, 2U, 0L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_033_sT_ProfictFactor[IndiceVettore], this.ႤႼႠ(), BackTestReport_Summary.ႳႷ(531608571, 7U, 4L));
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_034_sT_MaxNumContractHeld[IndiceVettore], this.ႤႣႼ(), null);
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_035_sT_AccountSizeRequired[IndiceVettore], this.ႤႼႳ(), BackTestReport_Summary.ႳႷ(531608568, 4U, 2L));
			// This is the final call. After it, every target set by this method reflects slot
			// IndiceVettore, except the asset-count target, which is not indexed.
			this.FormatStringOfMyNRichTextLabel(((AggregatePerfomanceReport)obj).AGG_SH_201_036_sT_ReturnOnAccount[IndiceVettore], this.ႤႭႰ(), BackTestReport_Summary.ႳႷ(531608572, 0U, 11L));
		}

		private void ႥႳႼ(object Ⴀ, EventArgs ႳႷ)
		{
		}

		/// <summary>
		/// Writes image into button.HoverImage only if the XOR test on key and check passes;
		/// otherwise it leaves the button untouched and returns quietly. The constraints mean the
		/// image must be an Image or a subclass and the button a DotNetBar ButtonItem or a
		/// subclass. The short check is widened to int before the XOR, so a negative check is
		/// sign-extended across all 32 bits.
		/// </summary>
		internal static void SetHoverImage<T0, T1>(T1 button, T0 image, int key, short check) where T0 : Image where T1 : ButtonItem
		{
			// This is true exactly when key ^ check equals 19. Subtracting 19 can only give zero
			// for that one value, and wraparound near int.MinValue cannot produce zero. Example:
			// key 20, check 7 gives 10100 ^ 00111 = 10011, which is 19, so the image is set. Key
			// 18, check 0 gives 18 − 19 = −1, so nothing changes. Key −20, check −1 gives ~(−20) =
			// 19, so the image is set.
			if ((key ^ check) - 19 == 0)
			{
				// This line is reached only when the test passes. If button is null at that point,
				// the assignment throws a NullReferenceException. If the test fails, a null button
				// is never touched.
				button.HoverImage = image;
			}
		}
	}
}
