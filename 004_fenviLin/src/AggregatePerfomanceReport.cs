/*
 * Holds portfolio-level performance figures for a set of backtest results. It has three blocks of
 * scalar totals and many per-step series for all trades (AGG_ALL), long trades (AGG_LG) and short
 * trades (AGG_SH). The constructor sizes every series with the same length argument and stores the
 * supplied backtest results. The class is binary-serializable and versioned with OptionalField.
 * After loading, OnDeserialized fills any fields that older streams lack, rebuilds the combined
 * trade list and date range, and installs Lazy wrappers that compute daily, weekly, monthly and
 * annual analyses through CalcoloListe on first access. GetAtMarketIntervals walks the date vector
 * alongside each result's held-quantity vector and returns the spans during which any position is
 * open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using fenviLin.TradingObjects;
using fenviLin.Func;
using Microsoft.VisualBasic.CompilerServices;

namespace fenviLin
{
    /// <summary>
    /// Marked Serializable and versioned through OptionalField, so a stream written before a field
    /// existed still loads, with that field at its default. OnDeserialized then replaces those
    /// defaults with usable values. IDisposable is implemented but holds no resources.
    /// </summary>
    [Serializable()]
    public class AggregatePerfomanceReport : IDisposable
    {
        //******************************************************************
        public string _Name;
        /// <summary>
        /// This is the first of three blocks with the same fifteen scalar figures. The constructor
        /// sets none of them, so they stay at zero until other code writes them. Counts are int and
        /// money or ratio values are double.
        /// </summary>
        public double _700_1_01_TotalNetProfit;         //  "Net Profit"                   
        public double _700_1_02_GrossProfit;            //  "Gross Profit" 	                 
        public double _700_1_03_BrokerCost;             //  "Commission Paid" 	             
        public int _700_1_04_TotalNumOfTrades;          //  "Total # of Trades" 	             
        public int _700_1_05_NumberWinningTrades;       //  "Number Winning Trades"          
        public double _700_1_06_OpenPositionPL;         //  "Open P/L"                       
        public double _700_1_07_GrossLoss;              //  "Gross Loss" 	                     
        public double _700_1_08_PercentProfitable;      //  "Percent Profitable"             
        public int _700_1_09_NumberLosingtrades;        //  "Number Losing Trades"           
        public double _700_1_10_LargestWinningTrade;    //  "Largest Winning Trade" 	             
        public double _700_1_11_AverageWinningTrade;    //  "Average Winning Trade"
        public double _700_1_12_RatioAvgWinAvgLoss;     //  "Ratio Avg Win / Avg Loss"
        public double _700_1_13_LargestLosingTrade;     //  "Largest Losing Trade" 	             
        public double _700_1_14_AverageLosingTrade;     //  "Average Losing Trade" 	             
        public double _700_1_15_AvgTradsWinLoss;        //  "Avg Trade (Win & Loss)" 
        //******************************************************************
        public double _700_2_01_TotalNetProfit;         //  "Net Profit"                   
        /// <summary>
        /// This second block has exactly the same field layout and labels as the first, with the
        /// group digit 2 in each name.
        /// </summary>
        public double _700_2_02_GrossProfit;            //  "Gross Profit" 	                 
        public double _700_2_03_BrokerCost;             //  "Commission Paid" 	             
        public int _700_2_04_TotalNumOfTrades;          //  "Total # of Trades" 	             
        public int _700_2_05_NumberWinningTrades;       //  "Number Winning Trades"          
        public double _700_2_06_OpenPositionPL;         //  "Open P/L"                       
        public double _700_2_07_GrossLoss;              //  "Gross Loss" 	                     
        public double _700_2_08_PercentProfitable;      //  "Percent Profitable"             
        public int _700_2_09_NumberLosingtrades;        //  "Number Losing Trades"           
        public double _700_2_10_LargestWinningTrade;    //  "Largest Winning Trade" 	             
        public double _700_2_11_AverageWinningTrade;    //  "Average Winning Trade"
        public double _700_2_12_RatioAvgWinAvgLoss;     //  "Ratio Avg Win / Avg Loss"
        public double _700_2_13_LargestLosingTrade;     //  "Largest Losing Trade" 	             
        public double _700_2_14_AverageLosingTrade;     //  "Average Losing Trade" 	             
        public double _700_2_15_AvgTradsWinLoss;        //  "Avg Trade (Win & Loss)" 
        //******************************************************************
        public double _700_3_01_TotalNetProfit;         //  "Net Profit"                   
        /// <summary>
        /// This third block repeats the same fifteen-field layout with the group digit 3.
        /// </summary>
        public double _700_3_02_GrossProfit;            //  "Gross Profit" 	                 
        public double _700_3_03_BrokerCost;             //  "Commission Paid" 	             
        public int _700_3_04_TotalNumOfTrades;          //  "Total # of Trades" 	             
        public int _700_3_05_NumberWinningTrades;       //  "Number Winning Trades"          
        public double _700_3_06_OpenPositionPL;         //  "Open P/L"                       
        public double _700_3_07_GrossLoss;              //  "Gross Loss" 	                     
        public double _700_3_08_PercentProfitable;      //  "Percent Profitable"             
        public int _700_3_09_NumberLosingtrades;        //  "Number Losing Trades"           
        public double _700_3_10_LargestWinningTrade;    //  "Largest Winning Trade" 	             
        public double _700_3_11_AverageWinningTrade;    //  "Average Winning Trade"
        public double _700_3_12_RatioAvgWinAvgLoss;     //  "Ratio Avg Win / Avg Loss"
        public double _700_3_13_LargestLosingTrade;     //  "Largest Losing Trade" 	             
        public double _700_3_14_AverageLosingTrade;     //  "Average Losing Trade" 	             
        public double _700_3_15_AvgTradsWinLoss;        //  "Avg Trade (Win & Loss)" 
        //******************************************************************
        //******************************************************************
        public List<System.DateTime> AGG_Vettore_Date;
        //******************************************************************
        public List<double> AGG_ALL_001_1_TotalNetProfit;                   // "Net Profit"
        /// <summary>
        /// The constructor creates every AGG_ALL series with the same length argument as
        /// AGG_Vettore_Date. The series just above, AGG_ALL_001_1_TotalNetProfit, is the one whose
        /// Count OnDeserialized uses to size the asset-count lists that older streams lack.
        /// </summary>
        public List<double> AGG_ALL_003_1_GrossProfit;                      // "Gross Profit"
        /// <summary>
        /// This is a per-step commission series with no label comment. The constructor creates it
        /// with the same length as its neighbours.
        /// </summary>
        public List<double> AGG_ALL_003_2_Commission;


        /// <summary>
        /// Counts such as the number of trades are stored as double here, unlike the int counts in
        /// the scalar blocks above.
        /// </summary>
        public List<double> AGG_ALL_005_1_TotalNumOfTrade;                  // "Total # of Trades"
        public List<double> AGG_ALL_500_1_NumWinningTrade;                  // "Number Winning Trades"
        public List<double> AGG_ALL_501_1_LargestWinningTrade;              // "Largest Winning Trade"
        public List<double> AGG_ALL_502_1_AverageWinningTrade;              // "Average Winning Trade"
        public List<double> AGG_ALL_503_1_RatioAvgWinAvgLoss;               // "Ratio Avg Win / Avg Loss"
        public List<double> AGG_ALL_504_2_MaxConsecWinners;                 // "Max Consec. Winners"
        public List<double> AGG_ALL_505_1_AvgNumBarInWinners;               // "Avg # Bars in Winners"
        public List<double> AGG_ALL_018_1_MaxIntradayDrawDown;              // "Max Intraday Drawdown"
        public List<double> AGG_ALL_019_1_ProfictFactor;                    // "Profit Factor"
        public List<double> AGG_ALL_021_3_AccountSizeRequired;              // "Account Size Required"


        public List<double> AGG_ALL_002_1_OpenPositionPL;                   // "Open P/L"
        public List<double> AGG_ALL_004_1_GrossLoss;                        // "Gross Loss"
        public List<double> AGG_ALL_506_1_PercentProfitable;                // "Percent Profitable"
        public List<double> AGG_ALL_500_2_NumberLosingTrade;                // "Number Losing Trades"
        public List<double> AGG_ALL_508_1_LargestLosingTrade;               // "Largest Losing Trade"
        public List<double> AGG_ALL_502_2_AverageLosingTrade;               // "Average Losing Trade"
        public List<double> AGG_ALL_510_1_AvgTradeWinLos;                   // "Avg Trade (Win & Loss)"
        public List<double> AGG_ALL_511_2_MaxConsecLoser;                   // "Max Consec. Losers"
        public List<double> AGG_ALL_512_1_AvgNumBarInLosers;                // "Avg # Bars in Losers
        public List<double> AGG_ALL_020_1_MaxNumContracHeld;                // "Max # Contracts Held"
        public List<double> AGG_ALL_022_1_ReturnOnAccount;                  // "Return On Account"

        /// <summary>
        /// This is a version-6 field. Neither the constructor nor OnDeserialized assigns it, so it
        /// reads 0 unless other code sets it.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        public int AGG_ALL_XXX_NumAssets;
        /// <summary>
        /// When this is missing from an older stream, OnDeserialized creates it with length t, the
        /// Count of AGG_ALL_001_1_TotalNetProfit, or zero if that list is null. The constructor
        /// creates it with length L.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        public List<int> AGG_ALL_XXX_NumWinAssets;
        /// <summary>
        /// This is restored the same way as AGG_ALL_XXX_NumWinAssets, using the same length t, so
        /// the two lists stay equal in length after loading.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        public List<int> AGG_ALL_XXX_NumLoseAssets;
        /// <summary>
        /// This is a double list, not int like its two neighbours. On restore it gets the same
        /// length t, with 0 as the initial value.
        /// </summary>
        [OptionalField(VersionAdded = 6)]
        public List<double> AGG_ALL_XXX_PercentProfitableAssets;
        //******************************************************************
        public List<double> AGG_LG_200_001_LT_TotalNetProfit;               // "Net Profit"
        /// <summary>
        /// These are the long-side (LG) series, one per figure, each created by the constructor
        /// with length L. Several carry an extra zero in their numeric code, for example 0003
        /// against 003, so two fields can share a label.
        /// </summary>
        public List<double> AGG_LG_200_0003_LT_CommissionPaid;
        public List<double> AGG_LG_200_0002_LT_GrossProfit;                 // "Gross Profit"
        public List<double> AGG_LG_200_0021_LT_TotalOpenedTrade;            // "Total # of Trades"
        public List<double> AGG_LG_200_015_LT_NumberWinningTrade;           // "Number Winning Trades"
        public List<double> AGG_LG_200_017_LT_LargestWinningTrade;          // "Largest Winning Trade"
        public List<double> AGG_LG_200_018_LT_AverageWinningTrade;          // "Average Winning Trade"
        public List<double> AGG_LG_200_020_LT_RatioAvgWinAvgLoss;           // "Ratio Avg Win / Avg Loss"
        public List<double> AGG_LG_200_022_LT_MaxConsecutiveWinner;         // "Max Consec. Winners"
        public List<double> AGG_LG_200_025_LT_AvgNumBarsInWinners;          // "Avg # Bars in Winners
        public List<double> AGG_LG_200_032_LT_MaxIntradayDrowdown;          // "Max Intraday Drawdown"
        public List<double> AGG_LG_200_033_LT_ProfictFactor;                // "Profit Factor"
        public List<double> AGG_LG_200_035_LT_AccountSizeRequired;          // "Account Size Required"

        /// <summary>
        /// The second half of the long-side series mirrors the loss-side labels of the AGG_ALL
        /// group.
        /// </summary>
        public List<double> AGG_LG_200_002_LT_OpenPositionPL;               // "Open P/L"
        public List<double> AGG_LG_200_0001_LT_GrossLoss;                   // "Gross Loss"
        public List<double> AGG_LG_200_026_LT_PercentProfitable;            // "Percent Profitable"
        public List<double> AGG_LG_200_016_LT_NumberLosingTrade;            // "Number Losing Trades"
        public List<double> AGG_LG_200_027_LT_LargestLosingTrade;           // "Largest Losing Trade"
        public List<double> AGG_LG_200_019_LT_AverageLoosingTrade;          // "Average Losing Trade" 	
        public List<double> AGG_LG_200_028_LT_AverageTrade;                 // "Avg Trade (Win & Loss)"
        public List<double> AGG_LG_200_030_LT_MaxConsecutiveLosers;         // "Max Consec. Losers"
        public List<double> AGG_LG_200_031_LT_AvgNumBarsInLosers;           // "Avg # Bars in Losers
        public List<double> AGG_LG_200_034_LT_MaxNumContractHeld;           // "Max # Contracts Held
        public List<double> AGG_LG_200_036_LT_ReturnOnAccount;              // "Return On Account"

        /// <summary>
        /// This is kept separately from AGG_LG_200_0021_LT_TotalOpenedTrade, so opened and closed
        /// trade counts can differ per step.
        /// </summary>
        public List<double> AGG_LG_200_0022_LT_TotalClosedTrade;            // "Total # of Closed Trades"
        //******************************************************************
        public List<double> AGG_SH_201_001_sT_TotalNetProfit;               // "Net Profit"
        /// <summary>
        /// These are the short-side (SH) series with the same layout as the long side. The casing
        /// of the sT/ST part varies between names, so copy each name exactly when referencing it.
        /// </summary>
        public List<double> AGG_SH_201_0002_sT_GrossProfit;                 // "Gross Profit"
        public List<double> AGG_SH_201_0003_ST_CommissionPaid;              // "Commission Paid"
        public List<double> AGG_SH_201_0021_sT_TotalOpenedTrade;            // "Total # of Trades"
        public List<double> AGG_SH_201_015_sT_NumberWinningTrade;           // "Number Winning Trades"
        public List<double> AGG_SH_201_017_sT_LargestWinningTrade;          // "Largest Winning Trade"
        public List<double> AGG_SH_201_018_sT_AverageWinningTrade;          // "Average Winning Trade"
        public List<double> AGG_SH_201_020_sT_RatioAvgWinAvgLoss;           // "Ratio Avg Win / Avg Loss"
        public List<double> AGG_SH_201_022_sT_MaxConsecutiveWinner;         // "Max Consec. Winners"
        public List<double> AGG_SH_201_023_sT_NumBarsInWinnersTRADE;        // "Avg # Bars in Winners
        public List<double> AGG_SH_201_032_sT_MaxIntradayDrowdown;          // "Max Intraday Drawdown"
        public List<double> AGG_SH_201_033_sT_ProfictFactor;                // "Profit Factor"
        public List<double> AGG_SH_201_035_sT_AccountSizeRequired;          // "Account Size Required"

        /// <summary>
        /// The loss-side short series follow the same pattern as the long side above.
        /// </summary>
        public List<double> AGG_SH_201_002_sT_OpenPositionPL;               // "Open P/L"
        public List<double> AGG_SH_201_0001_sT_GrossLoss;                   // "Gross Loss"
        public List<double> AGG_SH_201_026_sT_PercentProfitable;            // "Percent Profitable"
        public List<double> AGG_SH_201_016_sT_NumberLosingTrade;            // "Number Losing Trades"
        public List<double> AGG_SH_201_027_sT_LargestLosingTrade;           // "Largest Losing Trade"
        public List<double> AGG_SH_201_019_sT_AverageLoosingTrade;          // "Average Losing Trade" 	
        public List<double> AGG_SH_201_028_ST_AverageTrade;                 // "Avg Trade (Win & Loss)"
        public List<double> AGG_SH_201_030_sT_MaxConsecutiveLosers;         // "Max Consec. Losers"
        public List<double> AGG_SH_201_031_sT_AvgNumBarsInLosers;           // "Avg # Bars in Losers
        public List<double> AGG_SH_201_034_sT_MaxNumContractHeld;           // "Max # Contracts Held
        public List<double> AGG_SH_201_036_sT_ReturnOnAccount;              // "Return On Account"

        /// <summary>
        /// This is the short-side closed-trade count, paired with
        /// AGG_SH_201_0021_sT_TotalOpenedTrade.
        /// </summary>
        public List<double> AGG_SH_201_0022_ST_TotalClosedTrade;            // "Total # of Closed Trades"
        //******************************************************************
        [OptionalField(VersionAdded = 2)]
        public List<BackTestResults> _WiredResults;
        //******************************************************************
        [OptionalField(VersionAdded = 5)]
        [NonSerialized]
        public Lazy<List<DailyAnalysisMarketToMarket>> _Lazy_Liste_DayliAnalysi;
        /// <summary>
        /// Every Lazy field here is NonSerialized, so none is ever written to the stream and each
        /// is null after loading. OnDeserialized recreates each one. The constructor does not
        /// create them, so a freshly built instance has these fields null.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        [NonSerialized]
        public Lazy<List<DailyRollingPeriodAnalysisMarketToMarket>> _Lazy_Liste_DayliAnalysi_RollingPeriod;
        [OptionalField(VersionAdded = 5)]
        [NonSerialized]
        public Lazy<List<WeeklyAnalysisMarketToMarket>> _Lazy_Liste_WeeklyAnalysi;
        [OptionalField(VersionAdded = 5)]
        [NonSerialized]
        public Lazy<List<WeeklyRollingPeriodAnalysisMarketToMarket>> _Lazy_Liste_WeeklyRollingAnalysi;

        /// <summary>
        /// This is a plain serialized list, separate from the Lazy monthly fields below. The
        /// constructor creates it empty, and OnDeserialized neither fills it nor links it to the
        /// lazy results.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        public List<Monthly_AverageAnalysis_MarketToMarket> _Liste_MonthlyAverageAnalysisAnalysi;
        [OptionalField(VersionAdded = 3)]
        public List<Monthly_PeriodAnalysis_MarketToMarket> _Liste_MonthlyPeriodAnalysisAnalysi;
        /// <summary>
        /// This lazy monthly-average list is computed from ALL_TRADES and the starting capital
        /// only; it does not use the date range.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        [NonSerialized]
        public Lazy <List<Monthly_AverageAnalysis_MarketToMarket>> _Lazy_Liste_MonthlyAverageAnalysisAnalysi;
        [OptionalField(VersionAdded = 5)]
        [NonSerialized]
        public Lazy<List<Monthly_PeriodAnalysis_MarketToMarket>> _Lazy_Liste_MonthlyPeriodAnalysisAnalysi;
        
        /// <summary>
        /// The annual lazy list uses the same inputs as the daily and weekly ones: the date range,
        /// ALL_TRADES and the starting capital.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        [NonSerialized]
        public Lazy<List<AnnualAnalysisMarketToMarket>> _Lazy_Liste_AnnualAnalysi;
        [OptionalField(VersionAdded = 5)]
        [NonSerialized]
        public Lazy<List<AnnualRollingPeriodAnalysisMarketToMarket>> _Lazy_Liste_AnnualRollingAnalysi;


        /// <summary>
        /// This is a version-4 field, zeroed by the constructor. A stream older than version 4
        /// leaves it at 0.0 because OnDeserialized does not touch it.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public double _TIME_TimeInTheMarket;
        /// <summary>
        /// This is zeroed alongside _TIME_TimeInTheMarket and likewise not recomputed on load.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        public double _TIME_Days;


        //******************************************************************
        [OptionalField(VersionAdded = 5)]
        public List<Trade> ALL_TRADES;
        //******************************************************************
        [OptionalField(VersionAdded = 5)]
        public double? Totale_CapitaleIniziale;
        //******************************************************************
        [OptionalField(VersionAdded = 5)]
        public DateTime? Data_Iniziale;
        /// <summary>
        /// Null means the range is not yet known. The constructor sets both dates to null, and
        /// OnDeserialized fills them from the backtest results when either one is null.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        public DateTime? Data_Finale;
        //******************************************************************

        #region mark deserialization

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
 
        }

        /// <summary>
        /// The order of the steps matters. _WiredResults must be non-null before the loops over it.
        /// ALL_TRADES, the dates and the capital must be set before the Lazy fields are created,
        /// because their lambdas later read Data_Iniziale.Value and Totale_CapitaleIniziale.Value,
        /// and .Value on a null Nullable throws InvalidOperationException.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {

            DateTime D_min;
            DateTime D_max;
            int t;
            // A stream older than version 2 has no results. An empty list keeps the later foreach
            // loops valid.
            if (_WiredResults == null)
            {
                _WiredResults = new List<BackTestResults>();
            }
            if (ALL_TRADES == null)
            {

                ALL_TRADES = new List<Trade>();

                // Each result's trades are appended in the order of _WiredResults. A result whose
                // _Trades is null makes List.AddRange throw ArgumentNullException.
                foreach (BackTestResults item in _WiredResults)
                {
                    ALL_TRADES.AddRange(item._Trades);
                }
            }
            // The non-short-circuit | still yields true when either date is null. In that case
            // both dates are recomputed, overwriting a date that was already set.
            if (Data_Iniziale == null | Data_Finale == null)
            {
                // The sentinels start at the opposite extremes, so the first result always
                // replaces both. For example, results spanning Jan–Jun and Mar–Dec give D_min =
                // Jan and D_max = Dec.
                D_min = DateTime.MaxValue;
                D_max = DateTime.MinValue;
                foreach (BackTestResults item in _WiredResults)
                {
                    DateTime Data_Start = item.Get_Start_Date();
                    if (DateTime.Compare(Data_Start, D_min) < 0)
                        D_min = Data_Start;
                    DateTime Data_End = item.Get_End_Date();
                    if (DateTime.Compare(Data_End, D_max) > 0)
                        D_max = Data_End;
                }
                // With no results the loop never runs, so the start becomes DateTime.MaxValue and
                // the end becomes DateTime.MinValue.
                Data_Iniziale = D_min;
                Data_Finale = D_max;
            }
            if(Totale_CapitaleIniziale == null)
            {
                // This is set before the lazies are built, so that Totale_CapitaleIniziale.Value
                // inside their lambdas does not throw.
                Totale_CapitaleIniziale = 0.0d;
            }

            if (_Lazy_Liste_DayliAnalysi == null)
            {
                // The lambda captures this, so Data_Iniziale, Data_Finale, ALL_TRADES and the
                // capital are read on first access to .Value, not here. Changes made before that
                // access are therefore used. With Lazy's default thread-safe mode, the result is
                // computed once and shared, and an exception from the factory is cached and
                // rethrown on later accesses.
                _Lazy_Liste_DayliAnalysi = new Lazy<List<DailyAnalysisMarketToMarket>>(() => CalcoloListe.CalcolaLista_DailyAnalysis(Data_Iniziale.Value, Data_Finale.Value, ALL_TRADES, Totale_CapitaleIniziale.Value));
            }

            if (_Lazy_Liste_DayliAnalysi_RollingPeriod == null)
            {
                // This factory delegates to Get_Daily_Lazy_Liste_DayliAnalysi_RollingPeriod on
                // this instance.
                _Lazy_Liste_DayliAnalysi_RollingPeriod = new Lazy<List<DailyRollingPeriodAnalysisMarketToMarket>>(() => this.Get_Daily_Lazy_Liste_DayliAnalysi_RollingPeriod());
            }

            if (_Lazy_Liste_WeeklyAnalysi == null)
            {
                // This has the same inputs and deferred evaluation as the daily list, with weekly
                // grouping done by CalcoloListe.
                _Lazy_Liste_WeeklyAnalysi = new Lazy<List<WeeklyAnalysisMarketToMarket>>(() => CalcoloListe.CalcolaLista_WeeklyAnalysis(Data_Iniziale.Value, Data_Finale.Value, ALL_TRADES, Totale_CapitaleIniziale.Value));
            }

            if (_Lazy_Liste_WeeklyRollingAnalysi == null)
            {
                // This factory delegates to Get_Weekly_Lazy_Liste_WeeklyAnalysi_RollingPeriod.
                _Lazy_Liste_WeeklyRollingAnalysi = new Lazy<List<WeeklyRollingPeriodAnalysisMarketToMarket>>(() => Get_Weekly_Lazy_Liste_WeeklyAnalysi_RollingPeriod());
            }


            if (_Lazy_Liste_MonthlyAverageAnalysisAnalysi == null)
            {
                // This is the only lazy calculation that takes no date range.
                _Lazy_Liste_MonthlyAverageAnalysisAnalysi = new Lazy<List<Monthly_AverageAnalysis_MarketToMarket>>(() => CalcoloListe.CalcolaLista_Monthly_Average_Analysis(ALL_TRADES, Totale_CapitaleIniziale.Value));
            }


            if (_Lazy_Liste_MonthlyPeriodAnalysisAnalysi == null)
            {
                // The monthly period analysis receives the full date range plus the trades and the
                // capital.
                _Lazy_Liste_MonthlyPeriodAnalysisAnalysi = new Lazy<List<Monthly_PeriodAnalysis_MarketToMarket>>(() => CalcoloListe.CalcolaLista_Monthly_Period_Analysis(Data_Iniziale.Value, Data_Finale.Value, ALL_TRADES, Totale_CapitaleIniziale.Value));
            }


            if (_Lazy_Liste_AnnualAnalysi == null)
            {
                _Lazy_Liste_AnnualAnalysi = new Lazy<List<AnnualAnalysisMarketToMarket>>(() => CalcoloListe.CalcolaLista_Annual_Analysis(Data_Iniziale.Value, Data_Finale.Value, ALL_TRADES, Totale_CapitaleIniziale.Value));
            }
            if (_Lazy_Liste_AnnualRollingAnalysi == null)
            {
                // This call receives no arguments from this instance.
                _Lazy_Liste_AnnualRollingAnalysi = new Lazy<List<AnnualRollingPeriodAnalysisMarketToMarket>>(() => CalcoloListe.CalcolaLista_AnnualRollingAnalisys());
            }


            // t is the reference length for the asset lists: the length of the main net-profit
            // series, or zero when that series is absent.
            if(AGG_ALL_001_1_TotalNetProfit is null)
            {
                t = 0;
            }
            else
            {
                t = AGG_ALL_001_1_TotalNetProfit.Count;
            }
            if (AGG_ALL_XXX_NumWinAssets == null)
            {
                // The list is created only when the stream lacks it, so lists loaded from a
                // version-6 stream keep their contents.
                AGG_ALL_XXX_NumWinAssets = LISTEs_HELPER.CreaStartLista<int>(new List<int>(t), t, 0);
            }
            if (AGG_ALL_XXX_NumLoseAssets == null)
            {
                AGG_ALL_XXX_NumLoseAssets = LISTEs_HELPER.CreaStartLista<int>(new List<int>(t), t, 0);
            }
            if (AGG_ALL_XXX_PercentProfitableAssets == null)
            {
                AGG_ALL_XXX_PercentProfitableAssets = LISTEs_HELPER.CreaStartLista<double>(new List<double>(t), t, 0);
            }
        }
        #endregion
        //******************************************************************
        public List<DailyRollingPeriodAnalysisMarketToMarket> Get_Daily_Lazy_Liste_DayliAnalysi_RollingPeriod()
        {
            // The lazy daily rolling-period list is produced by this method, which returns a new
            // empty list on each call.
            return new List <DailyRollingPeriodAnalysisMarketToMarket> { };
        }

        //******************************************************************
        public List<WeeklyRollingPeriodAnalysisMarketToMarket> Get_Weekly_Lazy_Liste_WeeklyAnalysi_RollingPeriod()
        {
            // The lazy weekly rolling-period list is produced here and is likewise a new empty
            // list.
            return new List<WeeklyRollingPeriodAnalysisMarketToMarket>() { };
        }
        /// <summary>
        /// Marks each entry of AGG_Vettore_Date as open when any backtest result holds a non-zero
        /// quantity at that index. It then merges consecutive open entries into intervals. Each
        /// interval starts at the first open date and ends at the first flat date after it, or at
        /// the last date when the series ends while still open. AGG_Vettore_Date must be non-null,
        /// and every result's _000_1_QuantitaTOTInPortafoglio must accept every index below its
        /// Count.
        /// </summary>
        public List<TimeInterval_Jalvizo> GetAtMarketIntervals()
        {
            List<TimeInterval_Jalvizo> Lista_Intervalli_Date = new List<TimeInterval_Jalvizo>();
            List<DateTime> Vettore_Date = AGG_Vettore_Date;
            List<bool> Vettore_Mercato_Aperto = new List<bool>();
            // For an empty date vector, max is -1, both loops are skipped, and the empty-count
            // guard below returns an empty list.
            int max = Vettore_Date.Count - 1;
            for (int i = 0, loopTo = max; i <= loopTo; i++)
                Vettore_Mercato_Aperto.Add(false);
            var loopTo1 = max;
            for (int i = 0; i <= loopTo1; i++)
            {
                // The flag is reset for each date, so it reflects only positions at index i.
                bool Mercato_Aperto = false;
                foreach(var w in _WiredResults)
                {
                    // Both long (positive) and short (negative) holdings count as open. A date is
                    // open if any one result holds a position.
                    Mercato_Aperto = Mercato_Aperto | (w._000_1_QuantitaTOTInPortafoglio[i] > 0) | (w._000_1_QuantitaTOTInPortafoglio[i] < 0);
                }
                Vettore_Mercato_Aperto[i] = Mercato_Aperto;
            }

            // Each flag is mapped to 1 or 0. The scan below treats any non-zero value as open.
            List<int> _index = Vettore_Mercato_Aperto.Select((b, j) => b == true ? 1 : 0).ToList();
            List<DateTime> _Vettore_Data = Vettore_Date;
            // These guards return the empty list on null or empty input without scanning.
            if (_index is null)
                return Lista_Intervalli_Date;
            if (_Vettore_Data is null)
                return Lista_Intervalli_Date;
            if (_index.Count == 0)
                return Lista_Intervalli_Date;
            if (_Vettore_Data.Count == 0)
                return Lista_Intervalli_Date;

            bool isInside = false;
            int posizione = 0;
            int numero = _index.Count;
            // The -1 sentinels mean no open or closing index has been seen yet. If no date is ever
            // open, both stay at -1 and no trailing interval is added.
            int ultimo_indice_Chiuso = -1;
            int ultimo_indice_Aperto = -1;
            DateTime Data_Apertura = default(DateTime);
            foreach (int item in _index)
            {
                // posizione advances once per flag, so it stays aligned with the dates. This
                // requires the date vector to be at least as long as _index, which holds because
                // both come from the same list.
                DateTime Data = _Vettore_Data[posizione];
                if (item != 0)
                {
                    if (!isInside)
                    {
                        // Only the first open date of a run is recorded as the start. Later open
                        // dates just move ultimo_indice_Aperto forward.
                        Data_Apertura = Data;
                        isInside = true;
                    }
                    ultimo_indice_Aperto = posizione;
                }
                else if (isInside)
                {
                    // The end is the date of the first flat entry, not the last open one. For
                    // flags F,T,T,F,T over d0..d4, the first interval is d1–d3.
                    TimeInterval_Jalvizo ff = new TimeInterval_Jalvizo()
                    {
                        Interval_start = Data_Apertura,
                        Interval_end = Data
                    };

                    Lista_Intervalli_Date.Add(ff);
                    isInside = false;
                    ultimo_indice_Chiuso = posizione;
                }
                posizione++;
            }

            // This is true exactly when the scan ends inside an open run. In the example above,
            // index 4 is open after the close at 3, which adds d4–d4.
            if (ultimo_indice_Aperto > ultimo_indice_Chiuso)
            {
                TimeInterval_Jalvizo f = new TimeInterval_Jalvizo()
                {
                    Interval_start = Data_Apertura,
                    Interval_end = _Vettore_Data[numero - 1]
                };

                Lista_Intervalli_Date.Add(f);
            }

            return Lista_Intervalli_Date;
        }



        /// <summary>
        /// Stores the results list and creates every per-step series with length argument L. The
        /// scalar blocks are left at zero and the Lazy analysis fields are left null. The date
        /// range and capital stay null, so OnDeserialized or other code must supply them.
        /// </summary>
        public AggregatePerfomanceReport(string Name, int LunghezzaVettoriEspansi, List<BackTestResults> WiredResults)
        {
            //******************************************************************
            _Name = "Portfolio";
            _Liste_MonthlyAverageAnalysisAnalysi = new List<Monthly_AverageAnalysis_MarketToMarket>();
            _Liste_MonthlyPeriodAnalysisAnalysi = new List<Monthly_PeriodAnalysis_MarketToMarket>();
            _TIME_TimeInTheMarket = 0.0d;
            _TIME_Days = 0.0d;
            //******************************************************************
            ALL_TRADES = new List<Trade>();
            Totale_CapitaleIniziale = null;
            Data_Iniziale = null;
            Data_Finale = null;
            //******************************************************************
            if (Name is null)
            {
                // A null name falls back to this fixed text. Any other value, including an empty
                // string, is kept as given.
                Name = "AggregatePerfomanceReport";
            }
            _Name = Name;
            // The caller's list object is stored, not a copy, so later changes by the caller are
            // seen by GetAtMarketIntervals.
            _WiredResults = WiredResults;
            int L = LunghezzaVettoriEspansi;
            // Dates are seeded with DateTime.MinValue and numeric series with zero, all with the
            // same length argument. This keeps index i the same step in every series.
            AGG_Vettore_Date = LISTEs_HELPER.CreaStartLista<DateTime>(new List<DateTime>(L), L, DateTime.MinValue);
            AGG_ALL_001_1_TotalNetProfit = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0d);
            AGG_ALL_003_1_GrossProfit = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_003_2_Commission = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_005_1_TotalNumOfTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_500_1_NumWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_002_1_OpenPositionPL = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_004_1_GrossLoss = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_506_1_PercentProfitable = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_500_2_NumberLosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_501_1_LargestWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_502_1_AverageWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_503_1_RatioAvgWinAvgLoss = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_508_1_LargestLosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_502_2_AverageLosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_510_1_AvgTradeWinLos = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_504_2_MaxConsecWinners = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_505_1_AvgNumBarInWinners = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_018_1_MaxIntradayDrawDown = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_019_1_ProfictFactor = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_021_3_AccountSizeRequired = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_511_2_MaxConsecLoser = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_512_1_AvgNumBarInLosers = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_020_1_MaxNumContracHeld = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_ALL_022_1_ReturnOnAccount = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            // The asset-count lists use int with initial value 0. The percentage list stays
            // double.
            AGG_ALL_XXX_NumLoseAssets = LISTEs_HELPER.CreaStartLista<int>(new List<int>(L), L, 0);
            AGG_ALL_XXX_NumWinAssets = LISTEs_HELPER.CreaStartLista<int>(new List<int>(L), L, 0);
            AGG_ALL_XXX_PercentProfitableAssets = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0);
            AGG_LG_200_001_LT_TotalNetProfit = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_0003_LT_CommissionPaid = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_0002_LT_GrossProfit = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_0021_LT_TotalOpenedTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_015_LT_NumberWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_017_LT_LargestWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_018_LT_AverageWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_020_LT_RatioAvgWinAvgLoss = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_022_LT_MaxConsecutiveWinner = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_025_LT_AvgNumBarsInWinners = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_032_LT_MaxIntradayDrowdown = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_033_LT_ProfictFactor = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_035_LT_AccountSizeRequired = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_002_LT_OpenPositionPL = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_0001_LT_GrossLoss = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_026_LT_PercentProfitable = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_016_LT_NumberLosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_027_LT_LargestLosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_019_LT_AverageLoosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_028_LT_AverageTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_030_LT_MaxConsecutiveLosers = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_031_LT_AvgNumBarsInLosers = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_034_LT_MaxNumContractHeld = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_036_LT_ReturnOnAccount = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_LG_200_0022_LT_TotalClosedTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_001_sT_TotalNetProfit = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_0002_sT_GrossProfit = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_0003_ST_CommissionPaid = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_0021_sT_TotalOpenedTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_015_sT_NumberWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_017_sT_LargestWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_018_sT_AverageWinningTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_020_sT_RatioAvgWinAvgLoss = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_022_sT_MaxConsecutiveWinner = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_023_sT_NumBarsInWinnersTRADE = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_032_sT_MaxIntradayDrowdown = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_033_sT_ProfictFactor = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_035_sT_AccountSizeRequired = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_002_sT_OpenPositionPL = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_0001_sT_GrossLoss = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_026_sT_PercentProfitable = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_016_sT_NumberLosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_027_sT_LargestLosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_019_sT_AverageLoosingTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_028_ST_AverageTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_030_sT_MaxConsecutiveLosers = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_031_sT_AvgNumBarsInLosers = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_034_sT_MaxNumContractHeld = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_036_sT_ReturnOnAccount = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            AGG_SH_201_0022_ST_TotalClosedTrade = LISTEs_HELPER.CreaStartLista<double>(new List<double>(L), L, 0.0);
            // Both monthly lists are replaced here by new empty lists with capacity L, which
            // discards the ones created at the top of the constructor.
            _Liste_MonthlyAverageAnalysisAnalysi = new List<Monthly_AverageAnalysis_MarketToMarket>(L);
            _Liste_MonthlyPeriodAnalysisAnalysi = new List<Monthly_PeriodAnalysis_MarketToMarket>(L);
        }


        #region IDisposable interfaccia

        // Per rilevare le chiamate ridondanti
        private bool disposedValue = false;
 
        /// <summary>
        /// This only records that disposal happened. No field is released or cleared, so the
        /// instance stays usable afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
            }

            // The flag is set whether or not disposal already happened, so repeated calls leave
            // the same state.
            this.disposedValue = true;
        }

 
        public void Dispose()
        {
            // No finalizer exists and GC.SuppressFinalize is not called, so disposal always goes
            // through this single path with disposing set to true.
            this.Dispose(true);
        }
        #endregion
    }
}
