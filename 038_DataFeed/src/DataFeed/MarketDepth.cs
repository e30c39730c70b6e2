/*
 * Holds an order book as two concurrent dictionaries of ask and bid rows, keyed by row index, with
 * the symbol and row count guarded by a shared lock object. The constructors either leave the book
 * empty, prefill a number of blank rows per side, or deep-copy another book under both books'
 * locks, rebuilding each row with the new book as its owner. The price multiplier, base-currency
 * decimal digits and quote tick are exposed through delegates that read the current field values.
 * The multi-leg subclass replaces the single symbol with a multi-leg symbol and copies it the same
 * way.
 */
using System;
using System.Collections.Concurrent;
using System.Text;

namespace DataFeed
{
	public partial class MarketDepth
	{
		protected readonly object m_locker = new object();

		public readonly ConcurrentDictionary<int, MarketDepthItem> AskOrders = new ConcurrentDictionary<int, MarketDepthItem>();
		public readonly ConcurrentDictionary<int, MarketDepthItem> BidOrders = new ConcurrentDictionary<int, MarketDepthItem>();

		private SymbolSelection m_symbol;
		public virtual SymbolSelection SymbolSelection
		{
			get
			{
				lock (m_locker)
				{
					return m_symbol;
				}
			}
			set
			{
				lock (m_locker)
				{
					m_symbol = value;
				}
			}
		}

		private int m_numRows;
		public int NumRows
		{
			get
			{
				lock (m_locker)
				{
					return m_numRows;
				}
			}
			set
			{
				lock (m_locker)
				{
					m_numRows = value;
				}
			}
		}

		internal readonly Func<double> m_getPriceMultiplier;
		private double m_priceMultiplier = 1.0;
		public double PriceMultiplier
		{
			get
			{
				return m_priceMultiplier;
			}
			set
			{
				// Infinite and NaN values are ignored, so the multiplier keeps its previous value,
				// which starts at 1.0.
				if (!double.IsInfinity(value) && !double.IsNaN(value) && Math.Abs(value - m_priceMultiplier) >= double.Epsilon)
				{
					m_priceMultiplier = value;
				}
			}
		}

		internal readonly Func<int> m_getBaseCurrencyDecimalDigits;
		private int m_baseCurrencyDecimalDigits = int.MinValue;
		public int BaseCurrencyDecimalDigits
		{
			get
			{
				return m_baseCurrencyDecimalDigits;
			}
			set
			{
				m_baseCurrencyDecimalDigits = value;
			}
		}

		internal readonly Func<double> m_getQuoteCurrencyTick;
		private double m_quoteCurrencyTick = double.NaN;
		public double QuoteCurrencyTick
		{
			get
			{
				return m_quoteCurrencyTick;
			}
			set
			{
				m_quoteCurrencyTick = value;
			}
		}

		public MarketDepth()
		{
			// The lambdas capture this, so each call returns the field's value at call time rather
			// than at construction.
			m_getPriceMultiplier = () => m_priceMultiplier;
			m_getBaseCurrencyDecimalDigits = () => m_baseCurrencyDecimalDigits;
			m_getQuoteCurrencyTick = () => m_quoteCurrencyTick;
		}

		public MarketDepth(SymbolSelection symbol, int numRows = 5)
		{
			m_getPriceMultiplier = () => m_priceMultiplier;
			m_getBaseCurrencyDecimalDigits = () => m_baseCurrencyDecimalDigits;
			m_getQuoteCurrencyTick = () => m_quoteCurrencyTick;

			// With numRows of zero or less, this clears both sides instead and sets NumRows to 0.
			FillWithEmptyValues(numRows);
			lock (m_locker)
			{
				m_symbol = symbol;
			}
		}

