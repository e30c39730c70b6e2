/*
 * Holds eighteen chart signal colors (a primary, secondary and exact color for each of long,
 * short, exit, stop loss, take profit and trailing stop signals) and moves them to and from a
 * binary stream. Defaults come from SetDefault, which picks a brighter or darker set from the
 * brightness of the current Metro canvas color, so the same call can give different colors under
 * different themes. SaveBinaryWriter packs a magic number, a version, the colors as ARGB integers
 * and a default flag into a memory buffer that LoadSave writes out, and ReadBinaryReader reads
 * such a buffer back in the same order. When the stored flag says the style was default, the
 * stored colors are replaced by the defaults of the theme active at load time.
 */
using calneVo;
using DevComponents.DotNetBar;
using System.Drawing;
using System.IO;

namespace miraFen
{
    public class ChartSignalsStyle
    {
        /// <summary>
        /// Starts from the theme-dependent defaults, so the colors depend on StyleManager's canvas
        /// color at the moment of construction; ReadBinaryReader, IsDefault and GetDefaultColors
        /// all rely on this.
        /// </summary>
        public ChartSignalsStyle()
        {
            SetDefault();
        }

        /// <summary>
        /// Copies every color and the default flag from rhs. This constructor does not chain to the
        /// parameterless one, so a null rhs leaves all eighteen colors as Color.Empty (ARGB 0) and
        /// the flag false, rather than applying SetDefault.
        /// </summary>
        public ChartSignalsStyle(ChartSignalsStyle rhs)
        {
            if (rhs == null)
            {
                return;
            }
            this.ColorLongPrimary = rhs.ColorLongPrimary;
            this.ColorLongSecondary = rhs.ColorLongSecondary;
            this.ColorLongExact = rhs.ColorLongExact;
            
            this.ColorShortPrimary = rhs.ColorShortPrimary;
            this.ColorShortSecondary = rhs.ColorShortSecondary;
            this.ColorShortExact = rhs.ColorShortExact;

            this.ColorExitPrimary = rhs.ColorExitPrimary;
            this.ColorExitSecondary = rhs.ColorExitSecondary;
            this.ColorExitExact = rhs.ColorExitExact;
            
            this.ColorStopLossPrimary = rhs.ColorStopLossPrimary;
            this.ColorStopLossSecondary = rhs.ColorStopLossSecondary;
            this.ColorStopLossExact = rhs.ColorStopLossExact;

            this.ColorTakeProfitPrimary = rhs.ColorTakeProfitPrimary;
            this.ColorTakeProfitSecondary = rhs.ColorTakeProfitSecondary;
            this.ColorTakeProfitExact = rhs.ColorTakeProfitExact;

            this.ColorTrailingStopPrimary = rhs.ColorTrailingStopPrimary;
            this.ColorTrailingStopSecondary = rhs.ColorTrailingStopSecondary;
            this.ColorTrailingStopExact = rhs.ColorTrailingStopExact;
          
            // The flag is copied, not recomputed, so the copy keeps whatever default state rhs
            // last recorded, even if rhs's public colors were edited since.
            this.m_isDefault = rhs.m_isDefault;
        }

        /// <summary>
        /// Converts a style from the beeChart namespace field by field. As with the copy
        /// constructor, a null argument leaves the colors empty instead of applying defaults.
        /// </summary>
        internal ChartSignalsStyle(beeChart.ChartSignalsStyle oldStyle)
        {
            if (oldStyle == null)
            {
                return;
            }
            this.ColorExitExact = oldStyle.ColorExitExact;
            this.ColorExitPrimary = oldStyle.ColorExitPrimary;
            this.ColorExitSecondary = oldStyle.ColorExitSecondary;
            this.ColorLongExact = oldStyle.ColorLongExact;
            this.ColorLongPrimary = oldStyle.ColorLongPrimary;
            this.ColorLongSecondary = oldStyle.ColorLongSecondary;
            this.ColorShortExact = oldStyle.ColorShortExact;
            this.ColorShortPrimary = oldStyle.ColorShortPrimary;
            this.ColorShortSecondary = oldStyle.ColorShortSecondary;
            this.ColorStopLossExact = oldStyle.ColorStopLossExact;
            this.ColorStopLossPrimary = oldStyle.ColorStopLossPrimary;
            this.ColorStopLossSecondary = oldStyle.ColorStopLossSecondary;
            this.ColorTakeProfitExact = oldStyle.ColorTakeProfitExact;
            this.ColorTakeProfitPrimary = oldStyle.ColorTakeProfitPrimary;
            this.ColorTakeProfitSecondary = oldStyle.ColorTakeProfitSecondary;
            this.ColorTrailingStopExact = oldStyle.ColorTrailingStopExact;
            this.ColorTrailingStopPrimary = oldStyle.ColorTrailingStopPrimary;
            this.ColorTrailingStopSecondary = oldStyle.ColorTrailingStopSecondary;
            // No flag is taken from the other type here, so it is derived by comparing against a
            // fresh default instance; the answer therefore depends on the theme active during
            // conversion. For example, a light-canvas default style converted while the canvas is
            // dark gives false.
            this.m_isDefault = this.IsDefault();
        }

