/*
 * Holds the eighteen colors used to draw trade signals (long, short, exit, stop loss, take profit
 * and trailing stop, each with primary, secondary and exact shades) and saves or loads them as one
 * binary record. SetDefault chooses the starting palette from the canvas color of the DotNetBar
 * style manager, so the defaults follow the active theme. SaveBinaryWriter first checks whether
 * the colors still equal a freshly built default instance and stores that as a flag. It then
 * writes a header, the colors as ARGB integers and the flag into a memory stream handed to
 * calneVo.LoadSave. ReadBinaryReader reads the fields back in the same order and swaps in the
 * current theme's defaults when the flag is set.
 */
using System.Drawing;
using System.IO;

namespace beeChart
{
    public class ChartSignalsStyle
    {
        /// <summary>
        /// Each signal kind has three public color fields. Callers may assign them directly, and
        /// nothing here keeps m_isDefault in step until the next save recomputes it.
        /// </summary>
        public Color ColorLongPrimary;
        public Color ColorLongSecondary;
        public Color ColorLongExact;

        public Color ColorShortPrimary;
        public Color ColorShortSecondary;
        public Color ColorShortExact;

        public Color ColorExitPrimary;
        public Color ColorExitSecondary;
        public Color ColorExitExact;

        public Color ColorStopLossPrimary;
        public Color ColorStopLossSecondary;
        public Color ColorStopLossExact;

        public Color ColorTakeProfitPrimary;
        public Color ColorTakeProfitSecondary;
        public Color ColorTakeProfitExact;

        public Color ColorTrailingStopPrimary;
        public Color ColorTrailingStopSecondary;
        public Color ColorTrailingStopExact;

        /// <summary>
        /// Every Proto_ property maps one color to and from a packed ARGB integer for the binary
        /// record. FromArgb(0, 128, 0) has alpha 255, so it packs to 0xFF008000, which is -16744448
        /// as a signed int. FromArgb(int) restores the channels but not a known-color name.
        /// </summary>
        private int Proto_colorLongPrimary
        {
            get => ColorLongPrimary.ToArgb();
            set => ColorLongPrimary = Color.FromArgb(value);
        }
        
        private int Proto_colorLongSecondary
        {
            get => ColorLongSecondary.ToArgb();
            set => ColorLongSecondary = Color.FromArgb(value);
        }

        private int Proto_colorLongExact
        {
            get => ColorLongExact.ToArgb();
            set => ColorLongExact = Color.FromArgb(value);
        }

        private int Proto_colorShortPrimary
        {
            get => ColorShortPrimary.ToArgb();
            set => ColorShortPrimary = Color.FromArgb(value);
        }

        private int Proto_colorShortSecondary
        {
            get => ColorShortSecondary.ToArgb();
            set => ColorShortSecondary = Color.FromArgb(value);
        }

        private int Proto_colorShortExact
        {
            get => ColorShortExact.ToArgb();
            set => ColorShortExact = Color.FromArgb(value);
        }

        private int Proto_colorExitPrimary
        {
            get => ColorExitPrimary.ToArgb();
            set => ColorExitPrimary = Color.FromArgb(value);
        }

        private int Proto_colorExitSecondary
        {
            get => ColorExitSecondary.ToArgb();
            set => ColorExitSecondary = Color.FromArgb(value);
        }

        private int Proto_colorExitExact
        {
            get => ColorExitExact.ToArgb();
            set => ColorExitExact = Color.FromArgb(value);
        }

        private int Proto_colorStopLossPrimary
        {
            get => ColorStopLossPrimary.ToArgb();
            set => ColorStopLossPrimary = Color.FromArgb(value);
        }

        private int Proto_colorStopLossSecondary
        {
            get => ColorStopLossSecondary.ToArgb();
            set => ColorStopLossSecondary = Color.FromArgb(value);
        }