		public MarketDepth(MarketDepth rhs)
		{
			m_getPriceMultiplier = () => m_priceMultiplier;
			m_getBaseCurrencyDecimalDigits = () => m_baseCurrencyDecimalDigits;
			m_getQuoteCurrencyTick = () => m_quoteCurrencyTick;

			if (rhs == null)
			{
				return;
			}
			// Locks the source before this instance, so the symbol, row count and settings are
			// read together.
			lock (rhs.m_locker)
			{
				lock (m_locker)
				{
					m_symbol = rhs.m_symbol == null ? null : rhs.m_symbol.CreateCopy();
					m_numRows = rhs.m_numRows;
					AskOrders.Clear();
					BidOrders.Clear();
					foreach (var kvp in rhs.AskOrders)
					{
						var v = kvp.Value;
						if (v != null)
						{
							// Each copied row gets this book as its owner, and null entries are
							// skipped, so a side can hold fewer rows than NumRows.
							MarketDepthItem nv = new MarketDepthItem(this, v);
							AskOrders.AddOrUpdate(kvp.Key, nv, (oldk, oldv) => nv);
						}
					}
					foreach (var kvp in rhs.BidOrders)
					{
						var v = kvp.Value;
						if (v != null)
						{
							MarketDepthItem nv = new MarketDepthItem(this, v);
							BidOrders.AddOrUpdate(kvp.Key, nv, (oldk, oldv) => nv);
						}
					}
					m_priceMultiplier = rhs.m_priceMultiplier;
					m_baseCurrencyDecimalDigits = rhs.m_baseCurrencyDecimalDigits;
				}
			}
		}

		public virtual MarketDepth Clone()
		{
			return new MarketDepth(this);
		}

		public void FillWithEmptyValues(int numRows)
		{
			if (numRows <= 0)
			{
				Clear();
				return;
			}

			NumRows = numRows;
			AskOrders.Clear();
			BidOrders.Clear();
			// For example, numRows = 3 gives keys 0, 1 and 2 on each side, each with its own blank
			// item.
			for (int id = 0; id < numRows; id++)
			{
				MarketDepthItem a = new MarketDepthItem(this);
				MarketDepthItem b = new MarketDepthItem(this);
				AskOrders.AddOrUpdate(id, a, (oldk, oldv) => a);
				BidOrders.AddOrUpdate(id, b, (oldk, oldv) => b);
			}
		}

		public void Clear()
		{
			AskOrders.Clear();
			BidOrders.Clear();
			NumRows = 0;
		}

		/// <summary>
		/// Ask rows are appended with no separator, while each bid row ends with a newline. Row
		/// order follows ConcurrentDictionary enumeration, which is not sorted by key.
		/// </summary>
		public override string ToString()
		{
			var strBld = new StringBuilder();
			strBld.Append(Globalization.Strings.ORDER_AMNT_SIDE_SELL);
			foreach (var kvp in AskOrders)
			{
				if (kvp.Value != null)
				{
					strBld.Append(kvp.Value.ToString());
				}
			}
			strBld.Append(Globalization.Strings.ORDER_AMNT_SIDE_BUY);
			foreach (var kvp in BidOrders)
			{
				if (kvp.Value != null)
				{
					strBld.AppendLine(kvp.Value.ToString());
				}
			}
			return strBld.ToString();
		}
	}

	public class MultiLegMarketDepth : MarketDepth
	{
		private MultiLegSymbol m_multiLegSymbol;
		/// <summary>
		/// The getter always returns null and the setter discards its value, so code reading the
		/// base symbol sees none here.
		/// </summary>
		public override SymbolSelection SymbolSelection
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public MultiLegSymbol MultiLegSymbol
		{
			get
			{
				lock (m_locker)
				{
					return m_multiLegSymbol;
				}
			}
			set
			{
				lock (m_locker)
				{
					m_multiLegSymbol = value;
				}
			}
		}

		public MultiLegMarketDepth() : base()
		{
		}

		public MultiLegMarketDepth(MultiLegSymbol symbol, int numRows = 5) : base(null, numRows)
		{
			lock (m_locker)
			{
				m_multiLegSymbol = symbol;
			}
		}

		/// <summary>
		/// base(rhs) first copies the rows and numeric settings, and then the multi-leg symbol is
		/// copied through its own copy constructor.
		/// </summary>
		public MultiLegMarketDepth(MultiLegMarketDepth rhs) : base(rhs)
		{
			if (rhs == null)
			{
				return;
			}
			lock (rhs.m_locker)
			{
				lock (m_locker)
				{
					if (rhs.m_multiLegSymbol != null)
					{
						m_multiLegSymbol = new MultiLegSymbol(rhs.m_multiLegSymbol);
					}
					else
					{
						m_multiLegSymbol = null;
					}
				}
			}
		}

		/// <summary>
		/// Because this hides Clone rather than overriding it, calling Clone through a MarketDepth
		/// reference runs the base version and returns a plain MarketDepth without the multi-leg
		/// symbol.
		/// </summary>
		public new MultiLegMarketDepth Clone()
		{
			return new MultiLegMarketDepth(this);
		}
	}
}
