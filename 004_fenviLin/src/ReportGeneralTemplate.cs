/*
 * Stores a report template's chart settings and Gantt functions, and saves or loads them as a
 * gzip-compressed file. Saving writes a magic number, a version and then the five settings
 * objects, in a fixed order, into a memory buffer that calneVo.LoadSave.Write passes on to the
 * gzip writer. Loading reads them back in the same order. If that read throws, loading falls back
 * to deserializing the whole file with BinaryFormatter, after which the OnDeserialized hook fills
 * in missing Gantt functions. Load_FromFile and Save_inFile log failures and return null or false
 * instead of throwing.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.IO.Compression;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using fenviLin.My;

namespace fenviLin;

[Serializable]
public class ReportGeneralTemplate
{
	public SingleSignal_Chart_Settings _MySingleSignal_Chart_Settings;

	public Aggregate_Chart_Settings _MyAggregate_Chart_Settings;

	public Aggregate_Chart_GANTT_Settings _MyAggregate_Chart_GANTT_Settings;

	public Aggregate_Chart_CHARTS_Settings _MyAggregate_Chart_Charts_Settings;

	public Gantt_Functions _GANTT_MyGanttFunctions;

	/// <summary>
	/// The save and load methods use the literal value, not this constant, so editing the constant
	/// alone changes neither of them.
	/// </summary>
	private const int MAGIC_NUMBER = 657582416;

	/// <summary>
	/// The reader reads this version value and discards it, so nothing branches on it.
	/// </summary>
	private const int BINARYWRITER_VERSION = 1;

	/// <summary>
	/// The constructor leaves _GANTT_MyGanttFunctions null. Only the factory method and
	/// OnDeserialized set it.
	/// </summary>
	public ReportGeneralTemplate()
	{
		_MySingleSignal_Chart_Settings = SingleSignal_Chart_Settings.Default_Single_Chart_Settings;
		_MyAggregate_Chart_Settings = Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings;
		_MyAggregate_Chart_GANTT_Settings = Aggregate_Chart_GANTT_Settings.Default_Aggregate_Chart_GANTT_Settings;
		_MyAggregate_Chart_Charts_Settings = Aggregate_Chart_CHARTS_Settings.Default_Aggregate_Chart_Charts_Settings;
	}

	/// <summary>
	/// Unlike the bare constructor, this also sets the Gantt functions to their default. The other
	/// four assignments repeat what the constructor already did.
	/// </summary>
	public static ReportGeneralTemplate Get_Default_ReportGeneralTemplate_brameDor()
	{
		return new ReportGeneralTemplate
		{
			_MySingleSignal_Chart_Settings = SingleSignal_Chart_Settings.Default_Single_Chart_Settings,
			_MyAggregate_Chart_Settings = Aggregate_Chart_Settings.Default_Aggregate_Chart_Settings,
			_MyAggregate_Chart_GANTT_Settings = Aggregate_Chart_GANTT_Settings.Default_Aggregate_Chart_GANTT_Settings,
			_MyAggregate_Chart_Charts_Settings = Aggregate_Chart_CHARTS_Settings.Default_Aggregate_Chart_Charts_Settings,
			_GANTT_MyGanttFunctions = (Gantt_Functions)Gantt_Functions.GetDefault
		};
	}

	[OnDeserializing]
	private void OnDeserializing(StreamingContext sc)
	{
	}

	/// <summary>
	/// Runs after the BinaryFormatter fallback. If the stored data held no Gantt functions, they
	/// are set to the default so callers never get null there.
	/// </summary>
	[OnDeserialized]
	private void OnDeserialized(StreamingContext sc)
	{
		if (!(_GANTT_MyGanttFunctions != null))
		{
			_GANTT_MyGanttFunctions = (Gantt_Functions)Gantt_Functions.GetDefault;
		}
	}

	public static ReportGeneralTemplate Load_FromFile(string CompleteFileName)
	{
		// An empty or whitespace-only name returns null without opening any file.
		if (Strings.Trim(CompleteFileName).Length == 0)
		{
			return null;
		}
		ReportGeneralTemplate result;
		// The reader chain is file, then gzip decompression, then BinaryReader, which mirrors how
		// Save_inFile writes.
		try
		{
			using FileStream input = new FileStream(CompleteFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			using GZipStream input2 = new GZipStream(input, CompressionMode.Decompress);
			using BinaryReader reader = new BinaryReader(input2);
			// A file whose unpacked content lacks the magic number returns null here without an
			// exception. The fallback below runs only when this read throws.
			result = Load_FromBinaryReader(reader);
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			Exception ex2 = ex;
			try
			{
				if (Strings.Trim(CompleteFileName).Length == 0)
				{
					result = null;
				}
				else
				{
					// The fallback reads the whole raw file and deserializes it with
					// BinaryFormatter, using a SavedTypesBinder built for this type.
					BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new calneVo.LoadSave.SavedTypesBinder(typeof(ReportGeneralTemplate)) };
					byte[] bytes = MyProject.Computer.FileSystem.ReadAllBytes(CompleteFileName);
					using MemoryStream serializationStream = new MemoryStream(bytes);
					ReportGeneralTemplate reportGeneralTemplate = (ReportGeneralTemplate)binaryFormatter.Deserialize(serializationStream);
					result = reportGeneralTemplate;
				}
				ProjectData.ClearProjectError();
			}
			catch (Exception ex3)
			{
				ProjectData.SetProjectError(ex3);
				Exception ex4 = ex3;
				// Both ways of loading failed, so the error is logged and null is returned.
				zalneBex.Logger.Main.Error(ex4);
				result = null;
				ProjectData.ClearProjectError();
			}
		}
		return result;
	}

	public bool Save_inFile(string CompleteFileName, ref string OutputMessager)
	{
		try
		{
			if (Strings.Trim(CompleteFileName).Length == 0)
			{
				return false;
			}
			using FileStream output = new FileStream(CompleteFileName, FileMode.Create);
			using GZipStream output2 = new GZipStream(output, CompressionMode.Compress);
			using BinaryWriter writer = new BinaryWriter(output2);
			SaveToBinaryWriter(writer);
			// On success the message is empty. On failure it holds "Error : " followed by the
			// exception text.
			OutputMessager = "";
			return true;
		}
		catch (Exception ex)
		{
			ProjectData.SetProjectError(ex);
			Exception ex2 = ex;
			OutputMessager = "Error : " + ex2.ToString();
			zalneBex.Logger.Main.Error(ex2);
			ProjectData.ClearProjectError();
			return false;
		}
	}

	internal void SaveToBinaryWriter(BinaryWriter writer)
	{
		// A null writer makes the method write nothing and report nothing.
		if ((writer != null))
		{
			using MemoryStream memoryStream = new MemoryStream();
			using BinaryWriter writer2 = new BinaryWriter(memoryStream);
			// Fields are buffered in memory first so LoadSave.Write can pass the whole block to
			// the outer writer. The write order must match the read order in
			// Load_FromBinaryReader.
			writer2.Write(657582416);
			writer2.Write(1);
			SerializationSupport.Write(writer2, _MySingleSignal_Chart_Settings);
			SerializationSupport.Write(writer2, _MyAggregate_Chart_Settings);
			SerializationSupport.Write(writer2, _MyAggregate_Chart_GANTT_Settings);
			SerializationSupport.Write(writer2, _MyAggregate_Chart_Charts_Settings);
			SerializationSupport.Write(writer2, _GANTT_MyGanttFunctions);
			calneVo.LoadSave.Write(writer, memoryStream);
		}
	}

	internal static ReportGeneralTemplate Load_FromBinaryReader(BinaryReader reader)
	{
		if (reader == null)
		{
			return null;
		}
		using MemoryStream memoryStream = new MemoryStream();
		// LoadSave.Read fills the buffer with the stored block. The buffer is rewound before
		// parsing because writing leaves its position at the end.
		calneVo.LoadSave.Read(reader, memoryStream);
		memoryStream.Seek(0L, SeekOrigin.Begin);
		using BinaryReader input = new BinaryReader(memoryStream);
		if (input.ReadInt32() != 657582416)
		{
			return null;
		}
		// The version value is skipped.
		input.ReadInt32();
		// The new instance starts with the constructor's defaults, and each field is then replaced
		// by the value read.
		ReportGeneralTemplate reportGeneralTemplate = new ReportGeneralTemplate();
		SingleSignal_Chart_Settings mySingleSignal_Chart_Settings = SerializationSupport.ReadSingleSignal_Chart_Settings(input);
		Aggregate_Chart_Settings myAggregate_Chart_Settings = SerializationSupport.ReadAggregate_Chart_Settings(input);
		Aggregate_Chart_GANTT_Settings myAggregate_Chart_GANTT_Settings = SerializationSupport.ReadAggregate_Chart_GANTT_Settings(input);
		Aggregate_Chart_CHARTS_Settings myAggregate_Chart_Charts_Settings = SerializationSupport.ReadAggregate_Chart_CHARTS_Settings(input);
		Gantt_Functions gANTT_MyGanttFunctions = SerializationSupport.ReadGantt_Functions(input);
		reportGeneralTemplate._MySingleSignal_Chart_Settings = mySingleSignal_Chart_Settings;
		reportGeneralTemplate._MyAggregate_Chart_Settings = myAggregate_Chart_Settings;
		reportGeneralTemplate._MyAggregate_Chart_GANTT_Settings = myAggregate_Chart_GANTT_Settings;
		reportGeneralTemplate._MyAggregate_Chart_Charts_Settings = myAggregate_Chart_Charts_Settings;
		reportGeneralTemplate._GANTT_MyGanttFunctions = gANTT_MyGanttFunctions;
		return reportGeneralTemplate;
	}
}
