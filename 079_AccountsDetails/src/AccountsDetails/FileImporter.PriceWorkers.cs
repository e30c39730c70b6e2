/*
 * Reads one row of a SQLite futures query into a SymbolSelection and appends it to Results. A row
 * is rejected when a required column is null, when its contract value does not match the future,
 * when its expiry text does not parse or parses to a sentinel date, or when comparing it with
 * ExpiryDate returns true. The expiry time is that day's session close. DateCache stores it per
 * date, so trading hours are fetched once per day. Accepted rows also write their base value into
 * Loader.dataCache. GreeksWriter prices an option element, computes its greeks and writes one row
 * through an insert statement that callers share under a lock.
 */
using OblaRel.Properties;
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Threading;
using elbeRen;
using DataFeed;
using OpenInterest;
namespace AccountsDetails;

internal sealed partial class FileImporter : IDisposable
{
	private sealed partial class FeedContext
	{
		/// <summary>
		/// Returns false to skip the row, leaving Results and the data cache untouched. Returns
		/// true only after the selection is added.
		/// </summary>
		internal bool ReadSelection(SQLiteDataReader reader, FuturesSymbol future)
		{
			// A new adjuster per row carries this row's base value into the cache update callback
			// below.
			PriceAdjuster adjuster = new PriceAdjuster();
			// Columns 0, 1, 2, 9, 43 and 44 are read later without null handling, so a null in any
			// of them skips the row.
			if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 0, 'Þ', 180))
			{
				return false;
			}
			if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 1, 'O', 37))
			{
				return false;
			}
			if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 2, 'ʅ', 751))
			{
				return false;
			}
			if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 9, 'ϼ', 918))
			{
				return false;
			}
			if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 43, 'Z', 48))
			{
				return false;
			}
			if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 44, 'ħ', 333))
			{
				return false;
			}
			// The stored contract value in column 9 must equal PointValue times LotSize of the
			// future within a small relative tolerance, so ordinary rounding passes; e.g. 50 * 0.2 =
			// 10.000000000000002 matches a stored 10. Any other value skips the row.
			if (Resources.AbsoluteValue(FeedHelpers.ReadDoubleColumn<DbDataReader>(reader, 9, '˙', 665) - future.PointValue * future.LotSize, 157, 'é') > 1e-9 * Math.Max(1.0, Math.Abs(future.PointValue * future.LotSize)))
			{
				return false;
			}
			// Parsing writes the result through the ref argument, so this value is replaced only
			// on success.
			DateTime expiryDay = DateTime.MinValue;
			if (!LoginPanel.TryParseDateExact<string, string, IFormatProvider>(SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 44, 'Ƙ', 490), ComponentHelpers.ResolveCachedString(1714043829, 1, null), ComponentHelpers.GetCulture('\u0374', 790), DateTimeStyles.None, ref expiryDay, 'Ö', 153)) // key U+0374 (text tools fold it into U+02B9): GetCulture gives the invariant culture only for its pair
			{
				return false;
			}
			// A string that parses to either extreme date is still treated as unusable.
			if (SymbolGridPanel.AreDatesEqual(expiryDay, DateTime.MinValue, 'ŋ', 332))
			{
				return false;
			}
			if (SymbolGridPanel.AreDatesEqual(expiryDay, DateTime.MaxValue, 'Ȳ', 565))
			{
				return false;
			}
			if (ProgressForm.CompareDateTimes(expiryDay, ExpiryDate, 'ρ', 956))
			{
				return false;
			}
			DateTime expiration;
			// On a cache miss the expiry becomes the date part plus the session close, so a close
			// of 16:15 gives that day at 16:15. Later rows with the same date reuse the cached
			// value.
			if (!DateCache.TryGetValue(AccountTabsControl.GetDatePart(ref expiryDay, 970, 968), out expiration))
			{
				SymbolManagerConnector.Connection.GetTradingHours(ContractIds, expiryDay, out TimeSpan sessionOpen, out TimeSpan sessionClose, out bool isTradingDay, true);
				DateTime day = AccountTabsControl.GetDatePart(ref expiryDay, 630, 628);
				expiration = FeedHelpers.AddTimeSpan(ref day, sessionClose, 31, 46);
				// The combining delegate is created on first use and kept in
				// DelegateCache.DateSelector, so later calls reuse it.
				DateCache.AddOrUpdate(AccountTabsControl.GetDatePart(ref expiryDay, 744, 746), expiration, DelegateCache.DateSelector ?? (DelegateCache.DateSelector = new Func<DateTime, DateTime, DateTime>(DelegateCache.Instance.SelectSecondDate)));
			}
			string category = SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 43, 'ț', 617);
			string root = SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 0, 'à', 146);
			string month = SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 1, 'h', 26);
			string description = SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 2, 'ƕ', 487);
			// Column 30 is optional; a null stores a base value of 0.
			adjuster.BaseValue = AccountTabsControl.IsColumnNull<DbDataReader>(reader, 30, 'ʍ', 743) ? 0d : FeedHelpers.ReadDoubleColumn<DbDataReader>(reader, 30, 'Ù', 153);
			// This is the same product that was checked against column 9. Its formatted text goes
			// into the display name.
			double contractValue = future.LotSize * future.PointValue;
			string name = ProgressForm.FormatText<string, object, object>(NamedEntry.DecodeString(1292041614, null, 0, 5), description, contractValue.ToString(NamedEntry.DecodeString(1292040613, null, 6, 15), ComponentHelpers.GetCulture(')', 75)), 433, 402);
			SymbolSelection selection = new SymbolSelection
			{
				BrokerCostsID = future.BrokerCostsID,
				BrokerOrderParameters = Selection.BrokerOrderParameters,
				CurrencyID = Selection.CurrencyID,
				DataFeed = ComponentHelpers.ResolveCachedString(1714043273, 6, null),
				Expiry = expiration,
				LotSize = future.LotSize,
				MarketIDs = Selection.MarketIDs
			};
			ChartOrderPanel.SetControlName<string, SymbolSelection>(selection, name, '\u0082', 203);
			selection.PointValue = future.PointValue;
			selection.SectorID = Selection.SectorID;
			// The built symbol is also the key for the data cache update below.
			selection.Symbol = OblaRel.OblaRel.BuildSymbol(root, month);
			selection.TickID = future.TickID;
			// The category text picks CategoryID: two matches give 2, two give 8, one gives 9, and
			// any unmatched text falls back to 2.
			if (category == BrokerOrderForm.DecodeString(0, typeof(OblaRel.OblaRel.MinTickCalculator), 1185401166, 27))
			{
				selection.CategoryID = 2;
			}
			else if (category == NamedEntry.DecodeString(1292041697, null, 1, 4))
			{
				selection.CategoryID = 2;
			}
			else if (category == ComponentHelpers.ResolveCachedString(1714041884, 0, null))
			{
				selection.CategoryID = 9;
			}
			else if (category == AccountTabsControl.LookupString(null, 1, 1658869180, null))
			{
				selection.CategoryID = 8;
			}
			else if (category == BrokerOrderForm.DecodeString(4, typeof(ElementPrice), 1185401153, 30))
			{
				selection.CategoryID = 8;
			}
			else
			{
				selection.CategoryID = 2;
			}
			// ApplyValue ignores the existing value, so the cache ends up holding this row's base
			// value whether the symbol is new or already present.
			Loader.dataCache.Values.AddOrUpdate(selection.Symbol, adjuster.BaseValue, adjuster.ApplyValue);
			Results.Add(selection);
			return true;
		}
	}

	/// <summary>
	/// Returns its stored value from ApplyValue and ignores both the key and the existing value.
	/// </summary>
	private sealed class PriceAdjuster
	{
		public double BaseValue;

		public PriceAdjuster()
		{
		}

		internal double ApplyValue(string key, double existing)
		{
			return BaseValue;
		}
	}

	/// <summary>
	/// Timestamp, Strike, SyncRoot and InsertStatement must be set before SaveGreeks runs. SyncRoot
	/// must be the same object for every writer that shares the statement.
	/// </summary>
	private sealed class GreeksWriter
	{
		public DateTime Timestamp;

		public double Strike;

		public object SyncRoot;

		public OpenInterestInsertStatement InsertStatement;

		public GreeksWriter()
		{
		}

		internal void SaveGreeks(OptionChainElement element)
		{
			// Only priced elements are written; any other element returns without touching the
			// statement.
			if (!(element is ElementPrice pricedElement))
			{
				return;
			}
			OptionCalc calc = SymbolGridPanel.ResolveOptionCalc<OptionChainElement>(pricedElement, '\u007F', 'K');
			// Calculation is switched off while the analysis date, underlying price and implied
			// volatility are set, then switched back on before the greeks are read.
			BalanceGridControl.SetCalcEnabled<OptionCalc>(calc, false, 702, 665);
			ChartMarketOrderPanel.SetAnalysisDate<OptionCalc>(calc, Timestamp, 566, 'ɐ');
			// The Strike field, not the element's strike, is passed as the underlying price.
			BrokerOrderForm.SetUnderlyingPrice<OptionCalc>(calc, Strike, 469, 417);
			SymbolGridPanel.CalculateImpliedVolatility<OptionCalc>(calc, pricedElement.Price, true, 4, double.NaN, double.NaN, double.NaN, 439, 475);
			BalanceGridControl.SetCalcEnabled<OptionCalc>(calc, true, 40, 15);
			// These stay 0 unless CalculateGreeks assigns them through its ref arguments.
			double deltaPercent = 0d;
			double gammaPercent = 0d;
			double thetaPercent = 0d;
			double vegaPercent = 0d;
			double rhoPercent = 0d;
			ComponentHelpers.CalculateGreeks<OptionCalc>(calc, Strike, ref deltaPercent, ref gammaPercent, ref thetaPercent, ref vegaPercent, ref rhoPercent, 163, 250);
			// Only parameter binding and Execute run under the lock. The statement's parameters
			// are shared, so two writers binding at once could mix values from two rows.
			object syncRoot = SyncRoot;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(syncRoot, ref lockTaken);
				Resources.SetParameterValue<object, DbParameter>(LoginPanel.CreateTradingClassParameter<OpenInterestInsertStatement>(InsertStatement, '½', 145), ProgressForm.GetTradingClass<OptionChainElement>(element, 157, 'ô'), 395, 432);
				Resources.SetParameterValue<object, DbParameter>(ComponentHelpers.BuildOptionParameter<OpenInterestInsertStatement>(InsertStatement, 44, 76), Resources.ToDateValue(element.Expiry, 584, 551), 676, 671);
				Resources.SetParameterValue<object, DbParameter>(ComponentHelpers.BuildOptionParameter<OpenInterestInsertStatement>(InsertStatement, 618, 523), element.Strike, 245, 206);
				Resources.SetParameterValue<object, DbParameter>(LoginPanel.CreateQuoteParameter<OpenInterestInsertStatement>(InsertStatement, 'ʳ', 721), (int)element.Series, 714, 753);
				// A missing Symbol makes both factors 1.0, giving a multiplier of 1.0. Otherwise
				// it is PointValue times LotSize, such as 50 * 0.2 = 10.
				Resources.SetParameterValue<object, DbParameter>(ChartMarketOrderPanel.CreateParameter<OpenInterestInsertStatement>(InsertStatement, 516, 'ȼ'), (element.Symbol?.PointValue ?? 1.0) * (element.Symbol?.LotSize ?? 1.0), 129, 186);
				// The element's price is bound to three separate parameters.
				Resources.SetParameterValue<object, DbParameter>(ChartMarketOrderPanel.CreateParameter<OpenInterestInsertStatement>(InsertStatement, 870, '\u035F'), pricedElement.Price, 69, 126);
				Resources.SetParameterValue<object, DbParameter>(LoginPanel.CreateQuoteParameter<OpenInterestInsertStatement>(InsertStatement, '9', 90), pricedElement.Price, 663, 684);
				Resources.SetParameterValue<object, DbParameter>(ChartMarketOrderPanel.CreateParameter<OpenInterestInsertStatement>(InsertStatement, 53, '\u000F'), pricedElement.Price, 768, 827);
				// Only the date part of Timestamp is stored; the time of day is dropped.
				Resources.SetParameterValue<object, DbParameter>(ComponentHelpers.BuildOptionParameter<OpenInterestInsertStatement>(InsertStatement, 76, 46), Resources.ToDateValue(AccountTabsControl.GetDatePart(ref Timestamp, 211, 209), 411, 500), 946, 905);
				Resources.SetParameterValue<object, DbParameter>(ComponentHelpers.BuildOptionParameter<OpenInterestInsertStatement>(InsertStatement, 565, 598), Strike, 302, 277);
				Resources.SetParameterValue<object, DbParameter>(LoginPanel.CreateQuoteParameter<OpenInterestInsertStatement>(InsertStatement, 'Χ', 963), ChartOrderPanel.GetOpenInterest<OptionChainElement>(pricedElement, 601, 554), 955, 896);
				Resources.SetParameterValue<object, DbParameter>(ComponentHelpers.BuildOptionParameter<OpenInterestInsertStatement>(InsertStatement, 143, 235), ComponentHelpers.GetVolatility<OptionCalc>(calc, 132, 'á'), 839, 892);
				Resources.SetParameterValue<object, DbParameter>(ComponentHelpers.BuildOptionParameter<OpenInterestInsertStatement>(InsertStatement, 126, 27), NamedEntry.GetDelta<OptionCalc>(calc, 574, 609), 939, 912);
				ComponentHelpers.BuildOptionParameter<OpenInterestInsertStatement>(InsertStatement, 309, 339).Value = calc.Theta;
				InsertStatement.Vega.Value = calc.Vega;
				InsertStatement.Rho.Value = calc.Rho;
				InsertStatement.Gamma.Value = calc.Gamma;
				InsertStatement.Vanna.Value = calc.Vanna;
				InsertStatement.Charm.Value = calc.Charm;
				InsertStatement.Speed.Value = calc.Speed;
				InsertStatement.Zomma.Value = calc.Zomma;
				InsertStatement.Color.Value = calc.Color;
				InsertStatement.Veta.Value = calc.Veta;
				InsertStatement.Vomma.Value = calc.Vomma;
				InsertStatement.Ultima.Value = calc.Ultima;
				InsertStatement.DeltaPercent.Value = deltaPercent;
				InsertStatement.ThetaPercent.Value = thetaPercent;
				InsertStatement.VegaPercent.Value = vegaPercent;
				InsertStatement.RhoPercent.Value = rhoPercent;
				InsertStatement.GammaPercent.Value = gammaPercent;
				// BaseVolatility is always 20.0, whatever volatility the calculation produced.
				InsertStatement.BaseVolatility.Value = 20.0;
				InsertStatement.Execute();
			}
			finally
			{
				// lockTaken is true only when Enter succeeded, so Exit is never called on a lock
				// this thread does not hold.
				if (lockTaken)
				{
					Monitor.Exit(syncRoot);
				}
			}
		}
	}

	/// <summary>
	/// Like PriceAdjuster, its callback returns the stored value regardless of its arguments.
	/// </summary>
	private sealed class FixedPriceProvider
	{
		public double FixedValue;

		public FixedPriceProvider()
		{
		}

		internal double GetFixedValue(string key, double existing)
		{
			return FixedValue;
		}
	}
}
