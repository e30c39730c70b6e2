/*
 * Holds the colours and 0–255 transparency values for a portfolio greeks view, and can write them
 * to and read them from a binary stream. The constructor builds the defaults. It sets a base
 * palette, then looks up a canvas colour and picks a light-background or dark-background palette
 * from that colour's luminance. Most values live inside a shared ChartColorScheme, whose members
 * are reused as storage for several greeks. WriteSettings buffers a magic number, a version and
 * every value, and ReadSettings reads them back in the same order. A stored default flag lets
 * settings that were never customised take fresh defaults when they are loaded.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using calneVo;
using elbeRen;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace galdaLio.Portfolio
{
    public class PortfolioViewGreeksSettings
    {
        #region Fields

        /// <summary>
        /// The background is drawn from these two colours, which the constructor takes from canvas
        /// colour lookups rather than keeping its literal starting values.
        /// </summary>
        private Color m_BackgroundBottomColor;
        private Color m_BackgroundTopColor;
        private Color m_GammaColor;
        private int m_GammaTransparency;
        /// <summary>
        /// True when all twelve colours equal those of a newly built default instance;
        /// WriteSettings recomputes it, and loading uses it to decide whether stored colours are
        /// replaced.
        /// </summary>
        private bool m_IsDefault;
        private int m_ThetaTransparency;
        /// <summary>
        /// Holds ten of the twelve colours plus the delta, vega and rho transparencies, kept in its
        /// BorderWidth, Radius and Padding members; only gamma and theta transparency and gamma
        /// colour sit outside it.
        /// </summary>
        private UnderlyingForward.ChartColorScheme m_ColorScheme;

        #endregion Fields

        #region Constructor

        public PortfolioViewGreeksSettings()
        {
            // The scheme must exist before any of the assignments below, since most properties
            // write straight into it.
            m_ColorScheme = new UnderlyingForward.ChartColorScheme();

            m_BackgroundBottomColor = Color.Black;
            m_BackgroundTopColor = Color.FromArgb(31, 50, 56);

            m_ColorScheme.HeaderColor = PortfolioViewCommitmentSettings.ResolveColor(369, 265);
            m_ColorScheme.BorderWidth = 192;
            m_ColorScheme.BackColor = Color.DimGray;
            m_ColorScheme.TextColor = Color.White;
            m_GammaColor = Color.FromArgb(251, 152, 152);
            m_GammaTransparency = 192;
            m_ColorScheme.GridColor = Color.DimGray;
            m_IsDefault = true;

            m_ColorScheme.AxisColor = PortfolioViewCashFlowSettings.ResolveNamedColor(74, 'd');
            m_ColorScheme.SelectionColor = Color.White;
            m_ColorScheme.HighlightColor = Color.FromArgb(251, 251, 152);
            m_ColorScheme.Padding = 192;
            m_ColorScheme.LineColor = Color.Orange;
            m_ThetaTransparency = 192;
            m_ColorScheme.ShadowColor = Color.FromArgb(152, 152, 251);
            m_ColorScheme.Radius = 192;

            // The luminance of this canvas colour alone chooses the palette; the two lookups after
            // it only supply the background gradient.
            MetroColorGeneratorParameters parameters = PayoffChartTemplate.GetMetroColorParameters('f', 10);
            int luminance = ChainDownloadStatus.GetColorLuminance(FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 690, 717), 270, 305);

            parameters = PayoffChartTemplate.GetMetroColorParameters('ƺ', 470);
            m_BackgroundTopColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 593, 558);
            parameters = PayoffChartTemplate.GetMetroColorParameters('ͯ', 771);
            m_BackgroundBottomColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 990, 929);

            // A luminance above 127 is treated as a light canvas, so dark text and darker accents
            // are used. For example, a luminance of 200 gives black text, a black positive-values
            // colour and a Gainsboro disabled colour; 100 gives white text and DimGray.
            if (luminance > 127)
            {
                m_ColorScheme.TextColor = Color.Black;
                m_ColorScheme.GridColor = Color.Gainsboro;
                m_ColorScheme.HeaderColor = FXOptionBinaryPut.PickColor(26, 77);

                m_GammaColor = Color.FromArgb(103, 4, 4);

                m_ColorScheme.LineColor = Color.DarkBlue;
                m_ColorScheme.ShadowColor = Color.SlateBlue;
                m_ColorScheme.HighlightColor = Color.FromArgb(103, 103, 4);
                // Positive values follow the text colour and the disabled colour follows the grid,
                // so at default these pairs are equal.
                m_ColorScheme.SelectionColor = m_ColorScheme.TextColor;
                m_ColorScheme.AxisColor = Color.Red;
                m_ColorScheme.BackColor = m_ColorScheme.GridColor;
            }
            else
            {
                m_ColorScheme.TextColor = Color.White;
                m_ColorScheme.GridColor = Color.DimGray;
                m_ColorScheme.HeaderColor = PortfolioViewCommitmentSettings.ResolveColor(513, 633);
                m_GammaColor = Color.FromArgb(251, 152, 152);

                m_ColorScheme.LineColor = Color.LightSkyBlue;
                m_ColorScheme.ShadowColor = Color.FromArgb(152, 152, 251);
                m_ColorScheme.HighlightColor = Color.FromArgb(251, 251, 152);
                m_ColorScheme.SelectionColor = m_ColorScheme.TextColor;
                m_ColorScheme.AxisColor = Color.Coral;
                m_ColorScheme.BackColor = m_ColorScheme.GridColor;
            }
        }

        #endregion Constructor

        #region Properties

        public Color BackgroundTopColor
        {
            get => m_BackgroundTopColor;
            set => m_BackgroundTopColor = value;
        }

        public Color BackgroundBottomColor
        {
            get => m_BackgroundBottomColor;
            set => m_BackgroundBottomColor = value;
        }

        /// <summary>
        /// The colour alias properties that follow map greek names onto ChartColorScheme members:
        /// foreground to TextColor, delta to HeaderColor, theta to LineColor, vega to ShadowColor,
        /// rho to HighlightColor, positive values to SelectionColor, negative values to AxisColor
        /// and disabled to BackColor.
        /// </summary>
        public Color ForegroundColor
        {
            get => m_ColorScheme.TextColor;
            set => m_ColorScheme.TextColor = value;
        }

        public Color GridColor
        {
            get => m_ColorScheme.GridColor;
            set => m_ColorScheme.GridColor = value;
        }

        public Color DeltaColor
        {
            get => m_ColorScheme.HeaderColor;
            set => m_ColorScheme.HeaderColor = value;
        }

        public Color GammaColor
        {
            get => m_GammaColor;
            set => m_GammaColor = value;
        }

        public Color ThetaColor
        {
            get => m_ColorScheme.LineColor;
            set => m_ColorScheme.LineColor = value;
        }

        public Color VegaColor
        {
            get => m_ColorScheme.ShadowColor;
            set => m_ColorScheme.ShadowColor = value;
        }

        public Color RhoColor
        {
            get => m_ColorScheme.HighlightColor;
            set => m_ColorScheme.HighlightColor = value;
        }

        public Color PositiveValuesColor
        {
            get => m_ColorScheme.SelectionColor;
            set => m_ColorScheme.SelectionColor = value;
        }

        public Color NegativeValuesColor
        {
            get => m_ColorScheme.AxisColor;
            set => m_ColorScheme.AxisColor = value;
        }

        public Color DisabledColor
        {
            get => m_ColorScheme.BackColor;
            set => m_ColorScheme.BackColor = value;
        }

        /// <summary>
        /// Stored in the scheme's BorderWidth. The setter clamps to 0–255, so 300 becomes 255 and
        /// -5 becomes 0.
        /// </summary>
        public int DeltaTransparency
        {
            get => m_ColorScheme.BorderWidth;
            set => m_ColorScheme.BorderWidth = value < 0 ? 0 : value > 255 ? 255 : value;
        }

        public int GammaTransparency
        {
            get => m_GammaTransparency;
            set => m_GammaTransparency = value < 0 ? 0 : value > 255 ? 255 : value;
        }

        public int ThetaTransparency
        {
            get => m_ThetaTransparency;
            set => m_ThetaTransparency = value < 0 ? 0 : value > 255 ? 255 : value;
        }

        /// <summary>
        /// Stored in the scheme's Radius and clamped to 0–255 like the other transparencies.
        /// </summary>
        public int VegaTransparency
        {
            get => m_ColorScheme.Radius;
            set => m_ColorScheme.Radius = value < 0 ? 0 : value > 255 ? 255 : value;
        }

        /// <summary>
        /// Stored in the scheme's Padding and clamped to 0–255.
        /// </summary>
        public int RhoTransparency
        {
            get => m_ColorScheme.Padding;
            set => m_ColorScheme.Padding = value < 0 ? 0 : value > 255 ? 255 : value;
        }

        #endregion Properties

        #region Defaults

        /// <summary>
        /// Builds a complete default instance, which repeats the constructor's canvas lookups, and
        /// checks each of the twelve colours against it. Colours are compared by ToArgb, so a named
        /// colour and an unnamed colour with the same ARGB count as equal. The five transparencies
        /// are not part of the check.
        /// </summary>
        private void UpdateDefaultFlag()
        {
            var isDefault = true;
            var defaults = new PortfolioViewGreeksSettings();

            isDefault &= m_BackgroundTopColor.ToArgb() == defaults.m_BackgroundTopColor.ToArgb();
            isDefault &= m_BackgroundBottomColor.ToArgb() == defaults.m_BackgroundBottomColor.ToArgb();
            isDefault &= m_ColorScheme.TextColor.ToArgb() == defaults.m_ColorScheme.TextColor.ToArgb();
            isDefault &= m_ColorScheme.GridColor.ToArgb() == defaults.m_ColorScheme.GridColor.ToArgb();
            isDefault &= m_ColorScheme.SelectionColor.ToArgb() == defaults.m_ColorScheme.SelectionColor.ToArgb();
            isDefault &= m_ColorScheme.AxisColor.ToArgb() == defaults.m_ColorScheme.AxisColor.ToArgb();
            isDefault &= m_ColorScheme.BackColor.ToArgb() == defaults.m_ColorScheme.BackColor.ToArgb();
            isDefault &= m_ColorScheme.HeaderColor.ToArgb() == defaults.m_ColorScheme.HeaderColor.ToArgb();
            isDefault &= m_GammaColor.ToArgb() == defaults.m_GammaColor.ToArgb();
            isDefault &= m_ColorScheme.LineColor.ToArgb() == defaults.m_ColorScheme.LineColor.ToArgb();
            isDefault &= m_ColorScheme.ShadowColor.ToArgb() == defaults.m_ColorScheme.ShadowColor.ToArgb();
            isDefault &= m_ColorScheme.HighlightColor.ToArgb() == defaults.m_ColorScheme.HighlightColor.ToArgb();

            m_IsDefault = isDefault;
        }

        /// <summary>
        /// Does nothing unless the default flag is set. Otherwise it overwrites all twelve colours
        /// with a freshly built default set, so settings saved unmodified follow whatever palette
        /// the current canvas luminance selects. Transparencies keep their loaded values.
        /// </summary>
        private void ApplyDefaultColorsIfDefault()
        {
            if (!m_IsDefault)
                return;

            var defaults = new PortfolioViewGreeksSettings();

            m_BackgroundTopColor = defaults.m_BackgroundTopColor;
            m_BackgroundBottomColor = defaults.m_BackgroundBottomColor;
            m_ColorScheme.TextColor = defaults.m_ColorScheme.TextColor;
            m_ColorScheme.GridColor = defaults.m_ColorScheme.GridColor;
            m_ColorScheme.SelectionColor = defaults.m_ColorScheme.SelectionColor;
            m_ColorScheme.AxisColor = defaults.m_ColorScheme.AxisColor;
            m_ColorScheme.BackColor = defaults.m_ColorScheme.BackColor;
            m_ColorScheme.HeaderColor = defaults.m_ColorScheme.HeaderColor;
            m_GammaColor = defaults.m_GammaColor;
            m_ColorScheme.LineColor = defaults.m_ColorScheme.LineColor;
            m_ColorScheme.ShadowColor = defaults.m_ColorScheme.ShadowColor;
            m_ColorScheme.HighlightColor = defaults.m_ColorScheme.HighlightColor;
        }

        #endregion Defaults

        #region Functions

        /// <summary>
        /// A null writer means nothing at all is written. The payload is built in a memory stream
        /// and passed whole to LoadSave.Write.
        /// </summary>
        internal void WriteSettings(BinaryWriter writer)
        {
            if (writer == null)
                return;

            using (var stream = new MemoryStream())
            using (var binaryWriter = new BinaryWriter(stream))
            {
                // The magic number comes first and version 2 second; ReadSettings rejects a
                // payload whose first int differs, and reads the trailing flag only for versions
                // above 1.
                binaryWriter.Write(273262313);
                binaryWriter.Write(2);

                // Must run before the flag is written below, so the stored flag reflects the
                // colours as they are now rather than as last computed.
                UpdateDefaultFlag();
                // The order here must match ReadSettings exactly: five transparency ints, twelve
                // ARGB ints, then the flag. With the two header ints this makes 4 + 4 + 20 + 48 +
                // 1 = 77 bytes.
                binaryWriter.Write(m_ColorScheme.BorderWidth);
                binaryWriter.Write(m_GammaTransparency);
                binaryWriter.Write(m_ThetaTransparency);
                binaryWriter.Write(m_ColorScheme.Radius);
                binaryWriter.Write(m_ColorScheme.Padding);
                binaryWriter.Write(BackgroundTopColor.ToArgb());
                binaryWriter.Write(BackgroundBottomColor.ToArgb());
                binaryWriter.Write(ForegroundColor.ToArgb());
                binaryWriter.Write(GridColor.ToArgb());
                binaryWriter.Write(DeltaColor.ToArgb());
                binaryWriter.Write(GammaColor.ToArgb());
                binaryWriter.Write(ThetaColor.ToArgb());
                binaryWriter.Write(VegaColor.ToArgb());
                binaryWriter.Write(RhoColor.ToArgb());
                binaryWriter.Write(PositiveValuesColor.ToArgb());
                binaryWriter.Write(NegativeValuesColor.ToArgb());
                binaryWriter.Write(DisabledColor.ToArgb());
                binaryWriter.Write(m_IsDefault);

                LoadSave.Write(writer, stream);
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong magic number. A payload cut short makes
        /// BinaryReader throw EndOfStreamException partway through.
        /// </summary>
        internal static PortfolioViewGreeksSettings ReadSettings(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (var stream = new MemoryStream())
            {
                // ChainSelection.ReadInto fills the buffer, so the position is moved back to the
                // start before reading.
                ChainSelection.ReadInto(reader, stream, 'ψ', 994);
                stream.Seek(0L, SeekOrigin.Begin);

                using (var binaryReader = new BinaryReader(stream))
                {
                    if (binaryReader.ReadInt32() != 273262313)
                        return null;

                    var version = binaryReader.ReadInt32();
                    // A freshly constructed instance supplies the default flag as true, which
                    // version 1 payloads rely on because they carry no flag.
                    var settings = new PortfolioViewGreeksSettings();

                    // These five fields are assigned directly rather than through the clamping
                    // setters, so stored values are used as they are.
                    settings.m_ColorScheme.BorderWidth = binaryReader.ReadInt32();
                    settings.m_GammaTransparency = binaryReader.ReadInt32();
                    settings.m_ThetaTransparency = binaryReader.ReadInt32();
                    settings.m_ColorScheme.Radius = binaryReader.ReadInt32();
                    settings.m_ColorScheme.Padding = binaryReader.ReadInt32();
                    settings.BackgroundTopColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.BackgroundBottomColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.ForegroundColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.GridColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.DeltaColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.GammaColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.ThetaColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.VegaColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.RhoColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.PositiveValuesColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.NegativeValuesColor = Color.FromArgb(binaryReader.ReadInt32());
                    settings.DisabledColor = Color.FromArgb(binaryReader.ReadInt32());

                    // Any version above 1 reads the flag; a version 1 payload keeps true, so its
                    // stored colours are then replaced by defaults.
                    if (version > 1)
                        settings.m_IsDefault = binaryReader.ReadBoolean();

                    // Runs after every colour has been read, so for default-flagged settings the
                    // fresh defaults win over the stored colours.
                    settings.ApplyDefaultColorsIfDefault();
                    return settings;
                }
            }
        }

        [SecuritySafeCritical]
        internal static void ApplyExoticState<T>(T greeks, bool flag, int id, int rd) where T : OptionCalc
        {
            // Only assigns ExoticAlive on the given calculator; the other arguments are not read.
            greeks.ExoticAlive = flag;
        }

        [SecuritySafeCritical]
        internal static bool GetUseSimulatedGreeks<T>(T greeks, int o1, short o2) where T : OptionCalc
        {
            // Returns the calculator's UseSimulatedGreeks value unchanged.
            return greeks.UseSimulatedGreeks;
        }

        [SecuritySafeCritical]
        internal static object ConvertEnumValue<T0, T1>(T1 enumType, T0 value, char t1, char t2) where T1 : Type
        {
            // The value is boxed and handed to Enum.ToObject, which throws ArgumentException when
            // the type is not an enum or the value is not an integral type.
            return Enum.ToObject(enumType, value);
        }

        #endregion Functions

        // The colour names StrategyChartPart.8 and
        // PortfolioGreeks.Json read, each the slot above with the same meaning (reading: primary/secondary =
        // positive/negative values as PortfolioGreeks.Json pairs them; axis = foreground as the axes are drawn;
        // greeks accent = delta, the first greek; back = top, chart/secondary back = bottom of the gradient).
        public Color PrimaryColor => PositiveValuesColor;
        /// <summary>
        /// These aliases have no setters and no storage of their own. Changing them goes through
        /// the properties they return, and they add nothing to the serialized payload.
        /// </summary>
        public Color SecondaryColor => NegativeValuesColor;
        public Color AxisColor => ForegroundColor;
        public Color GreeksColor => DeltaColor;
        public Color BackgroundColor => BackgroundTopColor;
        public Color BackColor => BackgroundTopColor;
        public Color SecondaryBackgroundColor => BackgroundBottomColor;
        public Color ChartBackColor => BackgroundBottomColor;
    }
}
