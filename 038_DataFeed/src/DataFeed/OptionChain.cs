using System;
using calneVo;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace DataFeed
{
	/// <summary>
	/// Represents a set of QUOTE_TYPE.OPTION data
	/// </summary>
	public partial class OptionChain
	{
		/// <summary>
		/// Written first in every saved chain; ReadBinaryReader returns null when the first int
		/// differs, so changing it makes existing cache files unreadable.
		/// </summary>
		private const int MAGIC_NUMBER = 636008207;
		/// <summary>
		/// Written after the magic number; the reader skips it, so a new layout needs a reader that
		/// checks this value.
		/// </summary>
		private const int BINARYWRITER_VERSION = 1;

		//shared lock for reading and saving all chain files
		private static readonly object m_fileSystemLocker = new object();

		/// <summary>
		/// Gets the count of Expiries that this OptionChain has
		/// </summary>
		public int ExpiriesCount
		{
			get
			{
				var c = 0;
				foreach (var kvp in m_tree)
					if (kvp.Value != null) c += kvp.Value.Count;
				return c;
			}
		}

		/// <summary>
		/// Gets the count of Options that this OptionChain has
		/// </summary>
		public int OptionsCount => m_options.Count;

		readonly ConcurrentDictionary<string, OptionChainElement> m_options = new ConcurrentDictionary<string, OptionChainElement>();
		/// <summary>
		/// Index of the same elements as m_options, keyed trading class, then expiry, then strike,
		/// then call/put. Every add or remove has to touch both maps or lookups and counts drift
		/// apart.
		/// </summary>
		readonly ConcurrentDictionary<string, ConcurrentDictionary<DateTime, ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>>>> m_tree = new ConcurrentDictionary<string, ConcurrentDictionary<DateTime, ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>>>>();

		/// <summary>
		/// Constructor
		/// </summary>
		public OptionChain()
		{ }

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public OptionChain(OptionChain rhs)
		{
			if (rhs != null && rhs.m_options != null)
			{
				foreach (var kvp in rhs.m_options)
				{
					if (kvp.Value == null) continue;
					var destElem = new OptionChainElement(kvp.Value);
					if (destElem != null)
						m_options.AddOrUpdate(kvp.Key, destElem, (oldk, oldv) => destElem);
				}
			}
			BuildTree();
		}

		/// <summary>
		/// Determines if the file is expired
		/// </summary>
		public static bool IsChainCacheExpired(string fileName, bool weekTest = true)
		{
			if (!File.Exists(fileName)) return true;
			DateTime adesso = DateTime.UtcNow;
			if (weekTest)
			{
				var calendar = new GregorianCalendar();
				var lastWrite = File.GetLastWriteTime(fileName);
				// Both weeks use each date's own weekday as the first day of the week, and the
				// year is not compared, so the same week number in another year counts as not
				// expired. The file time is local while the current time is UTC.
				var fileWeek = calendar.GetWeekOfYear(lastWrite, CalendarWeekRule.FirstDay, lastWrite.DayOfWeek);
				var currentWeek = calendar.GetWeekOfYear(adesso, CalendarWeekRule.FirstDay, adesso.DayOfWeek);
				return fileWeek != currentWeek;
			}
			var lastWriteTime = File.GetLastWriteTime(fileName);
			// Without the week test the file must be written on the same calendar day, comparing
			// local write time with UTC now.
			if (lastWriteTime.Year != adesso.Year) return true;
			return lastWriteTime.DayOfYear != adesso.DayOfYear;
		}

		/// <summary>
		/// Add an OptionChainElement
		/// </summary>
		/// <param name="e"></param>
		public void Add(OptionChainElement e)
		{
			if (e == null) return;
			// An empty trading class stands for a missing one so the tree key is never null, since
			// ConcurrentDictionary throws on a null key.
			if (e.Symbol != null)
			{
				if (String.IsNullOrEmpty(e.Symbol.TradingClass))
					e.Symbol.TradingClass = String.Empty;
			}
			m_options.AddOrUpdate(e.SymbolID, e, (oldk, oldv) => e);
			// Existing branches are kept (oldv) so other strikes and series survive; only the leaf
			// is replaced by the new element.
			m_tree.AddOrUpdate(e.TradingClass, new ConcurrentDictionary<DateTime, ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>>>(), (oldk, oldv) => oldv)
				.AddOrUpdate(e.Expiry, new ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>>(), (oldk, oldv) => oldv)
				.AddOrUpdate(e.Strike, new ConcurrentDictionary<OptionSeries, OptionChainElement>(), (oldk, oldv) => oldv)
				.AddOrUpdate(e.Series, e, (oldk, oldv) => e);
		}

		/// <summary>
		/// Get the OptionChainElement with the specified expiry, strike and series, for the chain's default TradingClass
		/// </summary>
		/// <param name="expiry"></param>
		/// <param name="strike"></param>
		/// <param name="series"></param>
		/// <returns></returns>
		public OptionChainElement GetElement(DateTime expiry, double strike, OptionSeries series)
		{
			// Uses the trading class ranked first by GetTradingClasses, so the result can change
			// as elements are added.
			if (!m_tree.TryGetValue(GetDefaultTradingClass(), out var tradingClass))
				tradingClass = null;
			if (tradingClass == null) return null;
			if (!tradingClass.TryGetValue(expiry, out var exp))
				exp = null;

			// Exact expiry match failed; fall back to the first expiry on the same date, ignoring
			// time of day. If several share that date, which one wins is unspecified.
			if (exp == null)
			{
				var expKvp = tradingClass.FirstOrDefault(kvp => kvp.Key.Date == expiry.Date);
				exp = expKvp.Value;
			}

			if (exp == null) return null;
			if (!exp.TryGetValue(strike, out var str))
				str = null;
			if (str == null) return null;
			OptionChainElement rval;
			if (!str.TryGetValue(series, out rval))
				rval = null;
			return rval;
		}
		public OptionChainElement GetElement(string tradingClass, DateTime expiry, double strike, OptionSeries series)
		{
			if (!m_tree.TryGetValue(tradingClass, out var tc))
				tc = null;
			if (tc == null) return null;

			if (!tc.TryGetValue(expiry, out var exp))
				exp = null;

			if (exp == null)
			{
				var expKvp = tc.FirstOrDefault(kvp => kvp.Key.Date == expiry.Date);
				exp = expKvp.Value;
			}

			if (exp == null) return null;
			if (!exp.TryGetValue(strike, out var str))
				str = null;
			if (str == null) return null;
			if (!str.TryGetValue(series, out var rval))
				rval = null;
			return rval;
		}


		/// <summary>
		/// Returns a list of the elements in this chain.
		/// </summary>
		/// <returns></returns>
		public List<OptionChainElement> GetElementsAsList()
		{
			return m_options.Values.ToList();
		}

		/// <summary>
		/// Gets list of trading classes available, ordered by the last expiry of the set
		/// </summary>
		/// <returns></returns>
		public List<string> GetTradingClasses()
		{
			var tcxp = new Dictionary<string, Tuple<DateTime, int>>();
			foreach (var tc in m_tree.Keys)
			{
				var expiries = GetExpiries(tc);
				if (expiries == null) continue;
				if (expiries.Count < 1) continue;
				var lastExpiry = new Tuple<DateTime, int>(expiries.Max(), expiries.Count);
				tcxp.Add(tc, lastExpiry);
			}
			if (tcxp.Count < 1)
				return new List<string>();
			// Order: latest last expiry first, then more expiries, then name. E.g. A expiring in
			// June with 3 expiries comes before B in March with 10.
			return tcxp.OrderByDescending(kvp => kvp.Value.Item1).ThenByDescending(kvp => kvp.Value.Item2).ThenBy(kvp => kvp.Key).Select(kvp => kvp.Key).ToList();
		}

		/// <summary>
		/// Get the expiries available in the chain for the specified Trading Class
		/// </summary>
		/// <param name="tradingClass"></param>
		/// <returns>Read Only - Do Not Cache or manipulate the returned instance</returns>
		public List<DateTime> GetExpiries(string tradingClass)
		{
			ConcurrentDictionary<DateTime, ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>>> tc;
			if (!m_tree.TryGetValue(tradingClass, out tc))
				tc = null;
			if (tc == null) return new List<DateTime>();
			return tc.Keys.OrderBy(exp => exp).ToList();
		}

		/// <summary>
		/// Gets the list of strikes from the chain for the specified Trading Class and expiry
		/// </summary>
		/// <param name="tradingClass"></param>
		/// <param name="expiry"></param>
		/// <returns></returns>
		public List<double> GetStrikes(string tradingClass, DateTime expiry)
		{
			ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>> exp;

			if (!m_tree.TryGetValue(tradingClass, out var tc))
				tc = null;
			if (tc == null) return new List<double>();

			if (!tc.TryGetValue(expiry, out exp))
				exp = null;

			if (exp == null)
			{
				var expKvp = tc.FirstOrDefault(kvp => kvp.Key.Date == expiry.Date);
				exp = expKvp.Value;
			}

			if (exp == null) return new List<double>();
			return exp.Keys.OrderBy(strike => strike).ToList();
		}
		/// <summary>
		/// Gets all strikes in the chain, for all expiries in the chain
		/// </summary>
		/// <returns></returns>
		public List<double> GetAllStrikes()
		{
			var rval = new HashSet<double>();
			foreach (var tc in m_tree)
				if (tc.Value != null)
					foreach (var expiry in tc.Value)
						if (expiry.Value != null)
							foreach(var strike in expiry.Value.Keys)
								rval.Add(strike);
			var l = rval.ToList();
			l.Sort();
			return l;
		}

		/// <summary>
		/// Retrieves OptionChainElement for a given Trading Class, Expiry and Strike
		/// </summary>
		public void GetElements(string tradingClass, DateTime expiry, double strike, out OptionChainElement call, out OptionChainElement put)
		{
			call = null;
			put = null;

			ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>> exp;

			if (!m_tree.TryGetValue(tradingClass, out var tc))
				tc = null;
			if (tc == null) return;

			if (!tc.TryGetValue(expiry, out exp))
				exp = null;

			if (exp == null)
			{
				var expKvp = tc.FirstOrDefault(kvp => kvp.Key.Date == expiry.Date);
				exp = expKvp.Value;
			}

			if (exp == null) return;

			if (!exp.TryGetValue(strike, out var str))
				str = null;

			if (str == null) return;

			str.TryGetValue(OptionSeries.CALL, out call);
			str.TryGetValue(OptionSeries.PUT, out put);
		}

		/// <summary>
		/// useful for removing options older than the current system Time
		/// </summary>
		public List<DateTime> GetAllTradingClassExpiries()
		{
			var e = new HashSet<DateTime>();
			foreach (var kvp in m_tree)
				if (kvp.Value != null)
					foreach (var d in kvp.Value.Keys)
						e.Add(d);
			var rval = e.ToList();
			rval.Sort();
			return rval;
			
		}

		public List<double> GetStrikes(DateTime expiry)
		{
			ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>> exp;

			var name = GetDefaultTradingClass();
			if (!m_tree.TryGetValue(name, out var tc))
				tc = null;
			if (tc == null) return new List<double>();

			if (!tc.TryGetValue(expiry, out exp))
				exp = null;

			if (exp == null)
			{
				var expKvp = tc.FirstOrDefault(kvp => kvp.Key.Date == expiry.Date);
				exp = expKvp.Value;
			}

			if (exp == null) return new List<double>();
			return exp.Keys.OrderBy(strike => strike).ToList();

		}

		/// <summary>
		/// Remove options with expiry date that has passed
		/// </summary>
		public void RemoveExpiredOptions()
		{
			DateTime adesso = DateTime.UtcNow.Date;
			// Expiry is compared with the start of the current UTC day, so an option expiring
			// today is kept.
			var keyList = m_options.Where(kvp => kvp.Value != null && kvp.Value.Expiry < adesso).Select(kvp => kvp.Key).ToList();
			foreach (var k in keyList)
				m_options.TryRemove(k, out var e);
			// Whole expiry branches are dropped from the tree, but trading class keys stay even
			// when left empty.
			foreach (var tckp in m_tree)
			{
				if (tckp.Value == null) continue;
				var expList = new List<DateTime>();
				foreach (var eckp in tckp.Value)
					if (eckp.Key < adesso) expList.Add(eckp.Key);
				foreach (var e in expList)
					tckp.Value.TryRemove(e, out var dummy);
			}
		}

		public void RemoveExpiries(IList<DateTime> expiries)
		{
			if (expiries == null) return;

			// Matches on the exact DateTime, time included; unlike the lookups there is no
			// date-only fallback.
			var keyList = m_options.Where(kvp => kvp.Value != null && expiries.Contains(kvp.Value.Expiry)).Select(kvp => kvp.Key).ToList();
			foreach (var k in keyList)
				m_options.TryRemove(k, out var e);
			foreach (var tckp in m_tree)
			{
				if (tckp.Value == null) continue;
				foreach(var exp in expiries)
					tckp.Value.TryRemove(exp, out var dummy);
			}
		}

		/// <summary>
		/// Remove OptionChainElements whose expiry and trading class match any of the elements in the param list
		/// </summary>
		/// <param name="expiries"></param>
		public void RemoveExpiries(List<OptionChainTradingClassExpirySelection> expiries)
		{
			if (expiries == null) return;
			var l = new List<string>();
			foreach (var exp in expiries)
			{
				var tc = exp.TradingClass ?? String.Empty;
				foreach (var kvp in m_options)
				{
					// Assumes no null values in m_options; Add and the copy constructor never
					// store null.
					if (kvp.Value.Expiry != exp.Expiry)
						continue;
					var expTc = kvp.Value.TradingClass ?? String.Empty;
					if (expTc != tc)
						continue;
					l.Add(kvp.Key);
				}
			}
			foreach (var k in l)
				m_options.TryRemove(k, out var e);
			foreach (var exp in expiries)
			{
				var tc = exp.TradingClass ?? String.Empty;
				var emptyClasses = new List<string>();
				foreach (var tckp in m_tree)
				{
					var treeTc = tckp.Key ?? String.Empty;
					if (treeTc != tc)
						continue;
					var expList = new List<DateTime>();
					foreach (var eckp in tckp.Value)
						if (eckp.Key == exp.Expiry) expList.Add(eckp.Key);
					foreach (var d in expList)
						tckp.Value.TryRemove(d, out var dummy);
					// A trading class left with no expiries is removed so GetTradingClasses and
					// the default class stop offering it.
					if (tckp.Value.Count < 1)
						emptyClasses.Add(tckp.Key);
				}
				foreach (var k in emptyClasses)
					m_tree.TryRemove(k, out var removed);
			}
		}

		/// <summary>
		/// Compares the elements of this chain with those of another chain
		/// </summary>
		/// <param name="rhs"></param>
		/// <returns></returns>
		public bool IsEqual(OptionChain rhs)
		{
			// Key sets must match both ways before element fields are compared.
			if (rhs == null ||
				rhs.m_options == null ||
				rhs.m_options.Keys.Except(m_options.Keys).Any() ||
				m_options.Keys.Except(rhs.m_options.Keys).Any())
				return false;
			foreach (var kvp in rhs.m_options)
			{
				var r = kvp.Value;
				OptionChainElement l;
				if (!m_options.TryGetValue(kvp.Key, out l))
					l = null;
				if (l == null) return false;
				if (r == null) return false;
				if (l.Symbol == null) return false;
				if (r.Symbol == null) return false;
				if (l.Symbol.CompareForRealtime(r.Symbol) != 0) return false;
				if (l.Expiry != r.Expiry) return false;
				if (l.Series != r.Series) return false;
				// double.Epsilon is the smallest positive double, so this is in effect an exact
				// strike comparison.
				if (Math.Abs(l.Strike - r.Strike) > double.Epsilon) return false;
			}
			return true;
		}

		/// <summary>
		/// A utility function
		/// </summary>
		/// <param name="symbolID"></param>
		/// <returns></returns>
		public OptionChainElement GetBySymbolID(string symbolID)
		{
			OptionChainElement rval;
			if (!m_options.TryGetValue(symbolID, out rval))
				rval = null;
			return rval;
		}

		/// <summary>
		/// Clears all elements in the chain
		/// </summary>
		public void Clear()
		{
			m_options.Clear();
			m_tree.Clear();
		}

		/// <summary>
		/// The default Trading Class for the chain, based on quick heuristics
		/// </summary>
		/// <returns></returns>
		public string GetDefaultTradingClass()
		{
			var l = GetTradingClasses();
			if (l == null) return String.Empty;
			if (l.Count < 1) return String.Empty;
			return l[0];
		}

		/// <summary>
		/// Gets a list of trading classes each with a list of expiries
		/// </summary>
		/// <returns></returns>
		public List<OptionChainTradingClassExpirySelection> GetTradingClassesAndExpiries()
		{
			DateTime adesso = DateTime.UtcNow;
			var multiTradingClasses = false;
			var tcBag = new ConcurrentDictionary<DateTime, List<string>>();
			var tcList = GetTradingClasses();
			if (tcList == null) return new List<OptionChainTradingClassExpirySelection>();
			if (tcList.Count < 1) return new List<OptionChainTradingClassExpirySelection>();
			multiTradingClasses = tcList.Count > 1;
			foreach (var tc in tcList)
			{
				var expList = GetExpiries(tc);

				if (expList == null) continue;
				if (expList.Count < 1) continue;

				foreach (var exp in expList)
				{
					// Skipped so no ToString is attempted on the impossible date.
					if (exp == DateTime.MaxValue) continue;			//remove specifically impossible dates so we don't attempt to call ToString.
					// Date-only comparison keeps expiries that fall today.
					if (exp.Date < adesso.Date) continue;			//dont call contract_details for expired contracts
					// Groups trading classes by expiry; the result is ordered by expiry, with
					// classes kept in GetTradingClasses order within each date.
					tcBag.AddOrUpdate(exp, new List<string>() { tc }, (oldk, oldv) => { if (oldv == null) oldv = new List<string>(); oldv.Add(tc); return oldv; });
				}
			}
			var rval = new List<OptionChainTradingClassExpirySelection>();
			foreach (var kvp in tcBag.OrderBy(kvp => kvp.Key))
			{
				if (kvp.Value == null || kvp.Value.Count < 1)
					continue;
				foreach (var tc in kvp.Value)
				{
					var oceats = new OptionChainTradingClassExpirySelection(tc, kvp.Key, multiTradingClasses);
					if (oceats == null) continue;
					rval.Add(oceats);
				}
			}
			return rval;
		}

		/// <summary>
		/// Gets all the IB Market IDs which may be needed to form the combo legs of a Multi-Leg Order in the chain
		/// </summary>
		/// <returns></returns>
		public List<int> GetMarketIDs()
		{
			var t = new HashSet<int>();
			foreach (var kvp in m_options)
			{
				if (kvp.Value == null || kvp.Value.Symbol == null || kvp.Value.Symbol.MarketIDs == null) continue;
				foreach (var i in kvp.Value.Symbol.MarketIDs)
					t.Add(i);
			}
			var l = t.ToList();
			l.Sort();
			return l;
		}

		/// <summary>
		/// Get the trading class with the latest expiry
		/// </summary>
		public string GetLongestExpiryTradingClass()
		{
			var l = GetTradingClassesAndExpiries();
			if (l == null) return String.Empty;
			if (l.Count < 1) return String.Empty;
			var max = DateTime.MinValue;
			var rval = String.Empty;
			foreach (var oceats in l)
			{
				// The list is ordered by expiry ascending, so the last change of date leaves the
				// class of the latest expiry; for a tie the last class listed for that date wins.
				if (oceats.Expiry != max)
				{
					max = oceats.Expiry;
					rval = oceats.TradingClass;
				}
			}
			return rval;
		}
		void BuildTree()
		{
			// Rebuilt from m_options alone, so it fixes any drift between the two maps. Elements
			// without a Symbol are kept in m_options but left out of the tree.
			m_tree.Clear();
			foreach (var kvp in m_options)
			{
				if (kvp.Value == null) continue;
				if (kvp.Value.Symbol == null) continue;
				if (String.IsNullOrEmpty(kvp.Value.Symbol.TradingClass))
					kvp.Value.Symbol.TradingClass = String.Empty;
				m_tree.AddOrUpdate(kvp.Value.Symbol.TradingClass, new ConcurrentDictionary<DateTime, ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>>>(), (oldk, oldv) => oldv)
					.AddOrUpdate(kvp.Value.Expiry, new ConcurrentDictionary<double, ConcurrentDictionary<OptionSeries, OptionChainElement>>(), (oldk, oldv) => oldv)
					.AddOrUpdate(kvp.Value.Strike, new ConcurrentDictionary<OptionSeries, OptionChainElement>(), (oldk, oldv) => oldv)
					.AddOrUpdate(kvp.Value.Series, kvp.Value, (oldk, oldv) => kvp.Value);
			}
		}

		/// <summary>
		/// Saves the chain to a BinaryWriter
		/// </summary>
		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			//We may be saving to a large file, which means WE DON'T WANT TO CLONE!
			if (bw == null) return;
			// The whole chain is serialised into memory first so it reaches the outer writer in
			// one Write call, the framing that ReadBinaryReader undoes in one Read call.
			using (var ms = new MemoryStream())
			{
				using (var bwtemp = new BinaryWriter(ms))
				{
					bwtemp.Write(MAGIC_NUMBER);
					bwtemp.Write(BINARYWRITER_VERSION);
					var l = GetElementsAsList();
					var count = l?.Count??0;
					bwtemp.Write(count);
					if (count > 0)
					{
						for (var i = 0; i < count; i++)
							SerializationSupport.Write(bwtemp, l[i]);
					}
					// The list is a copy from ToList, so clearing it does not touch the chain.
					l.Clear();
					l = null;
					bw.Write(ms);
				}
			}
		}


		/// <summary>
		/// Loads an OptionChain from a BinaryReader
		/// </summary>
		internal static OptionChain ReadBinaryReader(BinaryReader br)
		{
			if (br == null) return null;
			using (var ms = new MemoryStream())
			{
				while (true)
				{
					// Read(MemoryStream) and the matching Write(MemoryStream) come from
					// SerializationSupport-style extensions not shown here; the loop runs once and
					// the stream is rewound so the header is read from its start.
					br.Read(ms);
					ms.Seek(0, SeekOrigin.Begin);
					break;
				}
				using (var bread = new BinaryReader(ms))
				{
					if (bread.ReadInt32() != MAGIC_NUMBER) return null;
					_ = bread.ReadInt32();		//version
					var retVal = new OptionChain();
					var count = bread.ReadInt32();
					if (count > 0)
					{
						for(var i = 0; i < count; i++)
						{
							var elem = SerializationSupport.ReadOptionChainElement(bread);
							if (elem == null) continue;
							retVal.Add(elem);
						}
					}
					// Add already filled the tree; rebuilding also drops elements whose Symbol is
					// null from it.
					retVal.BuildTree();
					return retVal;
				}
			}
		}

		/// <summary>
		/// Save the chain to file
		/// </summary>
		/// <returns></returns>
		public bool SaveToFile(string fileName)
		{
			if (String.IsNullOrEmpty(fileName)) return false;
			// One static lock serialises every save and load across all chains, so a save cannot
			// overlap a load of the same file in this process.
			lock (m_fileSystemLocker)
			{
				var rval = false;
				try
				{
					// FileMode.Create truncates an existing file; a failure part way leaves a
					// broken file that LoadFromFile reports as null.
					using (var fs = new FileStream(fileName, FileMode.Create))
					using (var gzs = new GZipStream(fs, CompressionMode.Compress, false))
					using (var bw = new BinaryWriter(gzs))
					{
						SaveBinaryWriter(bw);
					}
					rval = true;
				}
				catch (Exception e)
				{
					zalneBex.Logger.Main.Error(e);
					// Errors are logged and reported as false, never thrown.
					return false;
				}
				return rval;
			}
		}

		/// <summary>
		/// Load the chain from file
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static OptionChain LoadFromFile(string fileName)
		{
			lock (m_fileSystemLocker)
			{
				if (!File.Exists(fileName)) return null;
				try
				{
					// FileShare.ReadWrite lets the file be opened while another handle writes it.
					using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						var expectGZip = true;
						// On an unseekable stream the header cannot be checked, so gzip is
						// assumed.
						if (fs.CanSeek)
						{
							//gzip data begins with the bytes 0x1F 0x8B
							fs.Seek(0, SeekOrigin.Begin);
							var firstByte = fs.ReadByte();
							var secondByte = fs.ReadByte();
							fs.Seek(0, SeekOrigin.Begin);
							// 31 and 139 are the two gzip header bytes named above. A file not
							// starting with them is read as an uncompressed stream, so older plain
							// files still load.
							if (firstByte != 31 || secondByte != 139) expectGZip = false;
						}
						if (expectGZip)
						{
							using (var gzs = new GZipStream(fs, CompressionMode.Decompress, false))
							using (var bwOT = new BinaryReader(gzs))
							{
								return ReadBinaryReader(bwOT);
							}
						}
						using (var bw = new BinaryReader(fs))
						{
							return ReadBinaryReader(bw);
						}
					}
				}
				catch (Exception e)
				{
					// Any read failure, including a truncated stream, is logged and yields null.
					zalneBex.Logger.Main.Error("OptionsChain could not read from file " + fileName, e);
					return null;
				}
			}
		}
	}
}
