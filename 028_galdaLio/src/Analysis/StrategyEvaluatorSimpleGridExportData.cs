/*
 * Holds the results and settings of a two-axis strategy evaluation grid and saves or loads them as
 * a gzip-compressed, versioned binary record. SaveToFile wraps the file in a GZipStream and calls
 * SaveBinaryWriter, which builds the whole record in a MemoryStream and hands it to
 * LoadSave.Write. LoadFromFile reverses this through ReadBinaryReader, which uses LoadSave.Read to
 * refill a MemoryStream, checks a magic number and reads later fields only when the stored version
 * is high enough. Child grids and the UnScaled copy are nested records of the same type, written
 * and read through SerializationSupport. The write order and the read order must match field for
 * field.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Globalization;

using calneVo;

namespace galdaLio.Analysis
{

	/// <summary>
	/// A plain data holder whose Childs and UnScaled fields can nest further instances, so a saved
	/// record can form a tree.
	/// </summary>
	public class StrategyEvaluatorSimpleGridExportData
	{
		public List<AnalysisPointData> CalculatedPoints;
		public OptionEvaluatorInput CalculatedRowsInput;
		public OptionEvaluatorInput CalculatedColumnsInput;
		/// <summary>
		/// UnderlyingCurrentPrice starts as NaN and is written as is, so a loaded record can still
		/// hold NaN.
		/// </summary>
		public string UnderlyingName = string.Empty; public double UnderlyingCurrentPrice = double.NaN;
		public string PortfolioName = string.Empty;
		public PayoffRange UnderlyingRange;
		public PayoffRange TimeRange;
		public PayoffRange VolatilityRange;
		public PayoffRange RiskFreeRange;
		/// <summary>
		/// A null list and an empty list are both saved as count 0, and both load back as null.
		/// </summary>
		public List<StrategyEvaluatorSimpleGridExportData> Childs;
		public StrategyEvaluatorSimpleGridExportData UnScaled;
		public bool DisplayMontecarloChange;
		public double MontecarloMaxRiskChange = double.NaN;
		public double MontecarloMaxProfitChange = double.NaN;
		public string CurrencyFormat = string.Empty;
		public List<AnalysisMeasureType> SelectedOutputsOrdered;
		public bool IsFX;
		/// <summary>
		/// Only Ticks are saved, so new DateTime(ticks) on load gives Kind Unspecified whatever
		/// Kind was saved.
		/// </summary>
		public DateTime PreferredExpiryDateTime = DateTime.MinValue;
		public string Title = string.Empty; public string SubTitle = string.Empty;
		/// <summary>
		/// Entries with blank values are saved as empty strings and dropped on load; with no
		/// entries the dictionary loads as null.
		/// </summary>
		public Dictionary<AnalysisMeasureType, string> ChartImages;

		/// <summary>
		/// Builds a short text summary of counts, inputs, ranges, format, expiry and outputs, with
		/// null members shown as "null". Within one line the min, max and step run together with no
		/// separator: min 1, max 5, step 0.5 prints as "150.5".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("CalculatedPoints:"); if (this.CalculatedPoints == null) sb.AppendLine("null"); else sb.AppendLine(this.CalculatedPoints.Count.ToString());

			sb.Append("CalculatedRowsInput:"); if (this.CalculatedRowsInput == null) sb.AppendLine("null"); else { sb.Append(this.CalculatedRowsInput.InputParameter.ToString()); sb.Append(this.CalculatedRowsInput.Minimum.ToString(CultureInfo.InvariantCulture)); sb.Append(this.CalculatedRowsInput.Maximum.ToString(CultureInfo.InvariantCulture)); sb.AppendLine(this.CalculatedRowsInput.Step.ToString(CultureInfo.InvariantCulture)); }

			sb.Append("CalculatedColumnsInput:"); if (this.CalculatedColumnsInput == null) sb.AppendLine("null"); else { sb.Append(this.CalculatedColumnsInput.InputParameter.ToString()); sb.Append(this.CalculatedColumnsInput.Minimum.ToString(CultureInfo.InvariantCulture)); sb.Append(this.CalculatedColumnsInput.Maximum.ToString(CultureInfo.InvariantCulture)); sb.AppendLine(this.CalculatedColumnsInput.Step.ToString(CultureInfo.InvariantCulture)); }

			sb.Append("UnderlyingRange:"); if (this.UnderlyingRange == null) sb.AppendLine("null"); else { sb.Append(this.UnderlyingRange.MinValue.ToString(CultureInfo.InvariantCulture)); sb.Append(this.UnderlyingRange.MaxValue.ToString(CultureInfo.InvariantCulture)); sb.AppendLine(this.UnderlyingRange.Step.ToString(CultureInfo.InvariantCulture)); }

			sb.Append("TimeRange:"); if (this.TimeRange == null) sb.AppendLine("null"); else { sb.Append(this.TimeRange.MinValue.ToString(CultureInfo.InvariantCulture)); sb.Append(this.TimeRange.MaxValue.ToString(CultureInfo.InvariantCulture)); sb.AppendLine(this.TimeRange.Step.ToString(CultureInfo.InvariantCulture)); }

			sb.Append("VolatilityRange:"); if (this.VolatilityRange == null) sb.AppendLine("null"); else { sb.Append(this.VolatilityRange.MinValue.ToString(CultureInfo.InvariantCulture)); sb.Append(this.VolatilityRange.MaxValue.ToString(CultureInfo.InvariantCulture)); sb.AppendLine(this.VolatilityRange.Step.ToString(CultureInfo.InvariantCulture)); }

			sb.Append("RiskFreeRange:"); if (this.RiskFreeRange == null) sb.AppendLine("null"); else { sb.Append(this.RiskFreeRange.MinValue.ToString(CultureInfo.InvariantCulture)); sb.Append(this.RiskFreeRange.MaxValue.ToString(CultureInfo.InvariantCulture)); sb.AppendLine(this.RiskFreeRange.Step.ToString(CultureInfo.InvariantCulture)); }

			sb.AppendLine();

			sb.Append("CurrencyFormat:"); sb.AppendLine(this.CurrencyFormat);
			// In a custom format "/" and ":" become the current culture's separators, and "z" adds
			// the hour offset.
			sb.Append("PreferredExpiryDateTime:"); sb.AppendLine(this.PreferredExpiryDateTime.ToString("dd/MM/yyyy HH:mm:ss.fff z"));

			List<string> sSelectedOutputsOrdered = new List<string>();
			if (this.SelectedOutputsOrdered != null)
			{
				foreach (AnalysisMeasureType a in this.SelectedOutputsOrdered) sSelectedOutputsOrdered.Add(AnalysisPointData.GetAnalysisMeasureString(a));
				// Sorting by display string means the text shows the outputs alphabetically, not
				// in their selected order.
				sSelectedOutputsOrdered.Sort();
				sb.Append("SelectedOutputsOrdered:"); sb.AppendLine(string.Join(",", sSelectedOutputsOrdered));
			}


			return sb.ToString();
		}


		#region SaveToFile and LoadFromFile

		/// <summary>
		/// Does nothing for a null writer. The record is first built in memory so that
		/// LoadSave.Write can pass it to the outer writer as one block, which ReadBinaryReader
		/// reads back with LoadSave.Read.
		/// </summary>
		internal void SaveBinaryWriter(BinaryWriter bw)
		{
			List<int> sSelectedOutputsOrdered = null;
			if (bw == null) return;

			using (MemoryStream m = new MemoryStream())
			{
				using (BinaryWriter bn = new BinaryWriter(m))
				{


					// write the magic number (an int)
					bn.Write(MAGIC_NUMBER);
					// write the version num (an int)
					bn.Write(BINARYWRITER_VERSION);
					// The outputs are turned into plain ints so that LoadSave.WriteObject stores a
					// List<int>, the type ReadBinaryReader asks for.
					sSelectedOutputsOrdered = new List<int>();
					if (this.SelectedOutputsOrdered != null)
					{
						foreach (AnalysisMeasureType a in this.SelectedOutputsOrdered) sSelectedOutputsOrdered.Add((int)a);
					}

					#region strings needing defaults/ default DateTime

					// BinaryWriter.Write(string) throws on null. These lines also change the
					// object itself, so whitespace-only text becomes empty after a save.
					if (string.IsNullOrWhiteSpace(this.CurrencyFormat)) this.CurrencyFormat = string.Empty;
					if (string.IsNullOrWhiteSpace(this.UnderlyingName)) this.UnderlyingName = string.Empty;
					if (string.IsNullOrWhiteSpace(this.PortfolioName)) this.PortfolioName = string.Empty;
					if (string.IsNullOrWhiteSpace(this.Title)) this.Title = string.Empty;
					if (string.IsNullOrWhiteSpace(this.SubTitle)) this.SubTitle = string.Empty;

					#endregion



					#region CalculatedPoints
					// The count is written before the items, and the reader reads exactly that
					// many back.
					int countCalculatedPoints = 0;
					if (this.CalculatedPoints != null) countCalculatedPoints = this.CalculatedPoints.Count;
					bn.Write(countCalculatedPoints);
					if (countCalculatedPoints > 0) for (int i = 0; i < countCalculatedPoints; i++) SerializationSupport.Write(bn, this.CalculatedPoints[i]);
					#endregion

					SerializationSupport.Write(bn, this.CalculatedRowsInput);
					SerializationSupport.Write(bn, this.CalculatedColumnsInput);
					SerializationSupport.Write(bn, this.UnderlyingRange);
					SerializationSupport.Write(bn, this.TimeRange);
					SerializationSupport.Write(bn, this.VolatilityRange);
					SerializationSupport.Write(bn, this.RiskFreeRange);
					bn.Write(this.CurrencyFormat);
					bn.Write(this.PreferredExpiryDateTime.Ticks);

					#region ChartImages
					// This placeholder int sits in every version, and the reader consumes it as
					// notUsed; dropping it would shift every later field.
					bn.Write(0); //for compatibility reasons!! will never be saved

					int countChartImages = 0;
					if (this.ChartImages != null) countChartImages = this.ChartImages.Count;
					bn.Write(countChartImages);
					if (countChartImages > 0)
					{
						foreach (KeyValuePair<AnalysisMeasureType, string> pii in this.ChartImages)
						{
							string sString = pii.Value;
							if (string.IsNullOrWhiteSpace(sString)) sString = string.Empty;
							bn.Write((int)pii.Key);
							bn.Write(sString);
						}
					}
					#endregion

					// From here on each group matches a version gate in ReadBinaryReader: name and
					// price need version 3, portfolio 4, Monte Carlo values 5, IsFX 6, children
					// and titles 7, outputs 8 and UnScaled 9.
					bn.Write(UnderlyingName); bn.Write(this.UnderlyingCurrentPrice);
					bn.Write(PortfolioName);
					bn.Write(this.DisplayMontecarloChange); bn.Write(this.MontecarloMaxRiskChange); bn.Write(this.MontecarloMaxProfitChange);
					bn.Write(this.IsFX);


					int countChilds = 0;
					if (this.Childs != null) countChilds = this.Childs.Count;
					bn.Write(countChilds);
					// Each child is written as a full nested record, so the save recurses through
					// the tree.
					if (countChilds > 0) for (int i = 0; i < countChilds; i++) SerializationSupport.Write(bn, this.Childs[i]);

					bn.Write(Title);
					bn.Write(SubTitle);

					LoadSave.WriteObject(bn, sSelectedOutputsOrdered);

					SerializationSupport.Write(bn, this.UnScaled);

					// Still inside the writers' using blocks, LoadSave.Write passes the finished
					// memory stream to the outer writer.
					LoadSave.Write(bw, m);
				}

			}

		}

		/// <summary>
		/// Returns null for a null reader, a wrong magic number or an unreadable point or child.
		/// Fields that a lower version lacks keep their defaults.
		/// </summary>
		internal static StrategyEvaluatorSimpleGridExportData ReadBinaryReader(BinaryReader br)
		{
			StrategyEvaluatorSimpleGridExportData ret = null;
			if (br == null) return null;

			using (MemoryStream m = new MemoryStream())
			{
				LoadSave.Read(br, m); 
				// The stream must be rewound after LoadSave.Read fills it, or the first ReadInt32
				// would start at its end.
				m.Seek(0, SeekOrigin.Begin);
				using (BinaryReader bn = new BinaryReader(m))
				{

					// On a mismatch nothing further is read and ret stays null.
					if (bn.ReadInt32() == MAGIC_NUMBER)
					{

						int version = bn.ReadInt32();

						ret = new StrategyEvaluatorSimpleGridExportData();
						// On the success path CalculatedPoints is never null, even when the count
						// is 0.
						ret.CalculatedPoints = new List<AnalysisPointData>();

						int countCalculatedPoints = bn.ReadInt32();
						if (countCalculatedPoints > 0)
						{
							for (int i = 0; i < countCalculatedPoints; i++)
							{
								AnalysisPointData p = SerializationSupport.ReadAnalysisPointData(bn);
								// A single null point discards the whole record, not just that
								// point.
								if (p != null) ret.CalculatedPoints.Add(p); else return null;
							}
						}

						ret.CalculatedRowsInput = SerializationSupport.ReadOptionEvaluatorInput(bn);
						ret.CalculatedColumnsInput = SerializationSupport.ReadOptionEvaluatorInput(bn);
						ret.UnderlyingRange = SerializationSupport.ReadPayoffRange(bn);
						ret.TimeRange = SerializationSupport.ReadPayoffRange(bn);
						ret.VolatilityRange = SerializationSupport.ReadPayoffRange(bn);
						ret.RiskFreeRange = SerializationSupport.ReadPayoffRange(bn);
						ret.CurrencyFormat = bn.ReadString();
						ret.PreferredExpiryDateTime = new DateTime(bn.ReadInt64());

						#region ChartImages
						int notUsed = bn.ReadInt32(); //for compatibility reasons!! will never be saved
						// A version 1 record has no chart-image count after the placeholder.
						if (version > 1)
						{
							int countChartImages = bn.ReadInt32();
							if (countChartImages > 0)
							{
								ret.ChartImages = new Dictionary<AnalysisMeasureType, string>();
								for (int i = 0; i < countChartImages; i++)
								{
									AnalysisMeasureType key = (AnalysisMeasureType)bn.ReadInt32();
									string value = bn.ReadString();
									// Blank values are skipped. Dictionary.Add throws on a
									// repeated key, so a repeated key makes the read fail.
									if (!string.IsNullOrWhiteSpace(value)) ret.ChartImages.Add(key, value);
								}
							}
						}
						#endregion

						if (version > 2)
						{
							ret.UnderlyingName = bn.ReadString();
							ret.UnderlyingCurrentPrice = bn.ReadDouble();
						}


						// The version checks run in rising order, matching the write order, so
						// each check decides whether the bytes at the current position exist.
						if (version > 3) ret.PortfolioName = bn.ReadString();

						if (version > 4)
						{
							ret.DisplayMontecarloChange = bn.ReadBoolean(); ret.MontecarloMaxRiskChange = bn.ReadDouble(); ret.MontecarloMaxProfitChange = bn.ReadDouble();
						}
						if (version > 5) ret.IsFX = bn.ReadBoolean();

						if (version > 6)
						{
							int countChilds = bn.ReadInt32();
							if (countChilds > 0)
							{
								ret.Childs = new List<StrategyEvaluatorSimpleGridExportData>();

								for (int i = 0; i < countChilds; i++)
								{
									StrategyEvaluatorSimpleGridExportData p = SerializationSupport.ReadStrategyEvaluatorSimpleGridExportData(bn);
									// A child that reads as null makes the parent read return null
									// too.
									if (p != null) ret.Childs.Add(p); else return null;
								}
							}
							else ret.Childs = null;

						}

						// The titles use the same version gate as the children and follow them in
						// the stream.
						if (version > 6) { ret.Title = bn.ReadString(); ret.SubTitle = bn.ReadString(); }

						if (version > 7)
						{
							// ReadObject is asked for the same List<int> type that WriteObject
							// stored.
							List<int> dSelectedOutputsOrdered = LoadSave.ReadObject<List<int>>(bn); 
							if (dSelectedOutputsOrdered != null)
							{
								ret.SelectedOutputsOrdered = new List<AnalysisMeasureType>();
								foreach (int a in dSelectedOutputsOrdered)
								{
									try
									{
										ret.SelectedOutputsOrdered.Add((AnalysisMeasureType)a);
									}
									catch { }
								}
							}
						}

						// UnScaled is read last, as a full nested record.
						if (version > 8) ret.UnScaled = SerializationSupport.ReadStrategyEvaluatorSimpleGridExportData(bn);

					}
				}

			}

			return ret;
		}

		/// <summary>
		/// BINARYWRITER_VERSION is written into each record; a new field needs a higher number and
		/// a matching version check in ReadBinaryReader.
		/// </summary>
		private const int MAGIC_NUMBER = 667926061;
		private const int BINARYWRITER_VERSION = 9;

		/// <summary>
		/// Creates or overwrites the file. Any exception is logged and turned into false, so
		/// callers only get a success flag.
		/// </summary>
		public bool SaveToFile(string fileName)
		{
			bool ret;
			try
			{
				using (FileStream f = new FileStream(fileName, FileMode.Create))
				{
					using (GZipStream zipS = new GZipStream(f, CompressionMode.Compress, false))
					{
						using (BinaryWriter bw = new BinaryWriter(zipS))
						{
							SaveBinaryWriter(bw);
						}
					}
				}
				ret = true;
			}
			catch (Exception e)
			{
				zalneBex.Logger.Iceberg.Error(e);
				ret = false;
			}
			return ret;
		}


		/// <summary>
		/// Returns null if the file is missing or if reading throws, with the exception logged.
		/// FileShare.ReadWrite lets the file be opened while another handle has it open for
		/// writing.
		/// </summary>
		public static StrategyEvaluatorSimpleGridExportData LoadFromFile(string fileName)
		{
			if (!File.Exists(fileName)) return null;

			StrategyEvaluatorSimpleGridExportData ret;
			try
			{

				using (FileStream f = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					using (GZipStream zipS = new GZipStream(f, CompressionMode.Decompress, false))
					{
						using (BinaryReader b = new BinaryReader(zipS)) { ret = ReadBinaryReader(b); }
					}
				}
			}
			catch (Exception e)
			{
				zalneBex.Logger.Iceberg.Error(e);
				ret = null;
			}
			return ret;
		}


		#endregion
	}

}