        /// <summary>
        /// Each Proto_ property exposes one color as the 32-bit ARGB integer used in the binary
        /// layout; the setter rebuilds the color with Color.FromArgb, which keeps the channel
        /// values but not any known-color name.
        /// </summary>
        private int Proto_colorLongPrimary
        {
            get => this.ColorLongPrimary.ToArgb();
            set => this.ColorLongPrimary = Color.FromArgb(value);
        }

        private int Proto_colorLongSecondary
        {
            get => this.ColorLongSecondary.ToArgb();
            set => this.ColorLongSecondary = Color.FromArgb(value);
        }

        private int Proto_colorLongExact
        {
            get => this.ColorLongExact.ToArgb();
            set => this.ColorLongExact = Color.FromArgb(value);
        }

        private int Proto_colorShortPrimary
        {
            get => this.ColorShortPrimary.ToArgb();
            set => this.ColorShortPrimary = Color.FromArgb(value);
        }

        private int Proto_colorShortSecondary
        {
            get => this.ColorShortSecondary.ToArgb();
            set => this.ColorShortSecondary = Color.FromArgb(value);
        }

        private int Proto_colorShortExact
        {
            get => this.ColorShortExact.ToArgb();
            set => this.ColorShortExact = Color.FromArgb(value);
        }

        private int Proto_colorExitPrimary
        {
            get => this.ColorExitPrimary.ToArgb();
            set => this.ColorExitPrimary = Color.FromArgb(value);
        }

        private int Proto_colorExitSecondary
        {
            get => this.ColorExitSecondary.ToArgb();
            set => this.ColorExitSecondary = Color.FromArgb(value);
        }

        private int Proto_colorExitExact
        {
            get => this.ColorExitExact.ToArgb();
            set => this.ColorExitExact = Color.FromArgb(value);
        }

        private int Proto_colorStopLossPrimary
        {
            get => this.ColorStopLossPrimary.ToArgb();
            set => this.ColorStopLossPrimary = Color.FromArgb(value);
        }

        private int Proto_colorStopLossSecondary
        {
            get => this.ColorStopLossSecondary.ToArgb();
            set => this.ColorStopLossSecondary = Color.FromArgb(value);
        }

        private int Proto_colorStopLossExact
        {
            get => this.ColorStopLossExact.ToArgb();
            set => this.ColorStopLossExact = Color.FromArgb(value);
        }

        private int Proto_colorTakeProfitPrimary
        {
            get => this.ColorTakeProfitPrimary.ToArgb();
            set => this.ColorTakeProfitPrimary = Color.FromArgb(value);
        }

        private int Proto_colorTakeProfitSecondary
        {
            get => this.ColorTakeProfitSecondary.ToArgb();
            set => this.ColorTakeProfitSecondary = Color.FromArgb(value);
        }

        private int Proto_colorTakeProfitExact
        {
            get => this.ColorTakeProfitExact.ToArgb();
            set => this.ColorTakeProfitExact = Color.FromArgb(value);
        }

        private int Proto_colorTrailingStopPrimary
        {
            get => this.ColorTrailingStopPrimary.ToArgb();
            set => this.ColorTrailingStopPrimary = Color.FromArgb(value);
        }

        private int Proto_colorTrailingStopSecondary
        {
            get => this.ColorTrailingStopSecondary.ToArgb();
            set => this.ColorTrailingStopSecondary = Color.FromArgb(value);
        }

        private int Proto_colorTrailingStopExact
        {
            get => this.ColorTrailingStopExact.ToArgb();
            set => this.ColorTrailingStopExact = Color.FromArgb(value);
        }

