// The types the 2D option evaluator chart's string lookups take as keys (typeof) and no file holds: empty key types.
// (Those that stand in built files, ctlStrategyEvaluatorCompound.StrategyAnalysisView, SymbolGridControl.OptionChainLoadClosure,
// AnalysisExportControl.AnalysisState and PayoffChartPanel.PanelState, are not repeated here.)
namespace IxroLio.Tools
{

    internal static partial class PropertyAccessors
    {
        internal sealed class ExplicitBlock72
        {
        }
    }

    public partial class DpdChartControl
    {
        internal sealed class ErrorEventHolder
        {
        }
    }

    public partial class SkewCalculator
    {
        internal sealed class StrikeAboveFilter
        {
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed class ResourceKeyHolder
    {
    }

    internal sealed partial class PremiumIntelligenceGrid
    {
        // The members are written from their uses: the 31 columns GetCellValue (.8) gives values for, valued as
        // the numbered names the static constructor and BuildColumns (.2) use; the numbered names are the same columns.
        // Pinned: the five text columns (left-aligned in .2: 00-03 and 30) in the order of MatchesValue's cases (.10),
        // the six contract columns as the admin-only RootCategory (24-29), the greeks as the category 11-15 with Delta
        // alone shown, the two scores with Signal (22, 23, 30). The other thirteen follow GetCellValue's order.
        // Description, Group, Sector and Industry are case labels of OnGetCellStyle that no column carries.
        internal enum ColumnId
        {
            Underlying, TradingClass, Series, Expiration, Strike, DaysToExpiry, Bid, Ask, Last, ImpliedVolatility,
            BreakEvenTouchProbability, Delta, Gamma, Theta, Vega, Rho, ProfitProbabilityAtExpiry, GammaRisk, VegaRisk,
            ProfitTargetTouchProbability, MoveRatio, MaxRisk, LongScore, ShortScore, ContractAmount, ContractDelta,
            ContractGamma, ContractTheta, ContractVega, ContractRho, Signal,
            Description, Group, Sector, Industry,
            Column00 = Underlying, Column01 = TradingClass, Column02 = Series, Column03 = Expiration, Column04 = Strike,
            Column05 = DaysToExpiry, Column06 = Bid, Column07 = Ask, Column08 = Last, Column09 = ImpliedVolatility,
            Column10 = BreakEvenTouchProbability, Column11 = Delta, Column12 = Gamma, Column13 = Theta, Column14 = Vega,
            Column15 = Rho, Column16 = ProfitProbabilityAtExpiry, Column17 = GammaRisk, Column18 = VegaRisk,
            Column19 = ProfitTargetTouchProbability, Column20 = MoveRatio, Column21 = MaxRisk, Column22 = LongScore,
            Column23 = ShortScore, Column24 = ContractAmount, Column25 = ContractDelta, Column26 = ContractGamma,
            Column27 = ContractTheta, Column28 = ContractVega, Column29 = ContractRho, Column30 = Signal
        }
    }

    internal sealed partial class SymbolGridControl
    {
        // The members are written from their uses: the columns SymbolGridControl.cs builds, in its order, then
        // those its other pieces read.
        internal enum ColumnIdVolatility
        {
            Time,
            Instrument,
            Symbol,
            Status
        }

        internal enum ColumnIdMain
        {
            Symbol,
            Color,
            Description,
            Expiry,
            Value,
            Status,
            Strikes,
            Last,
            ColumnStrikes
        }

    }


}
