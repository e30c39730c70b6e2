/*
 * Extends an existing backtest result with one new order instead of recomputing the whole run. The
 * order is split into pieces, and each piece is appended to the stored order lists. For each
 * piece, one new element is added to every statistic series in the result, computed from that
 * series' previous element and from values appended earlier in the same step. The engine option
 * flags decide which groups run: a base group, an advanced group that also builds Trade and
 * SubOrder records, and period lists that need all three flags. The equity-peak series are shifted
 * one place before and after the loop so their final element can be recomputed from the whole
 * equity line, and the last open-position values are recomputed against the final bar of the
 * series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using fenviLin.Func;
using fenviLin.TradingObjects;

namespace fenviLin
{
	public partial class BackTester
	{
		/// <summary>
		/// Treats every split piece of NewOrder as one more step of the result's series and returns
		/// the updated result. The code needs several things to be true before it runs. A data
		/// series must exist for the result's Sottostante and time frame, and it must hold at least
		/// one bar. SplittaOrdine must return at least one order. The stored divided-order lists
		/// must be non-empty. InitialResult._Trades must hold at least one Trade, because Last is
		/// called on it for every piece processed.
		/// </summary>
		public BackTestResults Calcola_ByNew_Trade(BackTestResults InitialResult, fenviLin.TradingObjects.Order NewOrder)
		{
			// The time frame and Sottostante come from the stored result, not from NewOrder, so
			// the new order is always evaluated against the same series the result was built on.
			var TimeFrame_min = InitialResult._TimeFrame_min;
			string Currency = InitialResult.SerieAssociata.Sottostante;

			// This copy of the options gates every block in this method. It is refreshed below
			// when NewUndefined is replaced.
			BeckTestEngineOptions cBeckTestEngineOptions = InitialResult._cBeckTestEngineOptions;
			// Each returned piece is handled below as its own step, in list order. The pieces are
			// later appended to DividedOrders, while only the unsplit NewOrder goes into Orders.
			List<Order> SplittedOrders = SplittaOrdine(NewOrder);

			// Enumerable.First throws InvalidOperationException when no series matches both
			// Sottostante and time frame, so a missing series surfaces as that exception from this
			// call.
			Serie SerieItem = DataSeries.First(x => x.Sottostante == Currency && x.TimeFrameMin == TimeFrame_min);
			if (SerieItem == null)
			{
				throw new ArgumentException("Serie not found");
			}

			// Checked before the Min call below, which throws on an empty sequence.
			if (SerieItem.SerieDati.Keys.Count == 0)
			{
				throw new ArgumentException("There is no data on the serie item");
			}
			// Seriedata is the earliest bar date, found by scanning every bar. It is the start
			// date passed to the interest, annual-return, time-in-market, elapsed-period and
			// peak-interval figures. FirsDataBar is then looked up with that date as the key,
			// which only works if each bar is stored under its own Date.
			DateTime Seriedata = SerieItem.SerieDati.Values.Min(bar => ((DataFeed.BarInterface)bar).Date);
			DataFeed.BarInterface FirsDataBar = SerieItem.SerieDati[Seriedata];
			// LastDataBar is the final entry in the collection's enumeration order. It is used
			// only after the loop: for the end date of the period lists and for the closing price
			// of the final open-position values.
			KeyValuePair<DateTime, DataFeed.Bar> LastDataBarH = SerieItem.SerieDati.Last();

			DataFeed.BarInterface LastDataBar = LastDataBarH.Value;
			// No copy is made here: if BackTestResults is a class, Results and InitialResult are
			// the same object. In that case every series below grows inside the caller's object,
			// and the InitialResult._Trades read in the loop is the list that Results._Trades.Add
			// extends.
			BackTestResults Results = InitialResult;

			// Only an exact NewUndefined value is replaced. The stored options are changed as
			// well, so later calls on the same result see CalcoliBase instead of NewUndefined.
			if (Results._cBeckTestEngineOptions == BeckTestEngineOptions.NewUndefined)
			{
				Results._cBeckTestEngineOptions = BeckTestEngineOptions.CalcoliBase;
				cBeckTestEngineOptions = Results._cBeckTestEngineOptions;
			}

			// Before the new pieces are added, the ten equity-peak series are shifted one place
			// toward the end and index 0 is reset; the loop after the main pass shifts them back.
			// Example with a series [a, b, c]: this loop gives [a, a, b], and the reset gives
			// [false, a, b] (or the DateTime, counter or TimeSpan equivalent). The old last
			// element c is discarded and the count is unchanged. _611_000, _611_003 and _611_004
			// are not shifted.
			if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase
				&& (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
			{
				// Runs from the end down so each element is read before it is overwritten. Run
				// upward, the loop would copy element 0 into every slot.
				for (int i = Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX.Count - 1; i >= 1; i--)
				{
					Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[i] = Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[i - 1];
					Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[i] = Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[i - 1];
					Results._611_005_PrecedentEquity_ISPositivePeak[i] = Results._611_005_PrecedentEquity_ISPositivePeak[i - 1];
					Results._611_006_PrecedentEquity_ISNegativePeak[i] = Results._611_006_PrecedentEquity_ISNegativePeak[i - 1];
					Results._611_007_PrecedentLastPeak_UP_Date[i] = Results._611_007_PrecedentLastPeak_UP_Date[i - 1];
					Results._611_008_PrecedentLastPeak_DW_Date[i] = Results._611_008_PrecedentLastPeak_DW_Date[i - 1];
					Results._611_6_precedentContatorePeack_UP[i] = Results._611_6_precedentContatorePeack_UP[i - 1];
					Results._611_7_precedentContatorePeack_DW[i] = Results._611_7_precedentContatorePeack_DW[i - 1];
					Results._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[i] = Results._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[i - 1];
					Results._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[i] = Results._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[i - 1];
				}

				Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[0] = false;
				Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[0] = false;

				Results._611_005_PrecedentEquity_ISPositivePeak[0] = false;
				Results._611_006_PrecedentEquity_ISNegativePeak[0] = false;

				Results._611_007_PrecedentLastPeak_UP_Date[0] = DateTime.MinValue;
				Results._611_008_PrecedentLastPeak_DW_Date[0] = DateTime.MinValue;

				Results._611_6_precedentContatorePeack_UP[0] = 0;
				Results._611_7_precedentContatorePeack_DW[0] = 0;

				Results._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[0] = TimeSpan.Zero;
				Results._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[0] = TimeSpan.Zero;
			}

			IEnumerable<Order> ordini = SplittedOrders;
			// An empty split leaves nothing to process, and divOrder_LastItem below would then be
			// -1.
			if (ordini.Count() == 0)
			{
				throw new ArgumentException("Bad Order divider");
			}

			// Zero-based index of the last split piece: with three pieces it is 2. The piece at
			// that index supplies PValue and SignalType for the final open-position, run-up and
			// drawdown values after the loop.
			int divOrder_LastItem = ordini.Count() - 1;

			// This is the first order already stored in DividedOrders, not the first new piece.
			// The check therefore concerns the stored list, which must hold at least one order for
			// the indexing to succeed.
			Order divOrder_FirstItem = DividedOrders[0];

			Order divOrder_LastItem_Value = ordini.ElementAtOrDefault(divOrder_LastItem);
			if (divOrder_FirstItem == null)
			{
				throw new Exception("Bad order dividing");
			}

			// wincounter is the number of divided orders stored before this call and becomes the
			// series index of the first new piece. Each Add in the loop must land at index ir, so
			// every series appended there has to hold exactly wincounter elements when the loop
			// starts; then [ir - 1] is the previous step's value. loosecounter starts at -1
			// because it is incremented before use, which makes it the zero-based position of the
			// current piece within ordini.
			int wincounter = _DividedOrders.Count;
			int loosecounter = -1;

			// Read before the new pieces are appended, so it is the last previously stored order.
			// The first piece uses it as its predecessor for the time-in-market, flat-period and
			// peak-date figures.
			Order lastSegmented = _DividedOrders.Last();

			// NewOrder is stored whole in Orders, while its pieces go into DividedOrders. The
			// loop's indexes start from the divided-order count, not from the size of Orders.
			Orders.Add(NewOrder);
			foreach (Order splitted in SplittedOrders)
			{
				DividedOrders.Add(splitted);
			}

			// Assigned after the pieces are appended, so _RelatedSubOrder includes them.
			InitialResult._RelatedSubOrder = DividedOrders;

			int xx = wincounter;
			// Inclusive bound. With wincounter 5 and two pieces (divOrder_LastItem 1), ir takes 5
			// and 6, and loosecounter takes 0 and 1 in step with it.
			int loopTo = wincounter + divOrder_LastItem;
			for (int ir = xx; ir <= loopTo; ir++)
			{
				loosecounter++;

				// ElementAtOrDefault stays in range here: loosecounter runs from 0 to
				// divOrder_LastItem, so segmented is never the default value.
				Order segmented = ordini.ElementAtOrDefault(loosecounter);
				Order segmented_LastItem;
				// segmented_LastItem is the piece executed just before the current one. For the
				// first piece it is the last previously stored order; otherwise it is the
				// preceding piece of this split. In the example above it is lastSegmented at ir 5
				// and ordini element 0 at ir 6.
				if (loosecounter == 0)
				{
					segmented_LastItem = lastSegmented;
				}
				else
				{
					segmented_LastItem = ordini.ElementAtOrDefault(loosecounter - 1);
				}

				// The bar is picked by position, using the piece's BarIndex into the series
				// values, not by the piece's date. A null bar skips the whole step, so no series
				// receives an element for that ir.
				DataFeed.BarInterface SegmentBar = SerieItem.SerieDati.Values[segmented.BarIndex];
				if (SegmentBar == null)
				{
					continue;
				}

				// By default a piece belongs to the most recent trade. The advanced block replaces
				// this with a new Trade when the piece opens one. Last throws
				// InvalidOperationException when _Trades is empty.
				Trade CurrentTrade = InitialResult._Trades.Last();

				// Base series, one Add each per piece. The order of these calls matters, because
				// several arguments read [ir] of series appended earlier in this block. Moving a
				// call above a series it reads at [ir] would read an element that does not exist
				// yet, or one from another step.
				if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase)
				{
					Results._000_1_QuantitaTOTInPortafoglio.Add(FUNCTs.fn_000_1_QtaTotalePortafoglio(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], segmented.Quantita, segmented.LotSize));
					// _000_2 reads both the previous and the new _000_1 element, which is why
					// _000_1 is appended first. _000_3 reads _000_2 at ir - 1 with both _000_1
					// values, so it sees the _000_2 value from before this piece.
					Results._000_2_PrezzoMedioDiCarico.Add(FUNCTs.fn_000_2_PrezzoMedioDiCarico(segmented.PValue, Results._000_2_PrezzoMedioDiCarico[ir - 1], segmented.Prezzo_Eseguito, Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir]));
					Results._000_3_CurrentPL.Add(FUNCTs.fn_000_3_CurrentPL(Results._000_2_PrezzoMedioDiCarico[ir - 1], segmented.Prezzo_Eseguito, Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir], segmented.PValue));
					// _000_4 and _000_6 combine the piece's own size (Quantita with LotSize, or
					// GetQuantitaTotale) with the _000_1 totals. _000_7 then reads _000_6 at both
					// ir - 1 and ir, so _000_6 must be appended first.
					Results._000_4_QtaChiusura.Add(FUNCTs.fn_000_4_QtaChiusura(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], segmented.Quantita, segmented.LotSize));
					Results._000_5_PValue.Add(FUNCTs.fn_000_5_PValue(segmented.PValue));
					Results._000_6_QuantitaProgressivaChiusura.Add(FUNCTs.fn_000_6_QuantitaProgressivaChiusura(Results._000_1_QuantitaTOTInPortafoglio[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], segmented.GetQuantitaTotale(), Results._000_6_QuantitaProgressivaChiusura[ir - 1]));
					Results._000_7_PrezzoMedioDiChiusura.Add(FUNCTs.fn_000_7_PrezzoMedioDiChiusura(Results._000_6_QuantitaProgressivaChiusura[ir - 1], Results._000_7_PrezzoMedioDiChiusura[ir - 1], segmented.GetQuantitaTotale(), segmented.Prezzo_Eseguito, Results._000_6_QuantitaProgressivaChiusura[ir]));
					// _000_8 is derived only from the previous and new _000_1 values. It is the
					// bool tested by every later closed-trade branch in this method, and it drives
					// _000_9_1 and _000_9 on the next two lines.
					Results._000_8_ClosedTradeVector.Add(FUNCTs.fn_000_8_ClosedTradeVector(Results._000_1_QuantitaTOTInPortafoglio[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._000_9_1_ClosedTradeCount.Add(FUNCTs.fn_000_9_1_ClosedTradeCount(Results._000_8_ClosedTradeVector[ir], Results._000_9_1_ClosedTradeCount[ir - 1]));
					Results._000_9_ClosedTradeDate.Add(FUNCTs.fn_000_9_ClosedTradeDate(Results._000_8_ClosedTradeVector[ir], segmented.Data_Esecuzione_Segnale, Results._000_9_ClosedTradeDate[ir - 1]));
					// Uses the close of the piece's own bar. After the loop, the last step's value
					// is recomputed with LastDataBar's close.
					Results._002_1_OpenPositionPL.Add(FUNCTs.fn_002_1_OpenPositionPL(SegmentBar.Close, Results._000_1_QuantitaTOTInPortafoglio[ir], Results._000_2_PrezzoMedioDiCarico[ir], segmented.PValue));
					// Gross profit and gross loss each take their own previous value and
					// _000_3[ir]. Net profit then reads both at ir together with _031_1[ir], and
					// the equity line is derived from that net profit and initial capital.
					Results._003_1_GrossProfit.Add(FUNCTs.fn_003_1_GrossProfit(Results._003_1_GrossProfit[ir - 1], Results._000_3_CurrentPL[ir]));
					Results._004_1_GrossLoss.Add(FUNCTs.fn_004_1_GrossLoss(Results._004_1_GrossLoss[ir - 1], Results._000_3_CurrentPL[ir]));
					Results._031_1_CommissionPaid.Add(FUNCTs.fn_031_1_CommissionPaid(segmented.Commission, Results._031_1_CommissionPaid[ir - 1]));
					Results._001_1_TotalNetProfit.Add(FUNCTs.fn_001_1_TotalNetProfit(Results._004_1_GrossLoss[ir], Results._003_1_GrossProfit[ir], Results._031_1_CommissionPaid[ir]));
					Results._001_2_EquityLine.Add(FUNCTs.fn_001_2_EquityLine(Results._001_1_TotalNetProfit[ir], Conversions.ToDouble(CapitaleIniziale)));
					// The moving averages receive the whole equity series plus ir, rather than
					// single values, so _001_2 must already hold its element at ir. The EMA also
					// receives its own series.
					Results._001_3_SMA_EquityLine.Add(FUNCTs.fn_001_3_SMA_EquityLine(Results._001_2_EquityLine, ir));
					Results._001_4_EMA_EquityLine.Add(FUNCTs.fn_001_4_EMA_EquityLine(Results._001_4_EMA_EquityLine, Results._001_2_EquityLine, ir));
				}

				// Advanced series need both flags. They read base values at [ir], so they can only
				// run after the base block of the same iteration. This block also creates the
				// Trade and SubOrder records, so without CalcoliAvanzati no trades or sub-orders
				// are added.
				if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase
					&& (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
				{
					// The element of _005_1 at ir is compared with the one at ir - 1 further down
					// to decide whether this piece starts a new Trade. It is built from the _000_1
					// values before and after this piece.
					Results._005_1_TotalOpenedTrade.Add(FUNCTs.fn_005_1_TotalOpenedTrade_Ver2(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir], Results._005_1_TotalOpenedTrade[ir - 1]));
					// Written into an existing slot instead of appended, so _005_1b must already
					// hold an element at ir. The doubles are rounded with Math.Round, whose
					// default rounds halves to even (2.5 becomes 2, 3.5 becomes 4), before being
					// passed as ints. The same rounding applies to every (int)Math.Round below.
					Results._005_1b_barIndex_aperturaCurrentTrade[ir] = FUNCTs.fn_005_2_BarIndexApertura((int)Math.Round(Results._005_1_TotalOpenedTrade[ir]), (int)Math.Round(Results._005_1_TotalOpenedTrade[ir - 1]), segmented.BarIndex, Results._005_1b_barIndex_aperturaCurrentTrade[ir - 1]);
					Results._005_2_TotalTradeChangeDate.Add(FUNCTs.fn_005_2_TotalTradeChangedDate(Results._005_1_TotalOpenedTrade[ir - 1], Results._005_1_TotalOpenedTrade[ir], Results._005_2_TotalTradeChangeDate[ir - 1], segmented.Data_Esecuzione_Segnale));
					// _005_3 and _005_4 both take the _000_1 values before and after this piece.
					// _005_4[ir] is passed on to the partial-date, sub-trade count, streak,
					// percent-profit, run-up, drawdown and average-trade calls below.
					Results._005_3_MaxQtaTOTInLastTrade.Add(FUNCTs.fn_005_3_MaxQtaTOTInCurrentTrade(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir], Results._005_1_TotalOpenedTrade[ir - 1], Results._005_1_TotalOpenedTrade[ir], Results._005_3_MaxQtaTOTInLastTrade[ir - 1]));
					Results._005_4_ClosedPartialTradeVector.Add(FUNCTs.fn_005_4_ClosedPartialTradeVector(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir]));
					// The high and low functions receive the whole bar collection together with
					// two bar indexes: _005_1b[ir], set just above, and the piece's own BarIndex.
					// _005_1b must therefore be assigned before these calls; the literal true is
					// passed the same way to both.
					Results._005_5_H_Max.Add(FUNCTs.fn_005_5_H_Max(Results._005_1_TotalOpenedTrade[ir], Results._005_1_TotalOpenedTrade[ir - 1], Results._005_4_ClosedPartialTradeVector[ir], SerieItem.SerieDati, Results._005_2_TotalTradeChangeDate[ir], segmented.Data_Esecuzione_Segnale, Results._005_5_H_Max[ir - 1], SegmentBar.Close, true, Results._005_1b_barIndex_aperturaCurrentTrade[ir], segmented.BarIndex));
					Results._005_6_L_Min.Add(FUNCTs.fn_005_6_L_Min(Results._005_1_TotalOpenedTrade[ir], Results._005_1_TotalOpenedTrade[ir - 1], Results._005_4_ClosedPartialTradeVector[ir], SerieItem.SerieDati, Results._005_2_TotalTradeChangeDate[ir], segmented.Data_Esecuzione_Segnale, Results._005_6_L_Min[ir - 1], SegmentBar.Close, true, Results._005_1b_barIndex_aperturaCurrentTrade[ir], segmented.BarIndex));
					Results._005_7_ClosedPartialTradeDates.Add(FUNCTs.fn_005_7_ClosedPartialTradeDates(Results._005_4_ClosedPartialTradeVector[ir], segmented.Data_Esecuzione_Segnale));
					Results._005_8_TimeInPartialTrade.Add(FUNCTs.fn_005_8_TimeInPartialTrade(Results._005_2_TotalTradeChangeDate[ir - 1], Results._005_7_ClosedPartialTradeDates[ir]));
					// Trade duration pairs the previous change date at ir - 1 with the
					// closed-trade date at ir and the _000_8 flag. The total days in strategy then
					// carries it into a running figure.
					Results._005_9_TradeDuration.Add(FUNCTs.fn_005_9_TradeDuration(Results._005_2_TotalTradeChangeDate[ir - 1], Results._000_9_ClosedTradeDate[ir], Results._000_8_ClosedTradeVector[ir]));
					Results._005_10_TotalDaysInStrategy.Add(FUNCTs.fn_005_10_TotalDaysInStrategy(Results._005_10_TotalDaysInStrategy[ir - 1], Results._005_9_TradeDuration[ir]));
					Results._005_11_ClosedSubTradeCount.Add(FUNCTs.fn_005_11_ClosedSubTradeCount(Results._005_4_ClosedPartialTradeVector[ir], (int)Math.Round(Results._005_11_ClosedSubTradeCount[ir - 1])));
					// From here on, counters are stored as doubles in their series and rounded
					// back to int whenever they are passed as previous values.
					Results._007_1_piramidingNumberWinningTrade.Add(FUNCTs.fn_007_1_piramidingNumberWinningTrade((int)Math.Round(Results._007_1_piramidingNumberWinningTrade[ir - 1]), Results._000_3_CurrentPL[ir]));
					// The bar counts take the previous and new winning or losing count, the change
					// date at ir - 1, this piece's date and the whole series item, so the count
					// series must be appended before them.
					Results._007_2_NumberWinningBars.Add(FUNCTs.fn_007_2_NumberWinningBars((int)Math.Round(Results._007_1_piramidingNumberWinningTrade[ir - 1]), Results._007_1_piramidingNumberWinningTrade[ir], Results._005_2_TotalTradeChangeDate[ir - 1], segmented.Data_Esecuzione_Segnale, SerieItem));
					Results._007_3_TotalNumberWinningBars.Add(FUNCTs.fn_007_3_TotalNumberWinningBars((int)Math.Round(Results._007_2_NumberWinningBars[ir - 1]), Results._007_2_NumberWinningBars[ir]));
					Results._008_1_piramidingNumberLosingTrade.Add(FUNCTs.fn_008_1_piramidingNumberLoosingTrade((int)Math.Round(Results._008_1_piramidingNumberLosingTrade[ir - 1]), Results._000_3_CurrentPL[ir]));
					Results._008_2_NumberLosingBars.Add(FUNCTs.fn_008_2_NumberLosingBars((int)Math.Round(Results._008_1_piramidingNumberLosingTrade[ir - 1]), Results._008_1_piramidingNumberLosingTrade[ir], Results._005_2_TotalTradeChangeDate[ir - 1], segmented.Data_Esecuzione_Segnale, SerieItem));
					Results._008_3_TotalNumberLosingBars.Add(FUNCTs.fn_008_3_TotalNumberLosingBars((int)Math.Round(Results._008_2_NumberLosingBars[ir - 1]), Results._008_2_NumberLosingBars[ir]));
					Results._006_1_piramidingPercentProfitable.Add(FUNCTs.fn_006_1_piramidingPercentProfitable(Results._007_1_piramidingNumberWinningTrade[ir], Results._000_9_1_ClosedTradeCount[ir]));
					Results._009_1_piramidingLarghestWinningTrade.Add(FUNCTs.fn_009_1_piramidingLargestWinningTrade(Results._009_1_piramidingLarghestWinningTrade[ir - 1], Results._000_3_CurrentPL[ir]));
					Results._010_1_piramidingLarghestLosingTrade.Add(FUNCTs.fn_010_1_piramidingLargestLosingTrade(Results._010_1_piramidingLarghestLosingTrade[ir - 1], Results._000_3_CurrentPL[ir]));
					Results._011_1_piramidingAverageWinningTrade.Add(FUNCTs.fn_011_1_piramidingAverageWinningTrade(Results._003_1_GrossProfit[ir], Results._007_1_piramidingNumberWinningTrade[ir]));
					Results._012_1_piramidingAverageLosingTrade.Add(FUNCTs.fn_012_1_piramidingAverageLosingTrade(Results._004_1_GrossLoss[ir], Results._008_1_piramidingNumberLosingTrade[ir]));
					Results._013_1_piramidingRatioAvgWinAvgLoss.Add(FUNCTs.fn_013_1_piramidingRatioAvgWinAvgLoss(Results._011_1_piramidingAverageWinningTrade[ir], Results._012_1_piramidingAverageLosingTrade[ir]));
					// Each streak function takes _000_3[ir], its own previous streak and
					// _005_4[ir]. Each maximum compares the new streak with its previous maximum,
					// so every streak must be appended before its maximum.
					Results._014_1_piramidingConsecutiveWinnerTrade.Add(FUNCTs.fn_014_1_piramidingConsecutiveWinnerTrade(Results._000_3_CurrentPL[ir], (int)Math.Round(Results._014_1_piramidingConsecutiveWinnerTrade[ir - 1]), Results._005_4_ClosedPartialTradeVector[ir]));
					Results._014_2_piramidingMaxConsecutiveWinner.Add(FUNCTs.fn_014_2_piramidingMaxConsecutiveWinner((int)Math.Round(Results._014_1_piramidingConsecutiveWinnerTrade[ir]), (int)Math.Round(Results._014_2_piramidingMaxConsecutiveWinner[ir - 1])));
					Results._015_1_piramidingConsecutiveLoserTrade.Add(FUNCTs.fn_015_1_piramidingConsecutiveLoserTrade(Results._000_3_CurrentPL[ir], (int)Math.Round(Results._015_1_piramidingConsecutiveLoserTrade[ir - 1]), Results._005_4_ClosedPartialTradeVector[ir]));
					Results._015_2_piramidingMaxConsecutiveLosers.Add(FUNCTs.fn_015_2_piramidingMaxConsecutiveLosers((int)Math.Round(Results._015_1_piramidingConsecutiveLoserTrade[ir]), (int)Math.Round(Results._015_2_piramidingMaxConsecutiveLosers[ir - 1])));
					Results._016_1_piramidingAvgNumBarsInWinners.Add(FUNCTs.fn_016_1_piramidingAvgNumBarsInWinners(Results._007_1_piramidingNumberWinningTrade[ir - 1], Results._007_1_piramidingNumberWinningTrade[ir], Results._016_1_piramidingAvgNumBarsInWinners[ir - 1], Results._007_3_TotalNumberWinningBars[ir]));
					Results._017_1_piramidingAvgNumBarsInLosers.Add(FUNCTs.fn_017_1_piramidingAvgNumBarsInLosers(Results._008_1_piramidingNumberLosingTrade[ir - 1], Results._008_1_piramidingNumberLosingTrade[ir], Results._017_1_piramidingAvgNumBarsInLosers[ir - 1], Results._008_3_TotalNumberLosingBars[ir]));
					// Reads the high and low appended above at ir, plus _000_2[ir] and _000_1[ir -
					// 1]. _022_1, _037_1 and _064_1 then read its result at [ir].
					Results._018_1_MaxIntradayDrowdown.Add(FUNCTs.fn_018_1_MaxIntradayDrowdown(Results._005_6_L_Min[ir], Results._005_5_H_Max[ir], Results._000_2_PrezzoMedioDiCarico[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], segmented.PValue, Results._018_1_MaxIntradayDrowdown[ir - 1], segmented.SignalType, segmented.Prezzo_Eseguito));
					Results._019_1_ProfictFactor.Add(FUNCTs.fn_019_1_ProfictFactor(Results._003_1_GrossProfit[ir], Results._004_1_GrossLoss[ir]));
					Results._020_1_MaxNumContractHeld.Add(FUNCTs.fn_020_1_MaxNumContractHeld(Results._020_1_MaxNumContractHeld[ir - 1], Results._005_3_MaxQtaTOTInLastTrade[ir]));
					Results._021_1_ValoreInvestimento.Add(FUNCTs.fn_021_1_ValoreInvestimento(Results._000_1_QuantitaTOTInPortafoglio[ir], Results._000_2_PrezzoMedioDiCarico[ir], segmented.PValue));
					Results._021_2_maxValoreInvestimento.Add(FUNCTs.fn_021_2_maxValoreInvestimento(Results._021_2_maxValoreInvestimento[ir - 1], Results._021_1_ValoreInvestimento[ir]));
					// Like _005_1b, _022_1 is overwritten in place, so it must already hold an
					// element at ir.
					Results._022_1_ReturnOnAccount[ir] = FUNCTs.fn_022_1_ReturnOnAccount(Results._018_1_MaxIntradayDrowdown[ir], Results._001_1_TotalNetProfit[ir]);
					Results._023_1_percProfit.Add(FUNCTs.fn_023_1_percprofit(Results._005_4_ClosedPartialTradeVector[ir], segmented.Prezzo_Eseguito, Results._000_2_PrezzoMedioDiCarico[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._023_2_percProfitTRADE.Add(FUNCTs.fn_023_2_percprofitTRADE(Results._000_2_PrezzoMedioDiCarico[ir], Results._000_7_PrezzoMedioDiChiusura[ir], Results._000_1_QuantitaTOTInPortafoglio[ir]));
					Results._024_1_CumProfit.Add(FUNCTs.fn_024_1_CumProfit(Results._024_1_CumProfit[ir - 1], Results._000_3_CurrentPL[ir]));
					// Run-up and drawdown take _000_2 and _000_5 at ir - 1, _000_4 at ir, and the
					// high and low just computed. For the last step they are recomputed after the
					// loop with different arguments.
					Results._025_1_RunUp.Add(FUNCTs.fn_025_1_RunUp(Results._005_4_ClosedPartialTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._005_5_H_Max[ir], Results._005_6_L_Min[ir], Results._000_2_PrezzoMedioDiCarico[ir - 1], Results._000_4_QtaChiusura[ir], Results._000_5_PValue[ir - 1], segmented.SignalType, segmented.Prezzo_Eseguito));
					Results._025_2_SommaRunUp.Add(FUNCTs.fn_025_2_SommaRunUp(Results._025_2_SommaRunUp[ir - 1], Results._025_1_RunUp[ir], Results._000_1_QuantitaTOTInPortafoglio[ir]));
					Results._026_1_DrowDown.Add(FUNCTs.fn_026_1_DrowDown(Results._005_4_ClosedPartialTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._005_5_H_Max[ir], Results._005_6_L_Min[ir], Results._000_2_PrezzoMedioDiCarico[ir - 1], Results._000_4_QtaChiusura[ir], Results._000_5_PValue[ir - 1], segmented.SignalType, segmented.Prezzo_Eseguito));
					// Both are written in place and need an existing element at ir. Each takes
					// _026_1[ir] from the line above with _000_1[ir - 1]. _200_035 later reads
					// _026_1_1 and _201_035 reads _026_1_2.
					Results._026_1_1_LT_DrowDown[ir] = FUNCTs.fn_026_1_1_LT_DrowDown(Results._005_4_ClosedPartialTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._026_1_1_LT_DrowDown[ir - 1], Results._026_1_DrowDown[ir]);
					Results._026_1_2_ST_DrowDown[ir] = FUNCTs.fn_026_1_2_ST_DrowDown(Results._005_4_ClosedPartialTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._026_1_2_ST_DrowDown[ir - 1], Results._026_1_DrowDown[ir]);
					Results._021_3_AccountSizeRequired.Add(Conversions.ToDouble(FUNCTs.fn_021_3_AccountSizeRequired(Conversions.ToDouble(CapitaleIniziale), Results._001_1_TotalNetProfit[ir], Results._026_1_DrowDown[ir], Results._021_3_AccountSizeRequired[ir - 1])));
					Results._026_2_SommaDrowDown.Add(FUNCTs.fn_026_2_SommaDrowDown(Results._026_2_SommaDrowDown[ir - 1], Results._026_1_DrowDown[ir], Results._000_1_QuantitaTOTInPortafoglio[ir]));
					Results._027_1_EntryEfficiency.Add(FUNCTs.fn_027_1_EntryEfficiency(Results._000_8_ClosedTradeVector[ir], Results._000_4_QtaChiusura[ir], Results._005_5_H_Max[ir], Results._005_6_L_Min[ir], Results._000_2_PrezzoMedioDiCarico[ir]));
					Results._028_1_ExitEfficiency.Add(FUNCTs.fn_028_1_ExitEfficiency(Results._000_8_ClosedTradeVector[ir], Results._000_6_QuantitaProgressivaChiusura[ir], Results._005_5_H_Max[ir], Results._005_6_L_Min[ir], Results._000_7_PrezzoMedioDiChiusura[ir]));
					Results._029_1_TotalEfficyency.Add(FUNCTs.fn_029_1_TotalEfficyency(Results._027_1_EntryEfficiency[ir], Results._028_1_ExitEfficiency[ir]));
					// Interest takes Seriedata and the piece's date together with _005_10[ir],
					// appended above.
					Results._030_1_InterestEarned.Add(FUNCTs.fn_030_1_InterestEarned(TassoDiInteressePercentuale, Conversions.ToDouble(CapitaleIniziale), Seriedata, segmented.Data_Esecuzione_Segnale, Results._005_10_TotalDaysInStrategy[ir]));
					Results._033_1_ReturnOnInitialCapital.Add(FUNCTs.fn_033_1_ReturnOnInitialCapital(Results._001_1_TotalNetProfit[ir], _CapitaleIniziale));
					// Calls with no arguments still append one element each. This keeps every
					// series the same length, so the [ir] and [ir - 1] reads of later steps stay
					// aligned.
					Results._034_1_SharpyRatio.Add(FUNCTs.fn_034_1_SharpyRatio());
					Results._035_1_AnnualRateOfReturn.Add(FUNCTs.fn_035_1_AnnualRateOfReturn(Seriedata, segmented.Data_Esecuzione_Segnale, Results._033_1_ReturnOnInitialCapital[ir]));
					Results._036_1_ReturnRetracementRatio.Add(FUNCTs.fn_036_1_ReturnRetracementRatio());
					Results._037_1_ReturnOnMaxDorwDown.Add(FUNCTs.fn_037_1_ReturnOnMaxDrowDown(Results._001_1_TotalNetProfit[ir], Results._018_1_MaxIntradayDrowdown[ir]));
					Results._038_1_KRatio.Add(FUNCTs.fn_038_1_KRatio());
					// Compares the close of the first bar in the series with the close of this
					// piece's bar.
					Results._039_1_BuyHoldReturn.Add(FUNCTs.fn_039_1_BuyHoldReturn(FirsDataBar.Close, SegmentBar.Close));
					Results._040_1_RINAIndex.Add(FUNCTs.fn_040_1_RINAIndex());
					Results._041_1_CumulativeReturn.Add(FUNCTs.fn_041_1_CumulativeReturn());
					Results._042_1_PercentInTheMarket.Add(FUNCTs.fn_042_1_PercentInTheMarket());
					Results._044_1_SelectNetProfit.Add(FUNCTs.fn_044_1_SelectNetProfit());
					Results._045_1_AdjustedGrossProfit.Add(FUNCTs.fn_045_1_AdjustedGrossProfit(Results._007_1_piramidingNumberWinningTrade[ir], Results._011_1_piramidingAverageWinningTrade[ir]));
					Results._046_1_SelectGrossProfit.Add(FUNCTs.fn_046_1_SelectGrossProfit());
					Results._047_1_AdjustedGrossLoss.Add(FUNCTs.fn_047_1_AdjustedGrossLoss(Results._008_1_piramidingNumberLosingTrade[ir], Results._012_1_piramidingAverageLosingTrade[ir]));
					Results._048_1_SelectGrossLoss.Add(FUNCTs.fn_048_1_SelectGrossLoss());
					// The average trade takes its own previous value and _005_4[ir] along with net
					// profit and _005_11[ir].
					Results._049_1_piramidingAverageTrade.Add(FUNCTs.fn_049_1_piramidingAverageTrade(Results._001_1_TotalNetProfit[ir], Results._005_11_ClosedSubTradeCount[ir], Results._005_4_ClosedPartialTradeVector[ir], Results._049_1_piramidingAverageTrade[ir - 1]));
					Results._049_2_AdjustedProfictFactor.Add(FUNCTs.fn_049_2_AdjustedProfictFactor(Results._045_1_AdjustedGrossProfit[ir], Results._047_1_AdjustedGrossLoss[ir]));
					Results._049_3_AdjustedNetProfit.Add(FUNCTs.fn_049_3_AdjustedNetProfit(Results._045_1_AdjustedGrossProfit[ir], Results._047_1_AdjustedGrossLoss[ir]));
					Results._050_1_AVGTradeSTDDEV.Add(FUNCTs.fn_050_1_AVGTradeSTDDEV());
					Results._051_1_1STDDeviationSTDEV_1VAL.Add(FUNCTs.fn_051_1_1STDDeviationSTDEV_1VAL());
					Results._051_2_1STDDeviationSTDEV_2VAL.Add(FUNCTs.fn_051_2_1STDDeviationSTDEV_2VAL());
					Results._052_1_CoefficientOfVariation.Add(FUNCTs.fn_052_1_CoefficientOfVariation());
					// Maximum and average run-up read _025_1[ir] and _025_2[ir]; the average
					// divides its sum through its function using _005_1[ir]. The drawdown
					// counterparts below follow the same pattern with _026_1 and _026_2.
					Results._053_1_MaximumRunUp.Add(FUNCTs.fn_053_1_MaxRunUp(Results._053_1_MaximumRunUp[ir - 1], Results._025_1_RunUp[ir]));
					Results._054_1_AverageRunUp.Add(FUNCTs.fn_054_1_AverageRunUp(Results._025_2_SommaRunUp[ir], Results._005_1_TotalOpenedTrade[ir]));
					Results._055_1_1StdDeviationSTDDEVRunUp.Add(FUNCTs.fn_055_1_1StdDeviationSTDDEVRunUp());
					Results._055_2_1StdDeviationSTDDEVRunUp_DATE.Add(FUNCTs.fn_055_2_1StdDeviationSTDDEVRunUp_DATE());
					Results._056_1_1AvgTradeSTDDEVRunUp_1VAL.Add(FUNCTs.fn_056_1_1AvgTradeSTDDEVRunUp_1VAL());
					Results._056_2_1AvgTradeSTDDEVRunUp_2VAL.Add(FUNCTs.fn_056_2_1AvgTradeSTDDEVRunUp_2VAL());
					Results._057_1_CoefficientOfVariationRunUp.Add(FUNCTs.fn_057_1_CoefficientOfVariationRunUp_1VAL());
					Results._058_1_MaximumDrowDown.Add(FUNCTs.fn_058_1_MaxDrowDown(Results._058_1_MaximumDrowDown[ir - 1], Results._026_1_DrowDown[ir]));
					Results._059_1_AverageDrowDown.Add(FUNCTs.fn_059_1_AverageDrowDown(Results._026_2_SommaDrowDown[ir], Results._005_1_TotalOpenedTrade[ir]));
					Results._060_1_1StdDeviationSTDDEVDrawdown.Add(FUNCTs.fn_060_1_1StdDeviationSTDDEVDrawdown());
					Results._060_2_1StdDeviationSTDDEVDrawdown_DATE.Add(FUNCTs.fn_060_2_1StdDeviationSTDDEVDrawdown_DATE());
					Results._061_1_AvgTrade1STDDEVDrawdown_1VAL.Add(FUNCTs.fn_061_1_AvgTrade1STDDEVDrawdown_1VAL());
					Results._061_2_AvgTrade1STDDEVDrawdown_2VAL.Add(FUNCTs.fn_061_1_AvgTrade1STDDEVDrawdown_1VAL());
					Results._062_1_CoefficientOfVariation.Add(FUNCTs.fn_062_1_CoefficientOfVariation());
					Results._063_NetProfit_on_LargestLoss.Add(FUNCTs.fn_063_1_NetProfit_on_LargestLoss(Results._001_1_TotalNetProfit[ir], Results._010_1_piramidingLarghestLosingTrade[ir]));
					Results._064_1_NetProfit_on_MaxDrowDown.Add(FUNCTs.fn_064_1_NetProfit_on_MaxDrowDown(Results._001_1_TotalNetProfit[ir], Results._018_1_MaxIntradayDrowdown[ir]));
					Results._065_1_AdjNetPrftLargestLoss.Add(FUNCTs.fn_065_1_AdjNetPrftLargestLoss());
					Results._066_1_AdjNetPrftMaxDrawdown.Add(FUNCTs.fn_066_1_AdjNetPrftMaxDrawdown());
					Results._067_1_OutlierTrades.Add(FUNCTs.fn_067_1_OutlierTrades());
					Results._068_1_PositiveOutliers_TOTALTRADES.Add(FUNCTs.fn_068_1_PositiveOutliers_TOTALTRADES());
					Results._068_2_PositiveOutliers_PROFITLOSS.Add(FUNCTs.fn_068_2_PositiveOutliers_PROFILOSS());
					Results._069_1_NegativeNutliers_TOTALTRADES.Add(FUNCTs.fn_069_1_NegativeNutliers_TOTALTRADES());
					Results._069_2_NegativeNutliers_PROFITLOSS.Add(FUNCTs.fn_069_2_NegativeNutliers_PROFITLOSS());
					Results._070_1_TotalOutliers_TOTALTRADES.Add(FUNCTs.fn_070_1_TotalOutliers_TOTALTRADES());
					Results._070_2_TotalOutliers_PROFITLOSS.Add(FUNCTs.fn_070_2_TotalOutliers_PROFITLOSS());

					// Evaluated before any Trade is created for this piece. It is true when _005_1
					// grew at this step, for example from 3 to 4.
					bool NewTradeOpened = Results._005_1_TotalOpenedTrade[ir] > Results._005_1_TotalOpenedTrade[ir - 1];
					// The efficiency sums grow only when this piece closes a trade; otherwise the
					// previous sum is copied. All three series are written in place, so each needs
					// an existing element at ir, and the averages after them read the sums at
					// [ir].
					if (Results._000_8_ClosedTradeVector[ir])
					{
						Results._071_0_Sommatoria_Total_Efficiency[ir] = Results._071_0_Sommatoria_Total_Efficiency[ir - 1] + Results._029_1_TotalEfficyency[ir];
						Results._075_0_Sommatoria_Entry_Efficiency[ir] = Results._075_0_Sommatoria_Entry_Efficiency[ir - 1] + Results._027_1_EntryEfficiency[ir];
						Results._079_0_Sommatoria_Exit_Efficiency[ir] = Results._079_0_Sommatoria_Exit_Efficiency[ir - 1] + Results._028_1_ExitEfficiency[ir];
					}
					else
					{
						Results._071_0_Sommatoria_Total_Efficiency[ir] = Results._071_0_Sommatoria_Total_Efficiency[ir - 1];
						Results._075_0_Sommatoria_Entry_Efficiency[ir] = Results._075_0_Sommatoria_Entry_Efficiency[ir - 1];
						Results._079_0_Sommatoria_Exit_Efficiency[ir] = Results._079_0_Sommatoria_Exit_Efficiency[ir - 1];
					}
					// _Trades.Count is read here, before a possible new Trade is added below. For
					// a piece that opens a trade, these averages see the count without that trade.
					Results._071_1_AverageTotalEfficiency.Add(Conversions.ToDouble(FUNCTs.fn_071_1_AverageTotalEfficiency(Results._000_8_ClosedTradeVector[ir], Results._071_1_AverageTotalEfficiency[ir - 1], Results._071_0_Sommatoria_Total_Efficiency[ir], Results._Trades.Count)));
					// The standard deviation calls receive the entire efficiency series, including
					// the element just appended at ir.
					Results._072_1_1StdDeviationSTDDEVTotalEff.Add(FUNCTs.fn_072_1_1StdDeviationSTDDEVTotalEff(Results._029_1_TotalEfficyency));
					Results._073_1_Avgtrade1STDDEVTotalEff_1VAL.Add(FUNCTs.fn_073_1_Avgtrade1STDDEVTotalEff_1VAL(Results._071_1_AverageTotalEfficiency[ir], Results._072_1_1StdDeviationSTDDEVTotalEff[ir]));
					Results._073_2_Avgtrade1STDDEVTotalEff_2VAL.Add(FUNCTs.fn_073_2_Avgtrade1STDDEVTotalEff_2VAL(Results._071_1_AverageTotalEfficiency[ir], Results._072_1_1StdDeviationSTDDEVTotalEff[ir]));
					Results._074_1_CoefficientOfVariation.Add(FUNCTs.fn_074_1_CoefficientOfVariation(Results._071_1_AverageTotalEfficiency[ir], Results._072_1_1StdDeviationSTDDEVTotalEff[ir]));
					Results._075_1_AverageEntryEfficiency.Add(FUNCTs.fn_075_1_AverageEntryEfficiency(Results._000_8_ClosedTradeVector[ir], Results._075_1_AverageEntryEfficiency[ir - 1], Results._075_0_Sommatoria_Entry_Efficiency[ir], Results._Trades.Count));
					Results._076_1_1StdDeviationSTDDEVEntryEff.Add(FUNCTs.fn_076_1_1StdDeviationSTDDEVEntryEff(Results._027_1_EntryEfficiency));
					Results._077_1_AvgTrade1STDDEVEntryEff_1VAL.Add(FUNCTs.fn_077_1_AvgTrade1STDDEVEntryEff_1VAL(Results._075_1_AverageEntryEfficiency[ir], Results._076_1_1StdDeviationSTDDEVEntryEff[ir]));
					Results._077_2_AvgTrade1STDDEVEntryEff_2VAL.Add(FUNCTs.fn_077_2_AvgTrade1STDDEVEntryEff_2VAL(Results._075_1_AverageEntryEfficiency[ir], Results._076_1_1StdDeviationSTDDEVEntryEff[ir]));
					Results._078_1_CoefficientOfVariation.Add(FUNCTs.fn_078_1_CoefficientOfVariation(Results._075_1_AverageEntryEfficiency[ir], Results._076_1_1StdDeviationSTDDEVEntryEff[ir]));
					Results._079_1_AverageExitEfficiency.Add(FUNCTs.fn_079_1_AverageExitEfficiency(Results._000_8_ClosedTradeVector[ir], Results._079_1_AverageExitEfficiency[ir - 1], Results._079_0_Sommatoria_Exit_Efficiency[ir], Results._Trades.Count));
					Results._080_1_StdDeviationSTDDEVExitEff.Add(FUNCTs.fn_080_1_StdDeviationSTDDEVExitEff(Results._028_1_ExitEfficiency));
					Results._081_1_AvgTrade1STDDEVExitEff_1VAL.Add(FUNCTs.fn_081_1_AvgTrade1STDDEVExitEff_1VAL(Results._079_1_AverageExitEfficiency[ir], Results._080_1_StdDeviationSTDDEVExitEff[ir]));
					Results._081_2_AvgTrade1STDDEVExitEff_2VAL.Add(FUNCTs.fn_081_1_AvgTrade1STDDEVExitEff_2VAL(Results._079_1_AverageExitEfficiency[ir], Results._080_1_StdDeviationSTDDEVExitEff[ir]));
					Results._082_1_CoefficientOfVariation.Add(FUNCTs.fn_082_1_CoefficientOfVariation(Results._079_1_AverageExitEfficiency[ir], Results._080_1_StdDeviationSTDDEVExitEff[ir]));
					Results._083_1_NON_IMPLEMENTARE.Add(FUNCTs.fn_083_1_NON_IMPLEMENTARE());
					Results._085_1_YTD.Add(FUNCTs.fn_085_1_YTD());

					// A new Trade is numbered _Trades.Count + 1, so trade numbers are 1-based and
					// follow list order. It becomes CurrentTrade before the SubOrder is built, so
					// the sub-order records the new trade's number. TimeFrame is cast to int for
					// the constructor.
					if (NewTradeOpened)
					{
						CurrentTrade = new Trade(Results._Trades.Count + 1, segmented.TradingSystem_ID, segmented.Sottostante, (int)segmented.TimeFrame);
						Results._Trades.Add(CurrentTrade);
					}

					// The SubOrder snapshots the values appended at ir for this piece.
					// SubOrderNumember is taken before the Add below, so sub-orders within a trade
					// are numbered from 1.
					SubOrder subOrder = new SubOrder()
					{
						Contracts = segmented.Quantita,
						CumProfit = Results._024_1_CumProfit[ir],
						Date = segmented.Data_Esecuzione_Segnale,
						DrawDown = Results._026_1_DrowDown[ir],
						NumeroTrade = CurrentTrade.TradeNum,
						OrderType = segmented.SignalType,
						PercProfit = Results._023_1_percProfit[ir],
						Price = segmented.Prezzo_Eseguito,
						Profit = Results._000_3_CurrentPL[ir],
						RunUp = Results._025_1_RunUp[ir],
						SubOrderNumember = CurrentTrade.LinkedSubOrder.Count + 1,
						Commissione = segmented.Commission,
						PreSplittedOrderNumber = segmented.PreSplittedOrderNumber,
						CumulatedCommission = Results._031_1_CommissionPaid[ir],
						ContractsSecondaryCurrency = segmented.QuantitaSecondaValuta
					};

					CurrentTrade.LinkedSubOrder.Add(subOrder);
					// Every commission is added to the all-trades total and to exactly one of the
					// long and short totals, chosen by CurrentTrade.IsLongTrade. The other total
					// repeats its previous value so both still gain one element. Example: previous
					// totals 10, 6 and 4 with a commission of 2 on a long trade give 12, 8 and 4.
					Results._003_2_AllTradeCommission.Add(Results._003_2_AllTradeCommission[ir - 1] + segmented.Commission);

					if (CurrentTrade.IsLongTrade)
					{
						Results._003_3_LongTradeCommission.Add(Results._003_3_LongTradeCommission[ir - 1] + segmented.Commission);
						Results._003_4_ShortTradeCommission.Add(Results._003_4_ShortTradeCommission[ir - 1]);
					}
					else
					{
						Results._003_4_ShortTradeCommission.Add(Results._003_4_ShortTradeCommission[ir - 1] + segmented.Commission);
						Results._003_3_LongTradeCommission.Add(Results._003_3_LongTradeCommission[ir - 1]);
					}

					// Calcola runs only on a piece that closes a trade, after its sub-order has
					// been linked. The 500-series and the 200 and 201 groups below read
					// CurrentTrade.Profit and NumBars after this call.
					if (Results._000_8_ClosedTradeVector[ir])
					{
						CurrentTrade.Calcola(Results._023_2_percProfitTRADE[ir], Results._027_1_EntryEfficiency[ir], Results._028_1_ExitEfficiency[ir], Results._029_1_TotalEfficyency[ir], SerieItem);
					}

					// The closed state as an int: -1 when closed and 0 otherwise, matching the
					// Visual Basic integer value of True. The largest-losing and average-trade
					// functions in each group take this flag instead of the bool.
					int closedFlag = Results._000_8_ClosedTradeVector[ir] ? -1 : 0;

					// Per-trade counts take CurrentTrade.Profit with the _000_8 flag. The
					// averages, ratio, streaks and bar averages after them read the counts at
					// [ir], so these two calls come first.
					Results._500_1_NumberWinningTrade.Add(FUNCTs.fn_500_1_NumberWinningTrade((int)Math.Round(Results._500_1_NumberWinningTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit));
					Results._500_2_NumberLosingTrade.Add(FUNCTs.fn_500_2_NumberLosingTrade((int)Math.Round(Results._500_2_NumberLosingTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit));
					Results._501_1_LargestWinningTrade.Add(FUNCTs.fn_501_1_LargestWinningTrade(Results._501_1_LargestWinningTrade[ir - 1], Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit));
					Results._502_1_AverageWinningTrade.Add(FUNCTs.fn_502_1_AverageWinningTrade(Results._003_1_GrossProfit[ir], Results._500_1_NumberWinningTrade[ir]));
					Results._502_2_AveragLoosingTrade.Add(FUNCTs.fn_502_2_AveragLoosingTrade(Results._004_1_GrossLoss[ir], Results._500_2_NumberLosingTrade[ir]));
					Results._503_1_RatioAvgWinAvgLoss.Add(FUNCTs.fn_503_1_RatioAvgWinAvgLoss(Results._502_1_AverageWinningTrade[ir], Results._502_2_AveragLoosingTrade[ir]));
					Results._504_1_ConsecutiveWinner.Add(FUNCTs.fn_504_1_ConsecutiveWinnerTrade(CurrentTrade.Profit, (int)Math.Round(Results._504_1_ConsecutiveWinner[ir - 1]), Results._000_8_ClosedTradeVector[ir]));
					Results._504_2_MaxConsecutiveWinner.Add(FUNCTs.fn_504_2_MaxConsecutiveWinner((int)Math.Round(Results._504_1_ConsecutiveWinner[ir]), (int)Math.Round(Results._504_2_MaxConsecutiveWinner[ir - 1])));
					Results._504_3_NumBarsInWinnersTRADE.Add(FUNCTs.fn_504_3_NumBarsInWinnersTRADE(Results._000_8_ClosedTradeVector[ir], (int)Math.Round(Results._504_3_NumBarsInWinnersTRADE[ir - 1]), CurrentTrade.NumBars, CurrentTrade.Profit));
					Results._504_4_NumBarsInLooserTRADE.Add(FUNCTs.fn_504_4_NumBarsInLooserTRADE(Results._000_8_ClosedTradeVector[ir], (int)Math.Round(Results._504_4_NumBarsInLooserTRADE[ir - 1]), CurrentTrade.NumBars, CurrentTrade.Profit));
					Results._505_1_AvgNumBarsInWinners.Add(FUNCTs.fn_505_1_AvgNumBarsInWinners((int)Math.Round(Results._500_1_NumberWinningTrade[ir]), (int)Math.Round(Results._500_1_NumberWinningTrade[ir - 1]), Results._505_1_AvgNumBarsInWinners[ir - 1], Results._504_3_NumBarsInWinnersTRADE[ir], Results._000_8_ClosedTradeVector[ir]));
					// Percent profitable divides through its function using the winning-trade
					// count and _005_1[ir], not the closed-trade count.
					Results._506_1_PercentProfitable.Add(FUNCTs.fn_506_1_PercentProfitable(Results._500_1_NumberWinningTrade[ir], Results._005_1_TotalOpenedTrade[ir]));
					Results._508_1_LargestLosingTrade.Add(FUNCTs.fn_508_1_LargestLosingTrade(Results._508_1_LargestLosingTrade[ir - 1], closedFlag, CurrentTrade.Profit));
					Results._510_1_AverageTrade.Add(FUNCTs.fn_510_1_AverageTrade(Results._001_1_TotalNetProfit[ir], (int)Math.Round(Results._005_1_TotalOpenedTrade[ir]), Results._510_1_AverageTrade[ir - 1], closedFlag));
					Results._511_1_ConsecutiveLoserTrade.Add(FUNCTs.fn_511_1_ConsecutiveLoserTrade(CurrentTrade.Profit, (int)Math.Round(Results._511_1_ConsecutiveLoserTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir]));
					Results._511_2_MaxConsecutiveLosers.Add(FUNCTs.fn_511_2_MaxConsecutiveLosers((int)Math.Round(Results._511_1_ConsecutiveLoserTrade[ir]), (int)Math.Round(Results._511_2_MaxConsecutiveLosers[ir - 1])));
					Results._512_1_AvgNumBarsInLosers.Add(FUNCTs.fn_512_1_AvgNumBarsInLosers(Results._500_2_NumberLosingTrade[ir], Results._500_2_NumberLosingTrade[ir - 1], Results._512_1_AvgNumBarsInLosers[ir - 1], Results._504_4_NumBarsInLooserTRADE[ir], Results._000_8_ClosedTradeVector[ir]));

					// The 200 group repeats the trade statistics, with each function also given
					// _000_1[ir - 1]. The group's internal order matters as in the main block: for
					// example, its net profit reads the gross loss, gross profit and commission
					// appended just before it.
					Results._200_0001_LT_GrossLoss.Add(FUNCTs.fn_200_0001_LT_GrossLoss(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._200_0001_LT_GrossLoss[ir - 1], Results._000_3_CurrentPL[ir]));
					Results._200_0002_LT_GrossProfit.Add(FUNCTs.fn_200_0002_LT_GrossProfit(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._200_0002_LT_GrossProfit[ir - 1], Results._000_3_CurrentPL[ir]));
					Results._200_0003_LT_CommissionPaid.Add(FUNCTs.fn_200_0003_LT_CommissionPaid(segmented.Commission, Results._200_0003_LT_CommissionPaid[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], segmented.Quantita));
					Results._200_001_LT_TotalNetProfit.Add(FUNCTs.fn_200_001_LT_TotalNetProfit(Results._200_0001_LT_GrossLoss[ir], Results._200_0002_LT_GrossProfit[ir], Results._200_0003_LT_CommissionPaid[ir]));
					Results._200_002_LT_OpenPositionPL.Add(FUNCTs.fn_200_002_LT_OpenPositionPL(SegmentBar.Close, Results._000_1_QuantitaTOTInPortafoglio[ir], Results._000_2_PrezzoMedioDiCarico[ir], segmented.PValue));
					Results._200_0021_LT_TotalOpenedTrade.Add(FUNCTs.fn_200_0021_LT_TotalOpenedTrade(Results._005_1_TotalOpenedTrade[ir - 1], Results._005_1_TotalOpenedTrade[ir], Results._000_1_QuantitaTOTInPortafoglio[ir], Results._200_0021_LT_TotalOpenedTrade[ir - 1]));
					Results._200_015_LT_NumberWinningTrade.Add(FUNCTs.fn_200_015_LT_NumberWinningTrade((int)Math.Round(Results._200_015_LT_NumberWinningTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_016_LT_NumberLosingTrade.Add(FUNCTs.fn_200_016_LT_NumberLosingTrade((int)Math.Round(Results._200_016_LT_NumberLosingTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					// Written in place, so the series needs an element at ir. It is the sum of the
					// two counts just appended (for example, 3 winners and 2 losers give 5) and is
					// then passed to the group's percent-profitable call.
					Results._200_0022_LT_TotalClosedTrade[ir] = Results._200_015_LT_NumberWinningTrade[ir] + Results._200_016_LT_NumberLosingTrade[ir];
					Results._200_017_LT_LargestWinningTrade.Add(FUNCTs.fn_200_017_LT_LargestWinningTrade(Results._200_017_LT_LargestWinningTrade[ir - 1], Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_018_LT_AverageWinningTrade.Add(FUNCTs.fn_200_018_LT_AverageWinningTrade(Results._200_0002_LT_GrossProfit[ir], Results._200_015_LT_NumberWinningTrade[ir]));
					Results._200_019_LT_AverageLoosingTrade.Add(FUNCTs.fn_200_019_LT_AverageLoosingTrade(Results._200_0001_LT_GrossLoss[ir], Results._200_016_LT_NumberLosingTrade[ir]));
					Results._200_020_LT_RatioAvgWinAvgLoss.Add(FUNCTs.fn_200_020_LT_RatioAvgWinAvgLoss(Results._200_018_LT_AverageWinningTrade[ir], Results._200_019_LT_AverageLoosingTrade[ir]));
					Results._200_021_LT_ConsecutiveWinnerTrade.Add(FUNCTs.fn_200_021_LT_ConsecutiveWinnerTrade(CurrentTrade.Profit, (int)Math.Round(Results._200_021_LT_ConsecutiveWinnerTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_022_LT_MaxConsecutiveWinner.Add(FUNCTs.fn_200_022_LT_MaxConsecutiveWinner((int)Math.Round(Results._200_021_LT_ConsecutiveWinnerTrade[ir]), (int)Math.Round(Results._200_022_LT_MaxConsecutiveWinner[ir - 1])));
					Results._200_023_LT_NumBarsInWinnersTRADE.Add(FUNCTs.fn_200_023_LT_NumBarsInWinnersTRADE(Results._000_8_ClosedTradeVector[ir], (int)Math.Round(Results._200_023_LT_NumBarsInWinnersTRADE[ir - 1]), CurrentTrade.NumBars, CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_024_LT_NumBarsInLooserTRADE.Add(FUNCTs.fn_200_024_LT_NumBarsInLooserTRADE(Results._000_8_ClosedTradeVector[ir], (int)Math.Round(Results._200_024_LT_NumBarsInLooserTRADE[ir - 1]), CurrentTrade.NumBars, CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_025_LT_AvgNumBarsInWinners.Add(FUNCTs.fn_200_025_LT_AvgNumBarsInWinners((int)Math.Round(Results._200_015_LT_NumberWinningTrade[ir]), (int)Math.Round(Results._200_015_LT_NumberWinningTrade[ir - 1]), Results._200_025_LT_AvgNumBarsInWinners[ir - 1], Results._200_023_LT_NumBarsInWinnersTRADE[ir], Results._000_8_ClosedTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_026_LT_PercentProfitable.Add(FUNCTs.fn_200_026_LT_PercentProfitable(Results._200_015_LT_NumberWinningTrade[ir], Results._200_0022_LT_TotalClosedTrade[ir]));
					Results._200_027_LT_LargestLosingTrade.Add(FUNCTs.fn_200_027_LT_LargestLosingTrade(Results._200_027_LT_LargestLosingTrade[ir - 1], closedFlag, CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_028_LT_AverageTrade.Add(FUNCTs.fn_200_028_LT_AverageTrade(Results._001_1_TotalNetProfit[ir], (int)Math.Round(Results._200_0021_LT_TotalOpenedTrade[ir]), Results._200_028_LT_AverageTrade[ir - 1], closedFlag, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_029_LT_ConsecutiveLoserTrade.Add(FUNCTs.fn_200_029_LT_ConsecutiveLoserTrade(CurrentTrade.Profit, (int)Math.Round(Results._200_029_LT_ConsecutiveLoserTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_030_LT_MaxConsecutiveLosers.Add(FUNCTs.fn_200_030_LT_MaxConsecutiveLosers((int)Math.Round(Results._200_029_LT_ConsecutiveLoserTrade[ir]), (int)Math.Round(Results._200_030_LT_MaxConsecutiveLosers[ir - 1])));
					Results._200_031_LT_AvgNumBarsInLosers.Add(FUNCTs.fn_200_031_LT_AvgNumBarsInLosers(Results._200_016_LT_NumberLosingTrade[ir], Results._200_016_LT_NumberLosingTrade[ir - 1], Results._200_031_LT_AvgNumBarsInLosers[ir - 1], Results._200_024_LT_NumBarsInLooserTRADE[ir], Results._000_8_ClosedTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._200_032_LT_MaxIntradayDrowdown.Add(FUNCTs.fn_200_032_LT_MaxIntradayDrowdown(Results._005_6_L_Min[ir], Results._005_5_H_Max[ir], Results._000_2_PrezzoMedioDiCarico[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], segmented.PValue, Results._200_032_LT_MaxIntradayDrowdown[ir - 1], segmented.SignalType, segmented.Prezzo_Eseguito));
					Results._200_033_LT_ProfictFactor.Add(FUNCTs.fn_200_033_LT_ProfictFactor(Results._200_0002_LT_GrossProfit[ir], Results._200_0001_LT_GrossLoss[ir]));
					Results._200_0331_LT_MaxQtaTOTInLastTrade.Add(FUNCTs.fn_200_0331_LT_MaxQtaTOTInLastTrade(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir], Results._200_0021_LT_TotalOpenedTrade[ir - 1], Results._200_0021_LT_TotalOpenedTrade[ir], Results._200_0331_LT_MaxQtaTOTInLastTrade[ir - 1]));
					Results._200_034_LT_MaxNumContractHeld.Add(FUNCTs.fn_200_034_LT_MaxNumContractHeld(Results._200_034_LT_MaxNumContractHeld[ir - 1], Results._200_0331_LT_MaxQtaTOTInLastTrade[ir]));
					Results._200_03404_LT_ValoreInvestimento.Add(FUNCTs.fn_200_03404_LT_ValoreInvestimento(Results._000_1_QuantitaTOTInPortafoglio[ir], Results._000_2_PrezzoMedioDiCarico[ir], segmented.PValue));
					Results._200_03405_LT_maxValoreInvestimento.Add(FUNCTs.fn_200_03405_LT_maxValoreInvestimento(Results._200_03405_LT_maxValoreInvestimento[ir - 1], Results._200_03404_LT_ValoreInvestimento[ir]));
					// Written in place. It takes the group's own net profit with _026_1_1[ir], and
					// the return-on-account call after it uses the group's own drawdown and net
					// profit.
					Results._200_035_LT_AccountSizeRequired[ir] = FUNCTs.fn_200_035_LT_AccountSizeRequired(Conversions.ToDouble(CapitaleIniziale), Results._200_001_LT_TotalNetProfit[ir], Results._026_1_1_LT_DrowDown[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._200_035_LT_AccountSizeRequired[ir - 1]);
					Results._200_036_LT_ReturnOnAccount.Add(FUNCTs.fn_200_036_LT_ReturnOnAccount(Results._200_032_LT_MaxIntradayDrowdown[ir], Results._200_001_LT_TotalNetProfit[ir]));

					// The 201 group mirrors the 200 group call for call, again passing _000_1[ir -
					// 1]. It uses _026_1_2 where the 200 group uses _026_1_1, and its total-closed
					// count and account size are also written in place.
					Results._201_0001_ST_GrossLoss.Add(FUNCTs.fn_201_0001_ST_GrossLoss(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._201_0001_ST_GrossLoss[ir - 1], Results._000_3_CurrentPL[ir]));
					Results._201_0002_ST_GrossProfit.Add(FUNCTs.fn_201_0002_ST_GrossProfit(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._201_0002_ST_GrossProfit[ir - 1], Results._000_3_CurrentPL[ir]));
					Results._201_0003_ST_CommissionPaid.Add(FUNCTs.fn_201_0003_ST_CommissionPaid(segmented.Commission, Results._201_0003_ST_CommissionPaid[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], segmented.Quantita));
					Results._201_001_ST_TotalNetProfit.Add(FUNCTs.fn_201_001_ST_TotalNetProfit(Results._201_0001_ST_GrossLoss[ir], Results._201_0002_ST_GrossProfit[ir], Results._201_0003_ST_CommissionPaid[ir]));
					Results._201_002_ST_OpenPositionPL.Add(FUNCTs.fn_201_002_ST_OpenPositionPL(SegmentBar.Close, Results._000_1_QuantitaTOTInPortafoglio[ir], Results._000_2_PrezzoMedioDiCarico[ir], segmented.PValue));
					Results._201_0021_ST_TotalOpenedTrade.Add(FUNCTs.fn_201_0021_ST_TotalOpenedTrade(Results._005_1_TotalOpenedTrade[ir - 1], Results._005_1_TotalOpenedTrade[ir], Results._000_1_QuantitaTOTInPortafoglio[ir], Results._201_0021_ST_TotalOpenedTrade[ir - 1]));
					Results._201_015_ST_NumberWinningTrade.Add(FUNCTs.fn_201_015_ST_NumberWinningTrade((int)Math.Round(Results._201_015_ST_NumberWinningTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_016_ST_NumberLosingTrade.Add(FUNCTs.fn_201_016_ST_NumberLosingTrade((int)Math.Round(Results._201_016_ST_NumberLosingTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_0022_ST_TotalClosedTrade[ir] = Results._201_015_ST_NumberWinningTrade[ir] + Results._201_016_ST_NumberLosingTrade[ir];
					Results._201_017_ST_LargestWinningTrade.Add(FUNCTs.fn_201_017_ST_LargestWinningTrade(Results._201_017_ST_LargestWinningTrade[ir - 1], Results._000_8_ClosedTradeVector[ir], CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_018_ST_AverageWinningTrade.Add(FUNCTs.fn_201_018_ST_AverageWinningTrade(Results._201_0002_ST_GrossProfit[ir], Results._201_015_ST_NumberWinningTrade[ir]));
					Results._201_019_ST_AverageLoosingTrade.Add(FUNCTs.fn_201_019_ST_AverageLoosingTrade(Results._201_0001_ST_GrossLoss[ir], Results._201_016_ST_NumberLosingTrade[ir]));
					Results._201_020_ST_RatioAvgWinAvgLoss.Add(FUNCTs.fn_201_020_ST_RatioAvgWinAvgLoss(Results._201_018_ST_AverageWinningTrade[ir], Results._201_019_ST_AverageLoosingTrade[ir]));
					Results._201_021_ST_ConsecutiveWinnerTrade.Add(FUNCTs.fn_201_021_ST_ConsecutiveWinnerTrade(CurrentTrade.Profit, (int)Math.Round(Results._201_021_ST_ConsecutiveWinnerTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_022_ST_MaxConsecutiveWinner.Add(FUNCTs.fn_201_022_ST_MaxConsecutiveWinner((int)Math.Round(Results._201_021_ST_ConsecutiveWinnerTrade[ir]), (int)Math.Round(Results._201_022_ST_MaxConsecutiveWinner[ir - 1])));
					Results._201_023_ST_NumBarsInWinnersTRADE.Add(FUNCTs.fn_201_023_ST_NumBarsInWinnersTRADE(Results._000_8_ClosedTradeVector[ir], (int)Math.Round(Results._201_023_ST_NumBarsInWinnersTRADE[ir - 1]), CurrentTrade.NumBars, CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_024_ST_NumBarsInLooserTRADE.Add(FUNCTs.fn_201_024_ST_NumBarsInLooserTRADE(Results._000_8_ClosedTradeVector[ir], (int)Math.Round(Results._201_024_ST_NumBarsInLooserTRADE[ir - 1]), CurrentTrade.NumBars, CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_025_ST_AvgNumBarsInWinners.Add(FUNCTs.fn_201_025_ST_AvgNumBarsInWinners((int)Math.Round(Results._201_015_ST_NumberWinningTrade[ir]), (int)Math.Round(Results._201_015_ST_NumberWinningTrade[ir - 1]), Results._201_025_ST_AvgNumBarsInWinners[ir - 1], Results._201_023_ST_NumBarsInWinnersTRADE[ir], Results._000_8_ClosedTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_026_ST_PercentProfitable.Add(FUNCTs.fn_201_026_ST_PercentProfitable(Results._201_015_ST_NumberWinningTrade[ir], Results._201_0022_ST_TotalClosedTrade[ir]));
					Results._201_027_ST_LargestLosingTrade.Add(FUNCTs.fn_201_027_ST_LargestLosingTrade(Results._201_027_ST_LargestLosingTrade[ir - 1], closedFlag, CurrentTrade.Profit, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_028_ST_AverageTrade.Add(FUNCTs.fn_201_028_ST_AverageTrade(Results._001_1_TotalNetProfit[ir], (int)Math.Round(Results._201_0021_ST_TotalOpenedTrade[ir]), Results._201_028_ST_AverageTrade[ir - 1], closedFlag, Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_029_ST_ConsecutiveLoserTrade.Add(FUNCTs.fn_201_029_ST_ConsecutiveLoserTrade(CurrentTrade.Profit, (int)Math.Round(Results._201_029_ST_ConsecutiveLoserTrade[ir - 1]), Results._000_8_ClosedTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_030_ST_MaxConsecutiveLosers.Add(FUNCTs.fn_201_030_ST_MaxConsecutiveLosers((int)Math.Round(Results._201_029_ST_ConsecutiveLoserTrade[ir]), (int)Math.Round(Results._201_030_ST_MaxConsecutiveLosers[ir - 1])));
					Results._201_031_ST_AvgNumBarsInLosers.Add(FUNCTs.fn_201_031_ST_AvgNumBarsInLosers(Results._201_016_ST_NumberLosingTrade[ir], Results._201_016_ST_NumberLosingTrade[ir - 1], Results._201_031_ST_AvgNumBarsInLosers[ir - 1], Results._201_024_ST_NumBarsInLooserTRADE[ir], Results._000_8_ClosedTradeVector[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1]));
					Results._201_032_ST_MaxIntradayDrowdown.Add(FUNCTs.fn_201_032_ST_MaxIntradayDrowdown(Results._005_6_L_Min[ir], Results._005_5_H_Max[ir], Results._000_2_PrezzoMedioDiCarico[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], segmented.PValue, Results._201_032_ST_MaxIntradayDrowdown[ir - 1], segmented.SignalType, segmented.Prezzo_Eseguito));
					Results._201_033_ST_ProfictFactor.Add(FUNCTs.fn_201_033_ST_ProfictFactor(Results._201_0002_ST_GrossProfit[ir], Results._201_0001_ST_GrossLoss[ir]));
					Results._201_0331_ST_MaxQtaTOTInLastTrade.Add(FUNCTs.fn_201_0331_ST_MaxQtaTOTInLastTrade(Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._000_1_QuantitaTOTInPortafoglio[ir], Results._201_0021_ST_TotalOpenedTrade[ir - 1], Results._201_0021_ST_TotalOpenedTrade[ir], Results._201_0331_ST_MaxQtaTOTInLastTrade[ir - 1]));
					Results._201_034_ST_MaxNumContractHeld.Add(FUNCTs.fn_201_034_ST_MaxNumContractHeld(Results._201_034_ST_MaxNumContractHeld[ir - 1], Results._201_0331_ST_MaxQtaTOTInLastTrade[ir]));
					Results._201_03404_ST_ValoreInvestimento.Add(FUNCTs.fn_201_03404_ST_ValoreInvestimento(Results._000_1_QuantitaTOTInPortafoglio[ir], Results._000_2_PrezzoMedioDiCarico[ir], segmented.PValue));
					Results._201_03405_ST_maxValoreInvestimento.Add(FUNCTs.fn_201_03405_ST_maxValoreInvestimento(Results._201_03405_ST_maxValoreInvestimento[ir - 1], Results._201_03404_ST_ValoreInvestimento[ir]));
					Results._201_035_ST_AccountSizeRequired[ir] = FUNCTs.fn_201_035_ST_AccountSizeRequired(Conversions.ToDouble(CapitaleIniziale), Results._201_001_ST_TotalNetProfit[ir], Results._026_1_2_ST_DrowDown[ir], Results._000_1_QuantitaTOTInPortafoglio[ir - 1], Results._201_035_ST_AccountSizeRequired[ir - 1]);
					Results._201_036_ST_ReturnOnAccount.Add(FUNCTs.fn_201_036_ST_ReturnOnAccount(Results._201_032_ST_MaxIntradayDrowdown[ir], Results._201_001_ST_TotalNetProfit[ir]));

					// True only when the piece just linked is the trade's only sub-order, which
					// holds for a piece that opened a new Trade. Interaction.IIf returns an
					// object, hence the conversion to bool.
					bool IsFirstSubOrder = Conversions.ToBoolean(Interaction.IIf(CurrentTrade.LinkedSubOrder.Count == 1, true, false));
					// The time-in-market and flat-period series receive this piece's date, the
					// predecessor's date and IsFirstSubOrder. The percent-in-market call combines
					// Seriedata with the time-in-market value at ir, so that value must be
					// appended first.
					Results._605_1_TimeInTheMarket.Add(FUNCTs.fn_605_1_TimeInTheMarket(Results._605_1_TimeInTheMarket[ir - 1], subOrder.Date, segmented_LastItem.Data_Esecuzione_Segnale, IsFirstSubOrder));
					Results._605_2_PercentInTheMarket.Add(FUNCTs.fn_605_2_PercentInTheMarket(Seriedata, subOrder.Date, Results._605_1_TimeInTheMarket[ir]));
					Results._605_3_LongestFlatPeriod.Add(FUNCTs.fn_605_3_LongestFlatPeriod(Results._605_3_LongestFlatPeriod[ir - 1], subOrder.Date, segmented_LastItem.Data_Esecuzione_Segnale, Seriedata, IsFirstSubOrder));
					Results._605_4_SommatoriaFlatPeriod.Add(FUNCTs.fn_605_4_SommatoriaFlatPeriod(Results._605_4_SommatoriaFlatPeriod[ir - 1], segmented.Data_Esecuzione_Segnale, segmented_LastItem.Data_Esecuzione_Segnale, IsFirstSubOrder));

					// The winning and losing flat-period sums need the previous trade's EndDate
					// and this trade's StartDate. They are computed only for a closing piece when
					// at least two trades exist; otherwise the previous values are repeated to
					// keep one element per step.
					if (Results._000_8_ClosedTradeVector[ir])
					{
						if (Results._Trades.Count > 1)
						{
							Results._605_5_SommatoriaFlatPeriod_WinTrades.Add(FUNCTs.fn_605_5_SommatoriaFlatPeriod_WinTrades(Results._605_5_SommatoriaFlatPeriod_WinTrades[ir - 1], Results._Trades[Results._Trades.Count - 2].EndDate, CurrentTrade.StartDate, CurrentTrade.Profit));
							Results._605_6_SommatoriaFlatPeriod_LoseTrades.Add(FUNCTs.fn_605_6_SommatoriaFlatPeriod_LoseTrades(Results._605_6_SommatoriaFlatPeriod_LoseTrades[ir - 1], Results._Trades[Results._Trades.Count - 2].EndDate, CurrentTrade.StartDate, CurrentTrade.Profit));
						}
						else
						{
							Results._605_5_SommatoriaFlatPeriod_WinTrades.Add(Results._605_5_SommatoriaFlatPeriod_WinTrades[ir - 1]);
							Results._605_6_SommatoriaFlatPeriod_LoseTrades.Add(Results._605_6_SommatoriaFlatPeriod_LoseTrades[ir - 1]);
						}
						Results._605_7_TimeIn_LoseTrades.Add(FUNCTs.fn_605_7_TimeIn_LoseTrades(Results._605_7_TimeIn_LoseTrades[ir - 1], CurrentTrade.StartDate, CurrentTrade.EndDate, CurrentTrade.Profit));
						Results._605_8_TimeIn_WinTrades.Add(FUNCTs.fn_605_8_TimeIn_WinTrades(Results._605_8_TimeIn_WinTrades[ir - 1], CurrentTrade.StartDate, CurrentTrade.EndDate, CurrentTrade.Profit));
					}
					else
					{
						Results._605_5_SommatoriaFlatPeriod_WinTrades.Add(Results._605_5_SommatoriaFlatPeriod_WinTrades[ir - 1]);
						Results._605_6_SommatoriaFlatPeriod_LoseTrades.Add(Results._605_6_SommatoriaFlatPeriod_LoseTrades[ir - 1]);
						Results._605_7_TimeIn_LoseTrades.Add(Results._605_7_TimeIn_LoseTrades[ir - 1]);
						Results._605_8_TimeIn_WinTrades.Add(Results._605_8_TimeIn_WinTrades[ir - 1]);
					}

					// The averages combine sums at [ir] with different counts: _Trades.Count for
					// time in trades, _005_1 for time between trades, and the 500-series winning
					// and losing counts for the rest.
					Results._606_1_AverageTimeInTrades.Add(FUNCTs.fn_606_1_AverageTimeInTrades(Results._605_1_TimeInTheMarket[ir], Results._Trades.Count));
					Results._607_1_AverageTimeBeatweenTrades.Add(FUNCTs.fn_607_1_AverageTimeBeatweenTrades(Results._605_4_SommatoriaFlatPeriod[ir], (int)Math.Round(Results._005_1_TotalOpenedTrade[ir])));
					Results._607_2_AverageTimeInWinningTrades.Add(FUNCTs.fn_607_2_AverageTimeInWinningTrades(Results._605_8_TimeIn_WinTrades[ir], (int)Math.Round(Results._500_1_NumberWinningTrade[ir])));
					Results._608_1_AverageTimeBeatweenWinningTrades.Add(FUNCTs.fn_608_1_AverageTimeBeatweenWinningTrades(Results._605_5_SommatoriaFlatPeriod_WinTrades[ir], (int)Math.Round(Results._500_1_NumberWinningTrade[ir])));
					Results._609_1_AverageTimeInLoosingTrades.Add(FUNCTs.fn_609_1_AverageTimeInLoosingTrades(Results._605_7_TimeIn_LoseTrades[ir], (int)Math.Round(Results._500_2_NumberLosingTrade[ir])));
					Results._610_1_AverageTimeBetweenLosingTrades.Add(FUNCTs.fn_610_1_AverageTimeBetweenLosingTrades(Results._605_6_SommatoriaFlatPeriod_LoseTrades[ir], (int)Math.Round(Results._500_2_NumberLosingTrade[ir])));

					// The duplication counter and the relative-extreme series take the whole
					// equity line with ir and the previous counter value. These appends land after
					// the pre-loop shift, at index ir.
					Results._611_000_ContatoreDuplicazione.Add(FUNCTs.fn_611_000_ContatoreDuplicazione(Results._001_2_EquityLine, ir, Results._611_000_ContatoreDuplicazione[ir - 1]));
					Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX.Add(FUNCTs.fn_611_001_PrecedentINDEX_EquityLineIsARelativeMAX(Results._001_2_EquityLine, ir, Results._611_000_ContatoreDuplicazione[ir - 1]));
					Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN.Add(FUNCTs.fn_611_002_PrecedentINDEX_EquityLineIsARelativeMIN(Results._001_2_EquityLine, ir, Results._611_000_ContatoreDuplicazione[ir - 1]));
					Results._611_003_EquityAbsoluteMAX.Add(FUNCTs.fn_611_003_EquityAbsoluteMAX(Results._001_2_EquityLine[ir], Results._611_003_EquityAbsoluteMAX[ir - 1]));
					Results._611_004_EquityAbsoluteMIN.Add(FUNCTs.fn_611_004_EquityAbsoluteMIN(Results._001_2_EquityLine[ir], Results._611_004_EquityAbsoluteMIN[ir - 1]));
					Results._611_005_PrecedentEquity_ISPositivePeak.Add(FUNCTs.fn_611_005_PrecedentEquity_ISPositivePeak(Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[ir], Results._611_003_EquityAbsoluteMAX, Results._001_2_EquityLine, Results._611_000_ContatoreDuplicazione[ir - 1], ir));
					Results._611_006_PrecedentEquity_ISNegativePeak.Add(FUNCTs.fn_611_006_PrecedentEquity_ISNegativePeak(Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[ir], Results._611_004_EquityAbsoluteMIN, Results._001_2_EquityLine, Results._611_000_ContatoreDuplicazione[ir - 1], ir));
					// The peak dates use the predecessor piece's date, segmented_LastItem, not the
					// current piece's date. The peak counters and average intervals then read the
					// flags and dates at [ir].
					Results._611_007_PrecedentLastPeak_UP_Date.Add(FUNCTs.fn_611_007_PrecedentLastPeak_UP_Date(Results._611_005_PrecedentEquity_ISPositivePeak[ir], segmented_LastItem.Data_Esecuzione_Segnale, Results._611_007_PrecedentLastPeak_UP_Date[ir - 1]));
					Results._611_008_PrecedentLastPeak_DW_Date.Add(FUNCTs.fn_611_008_PrecedentLastPeak_DW_Date(Results._611_006_PrecedentEquity_ISNegativePeak[ir], segmented_LastItem.Data_Esecuzione_Segnale, Results._611_008_PrecedentLastPeak_DW_Date[ir - 1]));
					Results._611_6_precedentContatorePeack_UP.Add(FUNCTs.fn_611_6_precedentContatorePeack_UP(Results._611_005_PrecedentEquity_ISPositivePeak[ir], Results._611_6_precedentContatorePeack_UP[ir - 1]));
					Results._611_7_precedentContatorePeack_DW.Add(FUNCTs.fn_611_7_precedentContatorePeack_DW(Results._611_006_PrecedentEquity_ISNegativePeak[ir], Results._611_7_precedentContatorePeack_DW[ir - 1]));
					Results._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS.Add(FUNCTs.fn_611_8_Precedent_AverageTimeBetweenUpPeaksDAYS(Seriedata, Results._611_007_PrecedentLastPeak_UP_Date[ir], Results._611_6_precedentContatorePeack_UP[ir]));
					Results._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS.Add(FUNCTs.fn_611_9_Precedent_AverageTimeBetweenDWPeaksDAYS(Seriedata, Results._611_008_PrecedentLastPeak_DW_Date[ir], Results._611_7_precedentContatorePeack_DW[ir]));

					// The 612 to 617 figures compare the absolute extremes with initial capital.
					// The date functions get the current equity and the previous extreme at [ir -
					// 1], so _611_003 and _611_004 at ir - 1 must still be unchanged here.
					Results._612_1_MaximumEquityRunUpDAYLI.Add(FUNCTs.fn_612_1_MaximumEquityRunUpDAYLI(Results._611_003_EquityAbsoluteMAX[ir], Conversions.ToDouble(CapitaleIniziale)));
					Results._613_1_MaximumEquityRunUpDAYLI_DATE.Add(FUNCTs.fn_613_1_MaximumEquityRunUpDAYLI_DATE(Results._613_1_MaximumEquityRunUpDAYLI_DATE[ir - 1], segmented.Data_Esecuzione_Segnale, Results._001_2_EquityLine[ir], Results._611_003_EquityAbsoluteMAX[ir - 1]));
					Results._614_1_MaximumEquityRunUpDAYLI_PERCENTUAL.Add(FUNCTs.fn_614_1_MaximumEquityRunUpDAYLI_PERCENTUAL(Results._612_1_MaximumEquityRunUpDAYLI[ir], Conversions.ToDouble(CapitaleIniziale)));
					Results._615_1_MaximumEquityDrawdownDAYLI.Add(FUNCTs.fn_615_1_MaximumEquityDrawdownDAYLI(Results._611_004_EquityAbsoluteMIN[ir], Conversions.ToDouble(CapitaleIniziale)));
					Results._616_1_MaximumEquityDrawdownDAYLI_DATE.Add(FUNCTs.fn_616_1_MaximumEquityDrawdownDAYLI_DATE(Results._616_1_MaximumEquityDrawdownDAYLI_DATE[ir - 1], segmented.Data_Esecuzione_Segnale, Results._001_2_EquityLine[ir], Results._611_004_EquityAbsoluteMIN[ir - 1]));
					Results._617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL.Add(FUNCTs.fn_617_1_MaximumEquityDrawdownDAYLI_PERCENTUAL(Results._615_1_MaximumEquityDrawdownDAYLI[ir], Conversions.ToDouble(CapitaleIniziale)));

					// These win-loss statistics are recomputed only on a closing piece and copied
					// forward otherwise, so every series still gains exactly one element per step.
					if (Results._000_8_ClosedTradeVector[ir])
					{
						Results._551_1_NumberWinningTrade.Add(FUNCTs.fn_551_1_NumberWinningTrade((int)Math.Round(Results._500_1_NumberWinningTrade[ir])));
						Results._551_2_NumberLosingTrade.Add(FUNCTs.fn_551_2_NumberLosingTrade((int)Math.Round(Results._500_2_NumberLosingTrade[ir])));
						// The average winning and losing trade are rounded to int with Math.Round
						// before being passed: 12.5 becomes 12 and 13.5 becomes 14.
						Results._552_1_AverageWinningTrade.Add(FUNCTs.fn_552_1_AverageWinningTrade((int)Math.Round(Results._502_1_AverageWinningTrade[ir])));
						Results._552_2_AverageLoosingTrade.Add(FUNCTs.fn_552_2_AverageLoosingTrade((int)Math.Round(Results._502_2_AveragLoosingTrade[ir])));
						// Standard deviations are taken over every trade in _Trades with positive
						// profit and every trade with negative profit. A trade with a profit of
						// exactly zero is in neither array.
						Results._553_1_OneSTDEVWinningTrade.Add(FUNCTs.fn_553_1_OneSTDEVWinningTrade(Results._Trades.Where(t => t.Profit > 0).Select(t => t.Profit).ToArray()));
						Results._553_2_OneSTDEVLoosingTrade.Add(FUNCTs.fn_553_2_OneSTDEVLoosingTrade(Results._Trades.Where(t => t.Profit < 0).Select(t => t.Profit).ToArray()));
						Results._553_3_AverageWinningTradePLUS1STDEV.Add(FUNCTs.fn_553_3_AverageWinningTradePLUS1STDEV(Results._552_1_AverageWinningTrade[ir], Results._553_1_OneSTDEVWinningTrade[ir]));
						Results._553_4_AverageWinningTradeMINUS1STDEV.Add(FUNCTs.fn_553_4_AverageWinningTradeMINUS1STDEV(Results._552_1_AverageWinningTrade[ir], Results._553_1_OneSTDEVWinningTrade[ir]));
						Results._553_5_AverageLoosingTradePLUS1STDEV.Add(FUNCTs.fn_553_5_AverageLoosingTradePLUS1STDEV(Results._552_2_AverageLoosingTrade[ir], Results._553_2_OneSTDEVLoosingTrade[ir]));
						Results._553_6_AverageLoosingTradeMINUS1STDEV.Add(FUNCTs.fn_553_6_AverageLoosingTradeMINUS1STDEV(Results._552_2_AverageLoosingTrade[ir], Results._553_2_OneSTDEVLoosingTrade[ir]));
						Results._554_1_LargestWinningTrade.Add(FUNCTs.fn_554_1_LargestWinningTrade(CurrentTrade.Profit, Results._554_1_LargestWinningTrade[ir - 1]));
						Results._554_2_LargestLoosingTrade.Add(FUNCTs.fn_554_2_LargestLoosingTrade(CurrentTrade.Profit, Results._554_2_LargestLoosingTrade[ir - 1]));
						Results._555_1_LargestWinningTradeOnTotalNetProfit.Add(FUNCTs.fn_555_1_LargestWinningTradeOnTotalNetProfit(Results._554_1_LargestWinningTrade[ir], Results._001_1_TotalNetProfit[ir]));
						Results._555_2_LargestLoosingTradeOnTotalNetProfit.Add(FUNCTs.fn_555_2_LargestLoosingTradeOnTotalNetProfit(Results._554_2_LargestLoosingTrade[ir], Results._001_1_TotalNetProfit[ir]));
						Results._556_1_CoefficientOfVariationWinningTrade.Add(FUNCTs.fn_556_1_CoefficientOfVariationWinningTrade(Results._553_1_OneSTDEVWinningTrade[ir], Results._552_1_AverageWinningTrade[ir]));
						Results._556_2_CoefficientOfVariationLosingTrade.Add(FUNCTs.fn_556_2_CoefficientOfVariationLosingTrade(Results._553_2_OneSTDEVLoosingTrade[ir], Results._552_2_AverageLoosingTrade[ir]));
						Results._557_1_SommaProfitConsecutivi.Add(FUNCTs.fn_557_1_SommaProfitConsecutivi(CurrentTrade.Profit, Results._557_1_SommaProfitConsecutivi[ir - 1]));
						Results._557_2_SommaLossConsecutivi.Add(FUNCTs.fn_557_2_SommaLossConsecutivi(CurrentTrade.Profit, Results._557_2_SommaLossConsecutivi[ir - 1]));
						Results._557_3_LargestConsecutiveWinningTrade.Add(FUNCTs.fn_557_3_LargestConsecutiveWinningTrade(Results._557_3_LargestConsecutiveWinningTrade[ir - 1], Results._557_1_SommaProfitConsecutivi[ir]));
						Results._557_4_LargestConsecutiveLosingTrade.Add(FUNCTs.fn_557_4_LargestConsecutiveLosingTrade(Results._557_4_LargestConsecutiveLosingTrade[ir - 1], Results._557_2_SommaLossConsecutivi[ir]));
						Results._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit.Add(FUNCTs.fn_558_1_LargestConsecutiveWinningTradeOnTotalNetProfit(Results._557_3_LargestConsecutiveWinningTrade[ir], Results._001_1_TotalNetProfit[ir]));
						Results._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit.Add(FUNCTs.fn_558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit(Results._557_4_LargestConsecutiveLosingTrade[ir], Results._001_1_TotalNetProfit[ir]));
						// The elapsed years, months, weeks and days all run from Seriedata, the
						// first bar's date, to the closing trade's EndDate.
						Results._601_1_Years.Add(FUNCTs.fn_601_1_Years(Seriedata, CurrentTrade.EndDate));
						Results._602_1_Months.Add(FUNCTs.fn_602_1_Months(Seriedata, CurrentTrade.EndDate));
						Results._603_1_Weeks.Add(FUNCTs.fn_603_1_Weeks(Seriedata, CurrentTrade.EndDate));
						Results._604_1_Days.Add(FUNCTs.fn_604_1_Days(Seriedata, CurrentTrade.EndDate));
					}
					else
					{
						Results._551_1_NumberWinningTrade.Add(Results._551_1_NumberWinningTrade[ir - 1]);
						Results._551_2_NumberLosingTrade.Add(Results._551_2_NumberLosingTrade[ir - 1]);
						Results._552_1_AverageWinningTrade.Add(Results._552_1_AverageWinningTrade[ir - 1]);
						Results._552_2_AverageLoosingTrade.Add(Results._552_2_AverageLoosingTrade[ir - 1]);
						Results._553_1_OneSTDEVWinningTrade.Add(Results._553_1_OneSTDEVWinningTrade[ir - 1]);
						Results._553_2_OneSTDEVLoosingTrade.Add(Results._553_2_OneSTDEVLoosingTrade[ir - 1]);
						Results._553_3_AverageWinningTradePLUS1STDEV.Add(Results._553_3_AverageWinningTradePLUS1STDEV[ir - 1]);
						Results._553_4_AverageWinningTradeMINUS1STDEV.Add(Results._553_4_AverageWinningTradeMINUS1STDEV[ir - 1]);
						Results._553_5_AverageLoosingTradePLUS1STDEV.Add(Results._553_5_AverageLoosingTradePLUS1STDEV[ir - 1]);
						Results._553_6_AverageLoosingTradeMINUS1STDEV.Add(Results._553_6_AverageLoosingTradeMINUS1STDEV[ir - 1]);
						Results._554_1_LargestWinningTrade.Add(Results._554_1_LargestWinningTrade[ir - 1]);
						Results._554_2_LargestLoosingTrade.Add(Results._554_2_LargestLoosingTrade[ir - 1]);
						Results._555_1_LargestWinningTradeOnTotalNetProfit.Add(Results._555_1_LargestWinningTradeOnTotalNetProfit[ir - 1]);
						Results._555_2_LargestLoosingTradeOnTotalNetProfit.Add(Results._555_2_LargestLoosingTradeOnTotalNetProfit[ir - 1]);
						Results._556_1_CoefficientOfVariationWinningTrade.Add(Results._556_1_CoefficientOfVariationWinningTrade[ir - 1]);
						Results._556_2_CoefficientOfVariationLosingTrade.Add(Results._556_2_CoefficientOfVariationLosingTrade[ir - 1]);
						Results._557_1_SommaProfitConsecutivi.Add(Results._557_1_SommaProfitConsecutivi[ir - 1]);
						Results._557_2_SommaLossConsecutivi.Add(Results._557_2_SommaLossConsecutivi[ir - 1]);
						Results._557_3_LargestConsecutiveWinningTrade.Add(Results._557_3_LargestConsecutiveWinningTrade[ir - 1]);
						Results._557_4_LargestConsecutiveLosingTrade.Add(Results._557_4_LargestConsecutiveLosingTrade[ir - 1]);
						Results._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit.Add(Results._558_1_LargestConsecutiveWinningTradeOnTotalNetProfit[ir - 1]);
						Results._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit.Add(Results._558_2_LargestConsecutiveLoosingTradeOnTotalNetProfit[ir - 1]);
						Results._601_1_Years.Add(Results._601_1_Years[ir - 1]);
						Results._602_1_Months.Add(Results._602_1_Months[ir - 1]);
						Results._603_1_Weeks.Add(Results._603_1_Weeks[ir - 1]);
						Results._604_1_Days.Add(Results._604_1_Days[ir - 1]);
					}

					Results._651_1_OpenPos_UnrealizedPL_AverageTrade.Add(FUNCTs.fn_651_1_OpenPos_UnrealizedPL_AverageTrade());
					Results._652_1_OpenPos_UnrealizedPL_PercentOfAverage.Add(FUNCTs.fn_652_1_OpenPos_UnrealizedPL_PercentOfAverage());
					Results._652_2_OpenPos_TimeInTrade_OpenPos.Add(FUNCTs.fn_652_2_OpenPos_TimeInTrade_OpenPos());
					Results._653_1_OpenPos_TimeInTrade_AverageTrade.Add(FUNCTs.fn_653_1_OpenPos_TimeInTrade_AverageTrade());
					Results._654_1_OpenPos_TimeInTrade_PercentOfAverage.Add(FUNCTs.fn_654_1_OpenPos_TimeInTrade_PercentOfAverage());
				}
			}

			if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase
				&& (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
			{
				// Undoes the pre-loop shift: every element moves one place toward the front, and
				// the last slot is then recomputed. Continuing the earlier example, [false, a, b]
				// plus two appended values n1 and n2 becomes [a, b, n1, n2, n2] after this loop.
				// The final n2 is then replaced by the LAST results, so the count grows by the
				// number of pieces.
				int peakCount = Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX.Count;
				int lastShiftIndex = peakCount - 2;
				// With fewer than two elements, lastShiftIndex is negative and the loop does not
				// run.
				for (int jd = 0; jd <= lastShiftIndex; jd++)
				{
					Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[jd] = Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[jd + 1];
					Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[jd] = Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[jd + 1];
					Results._611_005_PrecedentEquity_ISPositivePeak[jd] = Results._611_005_PrecedentEquity_ISPositivePeak[jd + 1];
					Results._611_006_PrecedentEquity_ISNegativePeak[jd] = Results._611_006_PrecedentEquity_ISNegativePeak[jd + 1];
					Results._611_007_PrecedentLastPeak_UP_Date[jd] = Results._611_007_PrecedentLastPeak_UP_Date[jd + 1];
					Results._611_008_PrecedentLastPeak_DW_Date[jd] = Results._611_008_PrecedentLastPeak_DW_Date[jd + 1];
					Results._611_6_precedentContatorePeack_UP[jd] = Results._611_6_precedentContatorePeack_UP[jd + 1];
					Results._611_7_precedentContatorePeack_DW[jd] = Results._611_7_precedentContatorePeack_DW[jd + 1];
					Results._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[jd] = Results._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[jd + 1];
					Results._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[jd] = Results._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[jd + 1];
				}

				int lastIndex = peakCount - 1;
				// The final-element values come from functions that take the whole equity line,
				// not a single step. The duplication counter is computed first because both
				// relative-extreme calls need it.
				int lastDuplicationCounter = FUNCTs.fn_620_001_LAST_ContatoreDuplicazione(Results._001_2_EquityLine);
				// Each final value reads its predecessor at lastIndex - 1, so a series with a
				// single element keeps its shifted value.
				if (peakCount > 1)
				{
					Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[lastIndex] = FUNCTs.fn_621_001_LAST_INDEX_EquityLineIsARelativeMAX(Results._001_2_EquityLine, lastDuplicationCounter);
					Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[lastIndex] = FUNCTs.fn_622_001_LAST_INDEX_EquityLineIsARelativeMIN(Results._001_2_EquityLine, lastDuplicationCounter);
					Results._611_005_PrecedentEquity_ISPositivePeak[lastIndex] = FUNCTs.fn_623_001_Last_Equity_IS_Positive_Peak(Results._611_001_PrecedentINDEX_EquityLineIsARelativeMAX[lastIndex], Results._001_2_EquityLine.Last() != 0d, Results._611_003_EquityAbsoluteMAX.Last());
					Results._611_006_PrecedentEquity_ISNegativePeak[lastIndex] = FUNCTs.fn_624_001_Last_Equity_IS_Negative_Peak(Results._611_002_PrecedentINDEX_EquityLineIsARelativeMIN[lastIndex], Results._001_2_EquityLine.Last() != 0d, Results._611_004_EquityAbsoluteMIN.Last());
					// The peak dates use the date of the last new piece, whereas the per-step peak
					// dates in the loop use each piece's predecessor.
					Results._611_007_PrecedentLastPeak_UP_Date[lastIndex] = FUNCTs.fn_625_001_LAST_LastPeak_UP_Date(Results._611_005_PrecedentEquity_ISPositivePeak[lastIndex], ordini.Last().Data_Esecuzione_Segnale, Results._611_007_PrecedentLastPeak_UP_Date[lastIndex - 1]);
					Results._611_008_PrecedentLastPeak_DW_Date[lastIndex] = FUNCTs.fn_626_001_LAST_LastPeak_DW_Date(Results._611_006_PrecedentEquity_ISNegativePeak[lastIndex], ordini.Last().Data_Esecuzione_Segnale, Results._611_008_PrecedentLastPeak_DW_Date[lastIndex - 1]);
					Results._611_6_precedentContatorePeack_UP[lastIndex] = FUNCTs.fn_627_001_LAST_ContatorePeack_UP(Results._611_005_PrecedentEquity_ISPositivePeak.Last(), Results._611_6_precedentContatorePeack_UP[lastIndex - 1]);
					Results._611_7_precedentContatorePeack_DW[lastIndex] = FUNCTs.fn_627_001_LAST_ContatorePeack_UP(Results._611_006_PrecedentEquity_ISNegativePeak.Last(), Results._611_7_precedentContatorePeack_DW[lastIndex - 1]);
					Results._611_8_Precedent_AverageTimeBetweenUpPeaksDAYS[lastIndex] = FUNCTs.fn_611_8_Precedent_AverageTimeBetweenUpPeaksDAYS(Seriedata, Results._611_007_PrecedentLastPeak_UP_Date[lastIndex], Results._611_6_precedentContatorePeack_UP[lastIndex]);
					Results._611_9_Precedent_AverageTimeBetweenDWPeaksDAYS[lastIndex] = FUNCTs.fn_611_9_Precedent_AverageTimeBetweenDWPeaksDAYS(Seriedata, Results._611_008_PrecedentLastPeak_DW_Date[lastIndex], Results._611_7_precedentContatorePeack_DW[lastIndex]);
				}
			}

			// The period and win-loss lists are rebuilt from the complete _Trades list on every
			// call and need all three flags. EndDate is the last bar's date plus one time frame: a
			// bar at 10:00 with a 15-minute time frame gives 10:15. The cast to int drops any
			// fractional minutes first.
			if ((cBeckTestEngineOptions & BeckTestEngineOptions.Liste) == BeckTestEngineOptions.Liste
				&& (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase
				&& (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
			{
				DateTime EndDate = DateAndTime.DateAdd(DateInterval.Minute, (int)TimeFrame_min, LastDataBar.Date);
				Results._Liste_DayliAnalysi = CalcoloListe.CalcolaLista_DailyAnalysis(Seriedata, EndDate, Results._Trades, _CapitaleIniziale);
				Results._Liste_WeeklyAnalysi = CalcoloListe.CalcolaLista_WeeklyAnalysis(Seriedata, EndDate, Results._Trades, _CapitaleIniziale);
				Results._Liste_MonthlyPeriodAnalysisAnalysi = CalcoloListe.CalcolaLista_Monthly_Period_Analysis(Seriedata, EndDate, Results._Trades, _CapitaleIniziale);
				Results._Liste_MonthlyAverageAnalysisAnalysi = CalcoloListe.CalcolaLista_Monthly_Average_Analysis(Results._Trades, _CapitaleIniziale);
				Results._Liste_AnnualAnalysi = CalcoloListe.CalcolaLista_Annual_Analysis(Seriedata, EndDate, Results._Trades, _CapitaleIniziale);
				Results._Liste_WinAnalysi = CalcoloListe.CalcolaLista_WinLossAnalysis_Win(Results._Trades);
				Results._Liste_LoosAnalysi = CalcoloListe.CalcolaLista_WinLossAnalysis_Loss(Results._Trades);
			}

			// After all pieces, the last step's open-position value is recomputed with the final
			// bar's close instead of the piece's bar close, using the last piece's PValue. iii is
			// the last index of _000_1, which is the last step's index when every step appended to
			// it.
			if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase)
			{
				int iii = Results._000_1_QuantitaTOTInPortafoglio.Count - 1;

				Results._002_1_OpenPositionPL[iii] = FUNCTs.fn_002_1_OpenPositionPL(LastDataBar.Close, Results._000_1_QuantitaTOTInPortafoglio[iii], Results._000_2_PrezzoMedioDiCarico[iii], divOrder_LastItem_Value.PValue);

				// Uses the non-short-circuit &, so both conditions are always evaluated. Run-up
				// and drawdown of the last step are recomputed only when _000_1 is non-zero there
				// and iii is above 0. This time the flag is true, _000_1[iii] fills both quantity
				// arguments, and _000_2[iii] is passed as the final argument.
				if (!(Results._000_1_QuantitaTOTInPortafoglio[iii] == 0) & iii > 0)
				{
					Results._025_1_RunUp[iii] = FUNCTs.fn_025_1_RunUp(true, Results._000_1_QuantitaTOTInPortafoglio[iii], Results._005_5_H_Max[iii], Results._005_6_L_Min[iii], Results._000_2_PrezzoMedioDiCarico[iii], Results._000_1_QuantitaTOTInPortafoglio[iii], Results._000_5_PValue[iii], divOrder_LastItem_Value.SignalType, Results._000_2_PrezzoMedioDiCarico[iii]);
					Results._026_1_DrowDown[iii] = FUNCTs.fn_026_1_DrowDown(true, Results._000_1_QuantitaTOTInPortafoglio[iii], Results._005_5_H_Max[iii], Results._005_6_L_Min[iii], Results._000_2_PrezzoMedioDiCarico[iii], Results._000_1_QuantitaTOTInPortafoglio[iii], Results._000_5_PValue[iii], divOrder_LastItem_Value.SignalType, Results._000_2_PrezzoMedioDiCarico[iii]);
				}
			}

			// The 200 and 201 open-position values of the last step get the same final-bar
			// recomputation, but only with both base and advanced flags, since only the advanced
			// block fills those series.
			if ((cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliBase) == BeckTestEngineOptions.CalcoliBase
				&& (cBeckTestEngineOptions & BeckTestEngineOptions.CalcoliAvanzati) == BeckTestEngineOptions.CalcoliAvanzati)
			{
				int iii = Results._000_1_QuantitaTOTInPortafoglio.Count - 1;

				Results._200_002_LT_OpenPositionPL[iii] = FUNCTs.fn_200_002_LT_OpenPositionPL(LastDataBar.Close, Results._000_1_QuantitaTOTInPortafoglio[iii], Results._000_2_PrezzoMedioDiCarico[iii], divOrder_LastItem_Value.PValue);
				Results._201_002_ST_OpenPositionPL[iii] = FUNCTs.fn_201_002_ST_OpenPositionPL(LastDataBar.Close, Results._000_1_QuantitaTOTInPortafoglio[iii], Results._000_2_PrezzoMedioDiCarico[iii], divOrder_LastItem_Value.PValue);
			}

			SerieItem = null;
			return Results;
		}
	}
}