        public void SetDefault()
        {
            // A dark canvas (brightness below 127) gets the full-intensity set; 127 or above gets
            // a set at roughly half intensity. For example, long primary is (0,255,0) on a dark
            // canvas and (0,128,0) on a light one. The three-argument FromArgb uses alpha 255.
            if (ColorUtils.GetBrightness(StyleManager.MetroColorGeneratorParameters.CanvasColor) < 127)
            {
                this.ColorLongPrimary = Color.FromArgb(0, 255, 0);
                this.ColorLongSecondary = Color.FromArgb(0, 128, 0);
                this.ColorLongExact = Color.FromArgb(255, 255, 255);
                this.ColorShortPrimary = Color.FromArgb(255, 0, 0);
                this.ColorShortSecondary = Color.FromArgb(128, 0, 0);
                this.ColorShortExact = Color.FromArgb(255, 255, 255);
                this.ColorExitPrimary = Color.FromArgb(255, 0, 255);
                this.ColorExitSecondary = Color.FromArgb(128, 0, 0);
                this.ColorExitExact = Color.FromArgb(255, 255, 0);
                this.ColorStopLossPrimary = Color.FromArgb(255, 0, 0);
                this.ColorStopLossSecondary = Color.FromArgb(128, 0, 0);
                this.ColorStopLossExact = Color.FromArgb(255, 0, 0);
                this.ColorTakeProfitPrimary = Color.FromArgb(0, 255, 0);
                this.ColorTakeProfitSecondary = Color.FromArgb(0, 128, 0);
                this.ColorTakeProfitExact = Color.FromArgb(0, 255, 0);
                this.ColorTrailingStopPrimary = Color.FromArgb(255, 0, 255);
                this.ColorTrailingStopSecondary = Color.FromArgb(128, 0, 128);
                this.ColorTrailingStopExact = Color.FromArgb(255, 0, 255);
            }
            else
            {
                // Light-canvas set: most channels that are 255 in the dark set become 128 and the
                // 128s become 64, and the long and short exact colors switch from white to black.
                this.ColorLongPrimary = Color.FromArgb(0, 128, 0);
                this.ColorLongSecondary = Color.FromArgb(0, 64, 0);
                this.ColorLongExact = Color.FromArgb(0, 0, 0);
                this.ColorShortPrimary = Color.FromArgb(128, 0, 0);
                this.ColorShortSecondary = Color.FromArgb(64, 0, 0);
                this.ColorShortExact = Color.FromArgb(0, 0, 0);
                this.ColorExitPrimary = Color.FromArgb(128, 0, 128);
                this.ColorExitSecondary = Color.FromArgb(64, 0, 0);
                this.ColorExitExact = Color.FromArgb(0, 0, 128);
                this.ColorStopLossPrimary = Color.FromArgb(128, 0, 0);
                this.ColorStopLossSecondary = Color.FromArgb(64, 0, 0);
                this.ColorStopLossExact = Color.FromArgb(128, 0, 0);
                this.ColorTakeProfitPrimary = Color.FromArgb(0, 128, 0);
                this.ColorTakeProfitSecondary = Color.FromArgb(0, 64, 0);
                this.ColorTakeProfitExact = Color.FromArgb(0, 128, 0);
                this.ColorTrailingStopPrimary = Color.FromArgb(128, 0, 128);
                this.ColorTrailingStopSecondary = Color.FromArgb(64, 0, 64);
                this.ColorTrailingStopExact = Color.FromArgb(128, 0, 128);
            }
            // Marks the style as default, so a later save stores the flag and a later load
            // reapplies the theme defaults.
            this.m_isDefault = true;
        }

        /// <summary>
        /// Compares all eighteen colors with a fresh instance built by SetDefault under the current
        /// theme. ARGB integers are compared rather than Color values, because Color equality also
        /// looks at name and known-color state, so a named color would not equal a FromArgb color
        /// with the same channels.
        /// </summary>
        private bool IsDefault()
        {
            var def = new ChartSignalsStyle();

            return this.ColorLongPrimary.ToArgb() == def.ColorLongPrimary.ToArgb() && this.ColorLongSecondary.ToArgb() == def.ColorLongSecondary.ToArgb() 
                && this.ColorLongExact.ToArgb() == def.ColorLongExact.ToArgb() && this.ColorShortPrimary.ToArgb() == def.ColorShortPrimary.ToArgb() 
                && this.ColorShortSecondary.ToArgb() == def.ColorShortSecondary.ToArgb() && this.ColorShortExact.ToArgb() == def.ColorShortExact.ToArgb() 
                && this.ColorExitPrimary.ToArgb() == def.ColorExitPrimary.ToArgb() && this.ColorExitSecondary.ToArgb() == def.ColorExitSecondary.ToArgb()
                && this.ColorExitExact.ToArgb() == def.ColorExitExact.ToArgb() && this.ColorStopLossPrimary.ToArgb() == def.ColorStopLossPrimary.ToArgb() 
                && this.ColorStopLossSecondary.ToArgb() == def.ColorStopLossSecondary.ToArgb() && this.ColorStopLossExact.ToArgb() == def.ColorStopLossExact.ToArgb()
                && this.ColorTakeProfitPrimary.ToArgb() == def.ColorTakeProfitPrimary.ToArgb() && this.ColorTakeProfitSecondary.ToArgb() == def.ColorTakeProfitSecondary.ToArgb()
                && this.ColorTakeProfitExact.ToArgb() == def.ColorTakeProfitExact.ToArgb() && this.ColorTrailingStopPrimary.ToArgb() == def.ColorTrailingStopPrimary.ToArgb()
                && this.ColorTrailingStopSecondary.ToArgb() == def.ColorTrailingStopSecondary.ToArgb() && this.ColorTrailingStopExact.ToArgb() == def.ColorTrailingStopExact.ToArgb();
        }

