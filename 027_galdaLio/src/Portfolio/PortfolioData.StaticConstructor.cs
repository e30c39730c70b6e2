/*
 * Builds, once per process, the static lookup data that PortfolioData shares across all its
 * instances: two starting interval values, an empty list for instances, a tree of named categories
 * that groups Properties values, a tooltip text for most properties, a header text for every
 * property in the tree, and a list of properties marked as currency. The tree's category names
 * come from static calls on other types with fixed numeric arguments, while tooltips come from
 * PortfolioDataTooltip and header texts are literals. Because this is a static constructor, the
 * runtime finishes it before any instance is built or any static member is read, so instance code
 * always finds these tables filled.
 */
#region

using calneVo;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Resources;
using galdaLio.Underlyings;
using Loader;
using System;
using System.Collections.Generic;
using System.Security;

#endregion

namespace galdaLio.Portfolio;

public partial class PortfolioData : IDisposable
{
    /// <summary>
    /// The runtime runs a static constructor once, on the first instance creation or first static
    /// member access. The attribute is the .NET security transparency marker for safe-critical
    /// code, and its effect depends on the runtime's transparency rules. Nothing else in this
    /// constructor depends on it.
    /// </summary>
    [SecuritySafeCritical]
    static PortfolioData()
    {
        // Set before any instance exists, so the first PortfolioData created already sees 3000
        // here and 500 below, unless other code assigns a new value later.
        DefaultRecalcInterval = 3000;
        // Set in the same one-time pass as the value above, before any table below is built, so an
        // exception in a later step would still leave both values assigned.
        FileSystemWatchersInterval = 500;
        // A single list shared by every PortfolioData, created empty here so code that adds or
        // looks up instances never has to check for null. List<T> has no locking of its own, so
        // concurrent access needs its own synchronisation.
        instances = new List<PortfolioData>();

        // Root of the category tree: it holds no properties of its own (Childs is explicitly null)
        // and has six sub-categories. The fourth and sixth sub-categories each carry a further
        // level of SubItems, and all other nodes leave SubItems unset. Code that walks the tree
        // therefore has to handle a node with null Childs and a node with no SubItems. Every Name
        // is computed by a call that runs during type initialization, so if any of these calls
        // throws, the runtime reports a TypeInitializationException on this and every later use of
        // PortfolioData.
        propertyCategory = new PropertyCategory<Properties>
        {
            Name = FXOptionDoubleTouchWindow.ResolveString(8, 8, 827615832),
            Childs = null,
            SubItems = new List<PropertyCategory<Properties>>
            {
                new PropertyCategory<Properties>
                {
                    // First sub-category, holding the three descriptive properties Name, Notes and
                    // Expiries. The same naming method is called again further down with other
                    // arguments for the broker-costs group, so each category's name is fixed only
                    // by its own argument set. Changing arguments renames a category without
                    // touching its property list.
                    Name = UnderlyingForward.DecodeString(1195226754, 6, 2L),
                    Childs = new List<Properties> { Properties.Name, Properties.Notes, Properties.Expiries }
                },
                new PropertyCategory<Properties>
                {
                    Name = FXOptionPutWindowBarrierUpIn.LookupString(4, 3, 1070610400),
                    Childs = new List<Properties>
                    {
                        Properties.Commitment, Properties.ValueAtRisk, Properties.MarginBaseline, Properties.MarginAdjusted,
                        Properties.MarginPortfolioAdjusted, Properties.NonHedgeUnRealized, Properties.NonHedgeAtNow,
                        Properties.HedgeUnRealized, Properties.HedgeAtNow, Properties.NonHedgeMarkToMarket,
                        Properties.HedgeMarkToMarket, Properties.NonHedgeTotalWeightedDeltaPercent,
                        Properties.HedgeTotalDeltaPercent, Properties.HedgeDeltaCorrection, Properties.CommitmentLong,
                        Properties.CommitmentShort, Properties.ValueAtRiskLong, Properties.ValueAtRiskShort,
                        Properties.Expectancy
                    }
                },
                new PropertyCategory<Properties>
                {
                    Name = AssemblyResolver.DecodeString(5, 9, 330496210, null),
                    Childs = new List<Properties>
                    {
                        Properties.MaxProfit, Properties.MaxRisk, Properties.MontecarloMaxProfit, Properties.MontecarloMaxRisk,
                        Properties.ProfitProbability, Properties.ExpectedProfit, Properties.MontecarloMaxRiskChange,
                        Properties.MontecarloMaxProfitChange
                    }
                },
                new PropertyCategory<Properties>
                {
                    Name = OptionVolatilitySnapshot.GetCachedString(0, 8, 5, 1108836805),
                    Childs = new List<Properties>
                    {
                        Properties.UnRealized, Properties.MarkToMarket, Properties.ToCorrect, Properties.Debit,
                        Properties.Credit, Properties.AtNow, Properties.Realized, Properties.UserDefinedRealizedStrategies,
                        Properties.UserDefinedRealized, Properties.BrokerCosts, Properties.TimeValue, Properties.UnAccounted,
                        Properties.AtNowUnAccounted, Properties.TotalAmount, Properties.OptionsTotalAmount,
                        Properties.UnderlyingsTotalAmount, Properties.AtNowPercent, Properties.AtNowPercentOnMaxRisk,
                        Properties.AtNowDailyChange
                    },
                    SubItems = new List<PropertyCategory<Properties>>
                    {
                        new PropertyCategory<Properties>
                        {
                            // Four nested groups under the profit and loss category split its
                            // totals by source. This one lists realized values for underlyings and
                            // options plus realized Delta, Theta, Vega and Rho. The next one
                            // mirrors it for unrealized values, and the last two split broker
                            // costs and mark to market into underlyings and options. A property
                            // placed in a nested group belongs to that group's Childs, not to the
                            // parent's list.
                            Name = FXOptionFendetixBlackScholesPut.DecodeLookupString(2, typeof(WarrantCall), 1921023846),
                            Childs = new List<Properties>
                            {
                                Properties.UnderlyingsRealized, Properties.OptionsRealized, Properties.RealizedDelta,
                                Properties.RealizedTheta, Properties.RealizedVega, Properties.RealizedRho
                            }
                        },
                        new PropertyCategory<Properties>
                        {
                            Name = WarrantPut.DecodeString(0, 35495499, null),
                            Childs = new List<Properties>
                            {
                                Properties.UnderlyingsUnRealized, Properties.OptionsUnRealized, Properties.UnRealizedDelta,
                                Properties.UnRealizedTheta, Properties.UnRealizedVega, Properties.UnRealizedRho
                            }
                        },
                        new PropertyCategory<Properties>
                        {
                            Name = UnderlyingForward.DecodeString(1195226879, 1, 0L),
                            Childs = new List<Properties> { Properties.UnderlyingsBrokerCosts, Properties.OptionsBrokerCosts }
                        },
                        new PropertyCategory<Properties>
                        {
                            Name = OptionBAWCall.DecodeString(15, 5, 1462269619),
                            Childs = new List<Properties> { Properties.UnderlyingsMarkToMarket, Properties.OptionsMarkToMarket }
                        }
                    }
                },
                new PropertyCategory<Properties>
                {
                    Name = FXOptionPutWindowBarrierUpIn.LookupString(8, 11, 1070608441),
                    Childs = new List<Properties>
                    {
                        Properties.ExpectedDividends, Properties.RealizedDividends, Properties.NextDividendsDate,
                        Properties.LastRealizedDividendsDate, Properties.AvgDividendYield
                    }
                },
                new PropertyCategory<Properties>
                {
                    Name = OptionVolatilitySnapshot.GetCachedString(4, 15, 29, 1108838393),
                    Childs = new List<Properties>
                    {
                        Properties.Delta, Properties.Gamma, Properties.Theta, Properties.Vega, Properties.Rho,
                        Properties.Vanna, Properties.Vomma, Properties.Charm, Properties.Veta, Properties.ColorGreek,
                        Properties.Speed, Properties.Ultima, Properties.Zomma, Properties.NotionalDelta
                    },
                    SubItems = new List<PropertyCategory<Properties>>
                    {
                        new PropertyCategory<Properties>
                        {
                            // Two nested groups under the Greeks category: percentage forms of
                            // Delta, Gamma, Theta, Vega and Rho, then Delta split into underlyings
                            // and options. The parent keeps the fourteen absolute Greek values,
                            // including NotionalDelta, in its own Childs.
                            Name = FXOptionPutWindowBarrierUpIn.LookupString(5, 10, 1070610419),
                            Childs = new List<Properties>
                            {
                                Properties.DeltaPercent, Properties.GammaPercent, Properties.ThetaPercent,
                                Properties.VegaPercent, Properties.RhoPercent
                            }
                        },
                        new PropertyCategory<Properties>
                        {
                            Name = FXOptionDoubleTouchWindow.ResolveString(1, 12, 827615595),
                            Childs = new List<Properties> { Properties.UnderlyingsDelta, Properties.OptionsDelta }
                        }
                    }
                }
            }
        };

        // Tooltip texts keyed by property, taken from PortfolioDataTooltip members. The collection
        // initializer calls Add for each pair, so repeating a key throws ArgumentException and
        // fails the whole static constructor. Several properties that do appear in the category
        // tree have no entry here: MarginPortfolioAdjusted, all ten Hedge and NonHedge values,
        // NextDividendsDate, LastRealizedDividendsDate and AvgDividendYield. Reading one of these
        // through the indexer throws KeyNotFoundException, while TryGetValue returns false, so a
        // new property only gets a tooltip once a pair is added here.
        PropertiesTooltips = new Dictionary<Properties, string>
        {
            { Properties.Name, PortfolioDataTooltip.Name },
            { Properties.Notes, PortfolioDataTooltip.Notes },
            { Properties.Delta, PortfolioDataTooltip.Delta },
            { Properties.Gamma, PortfolioDataTooltip.Gamma },
            { Properties.Theta, PortfolioDataTooltip.Theta },
            { Properties.Vega, PortfolioDataTooltip.Vega },
            { Properties.Rho, PortfolioDataTooltip.Rho },
            { Properties.Vanna, PortfolioDataTooltip.Vanna },
            { Properties.Vomma, PortfolioDataTooltip.Vomma },
            { Properties.Charm, PortfolioDataTooltip.Charm },
            { Properties.Veta, PortfolioDataTooltip.Veta },
            { Properties.ColorGreek, PortfolioDataTooltip.ColorGreek },
            { Properties.Speed, PortfolioDataTooltip.Speed },
            { Properties.Ultima, PortfolioDataTooltip.Ultima },
            { Properties.Zomma, PortfolioDataTooltip.Zomma },
            { Properties.TimeValue, PortfolioDataTooltip.TimeValue },
            { Properties.DeltaPercent, PortfolioDataTooltip.DeltaPercent },
            { Properties.GammaPercent, PortfolioDataTooltip.GammaPercent },
            { Properties.ThetaPercent, PortfolioDataTooltip.ThetaPercent },
            { Properties.VegaPercent, PortfolioDataTooltip.VegaPercent },
            { Properties.RhoPercent, PortfolioDataTooltip.RhoPercent },
            { Properties.Expiries, PortfolioDataTooltip.Expiries },
            { Properties.MaxProfit, PortfolioDataTooltip.MaxProfit },
            { Properties.MaxRisk, PortfolioDataTooltip.MaxRisk },
            { Properties.MontecarloMaxProfit, PortfolioDataTooltip.MontecarloMaxProfit },
            { Properties.MontecarloMaxRisk, PortfolioDataTooltip.MontecarloMaxRisk },
            { Properties.ProfitProbability, PortfolioDataTooltip.ProfitProbability },
            { Properties.ExpectedProfit, PortfolioDataTooltip.ExpectedProfit },
            { Properties.Commitment, PortfolioDataTooltip.Commitment },
            { Properties.ValueAtRisk, PortfolioDataTooltip.ValueAtRisk },
            { Properties.UnRealized, PortfolioDataTooltip.UnRealized },
            { Properties.MarkToMarket, PortfolioDataTooltip.MarkToMarket },
            { Properties.ToCorrect, PortfolioDataTooltip.ToCorrect },
            { Properties.Debit, PortfolioDataTooltip.Debit },
            { Properties.Credit, PortfolioDataTooltip.Credit },
            { Properties.AtNow, PortfolioDataTooltip.AtNow },
            { Properties.Realized, PortfolioDataTooltip.Realized },
            { Properties.UserDefinedRealized, PortfolioDataTooltip.UserDefinedRealized },
            { Properties.UserDefinedRealizedStrategies, PortfolioDataTooltip.UserDefinedRealizedStrategies },
            { Properties.BrokerCosts, PortfolioDataTooltip.BrokerCosts },
            { Properties.UnderlyingsUnRealized, PortfolioDataTooltip.UnderlyingsUnRealized },
            { Properties.UnderlyingsRealized, PortfolioDataTooltip.UnderlyingsRealized },
            { Properties.UnderlyingsBrokerCosts, PortfolioDataTooltip.UnderlyingsBrokerCosts },
            { Properties.UnderlyingsDelta, PortfolioDataTooltip.UnderlyingsDelta },
            { Properties.OptionsUnRealized, PortfolioDataTooltip.OptionsUnRealized },
            { Properties.OptionsRealized, PortfolioDataTooltip.OptionsRealized },
            { Properties.OptionsBrokerCosts, PortfolioDataTooltip.OptionsBrokerCosts },
            { Properties.OptionsDelta, PortfolioDataTooltip.OptionsDelta },
            { Properties.RealizedDelta, PortfolioDataTooltip.RealizedDelta },
            { Properties.RealizedTheta, PortfolioDataTooltip.RealizedTheta },
            { Properties.RealizedVega, PortfolioDataTooltip.RealizedVega },
            { Properties.RealizedRho, PortfolioDataTooltip.RealizedRho },
            { Properties.UnRealizedDelta, PortfolioDataTooltip.UnRealizedDelta },
            { Properties.UnRealizedTheta, PortfolioDataTooltip.UnRealizedTheta },
            { Properties.UnRealizedVega, PortfolioDataTooltip.UnRealizedVega },
            { Properties.UnRealizedRho, PortfolioDataTooltip.UnRealizedRho },
            { Properties.MarginBaseline, PortfolioDataTooltip.MarginBaseline },
            { Properties.MarginAdjusted, PortfolioDataTooltip.MarginAdjusted },
            { Properties.UnAccounted, PortfolioDataTooltip.UnAccounted },
            { Properties.ExpectedDividends, PortfolioDataTooltip.ExpectedDividends },
            { Properties.RealizedDividends, PortfolioDataTooltip.RealizedDividends },
            { Properties.AtNowUnAccounted, PortfolioDataTooltip.AtNowUnAccounted },
            { Properties.UnderlyingsMarkToMarket, PortfolioDataTooltip.UnderlyingsMarkToMarket },
            { Properties.OptionsMarkToMarket, PortfolioDataTooltip.OptionsMarkToMarket },
            { Properties.NotionalDelta, PortfolioDataTooltip.NotionalDelta },
            { Properties.TotalAmount, PortfolioDataTooltip.TotalAmount },
            { Properties.MontecarloMaxRiskChange, PortfolioDataTooltip.MontecarloMaxRiskChange },
            { Properties.MontecarloMaxProfitChange, PortfolioDataTooltip.MontecarloMaxProfitChange },
            { Properties.CommitmentLong, PortfolioDataTooltip.CommitmentLong },
            { Properties.CommitmentShort, PortfolioDataTooltip.CommitmentShort },
            { Properties.ValueAtRiskLong, PortfolioDataTooltip.ValueAtRiskLong },
            { Properties.ValueAtRiskShort, PortfolioDataTooltip.ValueAtRiskShort },
            { Properties.Expectancy, PortfolioDataTooltip.Expectancy },
            { Properties.AtNowPercent, PortfolioDataTooltip.AtNowPercent },
            { Properties.AtNowPercentOnMaxRisk, PortfolioDataTooltip.AtNowPercentOnMaxRisk },
            { Properties.OptionsTotalAmount, PortfolioDataTooltip.OptionsTotalAmount },
            { Properties.UnderlyingsTotalAmount, PortfolioDataTooltip.UnderlyingsTotalAmount },
            { Properties.AtNowDailyChange, PortfolioDataTooltip.AtNowDailyChange }
        };

        // Header texts keyed by property. Every property placed in the category tree has an entry,
        // and each text matches the enum member's name with one exception: AtNowDailyChange maps
        // to "DailyChange". As with the tooltips, Add is called per pair, so a duplicate key
        // throws during type initialization. A property added to the tree later also needs a pair
        // here, or an indexer lookup for it throws KeyNotFoundException.
        propertyHeaderTexts = new Dictionary<Properties, string>
        {
            { Properties.Name, "Name" },
            { Properties.Notes, "Notes" },
            { Properties.Delta, "Delta" },
            { Properties.Gamma, "Gamma" },
            { Properties.Theta, "Theta" },
            { Properties.Vega, "Vega" },
            { Properties.Rho, "Rho" },
            { Properties.DeltaPercent, "DeltaPercent" },
            { Properties.GammaPercent, "GammaPercent" },
            { Properties.ThetaPercent, "ThetaPercent" },
            { Properties.VegaPercent, "VegaPercent" },
            { Properties.RhoPercent, "RhoPercent" },
            { Properties.Expiries, "Expiries" },
            { Properties.ProfitProbability, "ProfitProbability" },
            { Properties.Commitment, "Commitment" },
            { Properties.ValueAtRisk, "ValueAtRisk" },
            { Properties.UnRealized, "UnRealized" },
            { Properties.MarkToMarket, "MarkToMarket" },
            { Properties.ToCorrect, "ToCorrect" },
            { Properties.Debit, "Debit" },
            { Properties.Credit, "Credit" },
            { Properties.AtNow, "AtNow" },
            { Properties.Realized, "Realized" },
            { Properties.UserDefinedRealized, "UserDefinedRealized" },
            { Properties.UserDefinedRealizedStrategies, "UserDefinedRealizedStrategies" },
            { Properties.BrokerCosts, "BrokerCosts" },
            { Properties.UnderlyingsUnRealized, "UnderlyingsUnRealized" },
            { Properties.UnderlyingsRealized, "UnderlyingsRealized" },
            { Properties.UnderlyingsBrokerCosts, "UnderlyingsBrokerCosts" },
            { Properties.UnderlyingsDelta, "UnderlyingsDelta" },
            { Properties.OptionsUnRealized, "OptionsUnRealized" },
            { Properties.OptionsRealized, "OptionsRealized" },
            { Properties.OptionsBrokerCosts, "OptionsBrokerCosts" },
            { Properties.OptionsDelta, "OptionsDelta" },
            { Properties.RealizedDelta, "RealizedDelta" },
            { Properties.RealizedTheta, "RealizedTheta" },
            { Properties.RealizedVega, "RealizedVega" },
            { Properties.RealizedRho, "RealizedRho" },
            { Properties.UnRealizedDelta, "UnRealizedDelta" },
            { Properties.UnRealizedTheta, "UnRealizedTheta" },
            { Properties.UnRealizedVega, "UnRealizedVega" },
            { Properties.UnRealizedRho, "UnRealizedRho" },
            { Properties.MarginBaseline, "MarginBaseline" },
            { Properties.MarginAdjusted, "MarginAdjusted" },
            { Properties.MarginPortfolioAdjusted, "MarginPortfolioAdjusted" },
            { Properties.Vanna, "Vanna" },
            { Properties.Vomma, "Vomma" },
            { Properties.Charm, "Charm" },
            { Properties.Veta, "Veta" },
            { Properties.ColorGreek, "ColorGreek" },
            { Properties.Speed, "Speed" },
            { Properties.Ultima, "Ultima" },
            { Properties.Zomma, "Zomma" },
            { Properties.TimeValue, "TimeValue" },
            { Properties.MontecarloMaxProfit, "MontecarloMaxProfit" },
            { Properties.MontecarloMaxRisk, "MontecarloMaxRisk" },
            { Properties.MaxProfit, "MaxProfit" },
            { Properties.MaxRisk, "MaxRisk" },
            { Properties.ExpectedDividends, "ExpectedDividends" },
            { Properties.RealizedDividends, "RealizedDividends" },
            { Properties.NextDividendsDate, "NextDividendsDate" },
            { Properties.LastRealizedDividendsDate, "LastRealizedDividendsDate" },
            { Properties.AvgDividendYield, "AvgDividendYield" },
            { Properties.NonHedgeUnRealized, "NonHedgeUnRealized" },
            { Properties.NonHedgeAtNow, "NonHedgeAtNow" },
            { Properties.HedgeUnRealized, "HedgeUnRealized" },
            { Properties.HedgeAtNow, "HedgeAtNow" },
            { Properties.NonHedgeMarkToMarket, "NonHedgeMarkToMarket" },
            { Properties.HedgeMarkToMarket, "HedgeMarkToMarket" },
            { Properties.NonHedgeTotalWeightedDeltaPercent, "NonHedgeTotalWeightedDeltaPercent" },
            { Properties.HedgeTotalDeltaPercent, "HedgeTotalDeltaPercent" },
            { Properties.HedgeDeltaCorrection, "HedgeDeltaCorrection" },
            { Properties.UnAccounted, "UnAccounted" },
            { Properties.AtNowUnAccounted, "AtNowUnAccounted" },
            { Properties.UnderlyingsMarkToMarket, "UnderlyingsMarkToMarket" },
            { Properties.OptionsMarkToMarket, "OptionsMarkToMarket" },
            { Properties.ExpectedProfit, "ExpectedProfit" },
            { Properties.NotionalDelta, "NotionalDelta" },
            { Properties.TotalAmount, "TotalAmount" },
            { Properties.MontecarloMaxRiskChange, "MontecarloMaxRiskChange" },
            { Properties.MontecarloMaxProfitChange, "MontecarloMaxProfitChange" },
            { Properties.CommitmentLong, "CommitmentLong" },
            { Properties.CommitmentShort, "CommitmentShort" },
            { Properties.ValueAtRiskLong, "ValueAtRiskLong" },
            { Properties.ValueAtRiskShort, "ValueAtRiskShort" },
            { Properties.Expectancy, "Expectancy" },
            { Properties.AtNowPercent, "AtNowPercent" },
            { Properties.AtNowPercentOnMaxRisk, "AtNowPercentOnMaxRisk" },
            { Properties.OptionsTotalAmount, "OptionsTotalAmount" },
            { Properties.UnderlyingsTotalAmount, "UnderlyingsTotalAmount" },
            { Properties.AtNowDailyChange, "DailyChange" }
        };

        // Properties marked as currency values; membership in this list is the only information it
        // holds. It leaves out Name, Notes, Expiries, ProfitProbability, NextDividendsDate,
        // LastRealizedDividendsDate, AvgDividendYield, AtNowPercent and AtNowPercentOnMaxRisk. It
        // does include the Greek percentage values and NonHedgeTotalWeightedDeltaPercent, so a
        // "Percent" suffix does not decide membership. List.Contains scans linearly, and a
        // duplicate entry here would not throw, unlike the dictionaries above.
        currencyPropertyItems = new List<Properties>
        {
            Properties.Delta, Properties.Gamma, Properties.Theta, Properties.Vega, Properties.Rho,
            Properties.DeltaPercent, Properties.GammaPercent, Properties.ThetaPercent, Properties.VegaPercent,
            Properties.RhoPercent, Properties.Commitment, Properties.ValueAtRisk, Properties.UnRealized,
            Properties.MarkToMarket, Properties.ToCorrect, Properties.Debit, Properties.Credit, Properties.AtNow,
            Properties.Realized, Properties.UserDefinedRealizedStrategies, Properties.UserDefinedRealized,
            Properties.BrokerCosts, Properties.UnderlyingsUnRealized, Properties.UnderlyingsRealized,
            Properties.UnderlyingsBrokerCosts, Properties.UnderlyingsDelta, Properties.OptionsUnRealized,
            Properties.OptionsRealized, Properties.OptionsBrokerCosts, Properties.OptionsDelta,
            Properties.RealizedDelta, Properties.RealizedTheta, Properties.RealizedVega, Properties.RealizedRho,
            Properties.UnRealizedDelta, Properties.UnRealizedTheta, Properties.UnRealizedVega, Properties.UnRealizedRho,
            Properties.MarginBaseline, Properties.MarginAdjusted, Properties.MarginPortfolioAdjusted,
            Properties.Vanna, Properties.Vomma, Properties.Charm, Properties.Veta, Properties.ColorGreek,
            Properties.Speed, Properties.Ultima, Properties.Zomma, Properties.TimeValue,
            Properties.MontecarloMaxProfit, Properties.MontecarloMaxRisk, Properties.MaxProfit, Properties.MaxRisk,
            Properties.ExpectedDividends, Properties.RealizedDividends, Properties.NonHedgeUnRealized,
            Properties.NonHedgeAtNow, Properties.HedgeUnRealized, Properties.HedgeAtNow,
            Properties.NonHedgeMarkToMarket, Properties.HedgeMarkToMarket, Properties.NonHedgeTotalWeightedDeltaPercent,
            Properties.HedgeTotalDeltaPercent, Properties.HedgeDeltaCorrection, Properties.UnAccounted,
            Properties.AtNowUnAccounted, Properties.UnderlyingsMarkToMarket, Properties.OptionsMarkToMarket,
            Properties.ExpectedProfit, Properties.NotionalDelta, Properties.TotalAmount, Properties.OptionsTotalAmount,
            Properties.UnderlyingsTotalAmount, Properties.MontecarloMaxRiskChange, Properties.MontecarloMaxProfitChange,
            Properties.CommitmentLong, Properties.CommitmentShort, Properties.ValueAtRiskLong, Properties.ValueAtRiskShort,
            Properties.Expectancy, Properties.AtNowDailyChange
        };
    }
}
