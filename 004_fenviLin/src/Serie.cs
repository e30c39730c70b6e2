/*
 * Holds a named series of bars keyed by timestamp, with a description, an underlying label and a
 * minimum time frame, and turns it into text or into a binary record. SaveBinaryWriter builds the
 * record in its own memory stream and hands the whole buffer to calneVo.LoadSave.Write.
 * ReadBinaryReader does the reverse: it fills a buffer with calneVo.LoadSave.Read, rewinds it, and
 * parses the fields in the same order, so the two methods must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace fenviLin
{
	public partial class Serie
	{
		private string _SerieName;

		private string _Description;

		private SortedList<DateTime, DataFeed.Bar> _SerieData;

		private string _Sottostante;

		private TimeFrame _TimeFrameMin;

		/// <summary>
		/// Written first and checked on read; a mismatch makes ReadBinaryReader return null instead
		/// of parsing further.
		/// </summary>
		private const int MAGIC_NUMBER = 153837882;

		/// <summary>
		/// Written after the magic number; the reader consumes it but ignores its value.
		/// </summary>
		private const int BINARYWRITER_VERSION = 1;

		public override string ToString()
		{
			string text = "Serie:" + Environment.NewLine;
			text = text + "Name = " + _SerieName + Environment.NewLine;
			text = text + "Description = " + _Description + Environment.NewLine;
			text = text + "Sottostante = " + _Sottostante + Environment.NewLine;
			text = text + "TimeFrame = " + _TimeFrameMin.ToString() + Environment.NewLine;
			text = text + "Data:" + Environment.NewLine;
			if (_SerieData == null)
			{
				text = text + "(no data)" + Environment.NewLine;
			}
			else
			{
				// Entries come out in ascending timestamp order, since SortedList enumerates by
				// key.
				foreach (KeyValuePair<DateTime, DataFeed.Bar> serieDatum in _SerieData)
				{
					text = text + "[" + serieDatum.Key.ToString() + "]--> " + serieDatum.Value.ToString();
				}
			}
			return text;
		}

		public Serie(string Name, string Description, string Sottostante, SortedList<DateTime, DataFeed.Bar> SerieData, TimeFrame TimeFrame)
		{
			// This empty list is overwritten below by SerieData, so a null argument leaves the
			// series without a list; NumberOfBars and SaveBinaryWriter treat that as zero bars.
			_SerieData = new SortedList<DateTime, DataFeed.Bar>();
			_SerieName = Name;
			_Description = Description;
			_Sottostante = Sottostante;
			_SerieData = SerieData;
			_TimeFrameMin = TimeFrame;
		}

		private Serie()
		{
			// ReadBinaryReader relies on this list existing so it can Add bars straight away.
			_SerieData = new SortedList<DateTime, DataFeed.Bar>();
		}

		public TimeFrame TimeFrameMin
		{
			get
			{
				return _TimeFrameMin;
			}
			set
			{
				_TimeFrameMin = value;
			}
		}

		public SortedList<DateTime, DataFeed.Bar> SerieDati
		{
			get
			{
				return _SerieData;
			}
			set
			{
				_SerieData = value;
			}
		}

		public string Sottostante
		{
			get
			{
				return _Sottostante;
			}
			set
			{
				_Sottostante = value;
			}
		}

		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		public string SerieName
		{
			get
			{
				return _SerieName;
			}
			set
			{
				_SerieName = value;
			}
		}

		public string TypeOfData => "DataFeed.Bar";

		public int NumberOfBars
		{
			get
			{
				if (SerieDati == null)
				{
					return 0;
				}
				return SerieDati.Count;
			}
		}

		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			if (bw == null)
			{
				return;
			}
			using (MemoryStream output = new MemoryStream())
			{
				using (BinaryWriter binaryWriter = new BinaryWriter(output))
				{
					binaryWriter.Write(MAGIC_NUMBER);
					binaryWriter.Write(BINARYWRITER_VERSION);
					// Nulls are replaced on the object itself, not just in the output, because
					// BinaryWriter.Write(string) throws on null; after saving, these properties
					// read as empty strings.
					if (_SerieName == null)
					{
						_SerieName = string.Empty;
					}
					if (_Description == null)
					{
						_Description = string.Empty;
					}
					if (_Sottostante == null)
					{
						_Sottostante = string.Empty;
					}
					binaryWriter.Write(_SerieName);
					binaryWriter.Write(_Description);
					binaryWriter.Write(_Sottostante);
					binaryWriter.Write((int)_TimeFrameMin);
					int num = 0;
					if (_SerieData != null)
					{
						num = _SerieData.Count;
					}
					// The count is written even without a list, so a null series reads back as an
					// empty one.
					binaryWriter.Write(num);
					if (_SerieData != null)
					{
						using (IEnumerator<KeyValuePair<DateTime, DataFeed.Bar>> enumerator = _SerieData.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								KeyValuePair<DateTime, DataFeed.Bar> current = enumerator.Current;
								// Only Ticks is stored, so the DateTime Kind is not kept.
								binaryWriter.Write(current.Key.Ticks);
								DataFeed.SerializationSupport.Write(binaryWriter, current.Value);
							}
						}
					}
					// The finished buffer goes to bw in one call, so nothing reaches bw if an
					// earlier step throws.
					calneVo.LoadSave.Write(bw, output);
				}
			}
		}

		internal static Serie ReadBinaryReader(BinaryReader br)
		{
			if (br == null)
			{
				return null;
			}
			using (MemoryStream memoryStream = new MemoryStream())
			{
				calneVo.LoadSave.Read(br, memoryStream);
				// Rewind so parsing starts at the magic number rather than wherever filling left
				// the position.
				memoryStream.Seek(0L, SeekOrigin.Begin);
				using (BinaryReader binaryReader = new BinaryReader(memoryStream))
				{
					if (binaryReader.ReadInt32() != MAGIC_NUMBER)
					{
						return null;
					}
					binaryReader.ReadInt32();
					Serie serie = new Serie();
					serie._SerieName = binaryReader.ReadString();
					serie._Description = binaryReader.ReadString();
					serie._Sottostante = binaryReader.ReadString();
					serie._TimeFrameMin = (TimeFrame)binaryReader.ReadInt32();
					// The index runs from 0 to num inclusive: a count of 3 gives num 2 and three
					// reads, while a count of 0 gives -1 and returns at once.
					int num = binaryReader.ReadInt32() - 1;
					int num2 = 0;
					while (true)
					{
						if (num2 > num)
						{
							return serie;
						}
						// Add throws if two bars share a timestamp.
						serie._SerieData.Add(new DateTime(binaryReader.ReadInt64()), (DataFeed.Bar)DataFeed.SerializationSupport.ReadBar(binaryReader));
						num2++;
					}
				}
			}
		}
	}
}
