/*
 * Persists an underlying security and its dependent records to SQLite over one open connection.
 * SaveToDatabase first writes the security row, then appends broker cost, dividend and realized
 * dividend rows under the same id string, and then asks each live option, future and trade to save
 * itself through the same connection. A failed child save clears the result flag but does not stop
 * the remaining saves. A null connection returns false before anything is written, and any
 * exception inside the body is logged and also yields false.
 */
using System;
using System.Data.SQLite;
using System.Dynamic;
using System.Numerics;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;

namespace galdaLio.Underlyings
{
	public partial class Underlying : Security
	{
		/// <summary>
		/// Save securiy contract
		/// </summary>
		internal override bool SaveToDatabase(SQLiteConnection connection)
		{
			// The flag starts true and is only ever cleared, so a single failing child makes the
			// whole call return false while the rest are still attempted.
			var res = true;

			try
			{
				if (connection == null)
					return false;

				// Insert or replace removes a conflicting row instead of failing, so when
				// securityid is a unique key a repeated save updates this security rather than
				// raising an error.
				using (var cmd1 = new SQLiteCommand("insert or replace into securities (securityid, securitycode, securitytype, expirydate, bid, ask, last, bidsize, asksize, tradevolume, quantity, correctionquantity, mintick, lotsize, pricedecimaldigits, pointvalue, historicalvolatility, averageloadprice, unrealizedassetcurrency, delta, deltapercent) values (@securityid, @securitycode, @securitytype, @expirydate, @bid, @ask, @last, @bidsize, @asksize, @tradevolume, @quantity, @correctionquantity, @mintick, @lotsize, @pricedecimaldigits, @pointvalue, @historicalvolatility, @averageloadprice, @unrealizedassetcurrency, @delta, @deltapercent)", connection))
				{
					cmd1.Parameters.Add(new SQLiteParameter("@securityid") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
					cmd1.Parameters.Add(new SQLiteParameter("@securitycode") { DbType = System.Data.DbType.String, Value = Name });
					cmd1.Parameters.Add(new SQLiteParameter("@securitytype") { DbType = System.Data.DbType.Int32, Value = (int)SecurityType });
					cmd1.Parameters.Add(new SQLiteParameter("@expirydate") { DbType = System.Data.DbType.DateTime, Value = ExpiryDate });
					cmd1.Parameters.Add(new SQLiteParameter("@bid") { DbType = System.Data.DbType.Double, Value = Bid });
					cmd1.Parameters.Add(new SQLiteParameter("@ask") { DbType = System.Data.DbType.Double, Value = Ask });
					cmd1.Parameters.Add(new SQLiteParameter("@last") { DbType = System.Data.DbType.Double, Value = base.Last });
					// The sizes are held as doubles but bound as Int32, so they are rounded first.
					// Math.Round defaults to rounding halves to even, so 2.5 is stored as 2 and
					// 3.5 as 4.
					cmd1.Parameters.Add(new SQLiteParameter("@bidsize") { DbType = System.Data.DbType.Int32, Value = (int)Math.Round(m_bidSize) });
					cmd1.Parameters.Add(new SQLiteParameter("@asksize") { DbType = System.Data.DbType.Int32, Value = (int)Math.Round(m_askSize) });
					cmd1.Parameters.Add(new SQLiteParameter("@tradevolume") { DbType = System.Data.DbType.Int32, Value = (int)Math.Round(m_tradeVolume) });
					// Quantity and CorrectionQuantity get the same rounding, so a fractional
					// quantity such as 10.4 is stored as 10.
					cmd1.Parameters.Add(new SQLiteParameter("@quantity") { DbType = System.Data.DbType.Int32, Value = (int)Math.Round(Quantity) });
					cmd1.Parameters.Add(new SQLiteParameter("@correctionquantity") { DbType = System.Data.DbType.Int32, Value = (int)Math.Round(CorrectionQuantity) });
					cmd1.Parameters.Add(new SQLiteParameter("@mintick") { DbType = System.Data.DbType.Double, Value = MinTick });
					cmd1.Parameters.Add(new SQLiteParameter("@lotsize") { DbType = System.Data.DbType.Double, Value = LotSize });
					cmd1.Parameters.Add(new SQLiteParameter("@pricedecimaldigits") { DbType = System.Data.DbType.Int32, Value = PriceDecimalDigits });
					cmd1.Parameters.Add(new SQLiteParameter("@pointvalue") { DbType = System.Data.DbType.Double, Value = PointValue });
					cmd1.Parameters.Add(new SQLiteParameter("@historicalvolatility") { DbType = System.Data.DbType.Double, Value = HistoricalVolatility });
					cmd1.Parameters.Add(new SQLiteParameter("@averageloadprice") { DbType = System.Data.DbType.Double, Value = AverageLoadPrice });
					cmd1.Parameters.Add(new SQLiteParameter("@unrealizedassetcurrency") { DbType = System.Data.DbType.Double, Value = UnRealized_AssetCurrency });
					cmd1.Parameters.Add(new SQLiteParameter("@delta") { DbType = System.Data.DbType.Double, Value = Delta });
					cmd1.Parameters.Add(new SQLiteParameter("@deltapercent") { DbType = System.Data.DbType.Double, Value = DeltaPercent });

					cmd1.ExecuteNonQuery();
				}

				#region broker costs
				if (m_brokerCosts != null)
				{
					// This is a plain insert, not insert or replace, so each save adds another
					// brokercosts row for this security id.
					using (var cmd = new SQLiteCommand("insert into brokercosts (securityid, fixedminimum, fixedmaximum, bp, valuebased, activestatus) values (@securityid, @fixedminimum, @fixedmaximum, @bp, @valuebased, @activestatus)", connection))
					{
						cmd.Parameters.Add(new SQLiteParameter("@securityid") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
						cmd.Parameters.Add(new SQLiteParameter("@fixedminimum") { DbType = System.Data.DbType.Double, Value = m_brokerCosts.Min });
						cmd.Parameters.Add(new SQLiteParameter("@fixedmaximum") { DbType = System.Data.DbType.Double, Value = m_brokerCosts.Max });
						cmd.Parameters.Add(new SQLiteParameter("@bp") { DbType = System.Data.DbType.Double, Value = m_brokerCosts.Value });
						// The two flags are stored as 1 for true and 0 for false.
						cmd.Parameters.Add(new SQLiteParameter("@valuebased") { DbType = System.Data.DbType.Int32, Value = m_brokerCosts.ValueBased ? 1 : 0 });
						cmd.Parameters.Add(new SQLiteParameter("@activestatus") { DbType = System.Data.DbType.Int32, Value = m_brokerCosts.ActiveStatus ? 1 : 0 });

						cmd.ExecuteNonQuery();
					}
				}
				#endregion

				if (m_dividends != null)
				{
					if (m_dividends.Count > 0)
					{
						// One command is prepared and reused for every dividend.
						using (var cmd1 = new SQLiteCommand("insert into dividends (underlyingid, exdividenddate, dividendamount) values (@underlyingid, @exdividenddate, @dividendamount)", connection))
						{
							foreach (var de in m_dividends.Items)
							{
								// The parameters are cleared on each pass so that each row carries
								// only its own three values.
								cmd1.Parameters.Clear();

								cmd1.Parameters.Add(new SQLiteParameter("@underlyingid") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
								// The key of each dividend item is written as the ex-dividend
								// date.
								cmd1.Parameters.Add(new SQLiteParameter("@exdividenddate") { DbType = System.Data.DbType.DateTime, Value = de.Key });
								cmd1.Parameters.Add(new SQLiteParameter("@dividendamount") { DbType = System.Data.DbType.Double, Value = de.Value.DividendAmount });

								cmd1.ExecuteNonQuery();
							}
						}
					}
				}

				// This check stands apart from the Count check above, so realized dividends are
				// still saved when the dividend list itself is empty.
				if (m_dividends != null)
				{
					if (m_dividends.RealizedDividends != null)
					{
						if (m_dividends.RealizedDividends.Count > 0)
						{
							using (var cmd1 = new SQLiteCommand("insert into realizeddividends (underlyingid, tradedate, quantity, dividendvalue, lotsize, pointvalue, realizedassetcurrency) values (@underlyingid, @tradedate, @quantity, @dividendvalue, @lotsize, @pointvalue, @realizedassetcurrency)", connection))
							{
								foreach (var re in m_dividends.RealizedDividends)
								{
									// Null entries are skipped and do not mark the save as failed.
									if (re.Value == null)
										continue;

									cmd1.Parameters.Clear();

									cmd1.Parameters.Add(new SQLiteParameter("@underlyingid") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
									cmd1.Parameters.Add(new SQLiteParameter("@tradedate") { DbType = System.Data.DbType.DateTime, Value = re.Key });
									// Unlike the security row, this quantity is bound as it
									// stands, without rounding.
									cmd1.Parameters.Add(new SQLiteParameter("@quantity") { DbType = System.Data.DbType.Int32, Value = re.Value.Quantity });
									cmd1.Parameters.Add(new SQLiteParameter("@dividendvalue") { DbType = System.Data.DbType.Double, Value = re.Value.DividendValue });
									cmd1.Parameters.Add(new SQLiteParameter("@lotsize") { DbType = System.Data.DbType.Double, Value = re.Value.LotSize });
									cmd1.Parameters.Add(new SQLiteParameter("@pointvalue") { DbType = System.Data.DbType.Double, Value = re.Value.PointValue });
									cmd1.Parameters.Add(new SQLiteParameter("@realizedassetcurrency") { DbType = System.Data.DbType.Double, Value = re.Value.RealizedAssetCurrency });

									cmd1.ExecuteNonQuery();
								}
							}
						}
					}
				}

				#region options
				if (OptionList != null)
				{
					if (OptionList.Count > 0)
					{
						foreach (var o in OptionList)
						{
							if (o == null)
								continue;

							// Disposed options are skipped silently and count as neither a success
							// nor a failure.
							if (o.IsDisposed)
								continue;

							// Each option writes its own records on the shared connection, and its
							// false result only clears the flag.
							if (!o.SaveToDatabase(connection))
								res = false;
						}
					}
				}
				#endregion

				#region futures
				if (Futures2 != null)
				{
					if (Futures2.Count > 0)
					{
						// Futures follow the same pattern as options: null and disposed entries
						// are skipped, and each remaining future saves itself.
						foreach (var f in Futures2)
						{
							if (f == null)
								continue;

							if (f.IsDisposed)
								continue;

							if (!f.SaveToDatabase(connection))
								res = false;
						}
					}
				}
				#endregion

				#region trades
				if (m_trades != null)
				{
					if (m_trades.Trades != null)
					{
						// Trades have no Count or disposal check, only a null check, and each one
						// is written through InsertTradeRecord.
						foreach (Trades.Trade trd in m_trades.Trades)
						{
							if (trd == null)
								continue;

							if (!trd.InsertTradeRecord(connection))
								res = false;
						}
					}
				}
				#endregion
			}
			catch (Exception ex)
			{
				// Rows written before the exception are not undone here, so a failed call can
				// leave part of the data stored.
				Logger.Iceberg.Error(ex);
				res = false;
			}

			return res;
		}
	}
}
