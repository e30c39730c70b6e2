/*
 * Holds a scanner definition (a name, a chart selection list of symbols, a data feed name and
 * alert identifications) and saves it to and loads it from files. Saving writes a magic number, a
 * format version, the name, the symbols, the feed name, an alert count and each alert into a
 * memory buffer, then passes that buffer to LoadSave.Write on a gzip-compressed file. Loading
 * reverses these steps. If that path throws, the file is read again with BinaryFormatter, and a
 * binder limits it to types from known assemblies plus a few system types. Both load paths finish
 * by making sure the alert list exists and, when the feed name is empty, taking it from the first
 * symbol.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;
using System.IO;
using PrinoTec.EasyScript;
using DataFeed;
using calneVo;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using zalneBex;

namespace garraTra
{
	[Serializable]
	public class StockScannerData
	{
		public List<AlertIdentification> alerts = new List<AlertIdentification>();
		[System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
		public string DataFeedName = string.Empty;
		public string name = string.Empty;
		public ChartSelectionList symbols = new ChartSelectionList();

		#region File Input and output functions
		private const int MAGIC_NUMBER = 0x2BCF7052;
		private const int BINARYWRITER_VERSION = 1;

		/// <summary>
		/// Returns the distinct DataFeed values of the non-null symbol selections, or an empty set
		/// when symbols or its Selections is null.
		/// </summary>
		public IEnumerable<string> AllDataFeedsNames
		{
			get
			{
				HashSet<string> df = new HashSet<string>();
				if (symbols != null)
				{
					if (symbols.Selections != null)
					{
						foreach (ChartSelection s in symbols.Selections)
						{
							if (s != null)
								if (s.SymbolSelection != null)
									df.Add(s.SymbolSelection.DataFeed);
						}
					}
				}
				return df;
			}
		}

		/// <summary>
		/// BinaryFormatter does not run field initializers, so streams that lack the optional
		/// DataFeedName field would otherwise leave it null instead of empty.
		/// </summary>
		private void ProtoBeforeDeserialization()
		{
			// zerou string pri deserializaci
			DataFeedName = string.Empty;
		}
		[System.Runtime.Serialization.OnDeserializing()]
		void Deserializing(StreamingContext sc)
		{
			ProtoBeforeDeserialization();
		}
		/// <summary>
		/// Streams written before DataFeedName existed get the feed of the first selection,
		/// provided that selection and its SymbolSelection are non-null.
		/// </summary>
		private void ProtoAfterDeserialization()
		{
			if (alerts == null)
				alerts = new List<AlertIdentification>();
			//nastavení od pri serializace ze string sqm ze starsich verzi, ve kterych nebyla hodnota DataFeedName
			if (string.IsNullOrEmpty(DataFeedName))
			{
				// jeste nastavil z prveho symbolu
				if (symbols != null)
				{
					if (symbols.Selections.Count > 0)
					{
						ChartSelection cs = symbols.Selections[0];
						if (cs != null)
						{
							if (cs.SymbolSelection != null)
								DataFeedName = cs.SymbolSelection.DataFeed;
						}
					}
				}
			}
		}

		[System.Runtime.Serialization.OnDeserialized()]
		void Deserialized(StreamingContext sc)
		{
			ProtoAfterDeserialization();
		}



		/// <summary>
		/// FileMode.Create overwrites an existing file. Any exception is logged and yields false.
		/// </summary>
		public bool SaveToFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return false;
			try
			{
				using (FileStream fs = new FileStream(fileName, FileMode.Create))
				{
					using (GZipStream gs = new GZipStream(fs, CompressionMode.Compress, false))
					{
						using (BinaryWriter bw = new BinaryWriter(gs))
						{
							SaveBinaryWriter(bw);
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// A wrong magic number makes ReadBinaryReader return null without throwing, so the
		/// BinaryFormatter fallback runs only when the gzip read throws.
		/// </summary>
		public static StockScannerData LoadFromFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return null;
			try
			{
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					using (GZipStream gs = new GZipStream(fs, CompressionMode.Decompress, false))
					{
						using (BinaryReader br = new BinaryReader(gs))
						{
							return ReadBinaryReader(br);
						}
					}
				}
			}
			catch
			{
				// zkus binárku
				try
				{
					// The fallback reopens the file and reads it uncompressed from the start.
					using (Stream fs = System.IO.File.Open(fileName, FileMode.Open))
					{
						return (StockScannerData)new BinaryFormatter() { Binder = new ScannerFileBinder() }.Deserialize(fs);
					}
				}
				catch (Exception ex)
				{
					Logger.Main.Error(ex);
					return null;
				}
			}
		}

		private sealed class ScannerFileBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// GetType is called with throwOnError false, so an unresolvable name gives null
				// and is rejected together with disallowed types.
				Type t = Type.GetType(typeName + ", " + assemblyName, false);
				if (t == null || !IsAllowed(t))
					throw new SerializationException("Unexpected type in scanner file: " + typeName);
				return t;
			}

			/// <summary>
			/// Arrays are checked by element type. Closed generics are checked argument by argument
			/// and then as their open definition. For example, List&lt;AlertIdentification&gt;
			/// passes because AlertIdentification's assembly is listed and List&lt;&gt; lives in
			/// System.Collections.Generic.
			/// </summary>
			private static bool IsAllowed(Type t)
			{
				if (t.IsArray)
					return IsAllowed(t.GetElementType());
				if (t.IsGenericType && !t.IsGenericTypeDefinition)
				{
					foreach (Type a in t.GetGenericArguments())
						if (!IsAllowed(a))
							return false;
					t = t.GetGenericTypeDefinition();
				}
				if (t.Assembly == typeof(StockScannerData).Assembly || t.Assembly == typeof(AlertIdentification).Assembly
					|| t.Assembly == typeof(ChartSelectionList).Assembly || t.Assembly == typeof(ChartSelection).Assembly)
					return true;
				// typeof(Nullable<>) matches because a closed Nullable such as Nullable<int> has
				// already been reduced to its open definition above.
				if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(Nullable<>))
					return true;
				return t.Namespace == "System.Collections.Generic"
					&& (t.Assembly == typeof(List<>).Assembly || t.Assembly == typeof(SortedDictionary<,>).Assembly);
			}
		}

		/// <summary>
		/// Null name and feed name are replaced with empty strings because
		/// BinaryWriter.Write(string) throws on null. These replacements also change the object
		/// itself.
		/// </summary>
		public void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
				return;
			using (MemoryStream ms = new MemoryStream())
			{
				using (BinaryWriter bw2 = new BinaryWriter(ms))
				{
					bw2.Write(MAGIC_NUMBER);
					// verze dat - protoze dokud to nevyjde mohu to detajlne menit
					bw2.Write(BINARYWRITER_VERSION);
					if (name == null)
						name = string.Empty;
					bw2.Write(name);
					bw2.Write(symbols);
					if (DataFeedName == null)
						DataFeedName = string.Empty;
					bw2.Write(DataFeedName);
					// The count comes before the alerts so the reader knows how many to read. A
					// null list is written as zero.
					int cnt = 0;
					if (alerts != null)
						cnt = alerts.Count;
					bw2.Write(cnt);
					if (cnt > 0)
					{
						foreach (AlertIdentification ai in alerts)
						{
							PrinoTec.EasyScript.SerializationSupport.Write(bw2, ai);
						}
					}
					LoadSave.Write(bw, ms);
				}
			}
		}
		public static StockScannerData ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
				return null;
			using (MemoryStream ms = new MemoryStream())
			{
				// vytvorim cely obsah
				LoadSave.Read(br, ms);
				ms.Seek(0, SeekOrigin.Begin);
				using (BinaryReader br2 = new BinaryReader(ms))
				{
					// musim precist aspon 8 bajtu - znacka + verze  | je povino 

					if (br2.ReadInt32() != MAGIC_NUMBER)
						return null; // neni nase
					// The format version is read and ignored.
					br2.ReadInt32();

					StockScannerData ret = new StockScannerData()
					{
						name = br2.ReadString(),
						symbols = br2.ReadChartSelectionList(),
						DataFeedName = br2.ReadString()
					};
					if (ret.alerts == null)
						ret.alerts = new List<AlertIdentification>();
					// A count of zero or less reads no alerts. Null alerts are skipped, so the
					// list can end up shorter than the count.
					int cnt = br2.ReadInt32();
					if (cnt > 0)
					{
						for (int i = 0; i < cnt; i++)
						{
							AlertIdentification ai = br2.ReadAlertIdentification();
							if (ai != null)
								ret.alerts.Add(ai);
						}
					}
					// This applies the same fix-up that the BinaryFormatter path gets through
					// OnDeserialized.
					ret.ProtoAfterDeserialization();
					return ret;
				}
			}
		}
		#endregion


	}



}
