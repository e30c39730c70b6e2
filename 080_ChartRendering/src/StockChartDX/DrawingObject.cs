/*
 * Holds one chart drawing object (its type, two coordinate pairs with matching date and value
 * fields, text, font, colour, line and fill style, z-order and a list of numeric parameters) and
 * moves it to and from a binary stream. Serialize buffers the fields in a memory stream behind a
 * fixed marker and a version number, then hands that buffer to the outer writer. Deserialize reads
 * the buffer back, checks the marker and reads the fields in exactly the same order. Both
 * constructors start from the same defaults. A few static helpers each perform one action only
 * when a computed key matches.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;

using calneVo;
using Charting;
using StockChartDX.PriceStyles.Settings;

namespace StockChartDX
{
  public class DrawingObject
  {
    public int Color;
    public FillStyle FillStyle;
    public ChartFont Font;
    public string Key;
    public int LineStyle;
    public int LineWidth;
    public ObjectType ObjectType;
    public List<double> Parameters;
    public bool Selectable;
    public string Text;
    public int X1;
    /// <summary>
    /// The OptionalField attributes tell .NET formatter-based serialization that these fields may
    /// be absent in older serialized data; when they are missing, they keep their default values.
    /// </summary>
    [OptionalField(VersionAdded = 2)]
    public DateTime X1Date;
    public int X2;
    [OptionalField(VersionAdded = 2)]
    public DateTime X2Date;
    public double Y1;
    [OptionalField(VersionAdded = 3)]
    public double Y1Value;
    public double Y2;
    [OptionalField(VersionAdded = 3)]
    public double Y2Value;
    public ZOrder ZOrder;

    //---
    internal static Keys GetKeyCode<T0>(T0 e, char key1, char key2) where T0 : KeyEventArgs
    {
      // The loop runs once with i = 0, so e.KeyCode is returned only when (key2 ^ key1) - 38 is
      // zero; for any other pair of keys the result stays Keys.None.
      Keys key = Keys.None;
      for (int i = 0; i < 1; i++)
      {
        switch ((key2 ^ key1) - 38 ^ i)
        {
          case 0: key = e.KeyCode; break;
        }
      }
      return key;
    }
    //---
    internal static String GetSelectionTitle<T0>(T0 c, int key1, char key2) where T0 : DataFeed.ChartSelection
    {
      String t = null;
      for (int i = 0; i < 1; i++)
      {
        // Same single-pass gate: the title is fetched only when (key2 ^ key1) - 30 is zero,
        // otherwise null is returned.
        switch ((key2 ^ key1) - 30 ^ i)
        {
          case 0: t = c.GetTitle(); break;
        }
      }
      return t;
    }
    //---
    internal static void SetForeColor<T0>(T0 c, System.Drawing.Color color, short key1, int key2) where T0 : Control
    {
      for (int i = 0; i < 1; i++)
      {
        // ForeColor is assigned only when (key1 ^ key2) - 102 is zero; for any other keys the
        // control is left unchanged.
        switch ((key1 ^ key2) - 102 ^ i)
        {
          case 0: c.ForeColor = color; break;
        }
      }
    }
    //---
    internal static DateTime ConvertDateTimeKind(DateTime ts, DateTimeKind kind, short key1, short key2)
    {
      // DateTime.SpecifyKind keeps the ticks and only relabels the Kind; if the key test (key1 ^
      // key2) - 83 is not zero, default(DateTime) is returned instead.
      DateTime dtk = default(DateTime); for (int i = 0; i < 1; i++) { switch ((key1 ^ key2) - 83 ^ i) { case 0: dtk = DateTime.SpecifyKind(ts, kind); break; } }
      return dtk;
    }

    public DrawingObject()
    {
      Key = String.Empty;
      ObjectType = ObjectType.otTextArea;
      Text = String.Empty;
      Font = new ChartFont();
      // Color.Empty converts to ARGB 0, which is the default colour value.
      Color = System.Drawing.Color.Empty.ToArgb();
      LineWidth = 1;
      FillStyle = StockChartDX.FillStyle.fsOpaque;
      ZOrder = StockChartDX.ZOrder.zOrderFront;
      Parameters = new List<double>();
      Selectable = true;
      // MinValue dates and NaN values are the defaults for the version 2 and 3 fields when nothing
      // sets them.
      X1Date = DateTime.MinValue;
      X2Date = DateTime.MinValue;
      Y1Value = double.NaN;
      Y2Value = double.NaN;
    }

    /// <summary>
    /// The defaults are applied first, so a null rhs yields the same object as the parameterless
    /// constructor.
    /// </summary>
    public DrawingObject(DrawingObject rhs)
    {
      Key = String.Empty;
      ObjectType = ObjectType.otTextArea;
      Text = String.Empty;
      Font = new ChartFont();
      Color = System.Drawing.Color.Empty.ToArgb();
      LineWidth = 1;
      FillStyle = StockChartDX.FillStyle.fsOpaque;
      ZOrder = StockChartDX.ZOrder.zOrderFront;
      Parameters = new List<double>();
      Selectable = true;
      X1Date = DateTime.MinValue;
      X2Date = DateTime.MinValue;
      Y1Value = double.NaN;
      Y2Value = double.NaN;
      if (rhs != null)
      {
        Key = rhs.Key;
        ObjectType = rhs.ObjectType;
        X1 = rhs.X1;
        X2 = rhs.X2;
        Y1 = rhs.Y1;
        Y2 = rhs.Y2;
        Selectable = rhs.Selectable;
        Text = rhs.Text;
        // A new ChartFont is built from rhs.Font, so this object does not hold the source's font
        // reference.
        Font = new ChartFont(rhs.Font);
        Color = rhs.Color;
        LineStyle = rhs.LineStyle;
        LineWidth = rhs.LineWidth;
        FillStyle = rhs.FillStyle;
        ZOrder = rhs.ZOrder;
        // The values are added to this object's own new list, so later edits to one object's
        // Parameters do not show in the other.
        Parameters.AddRange(rhs.Parameters);
        X1Date = rhs.X1Date;
        X2Date = rhs.X2Date;
        Y1Value = rhs.Y1Value;
        Y2Value = rhs.Y2Value;
      }
    }

    /// <summary>
    /// Guards against a null Parameters list after deserialization, so callers can enumerate it
    /// without a null check.
    /// </summary>
    private void initv2v3()
    {
      if (Parameters == null)
        Parameters = new List<double>();
    }

    public override String ToString()
    {
      // Each output line pairs a label from a string lookup helper with one field. Y1 and Y2 use a
      // culture from DrawingTool, while the value fields and parameters use the invariant culture.
      StringBuilder s5 = new StringBuilder();
      s5.Append(OnChangeTimeframeArgs.GetCachedString(0, null, null, 2146730268)).AppendLine(Key);
      s5.Append(OpenPositionSettingsExtensions.DecodeString(6, 15L, 1323761692)).AppendLine(this.ObjectType.ToString());
      s5.Append(PriceStyleParameters.LookupString(251988870, 'Ð', 10L, 3)).AppendLine(X1.ToString());
      s5.Append(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(RenkoParameters.PriceSourceEnum), 8, 1772198432)).AppendLine(Y1.ToString(DrawingTool.GetCulture(755, 648)));
      s5.Append(RealTimeVolumeParameters.DecodeString('_', 1536572420, 5)).AppendLine(X2.ToString());
      s5.Append(CandlesFootprintImbalanceAborptionParameters.DecodeString(2, null, 1181159330)).AppendLine(Y2.ToString(DrawingTool.GetCulture(327, 316)));
      s5.Append(AverageTrueRangeIndicator.DisplayItemState.LookupString(7, null, 371910149)).AppendLine(Selectable.ToString());
      s5.Append(PriceStyleParameters.LookupString(251988888, 'S', 6L, 3)).AppendLine(Text);
      s5.Append(OnChangeTimeframeArgs.GetCachedString(6, null, null, 2146730259)).AppendLine(OrderLine.FormatValue<object>(Font, 'Ű', 363));
      s5.Append(RealTimeVolumeParameters.DecodeString('ù', 1536572419, 8)).AppendLine(Color.ToString());
      s5.Append(CandlesFootprintImbalanceAborptionParameters.DecodeString(0, null, 1181159338)).AppendLine(this.LineStyle.ToString());
      s5.Append(ChartStateRecord.DecodeString(0, 1046789616, 14)).AppendLine(LineWidth.ToString());
      s5.Append(OnChangeTooltipArgs.DecodeString(1, null, 234845930, null)).AppendLine(this.FillStyle.ToString());
      s5.Append(CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1181159314)).AppendLine(this.ZOrder.ToString());
      // Both dates are formatted with a pattern string that comes from the lookup helper.
      s5.Append(OnChangeTimeframeArgs.GetCachedString(0, null, null, 2146730285)).AppendLine(X1Date.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(2, null, 1181159297)));
      s5.Append(OpenPositionSettingsExtensions.DecodeString(5, 1L, 1323761709)).AppendLine(X2Date.ToString(CandlesFootprintImbalanceAborptionParameters.DecodeString(3, null, 1181159296)));
      s5.Append(CandlesFootprintImbalanceAborptionParameters.DecodeString(2, null, 1181159287)).AppendLine(Y1Value.ToString(CultureInfo.InvariantCulture));
      s5.Append(AverageTrueRangeIndicator.DisplayItemState.LookupString(1, null, 371910157)).AppendLine(Y2Value.ToString(CultureInfo.InvariantCulture));
      s5.Append(OnChangeTooltipArgs.DecodeString(8, null, 234845934, null)).AppendLine(Parameters.Count.ToString());
      // The parameters are numbered from 0, one line each. For example, [1.5, 2] produces entries
      // 0=1.5 and 1=2 after the count line.
      int cont = 0;
      foreach (var t in Parameters)
      {
        s5.Append(OpenPositionSettingsExtensions.DecodeString(2, 2L, 1323761712)).Append(cont++).Append('=').AppendLine(t.ToString(CultureInfo.InvariantCulture));
      }
      return s5.ToString();
    }

    internal void Serialize(BinaryWriter bw)
    {
      // A null writer writes nothing and raises no error.
      if (bw == null)
        return;

      // The fields are first written to a memory buffer, which is then passed to the outer writer
      // as one block through DateTimeConversions.WriteStream.
      using (MemoryStream ms = new MemoryStream())
      {
        using (BinaryWriter writer = new BinaryWriter(ms))
        {
          // The marker 899194345 is the value Deserialize checks first, and it is followed by the
          // version number 1. The field order below must match Deserialize exactly.
          writer.Write(899194345);
          writer.Write(1);
          // BinaryWriter.Write(string) throws on null, so a null Key or Text is replaced with an
          // empty string here, and that change stays on the object.
          if (Key == null)
            Key = String.Empty;
          if (Text == null)
            Text = String.Empty;
          writer.Write(Key);
          writer.Write((int)ObjectType);
          writer.Write(X1);
          writer.Write(Y1);
          writer.Write(X2);
          writer.Write(Y2);
          writer.Write(Selectable);
          writer.Write(Text);
          ChartFontSerializationSupport.Write(writer, Font);
          writer.Write(Color);
          writer.Write(LineStyle);
          writer.Write(LineWidth);
          writer.Write((int)FillStyle);
          writer.Write((int)ZOrder);
          LoadSave.WriteObject(writer, Parameters);
          // Only the Ticks are stored, so the DateTimeKind is not kept; dates read back have Kind
          // Unspecified.
          writer.Write(X1Date.Ticks);
          writer.Write(X2Date.Ticks);
          writer.Write(Y1Value);
          writer.Write(Y2Value);
          DateTimeConversions.WriteStream(bw, ms);
        }
      }
    }

    /// <summary>
    /// Returns null for a null reader or an unrecognised marker; otherwise it returns a fully
    /// populated object.
    /// </summary>
    internal static DrawingObject Deserialize(BinaryReader reader)
    {
      if (reader == null)
        return null;

      using (MemoryStream ms = new MemoryStream())
      {
        // The block written by Serialize is loaded into memory, and Position is reset to 0 so that
        // reading starts at the marker rather than at the end of the stream.
        DateTimeConversions.ReadIntoStream(reader, ms);
        ms.Position = 0;
      
        using (BinaryReader reader1 = new BinaryReader(ms))
        {
          int version = reader1.ReadInt32();
          if (version == 899194345)
          {
            // The version number is read only to move past it; its value does not change how the
            // fields are read.
            reader1.ReadInt32();
            DrawingObject ret = new DrawingObject()
            {
              Key = reader1.ReadString(),
              ObjectType = (ObjectType)reader1.ReadInt32(),
              X1 = reader1.ReadInt32(),
              Y1 = reader1.ReadDouble(),
              X2 = reader1.ReadInt32(),
              Y2 = reader1.ReadDouble(),
              Selectable = reader1.ReadBoolean(),
              Text = reader1.ReadString(),
              Font = ChartFontSerializationSupport.ReadChartFont(reader1),
              Color = reader1.ReadInt32(),
              LineStyle = reader1.ReadInt32(),
              LineWidth = reader1.ReadInt32(),
              FillStyle = (FillStyle)reader1.ReadInt32(),
              ZOrder = (ZOrder)reader1.ReadInt32(),
              Parameters = LoadSave.ReadObject<List<double>>(reader1),
              X1Date = new DateTime(reader1.ReadInt64()),
              X2Date = new DateTime(reader1.ReadInt64()),
              Y1Value = reader1.ReadDouble(),
              Y2Value = reader1.ReadDouble()
            };
            // Runs the null-list guard on the deserialized Parameters.
            ret.initv2v3();
            return ret;
          }
          // A mismatched marker returns null after the block has been read, so the outer reader
          // has already moved past this object's data.
          return null;
        }
      }
    }
  }
}