        private int Proto_colorStopLossExact
        {
            get => ColorStopLossExact.ToArgb();
            set => ColorStopLossExact = Color.FromArgb(value);
        }

        private int Proto_colorTakeProfitPrimary
        {
            get => ColorTakeProfitPrimary.ToArgb();
            set => ColorTakeProfitPrimary = Color.FromArgb(value);
        }

        private int Proto_colorTakeProfitSecondary
        {
            get => ColorTakeProfitSecondary.ToArgb();
            set => ColorTakeProfitSecondary = Color.FromArgb(value);
        }

        private int Proto_colorTakeProfitExact
        {
            get => ColorTakeProfitExact.ToArgb();
            set => ColorTakeProfitExact = Color.FromArgb(value);
        }

        private int Proto_colorTrailingStopPrimary
        {
            get => ColorTrailingStopPrimary.ToArgb();
            set => ColorTrailingStopPrimary = Color.FromArgb(value);
        }

        private int Proto_colorTrailingStopSecondary
        {
            get => ColorTrailingStopSecondary.ToArgb();
            set => ColorTrailingStopSecondary = Color.FromArgb(value);
        }

        private int Proto_colorTrailingStopExact
        {
            get => ColorTrailingStopExact.ToArgb();
            set => ColorTrailingStopExact = Color.FromArgb(value);
        }

        /// <summary>
        /// Starts from the theme-dependent palette and marks the instance as default.
        /// </summary>
        public ChartSignalsStyle()
        {
            SetDefault();
        }

        /// <summary>
        /// Copies every color and the default flag from rhs. A null rhs returns before any
        /// assignment, so each color stays at the Color type default and m_isDefault stays false,
        /// and SetDefault is not called on that path.
        /// </summary>
        public ChartSignalsStyle(ChartSignalsStyle rhs)
        {
            if (rhs == null)
            {
                return;
            }

            ColorLongPrimary = rhs.ColorLongPrimary;
            ColorLongSecondary = rhs.ColorLongSecondary;
            ColorLongExact = rhs.ColorLongExact;
            ColorShortPrimary = rhs.ColorShortPrimary;
            ColorShortSecondary = rhs.ColorShortSecondary;
            ColorShortExact = rhs.ColorShortExact;
            ColorExitPrimary = rhs.ColorExitPrimary;
            ColorExitSecondary = rhs.ColorExitSecondary;
            ColorExitExact = rhs.ColorExitExact;
            ColorStopLossPrimary = rhs.ColorStopLossPrimary;
            ColorStopLossSecondary = rhs.ColorStopLossSecondary;
            ColorStopLossExact = rhs.ColorStopLossExact;
            ColorTakeProfitPrimary = rhs.ColorTakeProfitPrimary;
            ColorTakeProfitSecondary = rhs.ColorTakeProfitSecondary;
            ColorTakeProfitExact = rhs.ColorTakeProfitExact;
            ColorTrailingStopPrimary = rhs.ColorTrailingStopPrimary;
            ColorTrailingStopSecondary = rhs.ColorTrailingStopSecondary;
            ColorTrailingStopExact = rhs.ColorTrailingStopExact;
            m_isDefault = rhs.m_isDefault;
        }
        
