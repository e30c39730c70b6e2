/*
 * Stores a chart text style (enabled flag, color, line style, width and font) as one binary block
 * and reads it back. SaveTo first writes a marker int, a format int and the fields into a memory
 * buffer, then passes that buffer to LoadSave.Write. LoadFrom gets the block back through
 * LoadSave.Read, checks the marker and reads the fields in the same order.
 */
using System.IO;
using StockChartDX;
using calneVo;

namespace App.ChartSettings
{
    internal sealed class ChartTextStyle
    {
        public ChartFont Font;
        public bool IsEnabled;
        public unvell.D2DLib.D2DColor Color;
        public LineStyle Style;
        public int Width;

        internal void SaveTo(BinaryWriter writer)
        {
            // A null writer makes SaveTo do nothing, so no block is written.
            if (writer == null)
                return;

            #region [.stream.]
            using (System.IO.Stream stream = new MemoryStream())
            using (var sw = new BinaryWriter(stream as MemoryStream))
            {
                // LoadFrom tests this marker first, and the int after it is read but ignored.
                sw.Write(0x14CB8479);
                sw.Write(1);

                // This field order must match the initializer order in LoadFrom, or loading
                // misreads every later field.
                sw.Write(this.IsEnabled);
                sw.Write(OptimizeParameterForm.ColorToInt(ref this.Color, 601, 'ɇ'));
                sw.Write((int)Style);
                sw.Write(this.Width);
                ChartFontSerializationSupport.Write(sw, this.Font);

                LoadSave.Write(writer, stream as MemoryStream);
            }
            #endregion
        }

        internal static ChartTextStyle LoadFrom(BinaryReader reader)
        {
            // A null reader and a wrong marker both give null, so callers must handle null.
            if (reader == null)
                return null;

            #region [.stream.]
            using (var sr_ = new MemoryStream())
            {
                LoadSave.Read(reader, sr_);
                // Rewinding makes reading start at the block's first byte.
                sr_.Seek(0, SeekOrigin.Begin);
                using (var sr = new BinaryReader(sr_))
                {
                    if (sr.ReadInt32() != 0x14CB8479)
                        return null;
                    sr.ReadInt32();

                    // Initializer expressions run in the order written, which matches the write
                    // order in SaveTo.
                    return new ChartTextStyle() { 
                        IsEnabled = sr.ReadBoolean(),
                        Color = TpoParametersEditor.ColorFromInt(sr.ReadInt32(), 433, 'Ǽ'),
                        Style = (LineStyle)sr.ReadInt32(),
                        Width = sr.ReadInt32(),
                        Font = ChartFontSerializationSupport.ReadChartFont(sr),
                    };
                }
            }
            #endregion
        }

        internal sealed class ChartHolder
        {
            internal ThreadSafeObject<miraFen.ctlChart> Chart;
        }

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(char key, int id, int salt)
        {
            return string.Empty;
        }
    }
}
