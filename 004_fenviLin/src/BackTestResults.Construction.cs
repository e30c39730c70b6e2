/*
 * Restores and builds the per-bar result vectors and derived analyses of a back test. After
 * deserialization, Deserialized rebuilds every list field that came back null, sizes them to the
 * portfolio quantity vector, and fills in missing start and end dates from the data series. It
 * also recreates the lazy daily, weekly, monthly and annual analyses and points each trade back at
 * the shared series. The public constructor stores the run's inputs and sizes the vectors from
 * either the bar count or the order count. Two getters expose the raw rolling-period lists.
 */
using fenviLin.TradingObjects;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.Serialization;

namespace fenviLin
{
    public partial class BackTestResults
    {
        /// <summary>
        /// The serializer calls this after it has populated the fields, so anything the stream did
        /// not supply is still null here and must be rebuilt before other members read it.
        /// </summary>
        [OnDeserialized()]
        private void Deserialized(StreamingContext sc)
        {
            #region 000_ANALISI_PORTAFOGLIO
            // Every list rebuilt below takes this length, so they stay index-aligned with the
            // quantity vector; this requires _000_1_QuantitaTOTInPortafoglio itself to have been
            // deserialized.
            _LunghezzaVettori = _000_1_QuantitaTOTInPortafoglio.Count;

            if (_201_0022_ST_TotalClosedTrade == null)
            {
                // The constructor argument is only a capacity: the list has zero elements until
                // RiempiLista, given it by ref with the same length, populates it.
                _201_0022_ST_TotalClosedTrade = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _201_0022_ST_TotalClosedTrade, _LunghezzaVettori);
            }
            if (_200_0022_LT_TotalClosedTrade == null)
            {
                _200_0022_LT_TotalClosedTrade = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _200_0022_LT_TotalClosedTrade, _LunghezzaVettori);
            }

