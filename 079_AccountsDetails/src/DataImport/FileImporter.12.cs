/*
 * Turns SQLite result rows into futures symbol selections and writes per-option greeks into an
 * insert statement. ChainBuildContext.ReadSymbolSelection checks a row against a futures template
 * and derives an expiry from the trading day's close time. It then appends the selection to
 * Results and records the row's rate in the owner's price cache. GreeksWriter solves implied
 * volatility for each option row, then fills and executes a shared insert statement under a lock.
 * ParameterTypeMarker and PriceRecord supply update callbacks that replace any cached value with
 * their own field.
 */
using elbeRen;
using DataFeed;
using OpenInterest;
using SymbolManagerConnector;
using System;
using System.Data.SQLite;
using System.Globalization;

namespace DataImport
{
	internal sealed partial class FileImporter : IDisposable
	{
		private sealed partial class ChainBuildContext
		{
			/// <summary>
			/// Returns false early when any of columns 0, 1, 2, 9, 43 or 44 is null, when the lot
			/// value disagrees, or when the timestamp is unparseable, extreme or before StartDate.
			/// DateCache, Results and the price cache are touched only on the path that returns
			/// true.
			/// </summary>
			internal bool ReadSymbolSelection(SQLiteDataReader reader, FuturesSymbol template)
			{
				ParameterTypeMarker rate = new ParameterTypeMarker();
				if (reader.IsDBNull(0))
				{
					return false;
				}
				if (reader.IsDBNull(1))
				{
					return false;
				}
				if (reader.IsDBNull(2))
				{
					return false;
				}
				if (reader.IsDBNull(9))
				{
					return false;
				}
				if (reader.IsDBNull(43))
				{
					return false;
				}
				if (reader.IsDBNull(44))
				{
					return false;
				}
				// The row is skipped unless column 9 equals PointValue * LotSize to within a small
				// relative tolerance, so ordinary rounding passes; e.g. 50 * 0.2 =
				// 10.000000000000002 matches a stored 10.
				if (Math.Abs(reader.GetDouble(9) - template.PointValue * template.LotSize) > 1e-9 * Math.Max(1.0, Math.Abs(template.PointValue * template.LotSize)))
				{
					return false;
				}
				DateTime value = DateTime.MinValue;
				// Column 44 must match this exact 24-hour pattern with seconds under the invariant
				// culture; any other layout rejects the row.
				if (!DateTime.TryParseExact(reader.GetString(44), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
				{
					return false;
				}
				if (value == DateTime.MinValue)
				{
					return false;
				}
				if (value == DateTime.MaxValue)
				{
					return false;
				}
				if (value < this.StartDate)
				{
					return false;
				}
				DateTime dateTime;
				// Expiry is the row's calendar day plus that day's close time. The lookup is
				// cached per day, so GetTradingHours runs once per distinct date. If two callers
				// miss at once, the first stored value wins because the update callback keeps the
				// existing entry.
				if (!this.DateCache.TryGetValue(value.Date, out dateTime))
				{
					TimeSpan openTime;
					TimeSpan closeTime;
					bool flag;
					Connection.GetTradingHours(this.Retries, value, out openTime, out closeTime, out flag, true);
					DateTime day = value.Date;
					dateTime = day.Add(closeTime);
					this.DateCache.AddOrUpdate(value.Date, dateTime, (DateTime key, DateTime existing) => existing);
				}
				string code = reader.GetString(43);
				string symbolCode = reader.GetString(0);
				string seriesCode = reader.GetString(1);
				string description = reader.GetString(2);
				// A null column 30 stores a rate of 0 rather than rejecting the row.
				rate.Rate = reader.IsDBNull(30) ? 0.0 : reader.GetDouble(30);
				double multiplier = template.LotSize * template.PointValue;
				// Name joins the description and the lot multiplier in invariant culture; for
				// example, description "X" with LotSize 1 and PointValue 50 gives "X/50".
				string name = string.Format("{0}/{1}", description, multiplier.ToString(CultureInfo.InvariantCulture));
				SymbolSelection symbolSelection = new SymbolSelection
				{
					BrokerCostsID = template.BrokerCostsID,
					BrokerOrderParameters = this.Selection.BrokerOrderParameters,
					CurrencyID = this.Selection.CurrencyID,
					DataFeed = this.Selection.DataFeed,
					Expiry = dateTime,
					LotSize = template.LotSize,
					MarketIDs = this.Selection.MarketIDs
				};
				symbolSelection.Name = name;
				symbolSelection.PointValue = template.PointValue;
				symbolSelection.SectorID = this.Selection.SectorID;
				symbolSelection.Symbol = OblaRel.OblaRel.BuildSymbol(symbolCode, seriesCode);
				symbolSelection.TickID = template.TickID;
				// Codes other than these five leave CategoryID at the SymbolSelection default.
				if (code == "CAT2_A" || code == "CAT2_B")
				{
					symbolSelection.CategoryID = 2;
				}
				else if (code == "CAT9")
				{
					symbolSelection.CategoryID = 9;
				}
				else if (code == "CAT8_A" || code == "CAT8_B")
				{
					symbolSelection.CategoryID = 8;
				}
				// Adds the rate for a new symbol or overwrites an existing one, since Evaluate
				// ignores the old value.
				this.Owner.priceCache.AddOrUpdate(symbolSelection.Symbol, rate.Rate, rate.Evaluate);
				this.Results.Add(symbolSelection);
				return true;
			}
		}

		/// <summary>
		/// Holds one row's rate so that Evaluate can serve as the price cache's update callback.
		/// </summary>
		private sealed class ParameterTypeMarker
		{
			internal double Evaluate(string key, double existing)
			{
				return this.Rate;
			}

			public double Rate;
		}

		private sealed class GreeksWriter
		{
			internal void WriteGreeks(OptionChainElement element)
			{
				// Elements that are not OptionCalcRow are skipped without error.
				OptionCalcRow row = element as OptionCalcRow;
				if (row == null)
				{
					return;
				}
				OptionCalc calc = row.OptionCalc;
				// AutoCalculate stays off while the analysis date and underlying are set and
				// volatility is solved from the row's price. It is switched back on before the
				// greeks are read.
				calc.AutoCalculate = false;
				calc.AnalysisDate = this.Date;
				calc.UnderlyingPrice = this.Underlying;
				calc.CalculateVolatility(row.Amount(), true, 4, double.NaN, double.NaN, double.NaN);
				calc.AutoCalculate = true;
				double deltaPercent = 0.0;
				double gammaPercent = 0.0;
				double thetaPercent = 0.0;
				double vegaPercent = 0.0;
				double rhoPercent = 0.0;
				// Percent greeks are computed outside the lock; only the shared statement needs
				// serialising.
				calc.GetPercentGreeks(this.Underlying, ref deltaPercent, ref gammaPercent, ref thetaPercent, ref vegaPercent, ref rhoPercent);
				// All parameters and Execute sit in one lock, so concurrent writers cannot mix
				// values from different rows in the shared statement.
				lock (this.SyncRoot)
				{
					this.Statement.Name.Value = element.Name;
					// new DateTimeOffset applies the local offset to Local or Unspecified kinds,
					// so these Unix seconds depend on the DateTime's Kind.
					this.Statement.Expiry.Value = new DateTimeOffset(element.Expiry).ToUnixTimeSeconds();
					this.Statement.Strike.Value = element.Strike;
					this.Statement.Series.Value = (int)element.Series;
					// A missing Symbol makes each factor 1, so the multiplier falls back to 1.
					this.Statement.Multiplier.Value = (element.Symbol?.PointValue ?? 1.0) * (element.Symbol?.LotSize ?? 1.0);
					// Price, bid and ask all record the same row amount.
					this.Statement.Price.Value = row.Amount();
					this.Statement.Bid.Value = row.Amount();
					this.Statement.Ask.Value = row.Amount();
					this.Statement.Date.Value = new DateTimeOffset(this.Date.Date).ToUnixTimeSeconds();
					this.Statement.UnderlyingPrice.Value = this.Underlying;
					this.Statement.OpenInterest.Value = row.OpenInterest;
					this.Statement.Volatility.Value = calc.Volatility;
					this.Statement.Delta.Value = calc.Delta;
					this.Statement.Theta.Value = calc.Theta;
					this.Statement.Vega.Value = calc.Vega;
					this.Statement.Rho.Value = calc.Rho;
					this.Statement.Gamma.Value = calc.Gamma;
					this.Statement.Vanna.Value = calc.Vanna;
					this.Statement.Charm.Value = calc.Charm;
					this.Statement.Speed.Value = calc.Speed;
					this.Statement.Zomma.Value = calc.Zomma;
					this.Statement.Color.Value = calc.Color;
					this.Statement.Veta.Value = calc.Veta;
					this.Statement.Vomma.Value = calc.Vomma;
					this.Statement.Ultima.Value = calc.Ultima;
					this.Statement.DeltaPercent.Value = deltaPercent;
					this.Statement.ThetaPercent.Value = thetaPercent;
					this.Statement.VegaPercent.Value = vegaPercent;
					this.Statement.RhoPercent.Value = rhoPercent;
					this.Statement.GammaPercent.Value = gammaPercent;
					this.Statement.BaseVolatility.Value = 20.0;
					this.Statement.Execute();
				}
			}

			public DateTime Date;

			public OpenInterestInsertStatement Statement;

			/// <summary>
			/// This must be the same object for every writer sharing Statement, or the lock gives
			/// no protection.
			/// </summary>
			public object SyncRoot;

			public double Underlying;
		}

		/// <summary>
		/// Like ParameterTypeMarker, Compute returns Volatility regardless of the existing value,
		/// so an update overwrites it.
		/// </summary>
		private sealed class PriceRecord
		{
			internal double Compute(string key, double existing)
			{
				return this.Volatility;
			}

			public double Volatility;
		}
	}
}