        /// <summary>
        /// Reads the shared Metro color parameters at call time, so two calls under different
        /// themes can give different palettes.
        /// </summary>
        public void SetDefault()
        {
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters colorParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            // A canvas whose red channel is 127 or higher gets the darker set, with channels no
            // higher than 128. Any lower red value selects the brighter set, with channels up to
            // 255, so a canvas with red 200 yields ColorLongPrimary (0, 128, 0) and one with red
            // 30 yields (0, 255, 0).
            if (colorParameters.CanvasColor.R >= 127)
            {
                ColorLongPrimary = Color.FromArgb(0, 128, 0);
                ColorLongSecondary = Color.FromArgb(0, 64, 0);
                ColorLongExact = Color.FromArgb(0, 0, 0);
                ColorShortPrimary = Color.FromArgb(128, 0, 0);
                ColorShortSecondary = Color.FromArgb(64, 0, 0);
                ColorShortExact = Color.FromArgb(0, 0, 0);
                ColorExitPrimary = Color.FromArgb(128, 0, 128);
                ColorExitSecondary = Color.FromArgb(64, 0, 0);
                ColorExitExact = Color.FromArgb(0, 0, 128);
                ColorStopLossPrimary = Color.FromArgb(128, 0, 0);
                ColorStopLossSecondary = Color.FromArgb(64, 0, 0);
                ColorStopLossExact = Color.FromArgb(128, 0, 0);
                ColorTakeProfitPrimary = Color.FromArgb(0, 128, 0);
                ColorTakeProfitSecondary = Color.FromArgb(0, 64, 0);
                ColorTakeProfitExact = Color.FromArgb(0, 128, 0);
                ColorTrailingStopPrimary = Color.FromArgb(128, 0, 128);
                ColorTrailingStopSecondary = Color.FromArgb(64, 0, 64);
                ColorTrailingStopExact = Color.FromArgb(128, 0, 128);
            }
            else
            {
                ColorLongPrimary = Color.FromArgb(0, 255, 0);
                ColorLongSecondary = Color.FromArgb(0, 128, 0);
                ColorLongExact = Color.FromArgb(0xFF, 0xFF, 0xFF);
                ColorShortPrimary = Color.FromArgb(255, 0, 0);
                ColorShortSecondary = Color.FromArgb(128, 0, 0);
                ColorShortExact = Color.FromArgb(0xFF, 0xFF, 0xFF);
                ColorExitPrimary = Color.FromArgb(255, 0, 255);
                ColorExitSecondary = Color.FromArgb(128, 0, 0);
                ColorExitExact = Color.FromArgb(255, 255, 0);
                ColorStopLossPrimary = Color.FromArgb(255, 0, 0);
                ColorStopLossSecondary = Color.FromArgb(128, 0, 0);
                ColorStopLossExact = Color.FromArgb(255, 0, 0);
                ColorTakeProfitPrimary = Color.FromArgb(0, 255, 0);
                ColorTakeProfitSecondary = Color.FromArgb(0, 128, 0);
                ColorTakeProfitExact = Color.FromArgb(0, 255, 0);
                ColorTrailingStopPrimary = Color.FromArgb(255, 0, 255);
                ColorTrailingStopSecondary = Color.FromArgb(128, 0, 128);
                ColorTrailingStopExact = Color.FromArgb(255, 0, 255);
            }
           
            // Marks the colors as theme defaults, which ReadBinaryReader relies on when it
            // restores a saved style.
            m_isDefault = true;
        }

