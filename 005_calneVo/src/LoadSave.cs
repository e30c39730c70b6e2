/*
 * Converts objects to and from bytes for files, byte lists and BinaryWriter/BinaryReader streams.
 * Whole objects go through BinaryFormatter, and only LoadFromStream uses SavedTypesBinder. Errors
 * are caught rather than thrown: the method stores the exception in one shared static field and
 * returns a default, null or false, and GetLastException reads that field. The field is static and
 * unsynchronized, so a concurrent call can overwrite it. Each Write extension has a matching Read
 * one, and the two must be called in the same order because the formats carry no type tags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using calneVo.Resources;

namespace calneVo
{
	public static partial class LoadSave
	{
		/// <summary>
		/// Holds the last caught or built error, or null after a successful call; every entry point
		/// here resets it except SaveToStream given a null value.
		/// </summary>
		private static Exception ex;
		
		public static T LoadFromFile<T>(string fileName)
		{
			try
			{
				ex = null;
				if (fileName == null)
				{
					// A null name is reported this way without throwing; the result is default(T),
					// which a caller cannot tell apart from a stored default.
					ex = new FileNotFoundException(Texts.extFileNotFoundMissingName, fileName);
					return default(T);
				}
				using (StreamReader streamReader = new StreamReader(fileName))
				{
					return (T)new BinaryFormatter().Deserialize(streamReader.BaseStream);
				}
			}
			catch (Exception ex2)
			{
				ex = ex2;
				return default(T);
			}
		}

		public static bool SaveToFile<T>(T value, string fileName)
		{
			try
			{
				ex = null;
				// FileMode.Create truncates an existing file, so a failed serialize can leave it
				// empty or partial.
				using (Stream stream = new FileStream(fileName, FileMode.Create))
				{
					new BinaryFormatter().Serialize(stream, value);
					stream.Flush();
				}
			}
			catch (Exception ex2)
			{
				ex = ex2;
				return false;
			}
			return true;
		}

		public static T LoadFromStream<T>(List<byte> serializedData)
		{
			try
			{
				ex = null;
				if (serializedData == null)
				{
					ex = new ArgumentException(Texts.extNoLoadData);
					return default(T);
				}
				if (serializedData.Count < 1)
				{
					ex = new ArgumentException(Texts.extNoLoadData);
					return default(T);
				}
				T result;
				using (MemoryStream stream = new MemoryStream(serializedData.ToArray()))
				{
					// Length-prefixed block: an Int64 count, then that many bytes. A null or empty
					// stream writes just the count 0. Example: a 10-byte stream writes 8 + 10 = 18
					// bytes.
					stream.Seek(0L, SeekOrigin.Begin);
					using (StreamReader streamReader = new StreamReader(stream))
					{
						result = (T)new BinaryFormatter { Binder = new SavedTypesBinder() }.Deserialize(streamReader.BaseStream);
					}
				}
				return result;
			}
			catch (Exception ex2)
			{
				ex = ex2;
				return default(T);
			}
		}

		public static List<byte> SaveToStream<T>(T value)
		{
			List<byte> result = null;
			try
			{
				if (value == null)
				{
					return null;
				}
				ex = null;
				using (MemoryStream stream = new MemoryStream())
				{
					new BinaryFormatter().Serialize(stream, value);
					stream.Flush();
					stream.Seek(0L, SeekOrigin.Begin);
					if (stream.Length > 0)
					{
						result = new List<byte>(stream.ToArray());
					}
				}
			}
			catch (Exception ex2)
			{
				ex = ex2;
				result = null;
			}
			return result;
		}

		public static Exception GetLastException()
		{
			return ex;
		}

		public static void Write(this BinaryWriter bw, MemoryStream ms)
		{
			if (bw == null)
			{
				return;
			}
			long num = 0L;
			if (ms != null)
			{
				ms.Seek(0L, SeekOrigin.Begin);
				num = ms.Length;
			}
			bw.Write(num);
			if (num < 1)
			{
				return;
			}
			byte[] array = new byte[num];
			ms.Read(array, 0, (int)num);
			bw.Write(array);
		}

		public static void Write(this BinaryWriter bw, BrokerCosts bc)
		{
			if (bw != null)
			{
				if (bc == null)
				{
					// The flag is true for null, and no body follows it. The matching Read method
					// returns null when it reads true and otherwise hands the reader to the type's
					// ReadBinaryReader.
					bw.Write(true);
					return;
				}
				bw.Write(false);
				bc.SaveBinaryWriter(bw);
			}
		}

		public static void Write(this BinaryWriter bw, StrategySettings s)
		{
			if (bw != null)
			{
				if (s == null)
				{
					bw.Write(true);
					return;
				}
				bw.Write(false);
				s.SaveBinaryWriter(bw);
			}
		}

		public static void Write(this BinaryWriter bw, ChartGroup g)
		{
			if (bw != null)
			{
				if (g == null)
				{
					bw.Write(true);
					return;
				}
				bw.Write(false);
				g.SaveBinaryWriter(bw);
			}
		}

		public static void Read(this BinaryReader br, MemoryStream ms)
		{
			if (br == null)
			{
				return;
			}
			if (ms == null)
			{
				return;
			}
			// A missing or non-positive count and counts above 536870912 leave ms untouched. Bytes
			// are written from position 0 over any existing content, which is not truncated.
			long num = 0L;
			try
			{
				num = br.ReadInt64();
			}
			catch
			{
				return;
			}
			if (num < 1)
			{
				return;
			}
			if (num > 536870912)
			{
				return;
			}
			try
			{
				byte[] array = br.ReadBytes((int)num);
				ms.Position = 0L;
				ms.Write(array, 0, (int)num);
			}
			catch
			{
			}
		}

		public static BrokerCosts ReadBrokerCosts(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (br.ReadBoolean())
			{
				return null;
			}
			return BrokerCosts.ReadBinaryReader(br);
		}

		public static StrategySettings ReadStrategySettings(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (br.ReadBoolean())
			{
				return null;
			}
			return StrategySettings.ReadBinaryReader(br);
		}

		public static ChartGroup ReadChartGroup(this BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			if (br.ReadBoolean())
			{
				return null;
			}
			return ChartGroup.ReadBinaryReader(br);
		}

		public static void WriteObject<T>(this BinaryWriter bw, T obj)
		{
			if (bw == null)
			{
				return;
			}
			// Unlike Write(MemoryStream), this prefix is an Int32. The value 0 covers null input
			// and serialization failure alike, and ReadObject maps it back to default(T).
			if (obj == null)
			{
				bw.Write(0);
				return;
			}
			List<byte> list = SaveToStream(obj);
			if (list == null)
			{
				bw.Write(0);
				return;
			}
			if (list.Count < 1)
			{
				bw.Write(0);
				return;
			}
			bw.Write(list.Count);
			bw.Write(list.ToArray());
		}

		public static T ReadObject<T>(this BinaryReader br)
		{
			if (br == null)
			{
				return default(T);
			}
			int num = br.ReadInt32();
			if (num <= 0)
			{
				return default(T);
			}
			return LoadFromStream<T>(new List<byte>(br.ReadBytes(num)));
		}

		public static int ReadUnsupportedObjectWithNullFlag(this BinaryReader br, out bool nullFlag)
		{
			// Stays true when br is null. It becomes false only after a false flag is read, so a
			// later failure returns int.MinValue with nullFlag false.
			nullFlag = true;
			try
			{
				int num = int.MinValue;
				if (br == null)
				{
					return num;
				}
				nullFlag = br.ReadBoolean();
				if (nullFlag)
				{
					return 0;
				}
				using (MemoryStream stream = new MemoryStream())
				{
					br.Read(stream);
					stream.Seek(0L, SeekOrigin.Begin);
					// Returns the block's first Int32 when the block has at least 4 bytes. A
					// shorter block gives int.MinValue, and a true flag gives 0.
					if (stream.Length >= 4)
					{
						using (BinaryReader binaryReader = new BinaryReader(stream))
						{
							num = binaryReader.ReadInt32();
						}
					}
				}
				return num;
			}
			catch
			{
				return int.MinValue;
			}
		}

		/// <summary>
		/// Reads and discards one length-prefixed block to move past it. No null flag is read
		/// first.
		/// </summary>
		public static void ReadUnsupportedObject(this BinaryReader br)
		{
			if (br == null)
			{
				return;
			}
			using (MemoryStream stream = new MemoryStream())
			{
				br.Read(stream);
			}
		}
	}
}
