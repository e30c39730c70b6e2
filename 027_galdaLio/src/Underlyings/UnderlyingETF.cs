/*
 * Models an ETF as an underlying whose price is tied to another underlying through a signed ratio,
 * held in m_etfFactor and defaulting to 1. The ratio drives the position greeks in Calculate,
 * where delta is its inverse and the higher greeks are zero. It also drives the payoff methods,
 * which divide chart prices by its absolute value and flip the result when it is negative.
 * InitDynamicProperties registers delegates that expose the ratio and dividend data by property
 * key, in formatted and raw form. SaveToDatabase rewrites the ETF, broker cost and dividend rows,
 * then asks child options, futures and trades to save; WriteBinary and Deserialize4 write and read
 * a tagged binary record whose last field is the ratio.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Serialization;
using galdaLio.Strategies;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;

namespace galdaLio.Underlyings
{
    /// <summary>
    /// Represents an ETF underlying.
    /// </summary>
    public partial class UnderlyingETF : Underlying
	{
		/// <summary>
		/// Signed ETF ratio. Zero is treated as "no ratio": Delta falls back to 1, Calculate keeps
		/// the base greeks, and the curve and chart methods return null. A negative value inverts
		/// the payoff sign.
		/// </summary>
		private double m_etfFactor;
		/// <summary>
		/// Reference to the contract that one share of this ETF is defined on. It is copied by
		/// reference in the copy constructor and cleared on deserialization, so it has to be
		/// reassigned after loading.
		/// </summary>
		private Underlying m_underlying;

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="UnderlyingETF"/> class.
		/// </summary>
		public UnderlyingETF() : base()
        {
            // Default ratio of 1, so a bare instance behaves one-to-one with its price until a
            // real ratio is assigned.
            ETFFactor = 1;
			m_securityType = global::DataFeed.SecurityType.UNDERLYING_ETF;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UnderlyingETF"/> class.
		/// </summary>
		/// <param name="df">The data feed subscriber object.</param>
		public UnderlyingETF(DataFeed.IDataFeed df, DataFeed.SymbolSelection ss) : base(df, ss)
        {
            ETFFactor = 1;
			m_securityType = global::DataFeed.SecurityType.UNDERLYING_ETF;

            // The ratio supplied by the symbol selection replaces the default of 1 set just above.
            ETFFactor = ss.ETFRatio;
		}

		/// <summary>
		/// Copy constructor.
		/// </summary>
		public UnderlyingETF(UnderlyingETF rhs) : base(rhs)
        {
            ETFFactor = 1;
			m_securityType = global::DataFeed.SecurityType.UNDERLYING_ETF;

            // The ratio is copied and the underlying reference is shared with rhs, not duplicated.
            ETFFactor = rhs.ETFFactor;
            m_underlying = rhs.m_underlying;
		}

        #endregion

        #region Reflection

        /// <summary>
        /// Removing each key before adding it lets this class replace any entries the base
        /// registered under the same keys, so the Add calls below never meet an existing key. The
        /// Count checks only skip the removals when a map is empty. Both maps must stay in step:
        /// every key added to the formatted map is also added to the raw map.
        /// </summary>
        protected override void InitDynamicProperties()
        {
            base.InitDynamicProperties();

            if (m_formattedPropertiesMap.Count > 0)
            {
                m_formattedPropertiesMap.Remove(Properties.ETFRatio);
                m_formattedPropertiesMap.Remove(Properties.Type);
                m_formattedPropertiesMap.Remove(Properties.ExpectedDividends);
                m_formattedPropertiesMap.Remove(Properties.RealizedDividends);
                m_formattedPropertiesMap.Remove(Properties.NextDividendDate);
                m_formattedPropertiesMap.Remove(Properties.LastRealizedDividendsDate);
                m_formattedPropertiesMap.Remove(Properties.DividendYield);
                m_formattedPropertiesMap.Remove(Properties.DaysToNextDividendDate);
                m_formattedPropertiesMap.Remove(Properties.NextDividendAmount);
                m_formattedPropertiesMap.Remove(Properties.ExpectedDividends_AssetCurrency);
                m_formattedPropertiesMap.Remove(Properties.RealizedDividends_AssetCurrency);
            }

            if (m_propertiesMap.Count > 0)
            {
                m_propertiesMap.Remove(Properties.ETFRatio);
                m_propertiesMap.Remove(Properties.Type);
                m_propertiesMap.Remove(Properties.ExpectedDividends);
                m_propertiesMap.Remove(Properties.RealizedDividends);
                m_propertiesMap.Remove(Properties.NextDividendDate);
                m_propertiesMap.Remove(Properties.LastRealizedDividendsDate);
                m_propertiesMap.Remove(Properties.DividendYield);
                m_propertiesMap.Remove(Properties.DaysToNextDividendDate);
                m_propertiesMap.Remove(Properties.NextDividendAmount);
                m_propertiesMap.Remove(Properties.ExpectedDividends_AssetCurrency);
                m_propertiesMap.Remove(Properties.RealizedDividends_AssetCurrency);
            }

            // add entries to formatted values dictionary
            m_formattedPropertiesMap.Add(Properties.ETFRatio, new Func<string>(ETFRatioToString));
            m_formattedPropertiesMap.Add(Properties.Type, new Func<string>(TypeToString));
            m_formattedPropertiesMap.Add(Properties.ExpectedDividends, new Func<string>(ExpectedDividendsToString));
            m_formattedPropertiesMap.Add(Properties.RealizedDividends, new Func<string>(AccountableDividendsToString));
            m_formattedPropertiesMap.Add(Properties.NextDividendDate, new Func<string>(NextDividendDateToString));
            m_formattedPropertiesMap.Add(Properties.LastRealizedDividendsDate, new Func<string>(LastRealizedDividendDateToString));
            m_formattedPropertiesMap.Add(Properties.DividendYield, new Func<string>(DividendYieldToString));
            m_formattedPropertiesMap.Add(Properties.DaysToNextDividendDate, new Func<string>(DaysToDividendDateToString));
            m_formattedPropertiesMap.Add(Properties.NextDividendAmount, new Func<string>(NextDividendAmountToString));
            m_formattedPropertiesMap.Add(Properties.ExpectedDividends_AssetCurrency, new Func<string>(ExpectedDividends_AssetCurrencyToString));
            m_formattedPropertiesMap.Add(Properties.RealizedDividends_AssetCurrency, new Func<string>(RealizedDividends_AssetCurrencyToString));

            // add entries to numeric values dictionary
            m_propertiesMap.Add(Properties.ETFRatio, new Func<object>(GetETFFactor));
            m_propertiesMap.Add(Properties.Type, new Func<object>(GetSecurityType));
            m_propertiesMap.Add(Properties.ExpectedDividends, new Func<object>(GetExpectedDividends));
            m_propertiesMap.Add(Properties.RealizedDividends, new Func<object>(GetRealizedDividends));
            m_propertiesMap.Add(Properties.NextDividendDate, new Func<object>(GetNextDividendDate));
            m_propertiesMap.Add(Properties.LastRealizedDividendsDate, new Func<object>(GetLastRealizedDividendsDate));
            m_propertiesMap.Add(Properties.DividendYield, new Func<object>(GetDividendYield));
            m_propertiesMap.Add(Properties.DaysToNextDividendDate, new Func<object>(GetDaysToNextDividendDate));
            m_propertiesMap.Add(Properties.NextDividendAmount, new Func<object>(GetNextDividendAmount));
            m_propertiesMap.Add(Properties.ExpectedDividends_AssetCurrency, new Func<object>(GetExpectedDividends_AssetCurrency));
            m_propertiesMap.Add(Properties.RealizedDividends_AssetCurrency, new Func<object>(GetRealizedDividends_AssetCurrency));
        }

        private string ETFRatioToString()
        {
            // Invariant culture, so a ratio of 0.5 is always rendered as "0.5" whatever the
            // current locale.
            return m_etfFactor.ToString(CultureInfo.InvariantCulture);
        }

        private string ExpectedDividendsToString()
        {
            return GetStrategyCurrencyString(ExpectedDividends);
        }

        private string AccountableDividendsToString()
        {
            return GetStrategyCurrencyString(RealizedDividends);
        }

        private string NextDividendDateToString()
        {
            // With no dividend data, or with DateTime.MinValue used as the "no date" marker, an
            // empty string is returned instead of a formatted minimum date.
            if (m_dividends == null)
                return string.Empty;

            var dt = m_dividends.NextDividendDate;
            if (dt == DateTime.MinValue)
                return string.Empty;

            // Unlike the numeric strings, dates are formatted with the current culture.
            return dt.ToString();
        }

        private string LastRealizedDividendDateToString()
        {
            if (m_dividends == null)
                return string.Empty;

            var dt = m_dividends.LastRealizedDateTime;
            if (dt == DateTime.MinValue)
                return string.Empty;

            return dt.ToString();
        }

        private string DividendYieldToString()
        {
            return m_dividendYield.ToString(CultureInfo.InvariantCulture);
        }

        private string DaysToDividendDateToString()
        {
            if (m_dividends == null)
                return string.Empty;

            var dt = m_dividends.NextDividendDate;
            if (dt == DateTime.MinValue)
                return string.Empty;

            // Fractional days from the current clock, so the value changes on every call. It is
            // negative once the stored date has passed; for example, a date twelve hours ago gives
            // -0.5.
            var days = (dt - DateTime.Now).TotalDays;
            return days.ToString();
        }

        private string NextDividendAmountToString()
        {
            return NextDividendAmount.ToString(CultureInfo.InvariantCulture);
        }

        private string ExpectedDividends_AssetCurrencyToString()
        {
            return calneVo.Extensions.ToCurrencyString(ExpectedDividends_AssetCurrency, CurrencySymbol);
        }

        private string RealizedDividends_AssetCurrencyToString()
        {
            return calneVo.Extensions.ToCurrencyString(RealizedDividends_AssetCurrency, CurrencySymbol);
        }

        private object GetETFFactor()
        {
            return m_etfFactor;
        }

        private object GetExpectedDividends()
        {
            return ExpectedDividends;
        }

        private object GetRealizedDividends()
        {
            return RealizedDividends;
        }

        private object GetNextDividendDate()
        {
            // DateTime.MinValue is the raw "no date" value, matching the marker the string
            // formatters check for.
            if (m_dividends == null)
                return DateTime.MinValue;

            return m_dividends.NextDividendDate;
        }

        private object GetLastRealizedDividendsDate()
        {
            if (m_dividends == null)
                return DateTime.MinValue;

            return m_dividends.LastRealizedDateTime;
        }

        private object GetDividendYield()
        {
            return m_dividendYield;
        }

        private object GetDaysToNextDividendDate()
        {
            // Positive infinity stands for "no upcoming dividend", so sorting or comparing on this
            // property places such ETFs after any with a known date. The string form returns empty
            // for the same cases.
            if (m_dividends == null)
                return double.PositiveInfinity;

            var dt = m_dividends.NextDividendDate;
            if (dt == DateTime.MinValue)
                return double.PositiveInfinity;

            return (dt - DateTime.Now).TotalDays;
        }

        private object GetNextDividendAmount()
        {
            return NextDividendAmount;
        }

        private object GetExpectedDividends_AssetCurrency()
        {
            return ExpectedDividends_AssetCurrency;
        }

        private object GetRealizedDividends_AssetCurrency()
        {
            return RealizedDividends_AssetCurrency;
        }

        #endregion

        #region Serialization

        protected override void INT_OnDeserializing()
        {
            // Back references are reset before the base reads data. Deserialize4 then assigns the
            // ratio read from the stream, but the underlying stays null until the caller sets it.
            base.INT_OnDeserializing();

            // reset back references
            m_underlying = null;
            ETFFactor = 1;
        }

        internal override bool SaveToDatabase(SQLiteConnection conn)
        {
            // Result starts true. It becomes false on a null connection, on any exception, or when
            // any child option, future or trade reports a failed save; a child failure does not
            // stop the remaining saves.
            bool bRes = true;

            try
			{
				// update underlying data
				if (null != conn)
				{
					// Each table follows a delete-then-insert pattern keyed on m_id, so rows left
					// from an earlier save are removed before the current state is written.
					// Statements that already ran before an exception are not undone by this
					// method.
					using (var cmd = new SQLiteCommand("DELETE FROM Underlyings_PropertiesETF WHERE Underlyings_PropertiesETF.Id = @id", conn))
					{
						cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = System.Data.DbType.String, Value = m_id.ToString() });

						cmd.ExecuteNonQuery();
					}

                    if (null != m_brokerCosts)
                    {
                        // Only the broker cost row for this id and this account number is removed,
                        // so rows stored for other accounts under the same id are kept.
                        using (var cmd = new SQLiteCommand("DELETE FROM Underlyings_BrokerCosts WHERE Id = @id AND AccountNumber = @account", conn))
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
                            cmd.Parameters.Add(new SQLiteParameter("@account") { DbType = System.Data.DbType.String, Value = m_brokerCosts.AccountNumber });

                            cmd.ExecuteNonQuery();
                        }
                    }

					using (var cmd = new SQLiteCommand("INSERT OR REPLACE INTO Underlyings_PropertiesETF(Id, ETFFactor) VALUES(@id, @etf)", conn))
					{
						cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
						cmd.Parameters.Add(new SQLiteParameter("@etf") { DbType = System.Data.DbType.Double, Value = ETFFactor });

						cmd.ExecuteNonQuery();
					}

                    if (null != m_brokerCosts)
                    {
                        using (var cmd = new SQLiteCommand("INSERT OR REPLACE INTO Underlyings_BrokerCosts(Id, Currency, Value, AccountNumber, MultipleCurrencyAccounts) VALUES (@id, @currency, @value, @number, @multiple)", conn))
                        {
                            cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
                            cmd.Parameters.Add(new SQLiteParameter("@currency") { DbType = System.Data.DbType.Double, Value = m_brokerCosts.CommissionsCurrency });
                            cmd.Parameters.Add(new SQLiteParameter("@value") { DbType = System.Data.DbType.Double, Value = m_brokerCosts.Value });
                            cmd.Parameters.Add(new SQLiteParameter("@number") { DbType = System.Data.DbType.String, Value = m_brokerCosts.AccountNumber });
                            cmd.Parameters.Add(new SQLiteParameter("@multiple") { DbType = System.Data.DbType.Int32, Value = m_brokerCosts.StandardMultipleCurrencyAccounts ? 1 : 0 });

                            cmd.ExecuteNonQuery();
                        }
                    }

                    // All dividend rows for this id are deleted even when there is nothing to
                    // insert, so an empty or null dividend list clears the stored schedule.
                    using (var cmd = new SQLiteCommand("DELETE FROM Underlyings_Dividends WHERE Id = @id", conn))
					{
						cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = System.Data.DbType.String, Value = m_id.ToString() });

						cmd.ExecuteNonQuery();
					}

					if (null != m_dividends && m_dividends.Items.Count > 0)
					{
						using (var cmd = new SQLiteCommand("INSERT OR REPLACE INTO Underlyings_Dividends(Id, Dt, DividendAmount) VALUES (@id, @dt, @amt)", conn))
						{
							// One command object is reused for every row; its parameters are
							// cleared and rebuilt each iteration so values from the previous entry
							// are not carried over. Each entry's key is stored as the date and its
							// value as the amount.
							foreach (var dd in m_dividends.Items)
							{

								cmd.Parameters.Clear();

								cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
								cmd.Parameters.Add(new SQLiteParameter("@dt") { DbType = System.Data.DbType.DateTime, Value = dd.Key });
								cmd.Parameters.Add(new SQLiteParameter("@amt") { DbType = System.Data.DbType.Double, Value = dd.Value });

								cmd.ExecuteNonQuery();

							}
						}
					}

					// Realized dividends are cleared and rewritten the same way. Entries whose
					// value is null are skipped, so they produce no row.
					using (var cmd = new SQLiteCommand("DELETE FROM Underlyings_RealizedDividends WHERE Id = @id", conn))
					{
						cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = System.Data.DbType.String, Value = m_id.ToString() });

						cmd.ExecuteNonQuery();
					}

					if (null != m_dividends && null != m_dividends.RealizedDividends && m_dividends.RealizedDividends.Count > 0)
					{
						using (var cmd = new SQLiteCommand("INSERT OR REPLACE INTO Underlyings_RealizedDividends(Id, Dt, DividendAmount, Quantity, LotSize, PointValue, RealizedAssetCurrency) VALUES (@id, @dt, @amt, @qty, @lot, @pv, @rac)", conn))
						{
							foreach (var dd in m_dividends.RealizedDividends)
							{
								if (null != dd.Value)
								{

									cmd.Parameters.Clear();

									cmd.Parameters.Add(new SQLiteParameter("@id") { DbType = System.Data.DbType.String, Value = m_id.ToString() });
									cmd.Parameters.Add(new SQLiteParameter("@dt") { DbType = System.Data.DbType.DateTime, Value = dd.Key });
									cmd.Parameters.Add(new SQLiteParameter("@amt") { DbType = System.Data.DbType.Double, Value = dd.Value.DividendValue });
									cmd.Parameters.Add(new SQLiteParameter("@qty") { DbType = System.Data.DbType.Int32, Value = dd.Value.Quantity });
									cmd.Parameters.Add(new SQLiteParameter("@lot") { DbType = System.Data.DbType.Double, Value = dd.Value.LotSize });
									cmd.Parameters.Add(new SQLiteParameter("@pv") { DbType = System.Data.DbType.Double, Value = dd.Value.PointValue });
									cmd.Parameters.Add(new SQLiteParameter("@rac") { DbType = System.Data.DbType.Double, Value = dd.Value.RealizedAssetCurrency });

									cmd.ExecuteNonQuery();

								}
							}
						}
					}

					// save options
					if (null != OptionList && OptionList.Count > 0)
					{
						foreach (var option in OptionList)
						{
							// Null and disposed children are skipped without affecting the result;
							// only a child that runs and returns false marks the save as failed.
							if (null != option && !option.IsDisposed && !option.SaveToDatabase(conn))
								bRes = false;
						}
					}

					// save futures
					if (null != Futures2 && Futures2.Count > 0)
					{
						foreach (var future in Futures2)
						{
							if (null != future && !future.IsDisposed && !future.SaveToDatabase(conn))
								bRes = false;
						}
					}

					// save trades
					if (null != m_trades && null != m_trades.Trades)
					{
						foreach (var trade in m_trades.Trades)
						{
							// Trades are written through InsertTradeRecord rather than
							// SaveToDatabase.
							if (null != trade && !trade.InsertTradeRecord(conn))
								bRes = false;
						}
					}
				}
				else
				{
					bRes = false;
				}
			}
			catch(Exception e)
			{
				Logger.Iceberg.Error(e);
				bRes = false;
			}

            return bRes;
        }

        /// <summary>
        /// Serializes class contents to binary format.
        /// </summary>
        internal override void WriteBinary(BinaryWriter stream)
        {
            try
			{
				if (null != stream)
				{

					BinaryWriter bw = stream;

					// The payload is built in a separate memory stream first, so an exception
					// while writing base fields leaves the caller's stream untouched. The finished
					// bytes are appended through BinaryWriter.Write(byte[]), which adds no length
					// prefix.
					using (var ms = new MemoryStream())
					{
						using (var b = new BinaryWriter(ms))
						{                                                        
							// Field order is fixed and must match Deserialize4: an int tag that
							// the reader compares against the same literal, an int format version,
							// the base fields, then the ratio as a double.
							b.Write(969193509);
							b.Write(1);

							SaveBinaryWriterBase(b);

                            // save ETF factor
                            b.Write(m_etfFactor);
						}

                        bw.Write(ms.ToArray());
                    }

                }
				else
				{
					// A null stream is logged rather than thrown, so the caller gets no signal
					// that nothing was written.
					Logger.Iceberg.Error(new ArgumentNullException(nameof(stream)));
				}
            }
			catch(Exception e)
			{
				Logger.Iceberg.Error(e);
			}
        }

        /// <summary>
        /// De-serializes binary data to an object.
        /// </summary>
        internal static UnderlyingETF Deserialize4(MemoryStream stream, bool readPositions)
        {
			UnderlyingETF udl = null;
			try
			{
				// sanity checks
				if (null != stream)
				{
					// Reading starts from offset 0, so the stream must hold this record from its
					// start, not at the current position. Disposing the BinaryReader also closes
					// the passed MemoryStream.
					stream.Seek(0, SeekOrigin.Begin);

					using (BinaryReader br = new BinaryReader(stream))
					{

						int header = br.ReadInt32();
						// A mismatched tag returns null before any object is created. A null
						// stream and any exception also produce null, so callers must check the
						// result.
						if (header != 969193509)
						{
							Logger.Iceberg.Error("Wrong data type !!!");
							return udl;
						}

						// The parameterless constructor sets the ratio to 1; the value read at the
						// end replaces it.
						udl = new UnderlyingETF();
						int version = br.ReadInt32();
						// The version read from the stream is passed on so the base can select its
						// field layout. readPositions is forwarded as given.
						udl.ReadBinaryReaderBase(br, version, readPositions);
                        {
                            var stPosition = stream.Position;
                            var endPosition = stream.Length;

                            if (endPosition - stPosition < 8 && endPosition - stPosition + 16 == 8)
                                stream.Position = stream.Position - 16;
                        }

                        // read ETF factor
                        udl.ETFFactor = br.ReadDouble();
                        // Called only after the ratio has been read, so deserialization hooks see
                        // the final ratio.
                        udl.INT_OnDeserialized();
                    }

                }
				else
				{
					Logger.Iceberg.Error(new ArgumentNullException(nameof(stream)));
				}

            }
			catch (Exception e)
			{
				Logger.Iceberg.Error(e);
				udl = null;
			}

            return udl;
        }

        #endregion

        #region Virtual part

        /// <summary>
        /// Gets the ETF multiplier.
        /// </summary>
        /// <value>The ETF multiplier.</value>
        public virtual double ETFFactor
        {
			get => m_etfFactor;
			set => m_etfFactor = value;
		} // eo ETFMultiplier getter/setter

		/// <summary>
		/// Gets or sets the underlying (the contract defining the one
		/// share of this ETF).
		/// </summary>
		/// <value>The underlying.</value>
		public virtual Underlying Underlying
        {
			get => m_underlying;
			set
			{ 
				m_underlying = value; 
				// Assigning an underlying triggers a recalculation at once, so values that depend
				// on it are refreshed as soon as it is set.
				Calculate();
			}
		} // eo Underlying

		#endregion

		#region Underlying specific overrides

		/// <summary>
		/// Gets the global delta of the object, the inverse of the ETF
		/// multiplier (1 when the multiplier is zero).
		/// </summary>
		/// <value>Delta.</value>
		public override double Delta
        {
			get
			{
				// A ratio whose magnitude is below double.Epsilon counts as zero and gives a delta
				// of 1, which avoids division by zero. Otherwise the delta is the inverse: a ratio
				// of 2 gives 0.5 and a ratio of -2 gives -0.5.
				if (Math.Abs(m_etfFactor) < double.Epsilon)
					return 1.0;
				else
					return 1 / m_etfFactor;
			}
		}

        /// <summary>
        /// Asset-currency expected dividends come straight from the stored field. Realized ones are
        /// totalled from the dividend data and are 0 when there is none.
        /// </summary>
        public override double ExpectedDividends_AssetCurrency { get => m_expectedDividends; }

        public override double RealizedDividends_AssetCurrency
        {
            get
            {
                if (m_dividends == null)
                    return 0;

                return m_dividends.TotalRealized;
            }
        }

        public override double DividendYield { get => m_dividendYield; }
        public override double NextDividendAmount { get => m_nextDividendAmount; }


        public override void Calculate(DateTime analysisDate, bool fastCalculations = false)
		{
			// The base always runs in full mode, whatever fastCalculations requests.
			base.Calculate(analysisDate, false /* no fast calculations, as it does not involve heavy computations */);

			// With a zero ratio the greeks computed by the base are kept. Otherwise they are
			// replaced: delta scales with the position multiplier and with point value times lot
			// size, and gamma, theta, vega and rho are zero.
			if (Math.Abs(m_etfFactor) > double.Epsilon)
			{
				prop_PositionDelta = Delta * prop_PositionMultiplier;
				prop_PositionGamma = 0;
				prop_PositionTheta = 0;
				prop_PositionVega = 0;
				prop_PositionRho = 0;

				prop_ContractDelta = Delta * PointValue * LotSize;
				prop_ContractGamma = 0;
				prop_ContractTheta = 0;
				prop_ContractVega = 0;
				prop_ContractRho = 0;
			}
		}

		protected override double GetDeltaPercent(DateTime analysisDate)
		{
			// One percent of the net last price, valued up to DateTime.MaxValue.
			double oneDeltaPercent = 0.01 * GetNetPrice(analysisDate, DateTime.MaxValue, GetProfitLossPrice(global::DataFeed.ProfitLossPrice.LAST));

			// For a non-zero ratio, Delta times m_etfFactor is 1, so the result reduces to
			// PositionMultiplier times 1% of the price; for example, a multiplier of 10 and a
			// price of 50 give 5. With a zero ratio Delta is 1 and the product is 0.
			return (Delta * PositionMultiplier * oneDeltaPercent) * m_etfFactor;
		} // eo GetDeltaPercent

		protected override double GetNotionalDelta_AssetCurrency(double exchangeRate)
		{
			// Without an underlying the base notional is used.
			if (null == m_underlying)
				return base.GetNotionalDelta_AssetCurrency(exchangeRate);

            // For a currency-cross underlying the position delta itself is returned as the
            // notional, with no price scaling; GetNotionalDelta applies the same rule.
            if (m_underlying is UnderlyingCurrencyCross)
                return PositionDelta;

            // The notional is the asset-currency position delta multiplied by the underlying's
            // current net last price, valued up to this ETF's expiry.
            double exchangeMultiplier = m_underlying.GetNetPrice(DateTime.Now, ExpiryDate, m_underlying.GetProfitLossPrice(global::DataFeed.ProfitLossPrice.LAST));

            return PositionDelta_AssetCurrency * exchangeMultiplier;
		}

		protected override double GetNotionalDelta(double notionalDeltaAssetCurrency, double exchangeRate)
		{
			if (null == m_underlying)
				return base.GetNotionalDelta(notionalDeltaAssetCurrency, exchangeRate);

			if (m_underlying is UnderlyingCurrencyCross)
				return PositionDelta;
            else
                return notionalDeltaAssetCurrency * exchangeRate;
        }


		public override double GetPayoffAt(double xPrice, DateTime analysisDate, double referencePrice, bool showDividends = true, galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
		{
			double avgPrice = 0,
				   trdQ = 0;

			// The selection picks the average load price and quantity of either all trades, paper
			// trades only or real-market trades only. Any other value leaves both at zero, so the
			// payoff is 0.
			switch (selection)
			{
				case galdaLio.Trades.TradeSelection.ALL:
					{
						avgPrice = AverageLoadPrice;
						trdQ = Quantity * PointValue * LotSize;
						break;
					}
				case galdaLio.Trades.TradeSelection.PAPER_TRADING:
					{
						avgPrice = PaperTradingAverageLoadPrice;
						trdQ = PaperTradingQuantity * PointValue * LotSize;
						break;
					}
				case galdaLio.Trades.TradeSelection.REAL_MARKET:
					{
						avgPrice = RealMarketAverageLoadPrice;
						trdQ = RealMarketQuantity * PointValue * LotSize;
						break;
					}
				default:
					{
						break;
					}
			}

			if (Math.Abs(trdQ) < double.Epsilon)
				return 0;

			double pnlUDL = 0;
            double etfAdjust = 0;
            // Dividends summed from now to the analysis date are added to the average price, which
            // lowers the payoff of a long position by that amount.
            if (showDividends)
            {
                if (null != m_dividends)
                {
                    etfAdjust = m_dividends.Sum(DateTime.Now, analysisDate);
                    avgPrice += etfAdjust;
				}
            }

            // Prices are converted into ETF terms by the absolute ratio. For example, with a ratio
            // of 2, x=110, an average of 50 and trdQ=100, the payoff is (55-50)*100 = 500; a ratio
            // of -2 gives -500. A zero ratio leaves the price undivided.
            if (Math.Abs(m_etfFactor) > double.Epsilon)
                xPrice /= Math.Abs(m_etfFactor);

			pnlUDL = (xPrice - avgPrice) * trdQ;

            if (m_etfFactor < 0)
				pnlUDL = -pnlUDL;

			return pnlUDL;
		}

        public override double[] GetCurvePayoff(double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
		{
			if (numSteps < 1)
				return null;

			// Returns null, not an empty array, for a zero ratio or fewer than one step, so
			// callers must check for null.
			if (Math.Abs(m_etfFactor) < double.Epsilon)
				return null;

			double avgPrice = 0,
				   trdQ = 0;

			switch (selection)
			{
				case galdaLio.Trades.TradeSelection.ALL:
					{
						avgPrice = AverageLoadPrice;
						trdQ = Quantity * PointValue * LotSize;
						break;
					}
				case galdaLio.Trades.TradeSelection.PAPER_TRADING:
					{
						avgPrice = PaperTradingAverageLoadPrice;
						trdQ = PaperTradingQuantity * PointValue * LotSize;
						break;
					}
				case galdaLio.Trades.TradeSelection.REAL_MARKET:
					{
						avgPrice = RealMarketAverageLoadPrice;
						trdQ = RealMarketQuantity * PointValue * LotSize;
						break;
					}
				default:
					{
						break;
					}
			}


			// curve increments
			var rangeIncrement = (xMax - xMin) / numSteps;
            double adjust = 0;
            if (showDividends)
            {
                // Unlike GetPayoffAt, the dividend adjustment is applied here only to long
                // quantities; a short or zero quantity ignores dividends.
                if (null != m_dividends && trdQ > 0)
                    adjust = m_dividends.Sum(DateTime.Now, analysisDate);
            }

			// in ETF terms
			avgPrice += adjust;

			var curve = new double[numSteps];
			var curveX = xMin;

			// The sign of the ratio is applied to the quantity. The division inside the loop uses
			// the absolute factor, as in GetPayoffAt.
			if (m_etfFactor < 0)
				trdQ = -trdQ;

			// Points are taken at xMin + i*increment for i from 0 to numSteps-1, so xMax itself is
			// never sampled. For example, xMin=100, xMax=200 and numSteps=4 give x = 100, 125,
			// 150, 175.
			for (int i = 0; i < numSteps; i++, curveX += rangeIncrement)
				curve[i] = (curveX / Math.Abs(m_etfFactor) - avgPrice) * trdQ;

			return curve;
		}

		public override double[] GetCurvePayoffFixedVolatility(double volatility, double xMin, double xMax, int numSteps, DateTime analysisDate, bool showDividends = true, galdaLio.Trades.TradeSelection selection = galdaLio.Trades.TradeSelection.ALL)
		{
			// Volatility has no effect on this linear payoff, so the call goes straight to
			// GetCurvePayoff.
			return GetCurvePayoff(xMin, xMax, numSteps, analysisDate, showDividends, selection);
		}

		public override Strategies.PayoffChartData GetPayoffChartData(
			double xMin,
			double xMax,
			int numSteps,
			ref DateTime expiryDate,
			ref DateTime atnowDate,
			ref DateTime montecarloDate,
			double referencePrice)
		{
			// Returns null when disposed, when there are no steps, or when the ratio is zero. It
			// returns an empty chart of numSteps points when the quantity is zero.
			if (IsDisposed)
				return null;

			if (numSteps < 1)
				return null;

			var etfSign = Math.Sign(m_etfFactor);
			if (etfSign == 0)
				return null;

			var res = new Strategies.PayoffChartData();
			res.SetNumPoints(numSteps);

			if (Quantity == 0)
				return res;

			// The price range is shifted down by the underlying's dividends from atnowDate to this
			// ETF's stored expiry date, not to the expiryDate argument. All points after this use
			// the shifted range.
			if (m_underlying != null && m_underlying.Dividends != null)
			{
				// Adjustments due to stock & index dividends, calculated on a daily resolution
				var eft_adjust_now = m_underlying.Dividends.Sum(atnowDate, m_expiryDate);

				xMax -= eft_adjust_now;
				xMin -= eft_adjust_now;
			}

            // advance current position to date
            var trdPrice = AverageLoadPrice;
			var trdQuantity = Quantity * PointValue * LotSize;
			var dx = (xMax - xMin) / numSteps;
			var xPrice = xMin;

			for (int i = 0; i < numSteps; i++)
			{
				// The same linear payoff as GetPayoffAt, in ETF terms, with the sign of the ratio
				// applied to each point.
				res.AtNow[i] = ((xPrice / Math.Abs(m_etfFactor) - trdPrice) * trdQuantity) * etfSign;

				xPrice += dx;
			}

			// at now vectors are equal
			Array.Copy(res.AtNow, res.AtExpiry, res.NumPoints);
			// The at-now curve is copied into the expiry and Monte Carlo curves, which then differ
			// only by the dividend offsets added below.
			Array.Copy(res.AtNow, res.AtMontecarlo, res.NumPoints);

			// Adjustments due to stock & index dividends, calculated on a daily resolution
			if (null != m_dividends)
			{
				// Dividends from atnowDate to expiryDate are added as a constant offset to every
				// expiry point; a zero sum adds nothing.
				var dividendsAmount = m_dividends.Sum(atnowDate, expiryDate);
				if (Math.Sign(dividendsAmount) != 0)
					PayoffChartData.AddValueToArray(ref res.AtExpiry, dividendsAmount);

				// The Monte Carlo curve receives its dividend offset only when its date equals the
				// expiry date; otherwise it stays equal to the at-now curve.
				if (montecarloDate == expiryDate)
				{
					dividendsAmount = m_dividends.Sum(atnowDate, montecarloDate);
					if (Math.Sign(dividendsAmount) != 0)
						PayoffChartData.AddValueToArray(ref res.AtMontecarlo, dividendsAmount);
				}
			}

			// delta is known by definition
			PayoffChartData.SetArrayValue(ref res.DeltaCurve, trdQuantity);
            Array.Clear(res.GammaCurve, 0, res.NumPoints);
            Array.Clear(res.ThetaCurve, 0, res.NumPoints);
            Array.Clear(res.VegaCurve, 0, res.NumPoints);
            Array.Clear(res.RhoCurve, 0, res.NumPoints);

            return res;
		}

		#endregion
    }
} // eo namespace galdaLio.Underlyings