        /// <summary>
        /// Builds a throwaway instance through the default constructor, so the comparison is
        /// against the palette of the theme active now. Colors are compared by ToArgb and not with
        /// ==, because Color equality also weighs the name. Color.Green and FromArgb(0, 128, 0)
        /// have the same channels, so they count as equal here.
        /// </summary>
        private bool IsDefault()
        {
            var defSettings = new ChartSignalsStyle();

            // The comparison short-circuits at the first differing color and returns true only if
            // all eighteen match.
            return (ColorLongPrimary.ToArgb() == defSettings.ColorLongPrimary.ToArgb()) &&
                (ColorLongSecondary.ToArgb() == defSettings.ColorLongSecondary.ToArgb()) &&
                (ColorLongExact.ToArgb() == defSettings.ColorLongExact.ToArgb()) &&
                (ColorShortPrimary.ToArgb() == defSettings.ColorShortPrimary.ToArgb()) &&
                (ColorShortSecondary.ToArgb() == defSettings.ColorShortSecondary.ToArgb()) &&
                (ColorShortExact.ToArgb() == defSettings.ColorShortExact.ToArgb()) &&
                (ColorExitPrimary.ToArgb() == defSettings.ColorExitPrimary.ToArgb()) &&
                (ColorExitSecondary.ToArgb() == defSettings.ColorExitSecondary.ToArgb()) &&
                (ColorExitExact.ToArgb() == defSettings.ColorExitExact.ToArgb()) &&
                (ColorStopLossPrimary.ToArgb() == defSettings.ColorStopLossPrimary.ToArgb()) &&
                (ColorStopLossSecondary.ToArgb() == defSettings.ColorStopLossSecondary.ToArgb()) &&
                (ColorStopLossExact.ToArgb() == defSettings.ColorStopLossExact.ToArgb()) &&
                (ColorTakeProfitPrimary.ToArgb() == defSettings.ColorTakeProfitPrimary.ToArgb()) &&
                (ColorTakeProfitSecondary.ToArgb() == defSettings.ColorTakeProfitSecondary.ToArgb()) &&
                (ColorTakeProfitExact.ToArgb() == defSettings.ColorTakeProfitExact.ToArgb()) &&
                (ColorTrailingStopPrimary.ToArgb() == defSettings.ColorTrailingStopPrimary.ToArgb()) &&
                (ColorTrailingStopSecondary.ToArgb() == defSettings.ColorTrailingStopSecondary.ToArgb()) &&
                (ColorTrailingStopExact.ToArgb() == defSettings.ColorTrailingStopExact.ToArgb());
        }

        /// <summary>
        /// Gives the long or short default triple for the current theme without touching any
        /// existing instance. A new instance is built on each call. The Exact color goes out
        /// through extendedColor.
        /// </summary>
        public static void GetDefaultColors(bool isLong, ref Color primaryColor, ref Color secondaryColor, ref Color extendedColor)
        {
            var defSettings = new ChartSignalsStyle();

            if (isLong)
            {
                primaryColor = defSettings.ColorLongPrimary;
                secondaryColor = defSettings.ColorLongSecondary;
                extendedColor = defSettings.ColorLongExact;

                return;
            }

            primaryColor = defSettings.ColorShortPrimary;
            secondaryColor = defSettings.ColorShortSecondary;
            extendedColor = defSettings.ColorShortExact;
        }

        /// <summary>
        /// Set true by SetDefault, recomputed by IsDefault on every save, and read back from the
        /// record on load.
        /// </summary>
        private bool m_isDefault = false;

        /// <summary>
        /// The header value that ReadBinaryReader must find in the first four bytes of the record
        /// before it reads any color.
        /// </summary>
        private const int MAGIC_NUMBER = 326449379;
        private const int BINARYWRITER_VERSION = 1;

