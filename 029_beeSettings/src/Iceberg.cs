/*
 * Exposes application settings as static properties grouped into nested classes, each tied to a
 * fixed string key in the store returned by Settings.Sets(). Every getter fetches the store again
 * on each read and passes a default to a typed reader (Boolean, Number, Double or String). If
 * Sets() yields null, the getter returns its own fallback instead. Setters forward the value to
 * Set through a null-conditional call, so a write is dropped without error when no store exists.
 * These classes hold no state; the store owns every value.
 */
namespace beeSettings
{
    public static partial class Iceberg
    {
        public static partial class Chain
        {
            public static bool AutoStop
            {
                // The default is true both when the key is absent from the store and when there is
                // no store at all.
                get => Settings.Sets() is Settings s ? s.Boolean(@"IBCAutoStop", true) : true;
                set => Settings.Sets()?.Set(@"IBCAutoStop", value);
            }
            public static int Mode
            {
                // Unlike the pattern-matching getters, this one uses a null-conditional call with
                // ?? to fall back to 0 when Sets() returns null, which gives the same result.
                get => Settings.Sets()?.Number(@"IBCMode", 0) ?? 0;
                set => Settings.Sets()?.Set(@"IBCMode", value);
            }
            public static int StrikeOrder
            {
                get => Settings.Sets()?.Number(@"IBCStrikeOrder", 0) ?? 0;
                set => Settings.Sets()?.Set(@"IBCStrikeOrder", value);
            }
        }

        public static partial class Strategy
        {
            public static int ExtensionsDefaultTradePrice
            {
                // Both the stored default and the no-store fallback are 3.
                get => Settings.Sets() is Settings s ? s.Number(@"StrategyExtensionsDefaultTradePrice", 3) : 3;
                set => Settings.Sets()?.Set(@"StrategyExtensionsDefaultTradePrice", value);
            }
            public static string RecalcTime
            {
                // The value is kept as a raw string and is not parsed or validated here, so an
                // unset key reads as an empty string.
                get => Settings.Sets() is Settings s ? s.String(@"StrategyRecalcTime", string.Empty) : string.Empty;
                set => Settings.Sets()?.Set(@"StrategyRecalcTime", value);
            }
            public static string MinRecalcTime
            {
                get => Settings.Sets() is Settings s ? s.String(@"StrategyMinRecalcTime", string.Empty) : string.Empty;
                set => Settings.Sets()?.Set(@"StrategyMinRecalcTime", value);
            }
            public static bool ShowMessagesWindow
            {
                get => Settings.Sets() is Settings s ? s.Boolean(@"StrategyShowMessagesWindow", true) : true;
                set => Settings.Sets()?.Set(@"StrategyShowMessagesWindow", value);
            }
            /// <summary>
            /// Although the name reads like a flag, the value is stored and read as an int through
            /// Number, with 0 as the default.
            /// </summary>
            public static int ShowPendingOrdersWarning
            {
                get => Settings.Sets() is Settings s ? s.Number(@"StrategyShowPendingOrdersWarning", 0) : 0;
                set => Settings.Sets()?.Set(@"StrategyShowPendingOrdersWarning", value);
            }
            public static bool RestorePlanning
            {
                // This key and the keys below up to MonitorRealMarketPositions have no group
                // prefix. Changing one would stop existing stored values from being found.
                get => Settings.Sets() is Settings s ? s.Boolean(@"RestorePlanning", false) : false;
                set => Settings.Sets()?.Set(@"RestorePlanning", value);
            }
            public static bool RestoreHedging
            {
                get => Settings.Sets() is Settings s ? s.Boolean(@"RestoreHedging", false) : false;
                set => Settings.Sets()?.Set(@"RestoreHedging", value);
            }
            public static bool SnapshotsEnabled
            {
                get => Settings.Sets() is Settings s ? s.Boolean(@"SnapshotsEnabled", false) : false;
                set => Settings.Sets()?.Set(@"SnapshotsEnabled", value);
            }
            public static bool ShowFuturesOptionsWarning
            {
                get => Settings.Sets() is Settings s ? s.Boolean(@"ShowFuturesOptionsWarning", true) : true;
                set => Settings.Sets()?.Set(@"ShowFuturesOptionsWarning", value);
            }
            public static bool AutoPaperTrading
            {
                // The two defaults differ: a missing key reads as false, but a missing store reads
                // as true.
                get => Settings.Sets() is Settings s ? s.Boolean(@"AutoPaperTrading", false) : true;
                set => Settings.Sets()?.Set(@"AutoPaperTrading", value);
            }
            public static bool GammaScalpingAutoPaperTrading
            {
                // The fallback is not a constant. It is the result of brameDor.Login.Acc('\x1d',
                // 113), computed again on each read, and it is used both as the stored default and
                // when no store exists.
                get => Settings.Sets() is Settings s ? s.Boolean(@"GammaScalpingAutoPaperTrading", brameDor.Login.Acc('\x1d', 113)) : brameDor.Login.Acc('\x1d', 113);
                // Only the read side uses the computed fallback; the setter stores whatever value
                // it is given.
                set => Settings.Sets()?.Set(@"GammaScalpingAutoPaperTrading", value);
            }
            public static bool MonitorRealMarketPositions
            {
                get => Settings.Sets() is Settings s ? s.Boolean(@"MonitorRealMarketPositions", false) : false;
                set => Settings.Sets()?.Set(@"MonitorRealMarketPositions", value);
            }

