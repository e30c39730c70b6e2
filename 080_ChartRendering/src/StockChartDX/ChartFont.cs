/*
 * ChartFont holds a font's name, size, bold and italic flags, converts to and from
 * System.Drawing.Font, and saves itself in a binary form. WriteTo writes a header integer, a
 * version number and the four fields into a memory buffer, then emits that buffer as one framed
 * block; ReadFrom reads back one block and parses it in the same order. The extension methods wrap
 * this with a leading null flag, so a written null font reads back as null.
 */
using System.Linq;
using System.Drawing;
using System.IO;
using Charting;
using StockChartDX.PriceStyles.Settings;

namespace StockChartDX
{
  public class ChartFont
  {
    public string FontName = "Arial";
    public float FontSize = 9;
    public bool FontBold;
    public bool FontItalic;

    /// <summary>
    /// A single shared instance set to Arial 9 regular by the static constructor; changes made to
    /// it are seen by every caller that uses it.
    /// </summary>
    public static ChartFont DefaultFont;

    static ChartFont()
    {
      DefaultFont = new ChartFont();
    }

    public ChartFont()
    {

    }

    /// <summary>
    /// Fields are reset to the defaults before copying, so a null rhs yields Arial 9 regular.
    /// </summary>
    public ChartFont(ChartFont rhs)
    {
      FontName = "Arial";
      FontSize = 9;
      CopyFrom(rhs);
    }

    public void CopyFrom(ChartFont rhs)
    {
      if (rhs == null) return;
      FontName = rhs.FontName;
      FontSize = rhs.FontSize;
      FontBold = rhs.FontBold;
      FontItalic = rhs.FontItalic;
    }

    /// <summary>
    /// Creates ChartFont object from standard System.Drawing.Font.
    /// </summary>
    public static ChartFont FromFont(System.Drawing.Font f)
    {
      if (f == null) return null;

      return new ChartFont()
      {
        FontName = f.FontFamily.Name,
        FontSize = f.Size,
        FontBold = f.Style.HasFlag(FontStyle.Bold),
        FontItalic = f.Style.HasFlag(FontStyle.Italic)
      };
    }

    public System.Drawing.Font ToFont()
    {
      // With both flags set the result is Bold | Italic; with neither it stays Regular.
      var fs = FontStyle.Regular;
      if (FontBold) fs |= FontStyle.Bold;
      if (FontItalic) fs |= FontStyle.Italic;
      return new System.Drawing.Font(FontName, FontSize, fs);
    }

    #region Serialization

    internal void WriteTo(System.IO.BinaryWriter bw)
    {
      if (bw == null) return;

      using (var ms = new MemoryStream())
      {
        using (var ms2 = new BinaryWriter(ms))
        {
          // ReadFrom compares this header value and returns null when it differs.
          ms2.Write(136438252);
          ms2.Write(1);
          // A null name is stored back as empty on this object, because BinaryWriter.Write(string)
          // throws on null.
          if (string.IsNullOrEmpty(FontName)) FontName = string.Empty;
          ms2.Write(FontName);
          ms2.Write(FontSize);
          ms2.Write(FontBold);
          ms2.Write(FontItalic);
          // The whole font record is written as one length-framed block, so ReadFrom can consume
          // exactly this block (inside the using: disposing ms2 closes ms, as its siblings do).
          DateTimeConversions.WriteStream(bw, ms);
        }
      }
    }

    internal static ChartFont ReadFrom(System.IO.BinaryReader br)
    {
      if (br == null) return null;

      using (var ms = new MemoryStream())
      {
        // The whole framed block is buffered and rewound before parsing, so the record is consumed
        // from br even when the header check fails.
        DateTimeConversions.ReadIntoStream(br, ms);
        ms.Seek(0, SeekOrigin.Begin);
        using (var dsr = new BinaryReader(ms))
        {
          if (dsr.ReadInt32() != 136438252)
            return null;
          // The version is read only to move past it; the fields follow in the order WriteTo wrote
          // them.
          var dsrVer = dsr.ReadInt32();
          return new ChartFont()
          {
            FontName = dsr.ReadString(),
            FontSize = dsr.ReadSingle(),
            FontBold = dsr.ReadBoolean(),
            FontItalic = dsr.ReadBoolean()
          };
        }
      }
    }

    #endregion Serialization
  }

  public static class ChartFontSerializationSupport
  {
      /// <summary>
      /// For class-constrained generic arguments, == compares references, not contents.
      /// </summary>
      internal static bool AreSelectionsEqual<T0, T1>(T1 first, T0 second, int key, int salt) where T0 : global::DataFeed.ChartSelection where T1 : global::DataFeed.ChartSelection => first == second;
      internal static void StartRendering<T0>(T0 g, char key, char salt) where T0 : global::unvell.D2DLib.D2DGraphics => g.BeginRender();

    public static void Write(this BinaryWriter bw, ChartFont f)
    {
      if (bw == null) return;
      // The flag written here is read first by ReadChartFont, so the order of the flag and the
      // block must stay the same on both sides.
      if (f == null)
      {
        bw.Write(true);
        return;
      }
      bw.Write(false);
      f.WriteTo(bw);
    }

    public static ChartFont ReadChartFont(this BinaryReader br)
    {
      if (br == null) return null;
      if (br.ReadBoolean()) return null;
      return ChartFont.ReadFrom(br);
    }
  }
}
