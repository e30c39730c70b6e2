/*
 * Saves and loads indicator display settings in a framed binary format. Each SaveBinaryWriter
 * writes a magic number, a format version and its fields into a private memory stream, then passes
 * that buffer to LoadSave.Write on the outer writer. ReadBinaryReader fills a buffer with
 * LoadSave.Read, rewinds it, checks the magic number and reads the fields back in the order they
 * were written. DataManagerScriptedIndicator writes a count and then nests each IndicatorCell
 * through SerializationSupport. Both classes are also marked for .NET serialization, with
 * OptionalField marking the members added later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevComponents.DotNetBar.SuperGrid;
using brameDor;
using calneVo;
using System.Runtime.Serialization;

namespace lorreRia
{
  [Serializable]
  public class IndicatorCell
  {
    public string Name;
    public int ForeColor, BackColor;

    [OptionalField(VersionAdded=2)]
    public int paramIndex = 0;

    /// <summary>
    /// Cell2 is skipped by .NET serialization and by SaveBinaryWriter, so it is null after any
    /// load.
    /// </summary>
    [NonSerialized]
    public GridCell Cell2;

    private const int MAGIC_NUMBER = 390468061;
    private const int BINARYWRITER_VERSION = 1;

    public IndicatorCell()
    {
    }

    public IndicatorCell(string SeriesName, int CellForeColor, int CellBackColor)
    {
      Name = SeriesName;
      ForeColor = CellForeColor;
      BackColor = CellBackColor;

    }

    /// <summary>
    /// Copies every field, but Cell2 ends up as the same GridCell object that rhs holds.
    /// </summary>
    public IndicatorCell(IndicatorCell rhs)
    {
      Name = rhs.Name;
      ForeColor = rhs.ForeColor;
      BackColor = rhs.BackColor;
      paramIndex = rhs.paramIndex;
      Cell2 = rhs.Cell2;
    }

    #region Binary Save/Read
    internal void SaveBinaryWriter(BinaryWriter bw)
    {

      if (bw == null) return;

      using (MemoryStream ms = new MemoryStream())
      {
        using (BinaryWriter bw2 = new BinaryWriter(ms))
        {
          bw2.Write(MAGIC_NUMBER);
          bw2.Write(BINARYWRITER_VERSION);

          // BinaryWriter.Write(string) throws on null, so a null Name is first changed to empty,
          // and that change stays on this object.
          if (string.IsNullOrEmpty(Name))
            Name = string.Empty;

          bw2.Write(Name);

          bw2.Write(ForeColor);

          bw2.Write(BackColor);

          bw2.Write(paramIndex);

          LoadSave.Write(bw, ms);
        }
      }
    }

    internal static IndicatorCell ReadBinaryReader(BinaryReader br)
    {
      if (br == null) return null;

      using (MemoryStream ms = new MemoryStream())
      {
        LoadSave.Read(br, ms);

        ms.Seek(0, SeekOrigin.Begin);

        using (BinaryReader br2 = new BinaryReader(ms))
        {
          // A wrong magic number makes the method return null instead of throwing, so callers must
          // check for null.
          if (br2.ReadInt32() != IndicatorCell.MAGIC_NUMBER) return null;

          // The version is read only to move past it and is not checked.
          br2.ReadInt32();

          var result = new IndicatorCell();
          result.Name = br2.ReadString();
          result.ForeColor = br2.ReadInt32();
          result.BackColor = br2.ReadInt32();
          result.paramIndex = br2.ReadInt32();
          return result;
        }
      }
    }

    #endregion
  }

  [Serializable]
  public class DataManagerScriptedIndicator
  {
    public Guid ID = Guid.NewGuid();

    public ScriptedIndicator Script;

    public List<IndicatorCell> Series = new List<IndicatorCell>();

    [OptionalField(VersionAdded = 2)]
    public bool ShowParametersInTitles = true;

    private const int MAGIC_NUMBER = 48278994;
    private const int BINARYWRITER_VERSION = 1;

    public DataManagerScriptedIndicator()
    {
    }

    public DataManagerScriptedIndicator(ScriptedIndicator indicator)
    {
      ID = Guid.NewGuid();
      Series = new List<IndicatorCell>();
      ShowParametersInTitles = true;

      Script = indicator;
    }

    /// <summary>
    /// Unlike the ScriptedIndicator constructor, this keeps src.ID. Cells are added by reference,
    /// so both objects share them, and null entries are dropped. A null src gives a new ID and an
    /// empty list.
    /// </summary>
    public DataManagerScriptedIndicator(DataManagerScriptedIndicator src)
    {
      ID = Guid.NewGuid();
      Series = new List<IndicatorCell>();
      ShowParametersInTitles = true;

      if (src == null)
        return;

      ID = src.ID;
      Script = src.Script;

      Series = new List<IndicatorCell>();

      if (src.Series != null)
      {
        foreach (var item in src.Series)
        {
          if (item != null)
          {
            Series.Add(item);
          }
        }
      }

      ShowParametersInTitles = src.ShowParametersInTitles;
    }

    /// <summary>
    /// Called at the end of ReadBinaryReader so that Series is never left null.
    /// </summary>
    private void ProtoAfterDeserialization()
    {
      if (Series == null)
        Series = new List<IndicatorCell>();
    }

    #region Binary Save/Read
    internal void SaveBinaryWriter(BinaryWriter bw)
    {
      if (bw == null) return;

      using (MemoryStream ms = new MemoryStream())
      {
        using (BinaryWriter bw2 = new BinaryWriter(ms))
        {
          bw2.Write(MAGIC_NUMBER);
          bw2.Write(BINARYWRITER_VERSION);

          // Written as 16 raw bytes to match ReadBytes(16) on load.
          bw2.Write(ID.ToByteArray());
          bw2.Write(Script);
          bw2.Write(ShowParametersInTitles);

          // A null Series is written as a count of 0 and comes back as an empty list.
          int Count = Series != null ? Series.Count : 0;

          bw2.Write(Count);

          if (Count > 0)
          {
            foreach (var item in Series)
            {
              SerializationSupport.Write(bw2, item);
            }
          }

          LoadSave.Write(bw, ms);
        }
      }
    }

    internal static DataManagerScriptedIndicator ReadBinaryReader(BinaryReader br)
    {
      if (br == null) return null;

      using (MemoryStream ms = new MemoryStream())
      {
        LoadSave.Read(br, ms);

        ms.Seek(0, SeekOrigin.Begin);

        using (BinaryReader br2 = new BinaryReader(ms))
        {
          if (br2.ReadInt32() != DataManagerScriptedIndicator.MAGIC_NUMBER) return null;

          br2.ReadInt32();

          var result = new DataManagerScriptedIndicator();
          result.ID = new System.Guid(br2.ReadBytes(16));
          result.Script = br2.ReadScriptedIndicator();
          result.ShowParametersInTitles = br2.ReadBoolean();

          if (result.Series == null)
            result.Series = new List<IndicatorCell>();

          var iCount = br2.ReadInt32();

          if (iCount > 0)
          {
            int i = 0;
            while (i < iCount)
            {
              // Null cells are skipped, so the list can end up shorter than iCount. For example, a
              // count of 3 with one null read gives 2 entries.
              var item = SerializationSupport.ReadIndicatorCell(br2);
              if (item != null)
              {
                result.Series.Add(item);
              }

              i++;
            }
          }

          result.ProtoAfterDeserialization();
          return result;
        }
      }
    }

    #endregion
  }
}