            // Commission vectors for all, long and short trades follow the same create-then-fill
            // pattern.
            if (_003_2_AllTradeCommission == null)
            {
                _003_2_AllTradeCommission = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _003_2_AllTradeCommission, _LunghezzaVettori);
            }

            if (_003_3_LongTradeCommission == null)
            {
                _003_3_LongTradeCommission = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _003_3_LongTradeCommission, _LunghezzaVettori);
            }

            if (_003_4_ShortTradeCommission == null)
            {
                _003_4_ShortTradeCommission = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _003_4_ShortTradeCommission, _LunghezzaVettori);
            }

            // A missing options value falls back to None instead of staying null.
            if (_cBeckTestEngineOptions == null)
                _cBeckTestEngineOptions = BeckTestEngineOptions.None;
            #endregion 000

            #region 071 072 073
            // Running sums of total, entry and exit efficiency are rebuilt the same way.
            if (_071_0_Sommatoria_Total_Efficiency == null)
            {
                _071_0_Sommatoria_Total_Efficiency = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _071_0_Sommatoria_Total_Efficiency, _LunghezzaVettori);
            }

            if (_075_0_Sommatoria_Entry_Efficiency == null)
            {
                _075_0_Sommatoria_Entry_Efficiency = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _075_0_Sommatoria_Entry_Efficiency, _LunghezzaVettori);
            }

            if (_079_0_Sommatoria_Exit_Efficiency == null)
            {
                _079_0_Sommatoria_Exit_Efficiency = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _079_0_Sommatoria_Exit_Efficiency, _LunghezzaVettori);
            }
            #endregion

            // The start date is taken as the smallest Date among the series values, not from key
            // order; with an empty or absent series it stays null.
            if (DataInizialeTS == null)
            {
                if ((_SerieDati != null) && (_SerieDati.SerieDati != null) && (_SerieDati.SerieDati.Count > 0))
                {
                    DataInizialeTS = _SerieDati.SerieDati.Values.Min(dima => dima.Date);
                }
            }

            // Likewise the end date is the largest Date, and stays null when there are no bars.
            if (DataFinaleTS == null)
            {
                if ((_SerieDati != null) && (_SerieDati.SerieDati != null) && (_SerieDati.SerieDati.Count > 0))
                {
                    DataFinaleTS = _SerieDati.SerieDati.Values.Max(dima => dima.Date);
                }
            }

            // The lazy wrappers are rebuilt rather than restored; each lambda captures this, so
            // _SerieDati and _MyBackTester are read when Value is first accessed, not now, and the
            // stored list field is handed to the engine as its first argument.
            if (_Lazy_Liste_DayliAnalysi == null)
                _Lazy_Liste_DayliAnalysi = new Lazy<List<DailyAnalysisMarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaAnalisyDaily(_Liste_DayliAnalysi, _SerieDati, this._MyBackTester));

            if (_Lazy_Liste_DayliAnalysi_RollingPeriod == null)
                _Lazy_Liste_DayliAnalysi_RollingPeriod = new Lazy<List<DailyRollingPeriodAnalysisMarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaRollingPeriodAnalysisDaily(_Liste_DayliAnalysi_RollingPeriod, _SerieDati, this._MyBackTester));

            // The same construction is repeated for weekly, monthly and annual periods, each
            // pairing a Lazy field with its own stored list and engine method.
            if (_Lazy_Liste_WeeklyAnalysi == null)
                _Lazy_Liste_WeeklyAnalysi = new Lazy<List<WeeklyAnalysisMarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaAnalisyWeekly(_Liste_WeeklyAnalysi, _SerieDati, this._MyBackTester));

            if (_Lazy_Liste_WeeklyRollingAnalysi == null)
                _Lazy_Liste_WeeklyRollingAnalysi = new Lazy<List<WeeklyRollingPeriodAnalysisMarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaRollingPeriodAnalysisWeekly(_Liste_WeeklyRollingAnalysi, _SerieDati, this._MyBackTester));

            if (_Lazy_Liste_MonthlyAverageAnalysisAnalysi == null)
                _Lazy_Liste_MonthlyAverageAnalysisAnalysi = new Lazy<List<Monthly_AverageAnalysis_MarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaAnalisyMonthly_AverageReturn(_Liste_MonthlyAverageAnalysisAnalysi, _SerieDati, this._MyBackTester));

            if (_Lazy_Liste_MonthlyPeriodAnalysisAnalysi == null)
                _Lazy_Liste_MonthlyPeriodAnalysisAnalysi = new Lazy<List<Monthly_PeriodAnalysis_MarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaAnalisyMonthly(_Liste_MonthlyPeriodAnalysisAnalysi, _SerieDati, this._MyBackTester));

            if (_Lazy_Liste_MonthlyRollingPeriodAnalysi == null)
                _Lazy_Liste_MonthlyRollingPeriodAnalysi = new Lazy<List<Monthly_RollingPeriodAnalysis_MarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaRollingPeriodAnalysisMonthly(_Liste_MonthlyRollingPeriodAnalysi, _SerieDati, this._MyBackTester));

            if (_Lazy_Liste_AnnualAnalysi == null)
                _Lazy_Liste_AnnualAnalysi = new Lazy<List<AnnualAnalysisMarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaAnalisyAnnual(_Liste_AnnualAnalysi, _SerieDati, this._MyBackTester));

            if (_Lazy_Liste_AnnualRollingAnalysi == null)
                _Lazy_Liste_AnnualRollingAnalysi = new Lazy<List<AnnualRollingPeriodAnalysisMarketToMarket>>(() => BackTester_AGGREGATE_Vectors_Engine.CalcolaRollingPeriodAnalysisAnnual(_Liste_AnnualRollingAnalysi, _SerieDati, this._MyBackTester));

            // Delta, Mean and M2 vectors for the standard deviation of total, entry and exit
            // efficiency are each rebuilt independently, so a partly populated stream only gets
            // the missing ones.
            if (_072_1_1StdDeviationSTDDEVTotalEff_Delta == null)
            {
                _072_1_1StdDeviationSTDDEVTotalEff_Delta = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _072_1_1StdDeviationSTDDEVTotalEff_Delta, _LunghezzaVettori);
            }

            if (_072_1_1StdDeviationSTDDEVTotalEff_Mean == null)
            {
                _072_1_1StdDeviationSTDDEVTotalEff_Mean = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _072_1_1StdDeviationSTDDEVTotalEff_Mean, _LunghezzaVettori);
            }

            if (_072_1_1StdDeviationSTDDEVTotalEff_M2 == null)
            {
                _072_1_1StdDeviationSTDDEVTotalEff_M2 = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _072_1_1StdDeviationSTDDEVTotalEff_M2, _LunghezzaVettori);
            }

            if (_076_1_1StdDeviationSTDDEVEntryEff_Delta == null)
            {
                _076_1_1StdDeviationSTDDEVEntryEff_Delta = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _076_1_1StdDeviationSTDDEVEntryEff_Delta, _LunghezzaVettori);
            }

            if (_076_1_1StdDeviationSTDDEVEntryEff_Mean == null)
            {
                _076_1_1StdDeviationSTDDEVEntryEff_Mean = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _076_1_1StdDeviationSTDDEVEntryEff_Mean, _LunghezzaVettori);
            }

            if (_076_1_1StdDeviationSTDDEVEntryEff_M2 == null)
            {
                _076_1_1StdDeviationSTDDEVEntryEff_M2 = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _076_1_1StdDeviationSTDDEVEntryEff_M2, _LunghezzaVettori);
            }

            if (_080_1_StdDeviationSTDDEVExitEff_Delta == null)
            {
                _080_1_StdDeviationSTDDEVExitEff_Delta = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _080_1_StdDeviationSTDDEVExitEff_Delta, _LunghezzaVettori);
            }

            if (_080_1_StdDeviationSTDDEVExitEff_Mean == null)
            {
                _080_1_StdDeviationSTDDEVExitEff_Mean = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _080_1_StdDeviationSTDDEVExitEff_Mean, _LunghezzaVettori);
            }

            if (_080_1_StdDeviationSTDDEVExitEff_M2 == null)
            {
                _080_1_StdDeviationSTDDEVExitEff_M2 = new List<double>(_LunghezzaVettori);
                RiempiLista(ref _080_1_StdDeviationSTDDEVExitEff_M2, _LunghezzaVettori);
            }


            // The long and short drawdown fields fall back to the very same list object as
            // _026_1_DrowDown, so until one is replaced, writing through any of the three changes
            // all of them.
            if (_026_1_1_LT_DrowDown == null)
            {
                _026_1_1_LT_DrowDown = _026_1_DrowDown;
            }

            if (_026_1_2_ST_DrowDown == null)
            {
                _026_1_2_ST_DrowDown = _026_1_DrowDown;
            }

            // Unlike the double vectors, this int vector uses the overload with an explicit fill
            // value, so every slot starts at -1 rather than the default 0.
            if (_005_1b_barIndex_aperturaCurrentTrade == null)
            {
                _005_1b_barIndex_aperturaCurrentTrade = new List<int>(_LunghezzaVettori);
                this.RiempiLista<int>(ref this._005_1b_barIndex_aperturaCurrentTrade, -1, _LunghezzaVettori);
            }


            // Each trade's SerieDati is set to this object's series, so all trades refer to the
            // same instance after loading.
            if (this._Trades != null)
            {
                foreach (var item in this._Trades)
                {
                    item.SerieDati = this._SerieDati;
                }
            }

        }

        #region Old For re-use

        /// <summary>
        /// Leaves every field at its default, which is why Deserialized has to rebuild the null
        /// lists.
        /// </summary>
        private BackTestResults()
        {
        }

        /// <summary>
        /// 1_
        /// Calcola i risultati date le fondamentali informaizoni di partenza
        /// </summary>
        /// <param name="SerieAssociata"></param>
        public BackTestResults(Serie SerieAssociata, List<Order> RelatedSubOrder,
            ItaretionMethod AnalisyMethod,
            string _TS_ID,
            TimeFrame _TimeFrame_min,
            Guid _Grafico_GUID
            , BackTester MyBackTester
            , string NomeSottostante
            )
        {
            // The trade list always starts empty; only the back tester reference is taken from the
            // caller.
            this._MyBackTester = MyBackTester;
            this._Trades = new List<Trade>();

            // The final index depends on the iteration method; any value other than the two
            // handled cases leaves it at -1, which sizes the vectors to 0.
            int indiceFinale = -1;
            switch (AnalisyMethod)
            {
                case ItaretionMethod.ByDataSerie:
                    {
                        // With a series of 500 bars this gives 499, so InizializzaVettori receives
                        // 500.
                        indiceFinale = SerieAssociata.SerieDati.Count - 1;
                        break;
                    }
                case ItaretionMethod.ByExecutedOrders:
                    {
                        // With no executed orders this is -1, clamped to 0, so InizializzaVettori
                        // still receives 1 and the vectors get one slot.
                        indiceFinale = RelatedSubOrder.Count - 1;
                        if (indiceFinale < 0)
                            indiceFinale = 0;
                        break;
                    }
            }

            this._TS_ID = _TS_ID;
            this._TimeFrame_min = _TimeFrame_min;
            this._Grafico_GUID = _Grafico_GUID;
            this._SerieDati = SerieAssociata;
            this._AnalisyMethod = AnalisyMethod;
            this._RelatedSubOrder = RelatedSubOrder;
            // This reads RelatedSubOrder.Count whatever the method, so the list must be non-null
            // even in ByDataSerie mode, and _LunghezzaVettori can differ from the size just
            // chosen; for example 500 bars with 3 orders gives vectors of 500 but a length of 3.
            this._LunghezzaVettori = RelatedSubOrder.Count;
            // The vectors are sized only after the series, method and order list have been stored.
            this.InizializzaVettori(indiceFinale + 1);
            this._NomeSottostante = NomeSottostante;
        }

        /// <summary>
        /// Returns the stored list field directly; the Lazy wrapper is not touched, so no
        /// calculation runs and the result is whatever the field currently holds, possibly null.
        /// </summary>
        public List<DailyRollingPeriodAnalysisMarketToMarket> Get_Daily_Lazy_Liste_DayliAnalysi_RollingPeriod()
        {
            return _Liste_DayliAnalysi_RollingPeriod;
        }

        /// <summary>
        /// Same as above for the weekly rolling list: the field is returned without evaluating its
        /// Lazy counterpart.
        /// </summary>
        public List<WeeklyRollingPeriodAnalysisMarketToMarket> Get_Weekly_Lazy_Liste_WeeklyAnalysi_RollingPeriod()
        {
            return _Liste_WeeklyRollingAnalysi;
        }

        #endregion

    }
}
