/*
 * Writes an option's state into its existing tblSecurities row over an already-open SQLite
 * connection, overriding the save hook declared on Security. TrySave runs up to three stages in
 * order on the same connection. First comes one UPDATE of the option's contract, quote, position
 * and greek-percent columns, keyed by the row id. Next, only when broker costs are set, a second
 * UPDATE writes the broker-cost columns. Last, each held trade is saved through its own SaveTrade.
 * Errors come back as a false result rather than an exception, so callers must check the return
 * value.
 */
using System;
using System.Data;
using System.Data.SQLite;
using galdaLio.Resources;
using beeCorrelation;
using zalneBex;

namespace galdaLio
{
    public partial class Option : Security
    {
        /// <summary>
        /// Returns true only when every stage ran without throwing and every trade reported
        /// success; a false result may still leave earlier stages written.
        /// </summary>
        internal override bool TrySave(SQLiteConnection c)
        {
            // Starts optimistic and is only ever lowered, so a single failing trade or a caught
            // exception makes the whole save report false.
            bool b = true;

            // FOpz supplies the option type, style, model and implied vol below, so checking it
            // here returns false before any SQL runs instead of hitting a NullReferenceException
            // inside the try.
            if (c == null || this.FOpz == null)
                return false;

            try
            {

                // Rows are matched on id, and ExecuteNonQuery's affected-row count is ignored, so
                // an id with no row updates nothing and still counts as success.
                using (SQLiteCommand _SQLiteCommand = new SQLiteCommand(@"Update tblSecurities set 
                                        pOptionType= @pOptionType, 
                                        pUnderlyingID = @pUnderlyingID, 
                                        pStrike=@pStrike, 
                                        pExpiryDate= @pExpiryDate, 
                                        pSettlement=@pSettlement, 
                                        pFutureOption=@pFutureOption,
                                        pVol = @pVol, 
                                        pQuantity = @pQuantity, 
                                        pLotSize = @pLotSize, 
                                        pPointValue = @pPointValue,                                        
                                        pPriceDecimalDigits = @pPriceDecimalDigits,
                                        pMinTick = @pMinTick, 
                                        pThresholdON = @pThresholdON,
                                        pThresholdOFF=@pThresholdOFF,  
                                        pAverageLoadPrice=@pAverageLoadPrice,
                                        pUnRealized_AssetCurrency = @pUnRealized_AssetCurrency,    
                                        pDeltaPercent=@pDeltaPercent,
                                        pGammaPercent = @pGammaPercent,
                                        pVegaPercent = @pVegaPercent,
                                        pThetaPercent = @pThetaPercent,
                                        pRhoPercent = @pRhoPercent,                       
                                        pBid = @pBid, 
                                        pBidSize = @pBidSize, 
                                        pAsk = @pAsk,  
                                        pAskSize = @pAskSize, 
                                        pLast = @pLast, 
                                        pTradeVolume = @pTradeVolume, 
                                        pCorrectionQuantity=@pCorrectionQuantity
                            where id = @id;", c))
                {
                    // The id is bound as its string form, so the id column is compared as text;
                    // the broker-cost update binds it the same way to hit the same row.
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@id", DbType.String) { Value = this.m_id.ToString() });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pSecurityType", DbType.Int32) { Value = (int)this.SecurityType });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pName", DbType.String) { Value = this.Name });
                    // When no underlying is attached the column receives String.Empty rather than
                    // a database NULL.
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pUnderlyingID", DbType.String) { Value = (this.m_underlying != null ? this.m_underlying.ID.ToString() : String.Empty) });
                    // Enums are stored as their integer values, so reordering or renumbering
                    // OptionType members would change what existing rows mean.
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pOptionType", DbType.Int32) { Value = (int)this.FOpz.OptionType });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pOptionStyle", DbType.Int32) { Value = (int)this.FOpz.Style });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pLotSize", DbType.Double) { Value = this.LotSize });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pPointValue", DbType.Double) { Value = this.PointValue });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pPriceDecimalDigits", DbType.Int32) { Value = this.PriceDecimalDigits });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pMinTick", DbType.Double) { Value = this.MinTick });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pRiskFreeRate", DbType.Double) { Value = this.RiskFreeRate });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pThresholdON", DbType.Double) { Value = this.ThresholdON });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pThresholdOFF", DbType.Double) { Value = this.ThresholdOFF });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pAverageLoadPrice", DbType.Double) { Value = this.AverageLoadPrice });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pUnRealized_AssetCurrency", DbType.Double) { Value = this.UnRealized_AssetCurrency });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pDeltaPercent", DbType.Double) { Value = this.DeltaPercent });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pGammaPercent", DbType.Double) { Value = this.GammaPercent });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pVegaPercent", DbType.Double) { Value = this.VegaPercent });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pThetaPercent", DbType.Double) { Value = this.ThetaPercent });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pRhoPercent", DbType.Double) { Value = this.RhoPercent });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pBid", DbType.Double) { Value = (object)this.Bid });
                    // The explicit (int) casts here and on the other size, volume and quantity
                    // fields narrow them to the Int32 columns; a value outside Int32 range does
                    // not survive the cast intact.
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pBidSize", DbType.Int32) { Value = (int)m_bidSize });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pAsk", DbType.Double) { Value = (object)this.Ask });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pAskSize", DbType.Int32) { Value = (int)m_askSize });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pLast", DbType.Double) { Value = (object)this.Last });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pTradeVolume", DbType.Int32) { Value = (int)this.m_tradeVolume });

                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pStrike", DbType.Double) { Value = this.Strike });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pExpiryDate", DbType.DateTime) { Value = this.ExpiryDate });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pSettlement", DbType.Double) { Value = this.settlement });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pOptionModel", DbType.Int32) { Value = (int)this.FOpz.OptionCalculationModel });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pDelta", DbType.Double) { Value = this.Delta });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pGamma", DbType.Double) { Value = this.Gamma });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pZomma", DbType.Double) { Value = this.Zomma });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pSpeed", DbType.Double) { Value = this.Speed });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pUltima", DbType.Double) { Value = this.Ultima });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pVega", DbType.Double) { Value = this.Vega });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pVanna", DbType.Double) { Value = this.Vanna });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pCharm", DbType.Double) { Value = this.Charm });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pVeta", DbType.Double) { Value = this.Veta });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pVomma", DbType.Double) { Value = this.Vomma });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pTheta", DbType.Double) { Value = this.Theta });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pRho", DbType.Double) { Value = this.Rho });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pTimeValue", DbType.Double) { Value = this.TimeValue });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pColorGreek", DbType.Double) { Value = this.ColorGreek });
                    // SQLite has no boolean type, so the flag is stored as 1 for true and 0 for
                    // anything else.
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pFutureOption", DbType.Int32) { Value = (this.FutureOption == true ? 1 : 0) });


                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pQuantity", DbType.Int32) { Value = (int)this.Quantity });
                    // The pVol column takes the implied volatility held on FOpz, not a value
                    // stored on the option itself.
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pVol", DbType.Double) { Value = this.FOpz.ImpliedVol });
                    _SQLiteCommand.Parameters.Add(new SQLiteParameter("@pCorrectionQuantity", DbType.Int32) { Value = this.CorrectionQuantity });
                    // This statement and the later ones run outside any transaction opened here,
                    // so if a later stage throws, this update stays applied unless the caller
                    // rolls back its own transaction.
                    _SQLiteCommand.ExecuteNonQuery();
                }

                // Without broker costs this UPDATE is skipped and the row keeps whatever
                // broker-cost values it already had; they are not cleared.
                if (m_brokerCosts != null)
                    using (var command = new SQLiteCommand(@"Update tblSecurities set
                                        pBrokerCosts_Min = @pBrokerCosts_Min,
                                        pBrokerCosts_Max = @pBrokerCosts_Max,
                                        pBrokerCosts_Value = @pBrokerCosts_Value, 
                                        pBrokerCosts_PerUnit = @pBrokerCosts_PerUnit,
                                        pBrokerCosts_ValueBased = @pBrokerCosts_ValueBased
                           where id = @id;", c))
                    {
                        command.Parameters.Add(new SQLiteParameter("@id", DbType.String) { Value = this.m_id.ToString() });
                        command.Parameters.Add(new SQLiteParameter("@pBrokerCosts_Min", DbType.Double) { Value = m_brokerCosts.Min });
                        command.Parameters.Add(new SQLiteParameter("@pBrokerCosts_Max", DbType.Double) { Value = m_brokerCosts.Max });
                        command.Parameters.Add(new SQLiteParameter("@pBrokerCosts_Value", DbType.Double) { Value = m_brokerCosts.Value });
                        // The two booleans map to integers the same way as the future flag: true
                        // gives 1, and false gives 0.
                        command.Parameters.Add(new SQLiteParameter("@pBrokerCosts_PerUnit", DbType.Int32) { Value = m_brokerCosts.PerUnit != true ? 0 : 1 });
                        command.Parameters.Add(new SQLiteParameter("@pBrokerCosts_ValueBased", DbType.Int32) { Value = m_brokerCosts.ValueBased != true ? 0 : 1 });
                        command.ExecuteNonQuery();
                    }

                // Trades are saved after the security row, on the same connection, and only when
                // both the container and its list exist.
                if (m_trades != null && m_trades.Trades != null)
                    foreach (Trade trade in m_trades.Trades)
                    {
                        // The type test is false for null entries, so null items in the list are
                        // skipped rather than dereferenced. A failed trade only lowers b, so the
                        // loop still saves the trades after it.
                        if (trade is Trade)
                            if (!trade.SaveTrade(c))
                                b = false;
                    }

            }
            catch (Exception ex)
            {
                // Any exception from any stage ends all remaining stages at once; it is logged and
                // reported as a false result instead of reaching the caller.
                Logger.Iceberg.Error(ex);
                b = false;
            }

            // For example, three trades where the second fails still saves the first and third,
            // updates both security statements, and returns false.
            return b;

        }
    }
}
