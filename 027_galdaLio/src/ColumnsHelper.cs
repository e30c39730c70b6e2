/*
 * Builds the column set of a SuperGrid panel that shows security data, using one static table of
 * column descriptions. Each table entry pairs a Security.Properties identifier with a localized
 * header, an alignment, and optionally a cell class, editor, renderer or numeric format. Both
 * public methods walk that table in its declared order: CreateSecurityColumns adds a column for
 * every entry, and CreatePartialSecurityColumns keeps only entries whose identifier is in a
 * caller's list. Both read the same optional parameter array (a flag, a header text and a color)
 * that can put a narrow read-only column first. They then clear the panel, number every column
 * with one running display index, and fill empty tooltips from Security.PropertiesHeaders.
 */
using DevComponents.DotNetBar.SuperGrid;
using beeUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using galdaLio.Resources;

namespace galdaLio
{
    /// <summary>
    /// Holds no per-panel state. The only field is the static column table, read by both methods. A
    /// panel's resulting layout therefore depends only on that table, the optional property filter
    /// and the optional parameter array passed in. Each call discards the panel's existing columns
    /// and replaces them.
    /// </summary>
    public static class ColumnsHelper
    {
        /// <summary>
        /// Column table created once with the type and read in declared order by both builders, so
        /// an entry's position here is its column position on the grid, shifted by one when the
        /// leading column is requested. Every entry turns automatic sizing off. Text, flag and date
        /// fields align middle-left, numeric fields middle-right, and the Enabled check-box column
        /// middle-center. ReadOnly is set false only on Quantity, Bid, Ask, Last and Enabled, each
        /// of which also names an editor. A new property needs only a new entry here, since both
        /// builders pick it up.
        /// </summary>
        private static List<GenericColumnTag> tags = new List<GenericColumnTag>()
        {
            new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.LegColor, HeaderText = SecurityTooltip.LegColor,CellType = typeof(ColorGridCell) }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.DataFeed, HeaderText = Resources.ColumnsHelper.DataFeed }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.Symbol, HeaderText = Resources.ColumnsHelper.Symbol }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.NumTrades,  HeaderText = Resources.ColumnsHelper.NumTrades }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.AveragePrice,  HeaderText = Resources.ColumnsHelper.AvgPrice, ReadOnly = true, EditorType=typeof(beeGridDoubleInputEditControl), NumericFormat = TradeTooltip.Abbreviation5Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Quantity,  HeaderText = Resources.ColumnsHelper.Qty, CellType = typeof(QuantityGridCell), ReadOnly = false, EditorType = typeof(GridIntegerInputEditControl)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.Bid, HeaderText = Resources.ColumnsHelper.Bid, CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.Ask, HeaderText = Resources.ColumnsHelper.Ask, CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.Last, HeaderText = Resources.ColumnsHelper.Last, CellType = typeof(PriceGridCell), PriceGridCellSupportsNeutral = false, ReadOnly = false, EditorType = typeof(beeGridDoubleInputEditControl)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.BidStatus, HeaderText = SecurityTooltip.BidStatus,CellType= typeof(ColorGridCell) }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.AskStatus, HeaderText = SecurityTooltip.AskStatus,CellType= typeof(ColorGridCell) }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.LastStatus, HeaderText = SecurityTooltip.LastStatus,CellType= typeof(ColorGridCell) }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.BidSize, HeaderText = Resources.ColumnsHelper.BidSize }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.AskSize, HeaderText = Resources.ColumnsHelper.AskSize }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.TradeVolume, HeaderText = Resources.ColumnsHelper.LastSize }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.Connected,  HeaderText = Resources.ColumnsHelper.Connected}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.RealTimeEnabled,  HeaderText = Resources.ColumnsHelper.RealTimeEnabled}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.MinTick, HeaderText = Resources.ColumnsHelper.MinTick, NumericFormat = TradeTooltip.AbbreviationZeroDot5 }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.PointValue, HeaderText = Resources.ColumnsHelper.PointValue, NumericFormat = TradeTooltip.Abbreviation5Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.LotSize, HeaderText = Resources.ColumnsHelper.LotSize, NumericFormat = TradeTooltip.AbbreviationZeroDot2Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.ContractMultiplier, HeaderText = Resources.ColumnsHelper.ContractMultiplier, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.PositionMultiplier, HeaderText = Resources.ColumnsHelper.Multiplier, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.Name,  HeaderText = Resources.ColumnsHelper.Name}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.ProfitLossPriceType, HeaderText = Resources.ColumnsHelper.ProfitLossPriceType}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.ProfitLossPrice, HeaderText = Resources.ColumnsHelper.ProfitLossPrice}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.HedgeQuantity, HeaderText = Resources.ColumnsHelper.HedgeQty, CellType = typeof(QuantityGridCell) }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.ExpiryDate,  HeaderText = Resources.ColumnsHelper.Expiry}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Spread,  HeaderText = Resources.ColumnsHelper.Spread, NumericFormat = TradeTooltip.AbbreviationZeroDot2Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.SpreadPercent,  HeaderText = Resources.ColumnsHelper.SpreadPercent, NumericFormat = TradeTooltip.AbbreviationPercent }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Commitment,  HeaderText = Resources.ColumnsHelper.Commitment , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TotalAmount,  HeaderText =Resources.ColumnsHelper.TotalBalance , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealized,  HeaderText =Resources.ColumnsHelper.AtNow , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TotalHedge,  HeaderText =Resources.ColumnsHelper.TotalHedge , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Realized,  HeaderText =Resources.ColumnsHelper.Realized , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TotalBrokerCosts,  HeaderText =Resources.ColumnsHelper.TotalBrokerCosts , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Delta,  HeaderText =Resources.ColumnsHelper.Delta, NumericFormat = TradeTooltip.AbbreviationZeroDot5}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Gamma,  HeaderText =Resources.ColumnsHelper.Gamma, NumericFormat = TradeTooltip.AbbreviationZeroDot6Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Theta,  HeaderText =Resources.ColumnsHelper.Theta, NumericFormat = TradeTooltip.AbbreviationZeroDot4Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Vega,  HeaderText =Resources.ColumnsHelper.Vega, NumericFormat = TradeTooltip.AbbreviationZeroDot4Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Rho,  HeaderText =Resources.ColumnsHelper.Rho, NumericFormat = TradeTooltip.AbbreviationZeroDot8Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.GammaUnderlyingRatio,  HeaderText =Resources.ColumnsHelper.GammaUnderlyingRatio, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionDelta,  HeaderText =Resources.ColumnsHelper.PortfolioDelta , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionGamma,  HeaderText =Resources.ColumnsHelper.PortfolioGamma , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionTheta,  HeaderText =Resources.ColumnsHelper.PortfolioTheta , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionVega,  HeaderText =Resources.ColumnsHelper.PortfolioVega, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionRho,  HeaderText =Resources.ColumnsHelper.PortfolioRho , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DeltaPercent,  HeaderText =Resources.ColumnsHelper.DeltaPercent, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.GammaPercent,  HeaderText =Resources.ColumnsHelper.GammaPercent, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ThetaPercent,  HeaderText =Resources.ColumnsHelper.ThetaPercent, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.VegaPercent,  HeaderText =Resources.ColumnsHelper.VegaPercent, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RhoPercent,  HeaderText =Resources.ColumnsHelper.RhoPercent, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.NumOptions,   HeaderText =Resources.ColumnsHelper.NumOptions}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.NumFutures,   HeaderText =Resources.ColumnsHelper.NumFutures}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.HistoricalVolatility,   HeaderText =Resources.ColumnsHelper.HistoricalVolatility, NumericFormat = TradeTooltip.AbbreviationZeroDot5}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.StandardDeviation,   HeaderText =Resources.ColumnsHelper.HistoricalStandardDeviation, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, columnID= Security.Properties.Enabled,  HeaderText =SecurityTooltip.Enabled, EditorType=typeof(GridCheckBoxXEditControl), RenderType= typeof(GridCheckBoxXEditControl), ReadOnly=false}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PaperTradingQuantity,   HeaderText =Resources.ColumnsHelper.PaperTradingQty, CellType = typeof(QuantityGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PaperTradingAveragePrice,   HeaderText =Resources.ColumnsHelper.PaperTradingAvgPrice, NumericFormat = TradeTooltip.Abbreviation5Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PaperTradingRealized,   HeaderText =Resources.ColumnsHelper.PaperTradingRealized, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealMarketQuantity,   HeaderText =Resources.ColumnsHelper.RealMarketQty, CellType = typeof(QuantityGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealMarketAveragePrice,   HeaderText =Resources.ColumnsHelper.RealMarketAvgPrice, NumericFormat = TradeTooltip.Abbreviation5Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealMarketRealized,   HeaderText =Resources.ColumnsHelper.RealMarketRealized, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DebitCredit,   HeaderText =Resources.ColumnsHelper.DebitCredit, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ResidualValue,   HeaderText =Resources.ColumnsHelper.ResidualValue, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.FutureOption,   HeaderText =Resources.ColumnsHelper.FutureOption }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.ThresholdActive,   HeaderText =Resources.ColumnsHelper.ThresholdStatus }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.Type,  HeaderText =Resources.ColumnsHelper.SymbolType}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.Underlying,  HeaderText =Resources.ColumnsHelper.Underlying}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.AverageAmount,  HeaderText =Resources.ColumnsHelper.AvgAmount, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.BreakEvenPercent,   HeaderText =Resources.ColumnsHelper.BreakEvenPercent, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot2Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.BreakEvenPoint,   HeaderText =Resources.ColumnsHelper.BreakEvenPoint, NumericFormat = TradeTooltip.Abbreviation3Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractTimeValue,   HeaderText =Resources.ColumnsHelper.ContractTimeValue, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DaysToExpiry,   HeaderText =Resources.ColumnsHelper.DaysToExpiry}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Elasticity,   HeaderText =Resources.ColumnsHelper.Elasticity, NumericFormat = TradeTooltip.AbbreviationZeroDot4Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Moneyness,  HeaderText =Resources.ColumnsHelper.Moneyness}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RiskFreeRate,   HeaderText =Resources.ColumnsHelper.RiskFreeRate, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot8Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnderlyingSettlementPrice,   HeaderText =Resources.ColumnsHelper.Settlement, NumericFormat = TradeTooltip.Abbreviation2Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Strike,   HeaderText =Resources.ColumnsHelper.Strike, NumericFormat = TradeTooltip.Abbreviation3Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.StrikeUnderlying,   HeaderText =Resources.ColumnsHelper.StrikeUnderlyingRatio, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ThresholdOFF,   HeaderText =Resources.ColumnsHelper.ThresholdOFF, NumericFormat = TradeTooltip.AbbreviationZeroDot2Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ThresholdON,   HeaderText =Resources.ColumnsHelper.ThresholdON, NumericFormat = TradeTooltip.AbbreviationZeroDot4Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TimeValue,   HeaderText =Resources.ColumnsHelper.TimeValue, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnderlyingPrice,   HeaderText =Resources.ColumnsHelper.UnderlyingPrice, NumericFormat = TradeTooltip.AbbreviationNoDigit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Volatility,   HeaderText =Resources.ColumnsHelper.ImpliedVolatility, NumericFormat = TradeTooltip.AbbreviationZeroDot2Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.YearlyPrice,   HeaderText =Resources.ColumnsHelper.YearlyPrice, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TheoreticalIndex,   HeaderText =Resources.ColumnsHelper.TheoreticalIndex, NumericFormat = TradeTooltip.AbbreviationZeroDot5}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TheoreticalDividends,   HeaderText =Resources.ColumnsHelper.TheoreticalDividends, NumericFormat = TradeTooltip.AbbreviationZeroDot3Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.FutureConstant,   HeaderText =Resources.ColumnsHelper.FutureConstant, NumericFormat = TradeTooltip.AbbreviationZeroDot2Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ETFRatio,   HeaderText =Resources.ColumnsHelper.ETFRatio, NumericFormat = TradeTooltip.AbbreviationZeroDot6Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TimeValueStrikeRatio,   HeaderText =Resources.ColumnsHelper.TimeValueStrikeRatio, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot7Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.AnnualTimeValueStrikeRatio,   HeaderText =Resources.ColumnsHelper.AnnualTimeValueStrikeRatio, NumericFormat = TradeTooltip.AbbreviationPercent}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractExerciseValue,   HeaderText =Resources.ColumnsHelper.ContractExerciseValue, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.HedgingWeightPercent,   HeaderText =Resources.ColumnsHelper.HedgingWeightPercent, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot2Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedPercent,   HeaderText =Resources.ColumnsHelper.AtNowPercent, NumericFormat = TradeTooltip.AbbreviationZeroDot1Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.NotionalExposure,   HeaderText =Resources.ColumnsHelper.PositionExerciseValue, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.MarkToMarket,   HeaderText =Resources.ColumnsHelper.MarkToMarket, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedDelta,   HeaderText =Resources.ColumnsHelper.RealizedDelta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedTheta,   HeaderText =Resources.ColumnsHelper.RealizedTheta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedVega,   HeaderText =Resources.ColumnsHelper.RealizedVega, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedRho,   HeaderText =Resources.ColumnsHelper.RealizedRho, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedDelta,   HeaderText =Resources.ColumnsHelper.AtNowDelta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedTheta,   HeaderText =Resources.ColumnsHelper.AtNowTheta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedVega,   HeaderText =Resources.ColumnsHelper.AtNowVega, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedRho,   HeaderText =Resources.ColumnsHelper.AtNowRho, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedGamma,   HeaderText =Resources.ColumnsHelper.AtNowGamma, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Vanna,   HeaderText =Resources.ColumnsHelper.Vanna, NumericFormat = TradeTooltip.AbbreviationZeroDot5}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Charm,   HeaderText =Resources.ColumnsHelper.Charm, NumericFormat = TradeTooltip.AbbreviationZeroDot4Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Speed,   HeaderText =Resources.ColumnsHelper.Speed, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Zomma,   HeaderText =Resources.ColumnsHelper.Zomma, NumericFormat = TradeTooltip.AbbreviationZeroDot6Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ColorGreek,   HeaderText =Resources.ColumnsHelper.Color, NumericFormat = TradeTooltip.AbbreviationZeroDot5}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Veta,   HeaderText =Resources.ColumnsHelper.Veta, NumericFormat = TradeTooltip.AbbreviationZeroDot6Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Vomma,   HeaderText =Resources.ColumnsHelper.Vomma, NumericFormat = TradeTooltip.AbbreviationZeroDot4Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Ultima,   HeaderText =Resources.ColumnsHelper.Ultima, NumericFormat = TradeTooltip.AbbreviationZeroDot3Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.InSession,   HeaderText =Resources.ColumnsHelper.InSession, CellType = typeof(BooleanGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.HedgingEnabled,   HeaderText =Resources.ColumnsHelper.HedgingEnabled }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.UseForHedge,   HeaderText =Resources.ColumnsHelper.UsedToHedge }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.CanTrade,   HeaderText =Resources.ColumnsHelper.CanTrade }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.CanShort,   HeaderText =Resources.ColumnsHelper.CanShort }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.HedgePriority,   HeaderText =Resources.ColumnsHelper.HedgePriority }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.HedgePriceType,   HeaderText =Resources.ColumnsHelper.HedgePriceType }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.HedgeUseSmartMove,   HeaderText =Resources.ColumnsHelper.HedgeUseSmartMove }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.HedgeSmartMoveAmount,   HeaderText =Resources.ColumnsHelper.HedgeSmartMoveAmount, NumericFormat = TradeTooltip.AbbreviationZeroDot6Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.HedgeSmartMoveTime,   HeaderText =Resources.ColumnsHelper.HedgeSmartMoveTime}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractDelta,   HeaderText =Resources.ColumnsHelper.ContractDelta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractGamma,   HeaderText =Resources.ColumnsHelper.ContractGamma, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractTheta,   HeaderText =Resources.ColumnsHelper.ContractTheta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractVega,   HeaderText =Resources.ColumnsHelper.ContractVega, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractRho,   HeaderText =Resources.ColumnsHelper.ContractRho, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.HedgeOrderDirection,   HeaderText =Resources.ColumnsHelper.HedgeOrderDirection }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.HedgeMinQuantity,   HeaderText =Resources.ColumnsHelper.HedgeMinQuantity }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DeltaCorrectionAmount,   HeaderText =Resources.ColumnsHelper.DeltaCorrectionAmount, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.BidLastTickTime,   HeaderText =Resources.ColumnsHelper.BidLastTickTime }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.AskLastTickTime,   HeaderText =Resources.ColumnsHelper.AskLastTickTime }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.LastLastTickTime,   HeaderText =Resources.ColumnsHelper.LastLastTickTime }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.CurrentTime,   HeaderText =Resources.ColumnsHelper.CurrentTime, NumericFormat = TradeTooltip.TimeFormat }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.Category,   HeaderText =Resources.ColumnsHelper.Category }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.Sector,   HeaderText =Resources.ColumnsHelper.Sector }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.MarketsNames,   HeaderText =Resources.ColumnsHelper.MarketsNames } 
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedGamma,   HeaderText =Resources.ColumnsHelper.RealizedGamma , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TheoreticalVolatility,   HeaderText =Resources.ColumnsHelper.TheoreticalVolatility , NumericFormat = TradeTooltip.AbbreviationZeroDot2Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.SampledRTVolatility,   HeaderText =Resources.ColumnsHelper.SampledRTVolatility , NumericFormat = TradeTooltip.AbbreviationZeroDot6Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.SampledRTVolatilityDifference,   HeaderText =Resources.ColumnsHelper.SampledRTVolatilityDifference, NumericFormat = TradeTooltip.AbbreviationZeroDot7Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionTimeValue,   HeaderText =Resources.ColumnsHelper.PortfolioTimeValue , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionVanna,   HeaderText =Resources.ColumnsHelper.PortfolioVanna, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionVomma,   HeaderText =Resources.ColumnsHelper.PortfolioVomma, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionCharm,   HeaderText =Resources.ColumnsHelper.PortfolioCharm, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionVeta,   HeaderText =Resources.ColumnsHelper.PortfolioVeta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionColor,   HeaderText =Resources.ColumnsHelper.PortfolioColor, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionSpeed,   HeaderText =Resources.ColumnsHelper.PortfolioSpeed, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionUltima,   HeaderText =Resources.ColumnsHelper.PortfolioUltima, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionZomma,   HeaderText =Resources.ColumnsHelper.PortfolioZomma, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractVanna,   HeaderText =Resources.ColumnsHelper.ContractVanna, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractVomma,   HeaderText =Resources.ColumnsHelper.ContractVomma, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractCharm,   HeaderText =Resources.ColumnsHelper.ContractCharm, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractVeta,   HeaderText =Resources.ColumnsHelper.ContractVeta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractColor,   HeaderText =Resources.ColumnsHelper.ContractColor, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractSpeed,   HeaderText =Resources.ColumnsHelper.ContractSpeed, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractUltima,   HeaderText =Resources.ColumnsHelper.ContractUltima, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractZomma,   HeaderText =Resources.ColumnsHelper.ContractZomma, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.HistoricalDataSymbol,   HeaderText =Resources.ColumnsHelper.HistoricalDataSymbol }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ExpectedDividends,   HeaderText =Resources.ColumnsHelper.ExpectedDividends, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedDividends,   HeaderText =Resources.ColumnsHelper.RealizedDividends, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID= Security.Properties.NextDividendDate,  HeaderText =Resources.ColumnsHelper.NextDividendDate }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID =Security.Properties.LastRealizedDividendsDate,  HeaderText =Resources.ColumnsHelper.LastRealizedDividendsDate }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DividendYield,  HeaderText =Resources.ColumnsHelper.DividendYield, NumericFormat=TradeTooltip.AbbreviationPercentZeroDot1Digit  }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.PendingDeltaPercent,   HeaderText =Resources.ColumnsHelper.PendingDeltaPercent, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot3Digit }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.DaysToNextDividendDate,   HeaderText =Resources.ColumnsHelper.DaysToNextDividendDate }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.BidAskVolume,   HeaderText =Resources.ColumnsHelper.BidAskVolume,Width = 120,ReadOnly=true,CellType=typeof(BidAskVolumeCell) }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.LastVolumeDirection,   HeaderText =Resources.ColumnsHelper.LastVolumeDirection, Width = 80,ReadOnly=true,CellType=typeof(LastVolumeDirectionCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.MarketPressure,   HeaderText =Resources.ColumnsHelper.MarketPressure,Width=120,ReadOnly=true, CellType=typeof(MarketPressureCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.NumForwards,   HeaderText =Resources.ColumnsHelper.NumForwards }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.ForeignRiskFreeRate,   HeaderText =Resources.ColumnsHelper.ForeignRiskFreeRate, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot6Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.TheoreticalForwardValue,   HeaderText =Resources.ColumnsHelper.TheoreticalForwardValue, NumericFormat = TradeTooltip.AbbreviationZeroDot3Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.Barrier,   HeaderText =Resources.ColumnsHelper.Barrier, NumericFormat = TradeTooltip.AbbreviationZeroDot4Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.BarrierType,   HeaderText =Resources.ColumnsHelper.BarrierType}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.ExoticPayout,   HeaderText =Resources.ColumnsHelper.ExoticPayout, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.LowerBarrier,   HeaderText =Resources.ColumnsHelper.LowerBarrier, NumericFormat = TradeTooltip.AbbreviationNoDigit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.UpperBarrier,   HeaderText =Resources.ColumnsHelper.UpperBarrier, NumericFormat = TradeTooltip.AbbreviationNoDigit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.KIKOStatus,   HeaderText =Resources.ColumnsHelper.KIKOStatus}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.AverageAmount_AssetCurrency,   HeaderText =Resources.ColumnsHelper.AvgAmount_SecurityCurrency, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Commitment_AssetCurrency,  HeaderText =Resources.ColumnsHelper.Commitment_SecurityCurrency , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractCharm_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractCharm_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractColor_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractColor_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractDelta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractExerciseValue_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractExerciseValue_SecurityCurrency, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractGamma_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractGamma_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractRho_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractRho_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractSpeed_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractSpeed_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractTheta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractTheta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractTimeValue_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractTimeValue_SecurityCurrency, CellType = typeof(CurrencyGridCell), CurrencyGridCellSupportsColors = false}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractUltima_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractUltima_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractVanna_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractVanna_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractVega_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractVega_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractVeta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractVeta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractVomma_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractVomma_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractZomma_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractZomma_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DebitCredit_AssetCurrency,   HeaderText =Resources.ColumnsHelper.DebitCredit_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DeltaCorrectionAmount_AssetCurrency,   HeaderText =Resources.ColumnsHelper.DeltaCorrectionAmount_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ExoticPayout_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ExoticPayout_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ExpectedDividends_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ExpectedDividends_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.MarkToMarket_AssetCurrency,   HeaderText =Resources.ColumnsHelper.MarkToMarket_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PaperTradingRealized_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PaperTradingRealized_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionCharm_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioCharm_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionColor_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioColor_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionDelta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionGamma_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioGamma_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionRho_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioRho_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionSpeed_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioSpeed_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionTheta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioTheta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionTimeValue_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioTimeValue_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionUltima_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioUltima_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionVanna_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioVanna_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionVega_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioVega_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionVeta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioVeta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionVomma_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioVomma_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionZomma_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PortfolioZomma_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionExerciseValue_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PositionExerciseValue_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealMarketRealized_AssetCurrency,   HeaderText =Resources.ColumnsHelper.RealMarketRealized_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedDelta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.RealizedDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedDividends_AssetCurrency,   HeaderText =Resources.ColumnsHelper.RealizedDividends_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedGamma_AssetCurrency,   HeaderText =Resources.ColumnsHelper.RealizedGamma_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedRho_AssetCurrency,   HeaderText =Resources.ColumnsHelper.RealizedRho_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedTheta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.RealizedTheta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.RealizedVega_AssetCurrency,   HeaderText =Resources.ColumnsHelper.RealizedVega_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.Realized_AssetCurrency,   HeaderText =Resources.ColumnsHelper.Realized_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ResidualValue_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ResidualValue_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TotalAmount_AssetCurrency,   HeaderText =Resources.ColumnsHelper.TotalBalance_SecurityCurrency , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.TotalHedge_AssetCurrency,   HeaderText =Resources.ColumnsHelper.TotalHedge_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedDelta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.AtNowDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedGamma_AssetCurrency,   HeaderText =Resources.ColumnsHelper.AtNowGamma_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedRho_AssetCurrency,   HeaderText =Resources.ColumnsHelper.AtNowRho_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedTheta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.AtNowTheta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedVega_AssetCurrency,   HeaderText =Resources.ColumnsHelper.AtNowVega_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealized_AssetCurrency,   HeaderText =Resources.ColumnsHelper.AtNow_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.NotionalDelta_AssetCurrency,   HeaderText =Resources.ColumnsHelper.NotionalDelta_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.NotionalDelta,   HeaderText =Resources.ColumnsHelper.NotionalDelta, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = Security.Properties.Coupon,   HeaderText =Resources.ColumnsHelper.BondCoupon }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.AccruedBondRateo_AssetCurrency,   HeaderText =Resources.ColumnsHelper.BondCouponAccrued_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.AccruedBondRateo,   HeaderText =Resources.ColumnsHelper.BondCouponAccrued , CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedBondRateo_AssetCurrency,   HeaderText =Resources.ColumnsHelper.UnRealizedBondRateo_SecurityCurrency, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.UnRealizedBondRateo,   HeaderText =Resources.ColumnsHelper.UnRealizedBondRateo, CellType = typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.PremiumConvention,   HeaderText =Resources.ColumnsHelper.PremiumConvention }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = Security.Properties.DeltaConvention,   HeaderText =Resources.ColumnsHelper.DeltaConvention }
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DailyPriceChange,  HeaderText =Resources.ColumnsHelper.DailyPriceChange, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot8Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DailyPriceChangePercent,   HeaderText =Resources.ColumnsHelper.DailyPriceChangePercent, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot6Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.AnnualizedPremiumPercent,   HeaderText =Resources.ColumnsHelper.AnnualizedPremiumPercent, NumericFormat = TradeTooltip.AbbreviationPercentZeroDot5Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DailyVolume,   HeaderText =Resources.ColumnsHelper.DailyVolume, NumericFormat = TradeTooltip.AbbreviationZeroDot1Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.IntrinsicValue,   HeaderText =Resources.ColumnsHelper.IntrinsicValue, NumericFormat = TradeTooltip.AbbreviationZeroDot1Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractIntrinsicValue_AssetCurrency,   HeaderText =Resources.ColumnsHelper.ContractIntrinsicValue_SecurityCurrency, CellType=typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionIntrinsicValue_AssetCurrency,   HeaderText =Resources.ColumnsHelper.PositionIntrinsicValue_SecurityCurrency, CellType=typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.ContractIntrinsicValue,   HeaderText =Resources.ColumnsHelper.ContractIntrinsicValue, CellType=typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.PositionIntrinsicValue,   HeaderText =Resources.ColumnsHelper.PositionIntrinsicValue , CellType=typeof(CurrencyGridCell)}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.OpenInterest,   HeaderText =Resources.ColumnsHelper.OpenInterest, NumericFormat = TradeTooltip.AbbreviationZeroDot1Digit}
            ,new GenericColumnTag { AutoSize = false, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID= Security.Properties.DailyPL,  HeaderText =Resources.ColumnsHelper.UnRealizedSinceDeserialization, CellType = typeof(CurrencyGridCell) , NumericFormat = TradeTooltip.AbbreviationPercentZeroDot8Digit}
        };
        /// <summary>
        /// Rebuilds the panel with one column per table entry, in table order. additionalParameters
        /// is read by position: [0] a bool that adds the leading column, [1] that column's header
        /// string, and [2] its header text Color. Example: { true, "Feed", Color.Red } gives a
        /// 40-pixel column at display index 0, and table columns start at 1. Passing null, an empty
        /// array or { false } gives table columns starting at index 0 with no leading column.
        /// </summary>
        public static void CreateSecurityColumns(GridPanel panel, object[] additionalParameters = null)
        {
            // A null panel is a silent no-op. No parameters are parsed, nothing is cleared and no
            // exception is raised.
            if (panel == null)
                return;

            // Holds the first parameter, which decides whether the leading column is built at all.
            // It stays false when the array is null, empty, or its first element is not a boxed
            // bool.
            bool secASecB = false;
            // Declared as object rather than string, so the header assignment further down needs
            // an explicit cast. It holds string.Empty unless the second parameter is read
            // successfully.
            object dataFeedsColumnText = string.Empty;
            // Default header tint for the leading column. The table columns never use this color,
            // only the leading column's header does.
            Color securityColor = SecurityTooltip.OwnerColor;

            // Parsing is skipped entirely for a null array, so the three defaults above stand.
            if (additionalParameters != null)
            {
                // One try covers all three reads, so the first cast that fails abandons the rest.
                // With { true, 5, Color.Blue } the flag becomes true, the int 5 fails the string
                // cast, and both the header text (empty) and the color (OwnerColor) keep their
                // defaults. A null element at [0] or [2] fails the unboxing and is swallowed the
                // same way. A null at [1] casts fine and becomes a null header text.
                try
                {
                    // Length >= 1 is the same test as Length > 0, so an empty array reads nothing
                    // and leaves every default.
                    if (additionalParameters.Length >= 1)
                    {
                        // Direct unboxing: the element must be a boxed bool. The string "true" or
                        // the int 1 throws and lands in the empty catch, leaving the flag false.
                        secASecB = (bool)additionalParameters[0];
                    }
                    // A two-element array sets the header text but not the color, which then stays
                    // OwnerColor.
                    if (additionalParameters.Length > 1)
                    {
                        // The element must be a string or null. Any other type throws
                        // InvalidCastException into the catch, so the header stays empty even
                        // though the flag may already be true.
                        dataFeedsColumnText = (string)additionalParameters[1];
                    }
                    // Only a third or later element is read as the color. Elements beyond index 2
                    // are never looked at.
                    if (additionalParameters.Length > 2)
                    {
                        // Must be a boxed System.Drawing.Color. A color name string or an int ARGB
                        // value fails the unboxing and leaves OwnerColor in place.
                        securityColor = (Color)additionalParameters[2];
                    }
                }
                catch { }
            }

            // Checked after parameter parsing but before the clear, so an empty table leaves the
            // panel's current columns untouched. The leading column is not built on this path
            // either.
            if (tags == null || tags.Count < 1)
                return;

            // Running display index shared by the optional leading column and every table column.
            // It only increases, so the indexes handed out are contiguous from 0.
            int i;
            // Existing columns are removed through ClearAndDispose before any are added. Repeated
            // calls therefore replace the layout rather than append to it. From this point on, the
            // panel holds only what this method adds.
            panel.Columns.ClearAndDispose();

            // Display indexes start at 0 whichever column ends up first.
            i = 0;

            // The leading column is built only when the first parameter was read as true. A
            // parsing failure on that element keeps it out.
            if (secASecB)
            {
                // Built from scratch rather than taken from the table. It has no cell class,
                // format, tooltip lookup or Security.Properties identifier, so the loop's tooltip
                // logic never touches it.
                GridColumn dgDataFeedsColumn = new GridColumn();
                // Post-increment: this column takes index 0 and the first table column gets 1.
                dgDataFeedsColumn.DisplayIndex = i++;
                // Cast back from object. It holds either string.Empty, the caller's string, or
                // null when the second element was null.
                dgDataFeedsColumn.HeaderText = (string)dataFeedsColumnText;
                // Tints only this column's default header text. Other header states and the table
                // columns keep their own styles.
                dgDataFeedsColumn.HeaderStyles.Default.TextColor = securityColor;
                // With automatic sizing off, the grid does not resize this column to its content,
                // so the widths below stay as set.
                dgDataFeedsColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                // A minimum equal to the starting width means the column cannot be shrunk below 40
                // pixels.
                dgDataFeedsColumn.MinimumWidth = 40;
                // Same 40 as the minimum, so the column starts at its smallest allowed width.
                dgDataFeedsColumn.Width = 40;
                // Read-only, so the grid opens no editor in this column.
                dgDataFeedsColumn.ReadOnly = true;

                // Added before the loop, so it sits leftmost both by insertion order and by
                // DisplayIndex.
                panel.Columns.Add(dgDataFeedsColumn);
            }

            // Iterates the whole table in declared order with no filtering. The grid gets one
            // column per entry, plus the optional leading one.
            foreach (GenericColumnTag tag in tags)
            {
                // Converts the table entry into a grid element through GenericColumnTag's own
                // cast, and the result is used as a GridColumn from here on. If that conversion
                // produces anything other than a GridColumn, the cast throws InvalidCastException.
                // That exception is not caught, so the panel is left with only the columns added
                // so far, since the clear already ran.
                GridElement el = (GridElement)tag;

                ((GridColumn)el).DisplayIndex = i++;

                // An existing tooltip wins. The lookup below fills only a tooltip that is null or
                // empty after conversion.
                if (string.IsNullOrEmpty(((GridColumn)el).ToolTip))
                {
                    // Receives the header text looked up for this entry's property, if any.
                    string s;
                    // Looks up the entry's identifier, cast to Security.Properties, in
                    // Security.PropertiesHeaders. A missing key falls back to the empty string, so
                    // the check below makes no assignment.
                    if (!Security.PropertiesHeaders.TryGetValue((Security.Properties)tag.columnID, out s))
                        s = string.Empty;

                    // No assignment happens when the lookup yields no text, so the column keeps
                    // its empty tooltip rather than gaining a blank one.
                    if (!string.IsNullOrEmpty(s))
                    {
                        ((GridColumn)el).ToolTip = s;
                    }
                }

                // Added in table order. With the leading column present, the first entry
                // (LegColor) lands at index 1, DataFeed at 2, Symbol at 3, and so on down the
                // table.
                panel.Columns.Add((GridColumn)el);
            }
        }

        /// <summary>
        /// Same rebuild as CreateSecurityColumns, but only table entries whose identifier appears
        /// in properties become columns. Order comes from the table, not the list: passing [Bid,
        /// Symbol] yields Symbol then Bid, because Symbol precedes Bid in the table. Duplicates in
        /// the list add nothing extra, and identifiers with no table entry are ignored silently.
        /// additionalParameters is read the same positional way as in CreateSecurityColumns.
        /// </summary>
        public static void CreatePartialSecurityColumns(List<Security.Properties> properties, GridPanel panel, object[] additionalParameters = null)
        {
            // Returns before anything else runs, so a null panel never throws and neither the
            // parameters nor the filter list are examined.
            if (panel == null)
                return;

            // Stays false, so there is no leading column, unless element [0] is a boxed true.
            bool secASecB = false;
            // Kept as object, matching the cast further down. It remains string.Empty when fewer
            // than two elements arrive or an earlier read fails.
            object dataFeedsColumnText = string.Empty;
            // Fallback header color for the leading column when no valid third element arrives.
            Color securityColor = SecurityTooltip.OwnerColor;

            // A null array skips the parsing block entirely.
            if (additionalParameters != null)
            {
                // All three reads share this try. A wrong type at [0] leaves all three at their
                // defaults, and a wrong type at [1] keeps a true flag but leaves the header empty
                // and the color unchanged.
                try
                {
                    // Any non-empty array has its first element read as the flag.
                    if (additionalParameters.Length >= 1)
                    {
                        // Unboxing: a boxed bool is required. A null or any other type throws into
                        // the catch.
                        secASecB = (bool)additionalParameters[0];
                    }
                    // Reached only with at least two elements.
                    if (additionalParameters.Length > 1)
                    {
                        // A null element is accepted and later shows as a null header. A
                        // non-string throws and ends the parsing.
                        dataFeedsColumnText = (string)additionalParameters[1];
                    }
                    // Reached only with at least three elements. Anything after index 2 is
                    // ignored.
                    if (additionalParameters.Length > 2)
                    {
                        // Unboxing to Color: a null or any non-Color value throws and OwnerColor
                        // stays.
                        securityColor = (Color)additionalParameters[2];
                    }
                }
                catch { }
            }

            // An empty table returns before the clear, leaving the old columns in place. A null or
            // empty properties list does not return here and still clears the panel.
            if (tags == null || tags.Count < 1)
                return;

            // One counter numbers the leading column and the kept table columns alike.
            int i;
            // From here on the panel's old columns are gone, even if no table entry matches the
            // filter.
            panel.Columns.ClearAndDispose();
            // Numbering starts at 0 whichever column comes first.
            i = 0;

            // The leading column does not depend on the filter list. It is added whenever the flag
            // is true, even if no table entry passes the filter.
            if (secASecB)
            {
                // Created directly rather than from the table, so no tooltip lookup or property
                // identifier applies to it.
                GridColumn dgDataFeedsColumn = new GridColumn();
                // This column consumes index 0, so the first kept table column gets 1.
                dgDataFeedsColumn.DisplayIndex = i++;
                // A null second parameter yields a null header here.
                dgDataFeedsColumn.HeaderText = (string)dataFeedsColumnText;
                // Only this column's default header text color is set.
                dgDataFeedsColumn.HeaderStyles.Default.TextColor = securityColor;
                // Automatic sizing is off, so content does not change the width set below.
                dgDataFeedsColumn.AutoSizeMode = ColumnAutoSizeMode.None;
                // The column cannot be narrowed below 40 pixels.
                dgDataFeedsColumn.MinimumWidth = 40;
                // Starts at exactly the minimum width.
                dgDataFeedsColumn.Width = 40;
                // No editing in this column.
                dgDataFeedsColumn.ReadOnly = true;

                // Inserted ahead of any filtered table column, matching its display index of 0.
                panel.Columns.Add(dgDataFeedsColumn);
            }

            // Walks the whole table and filters each entry. Contains scans the properties list
            // linearly every time, so the work grows with table size times list length.
            foreach (GenericColumnTag tag in tags)
            {
                // Converted once per entry for the membership test. The tooltip lookup below
                // repeats the same conversion.
                Security.Properties tagColID = (Security.Properties)tag.columnID;

                // A null list skips every entry, as does an empty one, leaving only the leading
                // column if requested, or no columns at all. Example: a null list with the flag
                // true gives a single 40-pixel column at index 0.
                if (properties == null || !properties.Contains(tagColID))
                    continue;

                // Conversion happens only for kept entries. If the result is not a GridColumn, the
                // casts below throw uncaught, after the panel was already cleared.
                GridElement el = (GridElement)tag;

                ((GridColumn)el).DisplayIndex = i++;

                // Only a null or empty tooltip is filled. A tooltip already present on the
                // converted element is left as it is.
                if (string.IsNullOrEmpty(((GridColumn)el).ToolTip))
                {
                    // Target of the header lookup for the current property.
                    string s;
                    // A property missing from Security.PropertiesHeaders falls back to the empty
                    // string, which the next check treats as nothing to set.
                    if (!Security.PropertiesHeaders.TryGetValue((Security.Properties)tag.columnID, out s))
                        s = string.Empty;

                    // Assignment happens only when real text was found, so a missing entry does
                    // not overwrite anything.
                    if (!string.IsNullOrEmpty(s))
                    {
                        ((GridColumn)el).ToolTip = s;
                    }
                }

                // Skipped entries consume no index, so indexes stay contiguous. With the leading
                // column and properties {Symbol, Bid}, Symbol gets 1 and Bid gets 2, even though
                // other table entries lie between them.
                panel.Columns.Add((GridColumn)el);
            }
        }
    }
}
