/*
 * Saves and restores the colour scheme of a correlation chart, with a default palette taken from
 * the DotNetBar Metro canvas colour. The save path first checks whether every colour still equals
 * a freshly built default and records that as a flag. It then writes a magic number, a version,
 * nine ARGB integers and that flag into a memory buffer, which LoadSave.Write puts on the caller's
 * writer. Loading reads the same order back. When the flag is set, it swaps the stored colours for
 * the current theme defaults, so an unmodified scheme follows later theme changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using calneVo;

namespace beeCorrelation
{
    /// <summary>
    /// Holds nine chart colours. Each has a public Color property and a private Int32 ARGB
    /// property, and only the integer form is used in the binary format.
    /// </summary>
    [Serializable]
    public class CorrelationChartTemplate
    {
        /// <summary>
        /// Written as the first Int32 of every saved block. ReadBinaryReader returns null when the
        /// first Int32 it reads differs.
        /// </summary>
        const int MAGIC_NUMBER = 835674029;
        const int BINARYWRITER_VERSION = 2;

        /// <summary>
        /// The constructor always overwrites this initial value with the theme canvas colour.
        /// </summary>
        Color m_backgroundTopColor = Color.FromArgb(31, 50, 56);
        Color m_backgroundBottomColor = Color.Empty;
        Color m_foregroundColor = Color.Empty;
        Color m_gridColor = Color.Empty;
        Color m_directCorrelationColor = Color.Empty;
        Color m_inverseCorrelationColor = Color.Empty;
        Color m_nonCorrelatedColor = Color.Empty;
        Color m_maxDirectCorrelationColor = Color.Empty;
        Color m_maxInverseCorrelationColor = Color.Empty;

        /// <summary>
        /// True when every colour matched the theme-derived defaults at the last save. When it is
        /// true after a load, the stored colours are discarded in favour of the defaults of the
        /// current theme.
        /// </summary>
        bool m_isDefaultThemeColors = true;

        /// <summary>
        /// Builds the default palette from the current Metro canvas colour. A light canvas gets
        /// dark chart colours and a dark canvas gets light ones.
        /// </summary>
        public CorrelationChartTemplate()
        {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            int backgroundBrightness = GetLuminance(parameters.CanvasColor);

            m_backgroundTopColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
            m_backgroundBottomColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;

            // The threshold 127 splits the 0–255 luminance range in half. For the canvas 31,50,56
            // the luminance is 45, so the light set applies: White, DimGray, PaleGreen and so on.
            m_foregroundColor = backgroundBrightness > 127 ? Color.Black : Color.White;
            m_gridColor = backgroundBrightness > 127 ? Color.Silver : Color.DimGray;
            m_directCorrelationColor = backgroundBrightness > 127 ? Color.Green : Color.PaleGreen;
            m_inverseCorrelationColor = backgroundBrightness > 127 ? Color.Red : Color.Coral;
            // Non-correlated values are drawn in the foreground colour rather than a separate
            // default.
            m_nonCorrelatedColor = m_foregroundColor;
            m_maxDirectCorrelationColor = backgroundBrightness > 127 ? Color.DarkGreen : Color.Lime;
            m_maxInverseCorrelationColor = backgroundBrightness > 127 ? Color.DarkRed : Color.Red;
        }

        /// <summary>
        /// Weighted sum of the channels, truncated to int. Example: 0.299×31 + 0.587×50 + 0.114×56
        /// ≈ 45.003, which gives 45.
        /// </summary>
        private static int GetLuminance(Color color)
        {
            return (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
        }

        #region binary io
        public Color BackgroundTopColor { get { return m_backgroundTopColor; } set { m_backgroundTopColor = value; } }
        public Color BackgroundBottomColor { get { return m_backgroundBottomColor; } set { m_backgroundBottomColor = value; } }
        public Color ForegroundColor { get { return m_foregroundColor; } set { m_foregroundColor = value; } }
        public Color GridColor { get { return m_gridColor; } set { m_gridColor = value; } }
        public Color DirectCorrelationColor { get { return m_directCorrelationColor; } set { m_directCorrelationColor = value; } }
        public Color InverseCorrelationColor { get { return m_inverseCorrelationColor; } set { m_inverseCorrelationColor = value; } }
        public Color NonCorrelatedColor { get { return m_nonCorrelatedColor; } set { m_nonCorrelatedColor = value; } }
        public Color MaxDirectCorrelationColor { get { return m_maxDirectCorrelationColor; } set { m_maxDirectCorrelationColor = value; } }
        public Color MaxInverseCorrelationColor { get { return m_maxInverseCorrelationColor; } set { m_maxInverseCorrelationColor = value; } }

        /// <summary>
        /// These integer views let the binary reader and writer move each colour as one Int32.
        /// Setting them yields FromArgb colours, which no longer count as named colours.
        /// </summary>
        private int Proto_BackgroundTopColor { get { return m_backgroundTopColor.ToArgb(); } set { m_backgroundTopColor = Color.FromArgb(value); } }
        private int Proto_BackgroundBottomColor { get { return m_backgroundBottomColor.ToArgb(); } set { m_backgroundBottomColor = Color.FromArgb(value); } }

        private int Proto_ForegroundColor { get { return m_foregroundColor.ToArgb(); } set { m_foregroundColor = Color.FromArgb(value); } }
        private int Proto_GridColor { get { return m_gridColor.ToArgb(); } set { m_gridColor = Color.FromArgb(value); } }
        private int Proto_DirectCorrelationColor { get { return m_directCorrelationColor.ToArgb(); } set { m_directCorrelationColor = Color.FromArgb(value); } }
        private int Proto_InverseCorrelationColor { get { return m_inverseCorrelationColor.ToArgb(); } set { m_inverseCorrelationColor = Color.FromArgb(value); } }
        private int Proto_NonCorrelatedColor { get { return m_nonCorrelatedColor.ToArgb(); } set { m_nonCorrelatedColor = Color.FromArgb(value); } }
        private int Proto_MaxDirectCorrelationColor { get { return m_maxDirectCorrelationColor.ToArgb(); } set { m_maxDirectCorrelationColor = Color.FromArgb(value); } }
        private int Proto_MaxInverseCorrelationColor { get { return m_maxInverseCorrelationColor.ToArgb(); } set { m_maxInverseCorrelationColor = Color.FromArgb(value); } }

        /// <summary>
        /// Compares each colour with a new default instance through ToArgb. Color equality also
        /// weighs whether a colour is a named one, so Color.Red and an equal FromArgb value would
        /// count as different without the conversion.
        /// </summary>
        private void ProtoBeforeSerialization()
        {
            bool defaultThemeColors = true;
            var dummyContainer = new CorrelationChartTemplate();

            defaultThemeColors &= m_backgroundTopColor.ToArgb() == dummyContainer.m_backgroundTopColor.ToArgb();
            defaultThemeColors &= m_backgroundBottomColor.ToArgb() == dummyContainer.m_backgroundBottomColor.ToArgb();

            defaultThemeColors &= m_foregroundColor.ToArgb() == dummyContainer.m_foregroundColor.ToArgb();

            defaultThemeColors &= m_gridColor.ToArgb() == dummyContainer.m_gridColor.ToArgb();
            defaultThemeColors &= m_directCorrelationColor.ToArgb() == dummyContainer.m_directCorrelationColor.ToArgb();
            defaultThemeColors &= m_inverseCorrelationColor.ToArgb() == dummyContainer.m_inverseCorrelationColor.ToArgb();
            defaultThemeColors &= m_nonCorrelatedColor.ToArgb() == dummyContainer.m_nonCorrelatedColor.ToArgb();
            defaultThemeColors &= m_maxDirectCorrelationColor.ToArgb() == dummyContainer.m_maxDirectCorrelationColor.ToArgb();
            defaultThemeColors &= m_maxInverseCorrelationColor.ToArgb() == dummyContainer.m_maxInverseCorrelationColor.ToArgb();

            m_isDefaultThemeColors = defaultThemeColors;
        }

        /// <summary>
        /// Must run after all fields are read, because it overwrites them wholesale when the flag
        /// is set.
        /// </summary>
        private void ProtoAfterDeserialization()
        {
            if (m_isDefaultThemeColors)
            {
                var dummyContainer = new CorrelationChartTemplate();

                m_backgroundTopColor = dummyContainer.m_backgroundTopColor;
                m_backgroundBottomColor = dummyContainer.m_backgroundBottomColor;
                m_foregroundColor = dummyContainer.m_foregroundColor;
                m_gridColor = dummyContainer.m_gridColor;
                m_directCorrelationColor = dummyContainer.m_directCorrelationColor;
                m_inverseCorrelationColor = dummyContainer.m_inverseCorrelationColor;
                m_nonCorrelatedColor = dummyContainer.m_nonCorrelatedColor;
                m_maxDirectCorrelationColor = dummyContainer.m_maxDirectCorrelationColor;
                m_maxInverseCorrelationColor = dummyContainer.m_maxInverseCorrelationColor;
            }
        }

        /// <summary>
        /// Does nothing for a null writer. The fields are buffered in a MemoryStream so that
        /// LoadSave.Write can place them on the writer as one unit.
        /// </summary>
        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null) return;

            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bwp = new BinaryWriter(ms))
            {
                bwp.Write(MAGIC_NUMBER);
                // ReadBinaryReader treats any version above 1 as carrying the trailing
                // default-theme flag.
                bwp.Write(2);

                // Must precede writing the flag, because it recomputes m_isDefaultThemeColors from
                // the current colours.
                ProtoBeforeSerialization();

                bwp.Write(Proto_BackgroundTopColor);
                bwp.Write(Proto_BackgroundBottomColor);

                bwp.Write(Proto_ForegroundColor);
                bwp.Write(Proto_GridColor);

                bwp.Write(Proto_DirectCorrelationColor);
                bwp.Write(Proto_InverseCorrelationColor);
                bwp.Write(Proto_NonCorrelatedColor);

                bwp.Write(Proto_MaxDirectCorrelationColor);
                bwp.Write(Proto_MaxInverseCorrelationColor);

                // Written last, after the nine colours, matching the read order.
                bwp.Write(m_isDefaultThemeColors);

                LoadSave.Write(bw, ms);
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong magic number; otherwise it returns a populated
        /// template. The version number only decides whether the flag is read.
        /// </summary>
        internal static CorrelationChartTemplate ReadBinaryReader(BinaryReader br)
        {
            if (br == null) return null;

            CorrelationChartTemplate result = null;
            using (MemoryStream ms = new MemoryStream())
            {
                // Copies the saved block into a local buffer, passing a 5 × 1024 × 1024 =
                // 5,242,880 byte limit, then rewinds so parsing starts at the magic number.
                br.ReadBytesToMemoryStream(ms, 5 * 1024 * 1024);
                ms.Seek(0, SeekOrigin.Begin);

                using (BinaryReader brp = new BinaryReader(ms))
                {
                    if (brp.ReadInt32() != MAGIC_NUMBER) return null;

                    int binaryReaderVersion = brp.ReadInt32();

                    // A new instance starts with m_isDefaultThemeColors true. That value survives
                    // whenever the flag is not read from the data.
                    result = new CorrelationChartTemplate();

                    result.Proto_BackgroundTopColor = brp.ReadInt32();
                    result.Proto_BackgroundBottomColor = brp.ReadInt32();

                    result.Proto_ForegroundColor = brp.ReadInt32();
                    result.Proto_GridColor = brp.ReadInt32();

                    result.Proto_DirectCorrelationColor = brp.ReadInt32();
                    result.Proto_InverseCorrelationColor = brp.ReadInt32();
                    result.Proto_NonCorrelatedColor = brp.ReadInt32();

                    result.Proto_MaxDirectCorrelationColor = brp.ReadInt32();
                    result.Proto_MaxInverseCorrelationColor = brp.ReadInt32();

                    // Version 1 data has no flag, so the initial true stays.
                    // ProtoAfterDeserialization then replaces the nine colours just read with the
                    // theme defaults.
                    if (binaryReaderVersion > 1)
                    {
                        result.m_isDefaultThemeColors = brp.ReadBoolean();
                    }

                    // Runs only after every field, including the optional flag, has been read.
                    result.ProtoAfterDeserialization();
                }
            }

            return result;
        }
        #endregion

    }
}
