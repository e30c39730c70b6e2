/*
 * Saves and loads the portfolio layout's totals-column list as a gzip-compressed binary file.
 * WriteTotalsColumns builds a block in memory (identifier, a second int, count, then each column
 * as an int) and passes it to calneVo.LoadSave.Write, and ReadTotalsColumns gets the block back
 * through calneVo.LoadSave.Read and parses it in the same order. The file methods wrap these in
 * FileStream and GZipStream and report errors as false or null instead of throwing.
 */
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Options.PutCallParity;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using zalneBex;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using galdaLio.Hedging;
using galdaLio.Misc;
using galdaLio.Resources;

namespace galdaLio.Portfolio
{
	public partial class PortfolioData : IDisposable
	{
		#region Binary Save

		internal void WriteTotalsColumns(BinaryWriter writer)
		{
			// With a null writer nothing is written, not even the identifier.
			if (writer == null) { return; }

			using (var ms = new MemoryStream())
			using (var wrt = new BinaryWriter(ms))
			{
				wrt.Write(562637351); //id
				wrt.Write(12);

				var arr = PortfolioLayout?.TotalsColumns;

				// A missing layout or list is saved as a count of zero.
				if (arr == null)
				{
					arr = new List<PortfolioData.Properties>();
				}

				wrt.Write(arr.Count);
				foreach (var column in arr)
				{
					wrt.Write((int)column);
				}

				// save to outer writer
				calneVo.LoadSave.Write(writer, ms);
			}
		}

		#endregion

		#region Binary Load

		internal static List<PortfolioData.Properties> ReadTotalsColumns(BinaryReader reader)
		{
			if (reader == null) { return null; }

			using (var ms = new MemoryStream())
			{
				calneVo.LoadSave.Read(reader, ms);

				// Rewinds so parsing starts at the block's first byte.
				ms.Seek(0, SeekOrigin.Begin);

				using (var rdr = new BinaryReader(ms))
				{
					// A wrong identifier gives null, not an empty list, so callers can tell an
					// unrecognised block from an empty layout.
					if (rdr.ReadInt32() != 562637351)
					{
						return null;
					}

					// The second int written after the identifier is read and ignored.
					rdr.ReadInt32();
					var result = new List<PortfolioData.Properties>();
					var arrLength = rdr.ReadInt32();

					for (var i = 0; i < arrLength; i++)
					{
						// Each int is cast without checking that it is a defined Properties value.
						var key = (PortfolioData.Properties)rdr.ReadInt32();

						result.Add(key);
					}

					return result;
				}
			}
		}

		public bool LayoutSaveToFileBinary(string fileName)
		{
			try
			{
				// FileMode.Create overwrites an existing file.
				using (var fs = new FileStream(fileName, FileMode.Create))
				using (var gz = new GZipStream(fs, CompressionMode.Compress))
				using (var writer = new BinaryWriter(gz))
				{
					WriteTotalsColumns(writer);
				}

				return true;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Iceberg.Error(ex);
				return false;
			}
		}

		public static List<PortfolioData.Properties> LayoutLoadFromFileBinary(string fileName, bool logErrors, out Exception outException)
		{
			outException = null;

			// A missing file gives null with outException left null, which tells it apart from a
			// failed read.
			if (!File.Exists(fileName))
			{
				return null;
			}

			try
			{
				using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (var gz = new GZipStream(fs, CompressionMode.Decompress))
				using (var reader = new BinaryReader(gz))
				{
					return ReadTotalsColumns(reader);
				}
			}
			catch (Exception ex)
			{
				outException = ex;

				if (logErrors)
				{
					zalneBex.Logger.Iceberg.Error(ex);
				}

				return null;
			}
		}

        #endregion
	}
}