            public static partial class Montecarlo
            {
                public static int Days
                {
                    // The default is -1 in both paths. Callers that read this value must handle it
                    // before using it as a day count.
                    get => Settings.Sets() is Settings s ? s.Number(@"MontecarloDays", -1) : -1;
                    set => Settings.Sets()?.Set(@"MontecarloDays", value);
                }
                public static double StdDevs
                {
                    // The int literal 2 is passed as a double default, so an unset key reads as
                    // 2.0.
                    get => Settings.Sets() is Settings s ? s.Double(@"MontecarloStdDevs", 2) : 2;
                    set => Settings.Sets()?.Set(@"MontecarloStdDevs", value);
                }
                public static double ETFStdDevs
                {
                    get => Settings.Sets() is Settings s ? s.Double(@"MontecarloETFStdDevs", 3) : 3;
                    set => Settings.Sets()?.Set(@"MontecarloETFStdDevs", value);
                }
            }
        }

        public static partial class Search
        {
            public static string QATLayout
            {
                // The key carries no group prefix, unlike most keys in this file.
                get => Settings.Sets() is Settings s ? s.String(@"QATLayout", string.Empty) : string.Empty;
                set => Settings.Sets()?.Set(@"QATLayout", value);
            }
        }
        
        public static class Portfolio
        {
            public static int FileSystemEventsInterval
            {
                // The default is 500 in both paths. The unit is not defined here.
                get => Settings.Sets() is Settings s ? s.Number(@"PortfolioFileSystemEventsInterval", 500) : 500;
                set => Settings.Sets()?.Set(@"PortfolioFileSystemEventsInterval", value);
            }
            public static string DoubleClickBehaviour
            {
                get => Settings.Sets() is Settings s ? s.String(@"PortfolioDoubleClickBehaviour", string.Empty) : string.Empty;
                set => Settings.Sets()?.Set(@"PortfolioDoubleClickBehaviour", value);
            }
            public static string RecalcTime
            {
                get => Settings.Sets() is Settings s ? s.String(@"PortfolioRecalcTime", string.Empty) : string.Empty;
                set => Settings.Sets()?.Set(@"PortfolioRecalcTime", value);
            }
        }

        public static class Charts
        {
            public static bool ShowLast
            {
                // Here the defaults also differ: a missing key reads as true, but a missing store
                // reads as false. The same holds for ShowDateTime below.
                get => Settings.Sets() is Settings s ? s.Boolean(@"ChartsShowLast", true) : false;
                set => Settings.Sets()?.Set(@"ChartsShowLast", value);
            }
            public static bool ShowDateTime
            {
                get => Settings.Sets() is Settings s ? s.Boolean(@"ChartsShowDateTime", true) : false;
                set => Settings.Sets()?.Set(@"ChartsShowDateTime", value);
            }
        }
    }
}