        /// <summary>
        /// Builds the whole record in memory first and then hands it to calneVo.LoadSave.Write as
        /// one unit. A null writer writes nothing. The record is 81 bytes: two int header fields,
        /// eighteen int colors and a one-byte bool.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter recordWriter = new System.IO.BinaryWriter(ms))
                {
                    recordWriter.Write(MAGIC_NUMBER);
                    recordWriter.Write(BINARYWRITER_VERSION);

                    // Refreshing the flag just before writing means the saved flag reflects the
                    // colors as they are now, against the current theme's defaults, and not
                    // whatever was left from construction or a copy.
                    m_isDefault = IsDefault();

                    // The write order here is the record layout, and ReadBinaryReader reads in the
                    // same sequence. Adding, removing or moving a field means changing both
                    // methods in the same way.
                    recordWriter.Write(Proto_colorLongPrimary);
                    recordWriter.Write(Proto_colorLongSecondary);
                    recordWriter.Write(Proto_colorLongExact);

                    recordWriter.Write(Proto_colorShortPrimary);
                    recordWriter.Write(Proto_colorShortSecondary);
                    recordWriter.Write(Proto_colorShortExact);

                    recordWriter.Write(Proto_colorExitPrimary);
                    recordWriter.Write(Proto_colorExitSecondary);
                    recordWriter.Write(Proto_colorExitExact);

                    recordWriter.Write(Proto_colorStopLossPrimary);
                    recordWriter.Write(Proto_colorStopLossSecondary);
                    recordWriter.Write(Proto_colorStopLossExact);

                    recordWriter.Write(Proto_colorTakeProfitPrimary);
                    recordWriter.Write(Proto_colorTakeProfitSecondary);
                    recordWriter.Write(Proto_colorTakeProfitExact);

                    recordWriter.Write(Proto_colorTrailingStopPrimary);
                    recordWriter.Write(Proto_colorTrailingStopSecondary);
                    recordWriter.Write(Proto_colorTrailingStopExact);

                    recordWriter.Write(m_isDefault);

                    // This call sits inside the inner using, because disposing recordWriter also
                    // closes ms, and after that its contents could not be passed on.
                    calneVo.LoadSave.Write(bw, ms);
                }
            }
        }

        /// <summary>
        /// Reverses SaveBinaryWriter. It returns null when the reader is null or the header value
        /// does not match. A record shorter than its fields makes ReadInt32 or ReadBoolean throw
        /// EndOfStreamException and not return null.
        /// </summary>
        internal static ChartSignalsStyle ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
            {
                return null;
            }
            
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                calneVo.LoadSave.Read(br, ms);
                // Rewinds the filled stream, so reading starts at the first byte of the record
                // whatever position filling it left.
                ms.Seek(0, System.IO.SeekOrigin.Begin);

                using (BinaryReader recordReader = new BinaryReader(ms))
                {
                    if (recordReader.ReadInt32() != MAGIC_NUMBER)
                    {
                        return null;
                    }

                    // Reading the version advances past it, so the first color is read from the
                    // next four bytes. The value does not change how the later fields are parsed.
                    int nVersion = recordReader.ReadInt32();

                    // The constructor runs SetDefault first, and the initializer then replaces
                    // each color in the order the assignments are written, which matches the write
                    // order. m_isDefault comes from the stored byte, not from the SetDefault call.
                    ChartSignalsStyle entry = new ChartSignalsStyle()
                    {
                        Proto_colorLongPrimary = recordReader.ReadInt32(),
                        Proto_colorLongSecondary = recordReader.ReadInt32(),
                        Proto_colorLongExact = recordReader.ReadInt32(),
                        Proto_colorShortPrimary = recordReader.ReadInt32(),
                        Proto_colorShortSecondary = recordReader.ReadInt32(),
                        Proto_colorShortExact = recordReader.ReadInt32(),
                        Proto_colorExitPrimary = recordReader.ReadInt32(),
                        Proto_colorExitSecondary = recordReader.ReadInt32(),
                        Proto_colorExitExact = recordReader.ReadInt32(),
                        Proto_colorStopLossPrimary = recordReader.ReadInt32(),
                        Proto_colorStopLossSecondary = recordReader.ReadInt32(),
                        Proto_colorStopLossExact = recordReader.ReadInt32(),
                        Proto_colorTakeProfitPrimary = recordReader.ReadInt32(),
                        Proto_colorTakeProfitSecondary = recordReader.ReadInt32(),
                        Proto_colorTakeProfitExact = recordReader.ReadInt32(),
                        Proto_colorTrailingStopPrimary = recordReader.ReadInt32(),
                        Proto_colorTrailingStopSecondary = recordReader.ReadInt32(),
                        Proto_colorTrailingStopExact = recordReader.ReadInt32(),
                        
                        m_isDefault = recordReader.ReadBoolean(),
                    };

                    // A style saved while it matched the defaults has its stored colors replaced
                    // by the defaults of the theme active at load time. A style saved on a light
                    // canvas and loaded on a dark one therefore gets the bright palette and not
                    // the colors in the record.
                    if (entry.m_isDefault)
                    {
                        entry.SetDefault();
                    }

                    return entry;
                }
            }
        }
    }
}
