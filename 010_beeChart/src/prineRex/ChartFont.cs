/*
 * Holds a chart text font as plain fields (name, point size and four style flags), converts a
 * System.Drawing.Font into that form, and stores it as a framed binary record. Saving writes a
 * magic number, a version and the fields into a memory buffer, which LoadSave.Write then passes to
 * the caller's writer. Reading gets the buffer back through LoadSave.Read and reads the same
 * fields in the same order.
 */
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using calneVo;
using raltaNix.Resources;

namespace beeChart
{
    //
    // Summary:
    //     Font settings used by chart text.
    public class ChartFont
    {
        //
        // Summary:
        //      name of font, like Arial, Comic Sans MS
        public string FontName = "Arial";
        //
        // Summary:
        //      size of font
        public int FontSize = 9;
        //
        // Summary:
        //      bool whether font style is bold
        public bool FontBold = false;
        //
        // Summary:
        //      bool whether font style is italic
        public bool FontItalic = false;
        //
        // Summary:
        //      bool whether font style is underline
        public bool FontUnderline = false;
        //
        // Summary:
        //      bool whether font style is strikeout
        public bool FontStrikeOut = false;

        /// <summary>
        /// Shared instance holding the field defaults (Arial, 9, no styles); it is a public mutable
        /// static field, so a change made through it is seen everywhere DefaultFont is used.
        /// </summary>
        public static ChartFont DefaultFont = new ChartFont();

        public ChartFont()
        {
        }

        /// <summary>
        /// Starts from Arial 9 and copies rhs over it; with a null rhs, CopyFrom returns early and
        /// the copy keeps Arial, 9 and all style flags off.
        /// </summary>
        public ChartFont(ChartFont rhs)
        {
            FontName = "Arial";
            FontSize = 9;
            CopyFrom(rhs);
        }

        //
        // Summary: 
        //		Copy parameters into this object
        //
        //Parameters:
        //	rhs:
        //      An ChartFont object.
        public void CopyFrom(ChartFont rhs)
        {
            // A null source leaves every field unchanged rather than throwing.
            if (rhs == null)
                return;

            FontName = rhs.FontName;
            FontSize = rhs.FontSize;
            FontBold = rhs.FontBold;
            FontItalic = rhs.FontItalic;
            FontUnderline = rhs.FontUnderline;
            FontStrikeOut = rhs.FontStrikeOut;
        }

        /// <summary>
        /// Returns null for a null font. The size is cast to int, which truncates, so a 9.75-point
        /// font becomes 9; each style flag is tested on its own, so Bold|Italic sets both FontBold
        /// and FontItalic.
        /// </summary>
        public static ChartFont FromFont(Font f)
        {
            if (f == null)
                return null;
            else
                return new ChartFont()
                {
                    FontName = f.FontFamily.Name,
                    FontSize = (int)f.Size,
                    FontBold = f.Style.HasFlag(FontStyle.Bold),
                    FontItalic = f.Style.HasFlag(FontStyle.Italic),
                    FontUnderline = f.Style.HasFlag(FontStyle.Underline),
                    FontStrikeOut = f.Style.HasFlag(FontStyle.Strikeout)
                };
        }

        #region save/load with BinaryReader and BinaryWriter

        /// <summary>
        /// Written first in each record and compared on read; a record that does not start with it
        /// makes ReadBinaryReader return null.
        /// </summary>
        const int MAGIC_NUMBER = 533226988;
        const int BINARYWRITER_VERSION = 1;
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            // The fields are buffered in their own stream first so LoadSave.Write can pass the
            // whole record to bw as one unit.
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(MAGIC_NUMBER);
                writer.Write(BINARYWRITER_VERSION);

                // BinaryWriter.Write(string) throws on null, so a null name is replaced by an
                // empty string, which also changes this object's FontName.
                if (string.IsNullOrEmpty(FontName))
                    FontName = string.Empty;

                // The field order here must match the initializer order in ReadBinaryReader
                // exactly, since the record carries no field names.
                writer.Write(FontName);
                writer.Write(FontSize);
                writer.Write(FontBold);
                writer.Write(FontItalic);
                writer.Write(FontUnderline);
                writer.Write(FontStrikeOut);

                LoadSave.Write(bw, ms);
            }
        }

        /// <summary>
        /// Returns null when br is null or the magic number does not match.
        /// </summary>
        internal static ChartFont ReadBinaryReader(BinaryReader br)
        {
            ChartFont font = null;

            if (br == null)
                return font;

            using (MemoryStream ms = new MemoryStream())
            {
                LoadSave.Read(br, ms);
                // Rewinds the buffer that LoadSave.Read has filled so reading starts at the magic
                // number.
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader reader = new BinaryReader(ms))
                {
                    if (reader.ReadInt32() != MAGIC_NUMBER)
                        return font;

                    // The version is read only to move past it; its value has no effect on how the
                    // fields are read.
                    reader.ReadInt32();
                    font = new ChartFont()
                    {
                        FontName = reader.ReadString(),
                        FontSize = reader.ReadInt32(),
                        FontBold = reader.ReadBoolean(),
                        FontItalic = reader.ReadBoolean(),
                        FontUnderline = reader.ReadBoolean(),
                        FontStrikeOut = reader.ReadBoolean()
                    };
                }
            }

            return font;
        }

        #endregion save/load with BinaryReader and BinaryWriter
    }
}
