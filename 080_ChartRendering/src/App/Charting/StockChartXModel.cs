/*
 * Serializes chart state records as self-contained blocks. WriteState buffers a marker, a second
 * integer, the Id, the style parameters and the selection in a memory stream, then hands that
 * buffer to NumberChecks.WriteBlock. ReadState fills a memory stream through
 * NumberChecks.ReadBlock and decodes the same fields in the same order. PriceRange holds a
 * low/high pair, and the remaining static members forward single calls to readers, series,
 * streams, Direct2D and WinForms objects.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting
{
	internal sealed class ChartStateRecord
	{
		public ChartStateRecord()
		{
		}

		public Guid Id = Guid.Empty;

		public TPOParameters StyleParameters;

		public ChartSelection Selection;

		internal void WriteState(BinaryWriter writer)
		{
			if (writer == null)
			{
				return;
			}
			// The fields go into a separate buffer first, so the whole record reaches the caller's
			// writer as one block.
			using (MemoryStream stream = new MemoryStream())
			{
				using (BinaryWriter blockWriter = new BinaryWriter(stream))
				{
					// The first integer is a marker that ReadState compares before decoding
					// anything. The second integer (1) is read back and ignored.
					blockWriter.Write(670339605);
					blockWriter.Write(1);
					blockWriter.Write(Id.ToByteArray());
					BinaryIOExtensions.WriteParameters(blockWriter, StyleParameters);
					ChartIndicator.WriteSelection<ChartSelection, BinaryWriter>(blockWriter, Selection, 623, 'ɒ');
					NumberChecks.WriteBlock(writer, stream);
				}
			}
		}

		/// <summary>
		/// Returns null when the reader is null or the block's first integer does not match the
		/// marker written by WriteState. Fields must be read in exactly the order WriteState wrote
		/// them.
		/// </summary>
		internal static ChartStateRecord ReadState(BinaryReader reader)
		{
			if (reader == null)
			{
				return null;
			}
			ChartStateRecord result;
			using (MemoryStream stream = new MemoryStream())
			{
				NumberChecks.ReadBlock(reader, stream);
				// Rewinds the buffer that ReadBlock filled, so decoding starts at the marker.
				ChartDrawingObject.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 526, 526);
				using (BinaryReader blockReader = new BinaryReader(stream))
				{
					if (blockReader.ReadInt32() == 670339605)
					{
						blockReader.ReadInt32();
						// The style parameters are cast with as, so stored parameters of another
						// type give a null StyleParameters rather than an exception.
						result = new ChartStateRecord
						{
							Id = new Guid(blockReader.ReadBytes(16)),
							StyleParameters = PriceStyleParametersSerialization.ReadPriceStyleParameters(blockReader) as TPOParameters,
							Selection = VolumeByPriceOverlay.ReadChartSelection<BinaryReader>(blockReader, 846, 848)
						};
					}
					else
					{
						result = null;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Advances the data reader one row and reports whether a row was read.
		/// </summary>
		internal static bool ReadFlag<T0>(T0 reader, char key, short salt) where T0 : DbDataReader
		{
			return reader.Read();
		}

		internal static void ReadBarItem<T0>(T0 series, int index, ref DateTime time, ref double open, ref double high, ref double low, ref double close, ref double volume, short salt, char key) where T0 : BarSerieInterface
		{
			series.GetItem(index, out time, out open, out high, out low, out close, out volume);
		}
	}

	internal sealed class PriceRange
	{
		private double low;

		private double high;

		/// <summary>
		/// Both bounds start as NaN, so Midpoint stays NaN until both are set.
		/// </summary>
		public PriceRange()
		{
			low = double.NaN;
			high = double.NaN;
		}

		/// <summary>
		/// The bounds are stored as given through the properties, without ordering or range checks,
		/// so a low above the high is kept.
		/// </summary>
		public PriceRange(double low, double high)
		{
			this.low = double.NaN;
			this.high = double.NaN;
			Low = low;
			High = high;
		}

		public double Low
		{
			get
			{
				return low;
			}
			set
			{
				low = value;
			}
		}

		public double High
		{
			get
			{
				return high;
			}
			set
			{
				high = value;
			}
		}

		/// <summary>
		/// For Low 10 and High 20 this returns 15. It returns NaN if either bound is NaN.
		/// </summary>
		public double Midpoint
		{
			get
			{
				return (Low + High) * 0.5;
			}
		}

		internal static int GetScrollBarWidth(short salt, int key)
		{
			return SystemInformation.VerticalScrollBarWidth;
		}

		internal static void SeekTo<T0>(T0 stream, long position, int salt, char key) where T0 : Stream
		{
			stream.Position = position;
		}

		internal static D2DColor MakeColor(int red, int green, int blue, char salt, char key)
		{
			return D2DColor.RGB(red, green, blue);
		}

		internal static object GetTag<T0>(T0 item, int salt, int key) where T0 : ToolStripItem
		{
			return item.Tag;
		}

		internal static void FillRectangle<T0, T1>(T1 graphics, D2DRect rect, T0 brush, char key, short salt) where T0 : D2DBrush where T1 : D2DGraphics
		{
			graphics.FillRectangle(rect, brush);
		}

		/// <summary>
		/// Compares by string value. The casts throw InvalidCastException for a non-null argument
		/// that is not a string, and two nulls compare equal.
		/// </summary>
		internal static bool IsSameText<T0, T1>(T1 first, T0 second, short salt, char key) where T0 : class where T1 : class
		{
			return (string)(object)first == (string)(object)second;
		}

		internal static D2DBitmapGraphics CreateBitmapGraphics2<T0>(T0 device, float width, float height, int salt, char key) where T0 : D2DDevice
		{
			return device.CreateBitmapGraphics(width, height);
		}

		internal static void SetDropDownStyle<T0>(T0 comboBox, ComboBoxStyle style, short salt, short key) where T0 : ComboBox
		{
			comboBox.DropDownStyle = style;
		}
	}
}