        /// <summary>
        /// Returns the current theme's default primary, secondary and exact colors through the ref
        /// parameters: the long set when isLong is true, the short set otherwise. The incoming
        /// values of the parameters are ignored.
        /// </summary>
        public static void GetDefaultColors(bool isLong, ref Color primaryColor, ref Color secondaryColor, ref Color extendedColor)
        {
            ChartSignalsStyle chartStyle = new ChartSignalsStyle();
            if (isLong)
            {
                primaryColor = chartStyle.ColorLongPrimary;
                secondaryColor = chartStyle.ColorLongSecondary;
                extendedColor = chartStyle.ColorLongExact;
                return;
            }
            primaryColor = chartStyle.ColorShortPrimary;
            secondaryColor = chartStyle.ColorShortSecondary;
            extendedColor = chartStyle.ColorShortExact;
        }

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            // A null writer makes this a no-op: nothing is written and the default flag is left as
            // it was.
            if (bw == null)
            {
                return;
            }
            // The record is built in a separate memory buffer and then handed to LoadSave.Write
            // with the outer writer, so ReadBinaryReader must obtain it through the matching
            // LoadSave.Read.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                {
                    // Payload layout: the magic number as int32, the version as int32 (1),
                    // eighteen ARGB int32 values, then one bool, 81 bytes in all. The colors go in
                    // long, short, exit, stop loss, take profit, trailing stop order, with
                    // primary, secondary and exact within each. ReadBinaryReader reads in exactly
                    // this order, so any change here must be matched there.
                    binaryWriter.Write(ChartSignalsStyle.MAGIC_NUMBER);
                    binaryWriter.Write(1);
                    // Refreshes the flag from the current colors before it is written, since
                    // callers may have changed the public color fields after SetDefault set it.
                    this.m_isDefault = this.IsDefault();
                    binaryWriter.Write(this.Proto_colorLongPrimary);
                    binaryWriter.Write(this.Proto_colorLongSecondary);
                    binaryWriter.Write(this.Proto_colorLongExact);
                    binaryWriter.Write(this.Proto_colorShortPrimary);
                    binaryWriter.Write(this.Proto_colorShortSecondary);
                    binaryWriter.Write(this.Proto_colorShortExact);
                    binaryWriter.Write(this.Proto_colorExitPrimary);
                    binaryWriter.Write(this.Proto_colorExitSecondary);
                    binaryWriter.Write(this.Proto_colorExitExact);
                    binaryWriter.Write(this.Proto_colorStopLossPrimary);
                    binaryWriter.Write(this.Proto_colorStopLossSecondary);
                    binaryWriter.Write(this.Proto_colorStopLossExact);
                    binaryWriter.Write(this.Proto_colorTakeProfitPrimary);
                    binaryWriter.Write(this.Proto_colorTakeProfitSecondary);
                    binaryWriter.Write(this.Proto_colorTakeProfitExact);
                    binaryWriter.Write(this.Proto_colorTrailingStopPrimary);
                    binaryWriter.Write(this.Proto_colorTrailingStopSecondary);
                    binaryWriter.Write(this.Proto_colorTrailingStopExact);
                    binaryWriter.Write(this.m_isDefault);
                    // Called inside both using blocks, while the memory stream still holds the
                    // complete payload and before it is disposed.
                    LoadSave.Write(bw, memoryStream);
                }
            }
        }

        internal static ChartSignalsStyle ReadBinaryReader(BinaryReader br)
        {
            // Returns null for a null reader without reading anything.
            if (br == null)
            {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                LoadSave.Read(br, memoryStream);
                // Rewinds the buffer to offset 0 so parsing starts at the magic number, wherever
                // LoadSave.Read left the position.
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (BinaryReader binaryReader = new BinaryReader(memoryStream))
                {
                    ChartSignalsStyle result;
                    // A wrong magic number yields null instead of a style. A buffer shorter than
                    // the 81-byte layout makes ReadInt32 or ReadBoolean throw
                    // EndOfStreamException, which is not caught here.
                    if (binaryReader.ReadInt32() != ChartSignalsStyle.MAGIC_NUMBER)
                    {
                        result = null;
                    }
                    else
                    {
                        // The version integer is read only to skip it; its value is not checked.
                        binaryReader.ReadInt32();
                        // The parameterless constructor first applies the current defaults, which
                        // the Proto_ setters then overwrite. The object initializer and the
                        // assignments below run in source order, so together they consume the
                        // eighteen integers in the order SaveBinaryWriter wrote them.
                        ChartSignalsStyle chartSignalsStyle = new ChartSignalsStyle
                        {
                            Proto_colorLongPrimary = binaryReader.ReadInt32(),
                            Proto_colorLongSecondary = binaryReader.ReadInt32(),
                            Proto_colorLongExact = binaryReader.ReadInt32(),
                            Proto_colorShortPrimary = binaryReader.ReadInt32(),
                            Proto_colorShortSecondary = binaryReader.ReadInt32(),
                            Proto_colorShortExact = binaryReader.ReadInt32(),
                            Proto_colorExitPrimary = binaryReader.ReadInt32(),
                            Proto_colorExitSecondary = binaryReader.ReadInt32(),
                            Proto_colorExitExact = binaryReader.ReadInt32(),
                            Proto_colorStopLossPrimary = binaryReader.ReadInt32()
                        };
                        chartSignalsStyle.Proto_colorStopLossSecondary = binaryReader.ReadInt32();
                        chartSignalsStyle.Proto_colorStopLossExact = binaryReader.ReadInt32();
                        chartSignalsStyle.Proto_colorTakeProfitPrimary = binaryReader.ReadInt32();
                        chartSignalsStyle.Proto_colorTakeProfitSecondary = binaryReader.ReadInt32();
                        chartSignalsStyle.Proto_colorTakeProfitExact = binaryReader.ReadInt32();
                        chartSignalsStyle.Proto_colorTrailingStopPrimary = binaryReader.ReadInt32();
                        chartSignalsStyle.Proto_colorTrailingStopSecondary = binaryReader.ReadInt32();
                        chartSignalsStyle.Proto_colorTrailingStopExact = binaryReader.ReadInt32();
                        chartSignalsStyle.m_isDefault = binaryReader.ReadBoolean();
                        // A style saved as default is reset to the defaults of the theme active
                        // now, and the stored colors are discarded. For example, a style saved on
                        // a light canvas with long primary (0,128,0) loads as (0,255,0) on a dark
                        // one.
                        if (chartSignalsStyle.m_isDefault)
                        {
                            chartSignalsStyle.SetDefault();
                        }
                        result = chartSignalsStyle;
                    }
                    return result;
                }
            }
        }

        /// <summary>
        /// Public mutable color fields that callers read and write directly. Changing one does not
        /// update m_isDefault, which is recomputed only when saving or converting.
        /// </summary>
        public Color ColorExitExact;

        public Color ColorExitPrimary;

        public Color ColorExitSecondary;

        public Color ColorLongExact;

        public Color ColorLongPrimary;

        public Color ColorLongSecondary;

        public Color ColorShortExact;

        public Color ColorShortPrimary;

        public Color ColorShortSecondary;

        public Color ColorStopLossExact;

        public Color ColorStopLossPrimary;

        public Color ColorStopLossSecondary;

        public Color ColorTakeProfitExact;

        public Color ColorTakeProfitPrimary;

        public Color ColorTakeProfitSecondary;

        public Color ColorTrailingStopExact;

        public Color ColorTrailingStopPrimary;

        public Color ColorTrailingStopSecondary;

        /// <summary>
        /// Set true by SetDefault, copied by the copy constructor, and recomputed through IsDefault
        /// on save and conversion. When it is read back as true, ReadBinaryReader reapplies the
        /// theme defaults.
        /// </summary>
        private bool m_isDefault;

        /// <summary>
        /// The first int32 of the serialized payload; ReadBinaryReader returns null when the stored
        /// value differs.
        /// </summary>
        private const int MAGIC_NUMBER = 326449379;

        /// <summary>
        /// Same value as the version integer that SaveBinaryWriter writes after the magic number.
        /// </summary>
        private const int BINARYWRITER_VERSION = 1;
    }
}
