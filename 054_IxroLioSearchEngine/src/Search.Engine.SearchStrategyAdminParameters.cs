/*
 * Holds the admin settings of a strategy search and moves them through a versioned binary format.
 * Save writes a magic number, the version and all twelve settings into a memory buffer, then
 * passes that buffer to LoadSave.Write. Load fills a buffer from the reader, checks the magic
 * number and reads fields back in the same order, reading newer fields only when the stored
 * version is high enough. Some settings live in private fields and the rest on the values
 * instance. The static helpers act only when selector XOR check, minus a fixed constant, is zero,
 * or pick between two actions when that result is 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Security;
using calneVo;
using zalneBex;
using elbeRen;
using galdaLio.Strategies;
using DataFeed;
using OpenInterest;

namespace IxroLio.Search.Engine
{
	public partial class SearchStrategyAdminParameters
	{
		/// <summary>
		/// Load requires this as the first Int32 of the buffer and returns null when it differs.
		/// </summary>
		private const int SerializationMagic = 46684743;

		/// <summary>
		/// Load reads a field only when the stored version exceeds the gate for that field. Raise
		/// this value when a field is appended, and add a matching gate in Load.
		/// </summary>
		private const int SerializationVersion = 7;

		private bool autoOpenBestResults;

		private bool autoSaveBestResults;

		private List<string> activePlugins;

		private bool ignoreSessions;

		private string portfolioName;

		/// <summary>
		/// Backs six of the public properties, so copies and defaults go through the same
		/// properties as the plain fields.
		/// </summary>
		private SearchOptionDelta.ႨႳ values = new SearchOptionDelta.ႨႳ();

		public bool GroupByUnderlying
		{
			get
			{
				return values.Ⴗ;
			}
			set
			{
				values.Ⴗ = value;
			}
		}

		public bool AutoOpenBestResults
		{
			get
			{
				return autoOpenBestResults;
			}
			set
			{
				autoOpenBestResults = value;
			}
		}

		public int NumBestResults
		{
			get
			{
				return values.Ⴍ;
			}
			set
			{
				values.Ⴍ = value;
			}
		}

		public bool AutoSaveBestResults
		{
			get
			{
				return autoSaveBestResults;
			}
			set
			{
				autoSaveBestResults = value;
			}
		}

		public List<string> ActivePlugins
		{
			get
			{
				return activePlugins;
			}
			set
			{
				activePlugins = value;
			}
		}

		public bool CanExecuteManualOrders
		{
			get
			{
				return values.Ⴃ;
			}
			set
			{
				values.Ⴃ = value;
			}
		}

		public bool IgnoreSessions
		{
			get
			{
				return ignoreSessions;
			}
			set
			{
				ignoreSessions = value;
			}
		}

		public bool AutoAddToPortfolio
		{
			get
			{
				return values.Ⴈ;
			}
			set
			{
				values.Ⴈ = value;
			}
		}

		public string PortfolioName
		{
			get
			{
				return portfolioName;
			}
			set
			{
				portfolioName = value;
			}
		}

		public string Notes
		{
			get
			{
				return values.Ⴄ;
			}
			set
			{
				values.Ⴄ = value;
			}
		}

		public DataFeed.ProfitLossPrice PLPrice
		{
			get
			{
				return values.Ⴐ;
			}
			set
			{
				values.Ⴐ = value;
			}
		}

		public string ConditionScript
		{
			get
			{
				return values.Ⴅ;
			}
			set
			{
				values.Ⴅ = value;
			}
		}

		/// <summary>
		/// The runtime runs this once, before the first instance is built or a static member is
		/// used, so SearchEnginePreview.Initialize precedes every helper call below.
		/// </summary>
		[SecuritySafeCritical]
		static SearchStrategyAdminParameters()
		{
			SearchEnginePreview.Initialize();
		}

		/// <summary>
		/// These defaults are also what Load leaves in place for fields that an older version does
		/// not contain.
		/// </summary>
		public SearchStrategyAdminParameters()
		{
			GroupByUnderlying = false;
			AutoOpenBestResults = false;
			NumBestResults = 1;
			AutoSaveBestResults = false;
			ActivePlugins = new List<string>();
			CanExecuteManualOrders = true;
			IgnoreSessions = false;
			AutoAddToPortfolio = false;
			PortfolioName = string.Empty;
			Notes = string.Empty;
			PLPrice = DataFeed.ProfitLossPrice.Custom;
			ConditionScript = string.Empty;
		}

		/// <summary>
		/// Builds a new plugin list instead of sharing the source's list, so changes to one list do
		/// not reach the other. A null source gives the same state as the default constructor.
		/// </summary>
		public SearchStrategyAdminParameters(SearchStrategyAdminParameters rhs)
		{
			ActivePlugins = new List<string>();
			if (rhs != null)
			{
				GroupByUnderlying = rhs.GroupByUnderlying;
				AutoOpenBestResults = rhs.AutoOpenBestResults;
				AutoSaveBestResults = rhs.AutoSaveBestResults;
				NumBestResults = rhs.NumBestResults;
				if (rhs.ActivePlugins != null)
				{
					// A null plugin list in the source leaves this copy with an empty list.
					ActivePlugins.AddRange(rhs.ActivePlugins);
				}
				CanExecuteManualOrders = rhs.CanExecuteManualOrders;
				IgnoreSessions = rhs.IgnoreSessions;
				AutoAddToPortfolio = rhs.AutoAddToPortfolio;
				PortfolioName = rhs.PortfolioName;
				Notes = rhs.Notes;
				PLPrice = rhs.PLPrice;
				ConditionScript = rhs.ConditionScript;
			}
			else
			{
				GroupByUnderlying = false;
				AutoOpenBestResults = false;
				NumBestResults = 1;
				AutoSaveBestResults = false;
				CanExecuteManualOrders = true;
				IgnoreSessions = false;
				AutoAddToPortfolio = false;
				PortfolioName = string.Empty;
				Notes = string.Empty;
				PLPrice = DataFeed.ProfitLossPrice.Custom;
				ConditionScript = string.Empty;
			}
		}

		/// <summary>
		/// The write order here must match the read order in Load exactly. A null writer writes
		/// nothing.
		/// </summary>
		internal void Save(BinaryWriter f)
		{
			if (f == null)
			{
				return;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(memoryStream))
				{
					writer.Write(SerializationMagic);
					writer.Write(SerializationVersion);
					// BinaryWriter.Write(string) throws on null, so null strings are replaced with
					// empty ones first. This also changes the live object.
					if (PortfolioName == null)
					{
						PortfolioName = string.Empty;
					}
					if (Notes == null)
					{
						Notes = string.Empty;
					}
					if (ConditionScript == null)
					{
						ConditionScript = string.Empty;
					}
					writer.Write(GroupByUnderlying);
					writer.Write(AutoOpenBestResults);
					writer.Write(NumBestResults);
					writer.Write(AutoSaveBestResults);
					LoadSave.WriteObject(writer, ActivePlugins);
					writer.Write(CanExecuteManualOrders);
					writer.Write(IgnoreSessions);
					writer.Write(AutoAddToPortfolio);
					writer.Write(PortfolioName);
					writer.Write(Notes);
					// The enum is stored as its Int32 value, and Load casts it back.
					writer.Write((int)PLPrice);
					writer.Write(ConditionScript);
					LoadSave.Write(f, memoryStream);
				}
			}
		}

		/// <summary>
		/// Returns null for a null reader or a wrong magic number. A buffer that is too short
		/// throws from the BinaryReader.
		/// </summary>
		internal static SearchStrategyAdminParameters Load(BinaryReader f)
		{
			if (f == null)
			{
				return null;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				SearchReferenceLegExpiries.Ⴍ<BinaryReader, MemoryStream>(f, memoryStream, '\u009D', 'õ');
				// Rewinding to position zero makes the reader start at the buffer's first byte,
				// where the magic number must sit.
				memoryStream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader reader = new BinaryReader(memoryStream))
				{
					if (reader.ReadInt32() != SerializationMagic)
					{
						return null;
					}
					int version = reader.ReadInt32();
					SearchStrategyAdminParameters result = new SearchStrategyAdminParameters
					{
						GroupByUnderlying = reader.ReadBoolean(),
						AutoOpenBestResults = reader.ReadBoolean(),
						NumBestResults = reader.ReadInt32(),
						AutoSaveBestResults = reader.ReadBoolean(),
						ActivePlugins = LoadSave.ReadObject<List<string>>(reader),
						CanExecuteManualOrders = reader.ReadBoolean()
					};
					// Fields missing from older versions keep the constructor defaults. For
					// example, version 4 reads IgnoreSessions, AutoAddToPortfolio and
					// PortfolioName, and leaves Notes empty, PLPrice Custom and ConditionScript
					// empty.
					if (version > 2)
					{
						result.IgnoreSessions = reader.ReadBoolean();
					}
					if (version > 3)
					{
						result.AutoAddToPortfolio = reader.ReadBoolean();
						result.PortfolioName = reader.ReadString();
					}
					if (version > 4)
					{
						result.Notes = reader.ReadString();
					}
					if (version > 5)
					{
						result.PLPrice = (DataFeed.ProfitLossPrice)reader.ReadInt32();
					}
					if (version > 6)
					{
						result.ConditionScript = reader.ReadString();
					}
					return result;
				}
			}
		}

		[SecuritySafeCritical]
		internal static void WriteString<TValue, TWriter>(TWriter writer, TValue value, char selector, char check) where TValue : class where TWriter : BinaryWriter
		{
			// Writes only when selector XOR check is 4. For example, 1 and 5 give 4. The value
			// must be a string or the cast throws.
			if ((selector ^ check) - 4 == 0)
			{
				writer.Write((string)(object)value);
			}
		}

		[SecuritySafeCritical]
		internal static void LogDebug<TArg, TLogger, TFormat>(TLogger logger, TFormat format, TArg argument, short selector, char check) where TLogger : Logger where TFormat : class
		{
			// Logs only when the XOR is 76, passing the argument as the single format parameter.
			if ((selector ^ check) - 76 == 0)
			{
				logger.DebugFormat((string)(object)format, new object[1]
				{
					argument
				});
			}
		}

		[SecuritySafeCritical]
		internal static SQLiteConnection OpenOpenInterestDb<TSelection>(TSelection selection, int selector, char check) where TSelection : SymbolSelection
		{
			// Returns null when the XOR is not 60. It also returns null when OpenDb yields
			// something that is not an SQLiteConnection, because of the as cast.
			if ((check ^ selector) - 60 != 0)
			{
				return null;
			}
			return (object)OpenInterestDB.OpenDb(selection) as SQLiteConnection;
		}

		[SecuritySafeCritical]
		internal static void ExtractEntryToFile<TEntry, TPath>(TEntry entry, TPath destinationFileName, bool overwrite, int selector, int check) where TEntry : ZipArchiveEntry where TPath : class
		{
			// Extracts only when the XOR is 51. With overwrite false, ExtractToFile throws if the
			// destination file exists.
			if ((check ^ selector) - 51 == 0)
			{
				ZipFileExtensions.ExtractToFile(entry, (string)(object)destinationFileName, overwrite);
			}
		}

		[SecuritySafeCritical]
		internal static void SetStrikeOrUnderlyingPrice<TCalc>(TCalc calc, double value, int selector, short check) where TCalc : OptionCalc
		{
			// An XOR of 98 sets Strike and 99 sets UnderlyingPrice. For example, selector 99 with
			// check 0 gives 99, then 1, so UnderlyingPrice is set. Any other value changes
			// nothing.
			switch ((selector ^ check) - 98)
			{
			case 0:
				calc.Strike = value;
				break;
			case 1:
				calc.UnderlyingPrice = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void SetRiskFreeRate<TCalc>(TCalc calc, double value, short selector, short check) where TCalc : OptionCalc
		{
			// Sets the rate only when the XOR is 107.
			if ((selector ^ check) - 107 == 0)
			{
				calc.RiskFreeRate = value;
			}
		}

		[SecuritySafeCritical]
		internal static void SetThreadSafeValue<TValue>(TValue target, double value, int selector, int check) where TValue : ThreadSafeDouble
		{
			// Assigns only when the XOR is 75.
			if ((check ^ selector) - 75 == 0)
			{
				target.Value = value;
			}
		}

		[SecuritySafeCritical]
		internal static int NextRandom<TRandom>(TRandom random, int maxValue, int selector, short check) where TRandom : Random
		{
			// Random.Next returns a value from 0 up to maxValue minus one. The fallback of 0 when
			// the XOR is not 27 cannot be told apart from a real draw of 0.
			if ((selector ^ check) - 27 == 0)
			{
				return random.Next(maxValue);
			}
			return 0;
		}

		[SecuritySafeCritical]
		internal static double GetTickPrice<TTick>(TTick tick, short selector, int check) where TTick : Tick
		{
			// An XOR of 2 gives the bid-ask average and 3 gives the bid price. Any other value
			// yields 0.0.
			switch ((selector ^ check) - 2)
			{
			case 0:
				return tick.TryGetBidAskAverage();
			case 1:
				return tick.BidPrice;
			default:
				return 0.0;
			}
		}

		[SecuritySafeCritical]
		internal static DateTime GetAnalysisDate<TContext>(TContext context, int selector, char check) where TContext : StrategyContext
		{
			// When the XOR is not 60 the result is DateTime.MinValue, the default.
			if ((check ^ selector) - 60 == 0)
			{
				return context.AnalysisDate;
			}
			return default(DateTime);
		}

		[SecuritySafeCritical]
		internal static void SetExpiryDate<TSecurity>(TSecurity security, DateTime expiryDate, short selector, int check) where TSecurity : galdaLio.Security
		{
			// Sets the expiry only when the XOR is 106.
			if ((check ^ selector) - 106 == 0)
			{
				security.ExpiryDate = expiryDate;
			}
		}

		internal sealed class QuadValue
		{
			internal double First;

			internal double Second;

			internal double Third;

			internal double Fourth;
		}

		internal sealed class SingleValue
		{
			internal double Value;
		}
	}
}
