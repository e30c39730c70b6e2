/*
 * Builds the column layout of DevComponents SuperGrid panels that show security data. A static
 * table holds one GenericColumnTag per Security.Properties value it covers. Each tag gives
 * alignment and localized header text, and where set a cell type, editor type, numeric format,
 * read-only flag or fixed width. The table is built once, when the class is first used, including
 * the two formats it asks Strategy for. CreateSecurityColumns turns every tag into a column, and
 * CreatePartialSecurityColumns keeps only the tags whose property is in a caller's list. Both
 * clear the panel, can add a narrow Min/Max column first, number columns in table order and fill
 * empty tooltips from Security.PropertiesHeaders.
 */
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using System.Collections.Generic;
using System.Drawing;

namespace galdaLio.UI
{
    /// <summary>
    /// Helper class for SuperGrid columns.
    /// </summary>
    public static class ColumnsHelper
    {
        /// <summary>
        /// Predefined list of column types.
        /// </summary>
        private static readonly List<GenericColumnTag> sColumns = new List<GenericColumnTag>()
        {
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.LegColor, HeaderText = Resources.ColumnsHelper.Color, CellType = typeof(ColorGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.DataFeed, HeaderText = Resources.ColumnsHelper.DataFeed},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.Symbol, HeaderText = Resources.ColumnsHelper.Symbol},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.NumTrades, HeaderText = Resources.ColumnsHelper.NumTrades},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AveragePrice, HeaderText = Resources.ColumnsHelper.AvgPrice, ReadOnly = true,  EditorType = typeof(beeGridDoubleInputEditControl), NumericFormat = Resources.ColumnsHelper.PriceFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Quantity, HeaderText = Resources.ColumnsHelper.Qty, CellType = typeof(QuantityGridCell), ReadOnly = false, EditorType = typeof(GridIntegerInputEditControl)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Bid, HeaderText = Resources.ColumnsHelper.Bid, CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl) },
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Ask, HeaderText = Resources.ColumnsHelper.Ask, CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl) },
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Last, HeaderText = Resources.ColumnsHelper.Last, CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl) },
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.BidStatus, HeaderText = Resources.ColumnsHelper.BidStatus, CellType = typeof(ColorGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AskStatus, HeaderText = Resources.ColumnsHelper.AskStatus, CellType = typeof(ColorGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.LastStatus, HeaderText = Resources.ColumnsHelper.LastStatus, CellType = typeof(ColorGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.BidSize, HeaderText = Resources.ColumnsHelper.BidSize},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AskSize, HeaderText = Resources.ColumnsHelper.AskSize},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TradeVolume, HeaderText = Resources.ColumnsHelper.LastSize},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.Connected, HeaderText = Resources.ColumnsHelper.Connected},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.RealTimeEnabled, HeaderText = Resources.ColumnsHelper.RealTimeEnabled},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.MinTick, HeaderText = Resources.ColumnsHelper.MinTick, NumericFormat = Resources.ColumnsHelper.TickFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PointValue, HeaderText = Resources.ColumnsHelper.PointValue, NumericFormat = Resources.ColumnsHelper.ValueFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.LotSize, HeaderText = Resources.ColumnsHelper.LotSize, NumericFormat = Resources.ColumnsHelper.LotFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractMultiplier, HeaderText = Resources.ColumnsHelper.ContractMultiplier, NumericFormat = Resources.ColumnsHelper.MultiplierFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionMultiplier, HeaderText = Resources.ColumnsHelper.Multiplier, NumericFormat = Resources.ColumnsHelper.RatioFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.Name, HeaderText = Resources.ColumnsHelper.Name},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ProfitLossPriceType, HeaderText = Resources.ColumnsHelper.ProfitLossPriceType},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ProfitLossPrice, HeaderText = Resources.ColumnsHelper.ProfitLossPrice},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HedgeQuantity, HeaderText = Resources.ColumnsHelper.HedgeQty, CellType = typeof(QuantityGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.ExpiryDate, HeaderText = Resources.ColumnsHelper.Expiry},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Spread, HeaderText = Resources.ColumnsHelper.Spread, NumericFormat = Resources.ColumnsHelper.SpreadFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.SpreadPercent, HeaderText = Resources.ColumnsHelper.SpreadPercent, NumericFormat = Resources.ColumnsHelper.PortfolioFormat},
             /*** Position and risk ***/
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Commitment, HeaderText = Resources.ColumnsHelper.Commitment, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TotalAmount, HeaderText = Resources.ColumnsHelper.TotalBalance, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealized, HeaderText = Resources.ColumnsHelper.AtNow, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TotalHedge, HeaderText = Resources.ColumnsHelper.TotalHedge, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Realized, HeaderText = Resources.ColumnsHelper.Realized, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TotalBrokerCosts, HeaderText = Resources.ColumnsHelper.TotalBrokerCosts, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Delta, HeaderText = Resources.ColumnsHelper.Delta, NumericFormat = Resources.ColumnsHelper.DeltaFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Gamma, HeaderText = Resources.ColumnsHelper.Gamma, NumericFormat = Resources.ColumnsHelper.GammaFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Theta, HeaderText = Resources.ColumnsHelper.Theta, NumericFormat = Resources.ColumnsHelper.ThetaFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Vega, HeaderText = Resources.ColumnsHelper.Vega, NumericFormat = Resources.ColumnsHelper.VegaFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Rho, HeaderText = Resources.ColumnsHelper.Rho, NumericFormat = Resources.ColumnsHelper.RhoFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.GammaUnderlyingRatio, HeaderText = Resources.ColumnsHelper.GammaUnderlyingRatio, NumericFormat = Resources.ColumnsHelper.PercentFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionDelta, HeaderText = Resources.ColumnsHelper.PortfolioDelta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionGamma, HeaderText = Resources.ColumnsHelper.PortfolioGamma, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionTheta, HeaderText = Resources.ColumnsHelper.PortfolioTheta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionVega, HeaderText = Resources.ColumnsHelper.PortfolioVega, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionRho, HeaderText = Resources.ColumnsHelper.PortfolioRho, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DeltaPercent, HeaderText = Resources.ColumnsHelper.DeltaPercent, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.GammaPercent, HeaderText = Resources.ColumnsHelper.GammaPercent, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ThetaPercent, HeaderText = Resources.ColumnsHelper.ThetaPercent, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.VegaPercent, HeaderText = Resources.ColumnsHelper.VegaPercent, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RhoPercent, HeaderText = Resources.ColumnsHelper.RhoPercent, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.NumOptions, HeaderText = Resources.ColumnsHelper.NumOptions},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.NumFutures, HeaderText = Resources.ColumnsHelper.NumFutures},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HistoricalVolatility, HeaderText = Resources.ColumnsHelper.HistoricalVolatility, NumericFormat = Resources.ColumnsHelper.PercentFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.StandardDeviation, HeaderText = Resources.ColumnsHelper.HistoricalStandardDeviation, NumericFormat = Resources.ColumnsHelper.PriceFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleCenter, columnID = Security.Properties.Enabled, HeaderText = Resources.ColumnsHelper.Enabled, EditorType = typeof(GridCheckBoxXEditControl), RenderType = typeof(GridCheckBoxXEditControl), ReadOnly = false},
             /*** PaperTrading ***/
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PaperTradingQuantity, HeaderText = Resources.ColumnsHelper.PaperTradingQty, CellType = typeof(QuantityGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PaperTradingAveragePrice, HeaderText = Resources.ColumnsHelper.PaperTradingAvgPrice, NumericFormat = Resources.ColumnsHelper.ControlFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PaperTradingRealized, HeaderText = Resources.ColumnsHelper.PaperTradingRealized, CellType = typeof(CurrencyGridCell)},
             /*** Market ***/
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealMarketQuantity, HeaderText = Resources.ColumnsHelper.RealMarketQty, CellType = typeof(QuantityGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealMarketAveragePrice, HeaderText = Resources.ColumnsHelper.RealMarketAvgPrice, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealMarketRealized, HeaderText = Resources.ColumnsHelper.RealMarketRealized, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DebitCredit, HeaderText = Resources.ColumnsHelper.DebitCredit, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ResidualValue, HeaderText = Resources.ColumnsHelper.ResidualValue, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.FutureOption, HeaderText = Resources.ColumnsHelper.FutureOption},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.ThresholdActive, HeaderText = Resources.ColumnsHelper.ThresholdStatus},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.Type, HeaderText = Resources.ColumnsHelper.SymbolType},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.Underlying, HeaderText = Resources.ColumnsHelper.Underlying},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AverageAmount, HeaderText = Resources.ColumnsHelper.AvgAmount, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.BreakEvenPercent, HeaderText = Resources.ColumnsHelper.BreakEvenPercent, NumericFormat = Resources.ColumnsHelper.PercentSpreadFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.BreakEvenPoint, HeaderText = Resources.ColumnsHelper.BreakEvenPoint, NumericFormat = Resources.ColumnsHelper.ValueFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractTimeValue, HeaderText = Resources.ColumnsHelper.ContractTimeValue, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DaysToExpiry, HeaderText = Resources.ColumnsHelper.DaysToExpiry},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Elasticity, HeaderText = Resources.ColumnsHelper.Elasticity, NumericFormat = Resources.ColumnsHelper.PriceFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Moneyness, HeaderText = Resources.ColumnsHelper.Moneyness},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RiskFreeRate, HeaderText = Resources.ColumnsHelper.RiskFreeRate, NumericFormat = Resources.ColumnsHelper.RateFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnderlyingSettlementPrice, HeaderText = Resources.ColumnsHelper.Settlement, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Strike, HeaderText = Resources.ColumnsHelper.Strike, NumericFormat = Resources.ColumnsHelper.ValueFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.StrikeUnderlying, HeaderText = Resources.ColumnsHelper.StrikeUnderlyingRatio, NumericFormat = Resources.ColumnsHelper.PercentFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ThresholdOFF, HeaderText = Resources.ColumnsHelper.ThresholdOFF, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ThresholdON, HeaderText = Resources.ColumnsHelper.ThresholdON, NumericFormat = Resources.ColumnsHelper.PercentMoneyFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TimeValue, HeaderText = Resources.ColumnsHelper.TimeValue, NumericFormat = Resources.ColumnsHelper.ValueFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnderlyingPrice, HeaderText = Resources.ColumnsHelper.UnderlyingPrice, NumericFormat = Resources.ColumnsHelper.RealtimeFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Volatility, HeaderText = Resources.ColumnsHelper.ImpliedVolatility, NumericFormat = Resources.ColumnsHelper.PercentFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.YearlyPrice, HeaderText = Resources.ColumnsHelper.YearlyPrice, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TheoreticalIndex, HeaderText = Resources.ColumnsHelper.TheoreticalIndex, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TheoreticalDividends, HeaderText = Resources.ColumnsHelper.TheoreticalDividends, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.FutureConstant, HeaderText = Resources.ColumnsHelper.FutureConstant, NumericFormat = Resources.ColumnsHelper.PercentFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ETFRatio, HeaderText = Resources.ColumnsHelper.ETFRatio, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TimeValueStrikeRatio, HeaderText = Resources.ColumnsHelper.TimeValueStrikeRatio, NumericFormat = Resources.ColumnsHelper.PercentMoneyFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AnnualTimeValueStrikeRatio, HeaderText = Resources.ColumnsHelper.AnnualTimeValueStrikeRatio, NumericFormat = Resources.ColumnsHelper.PercentFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractExerciseValue, HeaderText = Resources.ColumnsHelper.ContractExerciseValue, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HedgingWeightPercent, HeaderText = Resources.ColumnsHelper.HedgingWeightPercent, NumericFormat = Resources.ColumnsHelper.PercentageFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedPercent, HeaderText = Resources.ColumnsHelper.AtNowPercent, NumericFormat = Strategy.GetGenericColumnTagStringFormat(Security.Properties.UnRealizedPercent)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.NotionalExposure, HeaderText = Resources.ColumnsHelper.PositionExerciseValue, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.MarkToMarket, HeaderText = Resources.ColumnsHelper.MarkToMarket, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedDelta, HeaderText = Resources.ColumnsHelper.RealizedDelta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedTheta, HeaderText = Resources.ColumnsHelper.RealizedTheta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedVega, HeaderText = Resources.ColumnsHelper.RealizedVega, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedRho, HeaderText = Resources.ColumnsHelper.RealizedRho, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedDelta, HeaderText = Resources.ColumnsHelper.AtNowDelta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedTheta, HeaderText = Resources.ColumnsHelper.AtNowTheta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedVega, HeaderText = Resources.ColumnsHelper.AtNowVega, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedRho, HeaderText = Resources.ColumnsHelper.AtNowRho, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedGamma, HeaderText = Resources.ColumnsHelper.AtNowGamma, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Vanna, HeaderText = Resources.ColumnsHelper.Vanna, NumericFormat = Resources.ColumnsHelper.PriceFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Charm, HeaderText = Resources.ColumnsHelper.Charm, NumericFormat = Resources.ColumnsHelper.SecondGreekFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Speed, HeaderText = Resources.ColumnsHelper.Speed, NumericFormat = Resources.ColumnsHelper.DirectionalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Zomma, HeaderText = Resources.ColumnsHelper.Zomma, NumericFormat = Resources.ColumnsHelper.ZommaFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ColorGreek, HeaderText = Resources.ColumnsHelper.Color, NumericFormat = Resources.ColumnsHelper.ColorFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Veta, HeaderText = Resources.ColumnsHelper.Veta, NumericFormat = Resources.ColumnsHelper.VetaFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Vomma, HeaderText = Resources.ColumnsHelper.Vomma, NumericFormat = Resources.ColumnsHelper.VommaFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Ultima, HeaderText = Resources.ColumnsHelper.Ultima, NumericFormat = Resources.ColumnsHelper.ThirdGreekFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.InSession, HeaderText = Resources.ColumnsHelper.InSession, CellType = typeof(BooleanGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.HedgingEnabled, HeaderText = Resources.ColumnsHelper.HedgingEnabled},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.UseForHedge, HeaderText = Resources.ColumnsHelper.UsedToHedge},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.CanTrade, HeaderText = Resources.ColumnsHelper.CanTrade},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.CanShort, HeaderText = Resources.ColumnsHelper.CanShort},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.HedgePriority, HeaderText = Resources.ColumnsHelper.HedgePriority},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.HedgePriceType, HeaderText = Resources.ColumnsHelper.HedgePriceType},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.HedgeUseSmartMove, HeaderText = Resources.ColumnsHelper.HedgeUseSmartMove},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HedgeSmartMoveAmount, HeaderText = Resources.ColumnsHelper.HedgeSmartMoveAmount, NumericFormat = Resources.ColumnsHelper.PriceFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HedgeSmartMoveTime, HeaderText = Resources.ColumnsHelper.HedgeSmartMoveTime},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractDelta, HeaderText = Resources.ColumnsHelper.ContractDelta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractGamma, HeaderText = Resources.ColumnsHelper.ContractGamma, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractTheta, HeaderText = Resources.ColumnsHelper.ContractTheta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractVega, HeaderText = Resources.ColumnsHelper.ContractVega, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractRho, HeaderText = Resources.ColumnsHelper.ContractRho, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HedgeOrderDirection, HeaderText = Resources.ColumnsHelper.HedgeOrderDirection},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.HedgeMinQuantity, HeaderText = Resources.ColumnsHelper.HedgeMinQuantity},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DeltaCorrectionAmount, HeaderText = Resources.ColumnsHelper.DeltaCorrectionAmount, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.BidLastTickTime, HeaderText = Resources.ColumnsHelper.BidLastTickTime},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AskLastTickTime, HeaderText = Resources.ColumnsHelper.AskLastTickTime},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.LastLastTickTime, HeaderText = Resources.ColumnsHelper.LastLastTickTime},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.CurrentTime, HeaderText = Resources.ColumnsHelper.CurrentTime, NumericFormat = Resources.ColumnsHelper.TimeFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.Category, HeaderText = Resources.ColumnsHelper.Category},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.Sector, HeaderText = Resources.ColumnsHelper.Sector},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.MarketsNames, HeaderText = Resources.ColumnsHelper.MarketsNames},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedGamma, HeaderText = Resources.ColumnsHelper.RealizedGamma, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TheoreticalVolatility, HeaderText = Resources.ColumnsHelper.TheoreticalVolatility, NumericFormat = Strategy.GetGenericColumnTagStringFormat(Security.Properties.TheoreticalVolatility) },
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.SampledRTVolatility, HeaderText = Resources.ColumnsHelper.SampledRTVolatility, NumericFormat = Resources.ColumnsHelper.SecondGreekFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.SampledRTVolatilityDifference, HeaderText = Resources.ColumnsHelper.SampledRTVolatilityDifference, NumericFormat = Resources.ColumnsHelper.ZommaFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionTimeValue, HeaderText = Resources.ColumnsHelper.PortfolioTimeValue, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionVanna, HeaderText = Resources.ColumnsHelper.PortfolioVanna, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionVomma, HeaderText = Resources.ColumnsHelper.PortfolioVomma, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionCharm, HeaderText = Resources.ColumnsHelper.PortfolioCharm, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionVeta, HeaderText = Resources.ColumnsHelper.PortfolioVeta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionColor, HeaderText = Resources.ColumnsHelper.PortfolioColor, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionSpeed, HeaderText = Resources.ColumnsHelper.PortfolioSpeed, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionUltima, HeaderText = Resources.ColumnsHelper.PortfolioUltima, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionZomma, HeaderText = Resources.ColumnsHelper.PortfolioZomma, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractVanna, HeaderText = Resources.ColumnsHelper.ContractVanna, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractVomma, HeaderText = Resources.ColumnsHelper.ContractVomma, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractCharm, HeaderText = Resources.ColumnsHelper.ContractCharm, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractVeta, HeaderText = Resources.ColumnsHelper.ContractVeta, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractColor, HeaderText = Resources.ColumnsHelper.ContractColor, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractSpeed, HeaderText = Resources.ColumnsHelper.ContractSpeed, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractUltima, HeaderText = Resources.ColumnsHelper.ContractUltima, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractZomma, HeaderText = Resources.ColumnsHelper.ContractZomma, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.HistoricalDataSymbol, HeaderText = Resources.ColumnsHelper.HistoricalDataSymbol},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ExpectedDividends, HeaderText = Resources.ColumnsHelper.ExpectedDividends, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedDividends, HeaderText = Resources.ColumnsHelper.RealizedDividends, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.NextDividendDate, HeaderText = Resources.ColumnsHelper.NextDividendDate},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.LastRealizedDividendsDate, HeaderText = Resources.ColumnsHelper.LastRealizedDividendsDate},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DividendYield, HeaderText = Resources.ColumnsHelper.DividendYield, NumericFormat = Resources.ColumnsHelper.PercentMoneyFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PendingDeltaPercent, HeaderText = Resources.ColumnsHelper.PendingDeltaPercent, NumericFormat = Resources.ColumnsHelper.GreekColor},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DaysToNextDividendDate, HeaderText = Resources.ColumnsHelper.DaysToNextDividendDate},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.BidAskVolume, HeaderText = Resources.ColumnsHelper.BidAskVolume, Width = 120, ReadOnly = true, CellType = typeof(BidAskVolumeCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.LastVolumeDirection, HeaderText = Resources.ColumnsHelper.LastVolumeDirection, Width = 80, ReadOnly = true, CellType = typeof(LastVolumeDirectionCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.MarketPressure, HeaderText = Resources.ColumnsHelper.MarketPressure, Width = 120, ReadOnly = true, CellType = typeof(MarketPressureCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.NumForwards, HeaderText = Resources.ColumnsHelper.NumForwards},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ForeignRiskFreeRate, HeaderText = Resources.ColumnsHelper.ForeignRiskFreeRate, NumericFormat = Resources.ColumnsHelper.RateSpreadFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TheoreticalForwardValue, HeaderText = Resources.ColumnsHelper.TheoreticalForwardValue, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Barrier, HeaderText = Resources.ColumnsHelper.Barrier, NumericFormat = Resources.ColumnsHelper.ValueFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.BarrierType, HeaderText = Resources.ColumnsHelper.BarrierType},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ExoticPayout, HeaderText = Resources.ColumnsHelper.ExoticPayout, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.LowerBarrier, HeaderText = Resources.ColumnsHelper.LowerBarrier, NumericFormat = Resources.ColumnsHelper.ValueFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UpperBarrier, HeaderText = Resources.ColumnsHelper.UpperBarrier, NumericFormat = Resources.ColumnsHelper.ValueFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.KIKOStatus, HeaderText = Resources.ColumnsHelper.KIKOStatus},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AverageAmount_AssetCurrency, HeaderText = Resources.ColumnsHelper.AvgAmount_SecurityCurrency, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Commitment_AssetCurrency, HeaderText = Resources.ColumnsHelper.Commitment_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractCharm_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractCharm_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractColor_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractColor_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractDelta_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractExerciseValue_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractExerciseValue_SecurityCurrency, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractGamma_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractGamma_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractRho_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractRho_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractSpeed_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractSpeed_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractTheta_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractTheta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractTimeValue_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractTimeValue_SecurityCurrency, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractUltima_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractUltima_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractVanna_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractVanna_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractVega_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractVega_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractVeta_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractVeta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractVomma_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractVomma_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractZomma_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractZomma_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DebitCredit_AssetCurrency, HeaderText = Resources.ColumnsHelper.DebitCredit_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DeltaCorrectionAmount_AssetCurrency, HeaderText = Resources.ColumnsHelper.DeltaCorrectionAmount_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ExoticPayout_AssetCurrency, HeaderText = Resources.ColumnsHelper.ExoticPayout_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ExpectedDividends_AssetCurrency, HeaderText = Resources.ColumnsHelper.ExpectedDividends_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.MarkToMarket_AssetCurrency, HeaderText = Resources.ColumnsHelper.MarkToMarket_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PaperTradingRealized_AssetCurrency, HeaderText = Resources.ColumnsHelper.PaperTradingRealized_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionCharm_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioCharm_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionColor_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioColor_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionDelta_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionGamma_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioGamma_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionRho_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioRho_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionSpeed_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioSpeed_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionTheta_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioTheta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionTimeValue_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioTimeValue_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionUltima_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioUltima_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionVanna_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioVanna_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionVega_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioVega_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionVeta_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioVeta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionVomma_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioVomma_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionZomma_AssetCurrency, HeaderText = Resources.ColumnsHelper.PortfolioZomma_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionExerciseValue_AssetCurrency, HeaderText = Resources.ColumnsHelper.PositionExerciseValue_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealMarketRealized_AssetCurrency, HeaderText = Resources.ColumnsHelper.RealMarketRealized_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedDelta_AssetCurrency, HeaderText = Resources.ColumnsHelper.RealizedDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedDividends_AssetCurrency, HeaderText = Resources.ColumnsHelper.RealizedDividends_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedGamma_AssetCurrency, HeaderText = Resources.ColumnsHelper.RealizedGamma_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedRho_AssetCurrency, HeaderText = Resources.ColumnsHelper.RealizedRho_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedTheta_AssetCurrency, HeaderText = Resources.ColumnsHelper.RealizedTheta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.RealizedVega_AssetCurrency, HeaderText = Resources.ColumnsHelper.RealizedVega_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Realized_AssetCurrency, HeaderText = Resources.ColumnsHelper.Realized_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ResidualValue_AssetCurrency, HeaderText = Resources.ColumnsHelper.ResidualValue_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TotalAmount_AssetCurrency, HeaderText = Resources.ColumnsHelper.TotalBalance_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.TotalHedge_AssetCurrency, HeaderText = Resources.ColumnsHelper.TotalHedge_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedDelta_AssetCurrency, HeaderText = Resources.ColumnsHelper.AtNowDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedGamma_AssetCurrency, HeaderText = Resources.ColumnsHelper.AtNowGamma_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedRho_AssetCurrency, HeaderText = Resources.ColumnsHelper.AtNowRho_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedTheta_AssetCurrency, HeaderText = Resources.ColumnsHelper.AtNowTheta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedVega_AssetCurrency, HeaderText = Resources.ColumnsHelper.AtNowVega_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealized_AssetCurrency, HeaderText = Resources.ColumnsHelper.AtNow_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.NotionalDelta_AssetCurrency, HeaderText = Resources.ColumnsHelper.NotionalDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.NotionalDelta, HeaderText = Resources.ColumnsHelper.NotionalDelta, CellType = typeof(CurrencyGridCell)},
             /*** Bond ***/
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.Coupon, HeaderText = Resources.ColumnsHelper.BondCoupon},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AccruedBondRateo_AssetCurrency, HeaderText = Resources.ColumnsHelper.BondCouponAccrued_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AccruedBondRateo, HeaderText = Resources.ColumnsHelper.BondCouponAccrued, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedBondRateo_AssetCurrency, HeaderText = Resources.ColumnsHelper.UnRealizedBondRateo_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.UnRealizedBondRateo, HeaderText = Resources.ColumnsHelper.UnRealizedBondRateo, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.PremiumConvention, HeaderText = Resources.ColumnsHelper.PremiumConvention},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.DeltaConvention, HeaderText = Resources.ColumnsHelper.DeltaConvention},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DailyPriceChange, HeaderText = Resources.ColumnsHelper.DailyPriceChange, NumericFormat = Resources.ColumnsHelper.DecimalFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DailyPriceChangePercent, HeaderText = Resources.ColumnsHelper.DailyPriceChangePercent, NumericFormat = Resources.ColumnsHelper.GreekFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.AnnualizedPremiumPercent, HeaderText = Resources.ColumnsHelper.AnnualizedPremiumPercent, NumericFormat = Resources.ColumnsHelper.PercentFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DailyVolume, HeaderText = Resources.ColumnsHelper.DailyVolume, NumericFormat = Resources.ColumnsHelper.ControlFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.IntrinsicValue, HeaderText = Resources.ColumnsHelper.IntrinsicValue, NumericFormat = Resources.ColumnsHelper.ValueFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractIntrinsicValue_AssetCurrency, HeaderText = Resources.ColumnsHelper.ContractIntrinsicValue_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionIntrinsicValue_AssetCurrency, HeaderText = Resources.ColumnsHelper.PositionIntrinsicValue_SecurityCurrency, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.ContractIntrinsicValue, HeaderText = Resources.ColumnsHelper.ContractIntrinsicValue, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.PositionIntrinsicValue, HeaderText = Resources.ColumnsHelper.PositionIntrinsicValue, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.OpenInterest, HeaderText = Resources.ColumnsHelper.OpenInterest, NumericFormat = Resources.ColumnsHelper.FutureFormat},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleRight, columnID = Security.Properties.DailyPL, HeaderText = Resources.ColumnsHelper.UnRealizedSinceDeserialization, NumericFormat = Resources.ColumnsHelper.QuantityFormat, CellType = typeof(CurrencyGridCell)},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.WindowStartDate, HeaderText = Resources.ColumnsHelper.WindowStartDate},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.WindowEndDate, HeaderText = Resources.ColumnsHelper.WindowEndDate},
             new GenericColumnTag() { AutoSize = false, Alignment = Alignment.MiddleLeft, columnID = Security.Properties.NotionalMode, HeaderText = Resources.ColumnsHelper.NotionalMode},
        };

        /// <summary>
        /// Creates all available columns in the specified panel
        /// </summary>
        public static void CreateSecurityColumns(GridPanel panel, object[] additionalParameters = null)
        {
            // A null panel ends the call at once, with no exception and nothing changed. The
            // additionalParameters array is not even read in that case, so a badly typed array
            // passed with a null panel goes unnoticed.
            if (panel == null)
                return;
            // Off by default. Without additionalParameters, with an empty array, or when the first
            // slot cannot be read as a bool, no Min/Max column is put in front of the security
            // columns.
            bool showMinMaxColumn = false;
            // Header text for the Min/Max column. It stays empty unless the second additional
            // parameter is a string. A null in that slot passes the reference cast, so the header
            // text becomes null rather than empty.
            var swMinMax = string.Empty;
            // Header text color for the Min/Max column. It is used when the third additional
            // parameter is missing, or when reading stops at an earlier slot because of a failed
            // cast.
            var c1 = Color.DimGray;

            /* Read the additional property if it is specified */
            if (additionalParameters != null)
            {
                // additionalParameters is positional: index 0 is the show flag (bool), index 1 the
                // header text (string) and index 2 the header color (Color). The casts run in this
                // order inside one try, and the empty catch absorbs any failure. Values read
                // before the failure are kept and later ones keep their defaults. For example, {
                // true, 42, Color.Red } sets showMinMaxColumn to true, then fails to cast 42 to
                // string. The header stays empty and DimGray, and Color.Red is never read.
                try
                {
                    // Each length check guards the index it reads, so a shorter array leaves the
                    // remaining settings at their defaults. Unboxing a null element or a non-bool
                    // into bool throws. The catch absorbs it, the flag stays false and the other
                    // two slots are not read.
                    if (additionalParameters.Length > 0)
                        showMinMaxColumn = (bool)additionalParameters[0];
                    // This is a direct cast, not a conversion. Only an actual string or null is
                    // accepted here. A number or any other object throws and ends the reading, so
                    // the color slot is skipped as well.
                    if (additionalParameters.Length > 1)
                        swMinMax = (string)additionalParameters[1];
                    // Color is a struct, so unboxing a null or a value of another type throws. The
                    // catch absorbs it and the DimGray default stays, while the flag and text
                    // already read are kept.
                    if (additionalParameters.Length > 2)
                        c1 = (Color)additionalParameters[2];
                }
                catch { }
            }

            // This check comes after the parameters are read but before Clear. If the table had no
            // tags, the method would return with the panel's current columns untouched rather than
            // leaving it empty or with only the Min/Max column.
            if (sColumns == null || sColumns.Count < 1)
                return;

            // Every existing column is removed before any is added, so each call rebuilds the
            // layout from scratch instead of appending a second set. Any columns added to this
            // panel by other code, and their widths and order, are dropped with them.
            panel.Columns.Clear();
            // Running display position shared by the Min/Max column and the security columns. Each
            // added column takes the current value and then increments it, so positions run
            // consecutively from zero with no gaps.
            int idx = 0;

            /* Add Min/Max column */
            if (showMinMaxColumn)
            {
                // The Min/Max column is a plain GridColumn, not built from a GenericColumnTag. It
                // therefore has no columnID, gets none of the table's formats or cell types, and
                // is skipped by the tooltip lookup below.
                var headerMinMax = new GridColumn();
                // Post-increment gives this column position 0 and leaves idx at 1, so the first
                // security column comes right after it.
                headerMinMax.DisplayIndex = idx++;
                // Text comes from the second additional parameter. With the default it is empty,
                // and the header shows only its color styling.
                headerMinMax.HeaderText = swMinMax;
                // Only the default header style gets this color. It is DimGray unless a Color was
                // passed in the third slot and the earlier slots were read without a failed cast.
                headerMinMax.HeaderStyles.Default.TextColor = c1;
                // AutoSizeMode None keeps the grid from sizing this column to its content, so the
                // fixed width set next is the width it shows.
                headerMinMax.AutoSizeMode = ColumnAutoSizeMode.None;
                // The column starts 40 pixels wide.
                headerMinMax.Width = 40;
                // Setting MinimumWidth to the same 40 keeps the column from being made narrower
                // than its starting width.
                headerMinMax.MinimumWidth = 40;
                // Read-only, so the cells of this column cannot be edited in the grid.
                headerMinMax.ReadOnly = true;
                // Added before the loop, so it is first in the panel's collection as well as in
                // display order.
                panel.Columns.Add(headerMinMax);
            }

            /* Add all the other columns */
            foreach (var ct in sColumns)
            {
                // Asks the tag to build its column. The following lines assume the result is a
                // GridColumn, because the as cast gives null for any other type. Tags are visited
                // in table order, so moving an entry in sColumns moves its column in every panel
                // built by this method.
                var column = ct.GetColum() as GridColumn;
                // Position follows table order, shifted by one when the Min/Max column was added.
                // For example, the first tag (LegColor) gets 0 without the Min/Max column and 1
                // with it, and the second tag (DataFeed) gets 1 or 2.
                column.DisplayIndex = idx++;
                // A tooltip the tag already put on the column is kept. Only an empty or null
                // tooltip is replaced from the headers lookup, so a tag-level tooltip always wins
                // over Security.PropertiesHeaders.
                if (string.IsNullOrEmpty(column.ToolTip))
                {
                    /* Get the corresponding column header */
                    if (!Security.PropertiesHeaders.TryGetValue((Security.Properties)ct.columnID, out string header))
                        header = string.Empty;
                    // A property missing from Security.PropertiesHeaders falls back to an empty
                    // string. An empty header, whether looked up or fallen back to, leaves the
                    // tooltip as the tag built it rather than writing an empty string over it.
                    if (!string.IsNullOrEmpty(header))
                        column.ToolTip = header;
                }
                // Added in the same order as DisplayIndex was assigned, so collection order and
                // display order match for every column.
                panel.Columns.Add(column);
            }
        }

        /// <summary>
        /// Creates the columns of the specified properties in the specified panel
        /// </summary>
        public static void CreatePartialSecurityColumns(List<Security.Properties> properties, GridPanel panel, object[] additionalParameters = null)
        {
            // As in the full builder, a null panel is a silent no-op. Neither the property list
            // nor the additional parameters are looked at before this return.
            if (panel == null)
                return;
            // Defaults match the full builder: no Min/Max column unless the first parameter turns
            // it on.
            bool showMinMaxColumn = false;
            // Empty header text unless a string sits at index 1. A null there leaves the text
            // null.
            var swMinMax = string.Empty;
            // DimGray header text unless a Color sits at index 2 and the earlier slots were read
            // without a failed cast.
            var c1 = Color.DimGray;

            /* Read the additional property if it is specified */
            if (additionalParameters != null)
            {
                // Same positional layout and error handling as in CreateSecurityColumns. A
                // parameter of the wrong type ends the reading at that index. For example, { false
                // } only turns the Min/Max column off explicitly. { true } adds it with empty
                // header text in DimGray. { true, "MM" } adds it titled MM in DimGray.
                try
                {
                    // An empty array passes the null check but fails every length check, giving
                    // the same result as passing null.
                    if (additionalParameters.Length > 0)
                        showMinMaxColumn = (bool)additionalParameters[0];
                    // A string or null header text is accepted. Anything else ends the reading
                    // here, with the color still DimGray.
                    if (additionalParameters.Length > 1)
                        swMinMax = (string)additionalParameters[1];
                    // Read only when all three slots exist. A failure here keeps the flag and text
                    // already read.
                    if (additionalParameters.Length > 2)
                        c1 = (Color)additionalParameters[2];
                }
                catch { }
            }

            // Checked before Clear, as in the full builder. The properties list is not checked at
            // all, so a null or empty list still reaches Clear below.
            if (sColumns == null || sColumns.Count < 1)
                return;

            // Clearing happens even when properties is null or matches no tag. Such a call leaves
            // the panel with no columns at all, or with only the Min/Max column.
            panel.Columns.Clear();
            // Counts only the columns actually added, so tags filtered out below leave no gaps in
            // display positions.
            int idx = 0;

            /* Add Min/Max column */
            if (showMinMaxColumn)
            {
                // Built exactly as in CreateSecurityColumns, so both methods give the same leading
                // column for the same additional parameters.
                var headerMinMax = new GridColumn();
                // Position 0. The first security column that passes the filter gets 1.
                headerMinMax.DisplayIndex = idx++;
                // Header text from the second additional parameter, empty by default.
                headerMinMax.HeaderText = swMinMax;
                // Colors the default header style only.
                headerMinMax.HeaderStyles.Default.TextColor = c1;
                // Auto-sizing is off, so the fixed width below is kept.
                headerMinMax.AutoSizeMode = ColumnAutoSizeMode.None;
                // The column starts 40 pixels wide.
                headerMinMax.Width = 40;
                // With MinimumWidth also at 40, the column cannot be made narrower than it starts.
                headerMinMax.MinimumWidth = 40;
                // Cells in this column cannot be edited.
                headerMinMax.ReadOnly = true;
                // Added even when no property matches, so with the flag on and an empty or null
                // list the panel ends up with this column alone.
                panel.Columns.Add(headerMinMax);
            }

            /* Add the requested columns */
            foreach (var ct in sColumns)
            {
                // Each tag's columnID was set from a Security.Properties value in the table, so
                // casting back gives the property to match against the caller's list. The same
                // cast is used again for the tooltip lookup below.
                var property = (Security.Properties)ct.columnID;
                // Filtering runs over the table, not over the caller's list. Columns therefore
                // always appear in table order whatever the list order, listing a property twice
                // does not add its column twice, and a property with no tag is ignored. For
                // example, properties { Bid, Symbol } produces Symbol then Bid, because Symbol
                // comes first in sColumns. A null list skips every tag. Contains scans the list
                // once per tag, so the cost grows with table size times list length.
                if (properties == null || !properties.Contains(property))
                    continue;

                // Only tags that passed the filter are turned into columns. As in the full
                // builder, the next lines rely on the result being a GridColumn.
                var column = ct.GetColum() as GridColumn;
                // idx advances only here and for the Min/Max column. With the Min/Max column and
                // properties { Symbol, Bid }, positions are 0 for Min/Max, 1 for Symbol and 2 for
                // Bid. Without the Min/Max column they are 0 and 1.
                column.DisplayIndex = idx++;
                // A tooltip set by the tag takes precedence, and only an empty or null one is
                // filled from the headers lookup.
                if (string.IsNullOrEmpty(column.ToolTip))
                {
                    /* Get the corresponding column header */
                    if (!Security.PropertiesHeaders.TryGetValue((Security.Properties)ct.columnID, out string header))
                        header = string.Empty;
                    // A missing or empty header leaves the tooltip untouched instead of writing an
                    // empty string.
                    if (!string.IsNullOrEmpty(header))
                        column.ToolTip = header;
                }
                // Collection order matches the display positions just assigned, and only matching
                // properties ever reach the panel.
                panel.Columns.Add(column);
            }
        }
    }
}
