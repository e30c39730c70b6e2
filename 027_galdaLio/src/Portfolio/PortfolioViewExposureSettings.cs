/*
 * Holds a set of colours and 0–255 transparency levels, works out their defaults in the
 * constructor, and saves and restores them as a versioned binary record. Some values live in
 * private fields and the rest in a PaperTrade.ColorSettings instance, whose UseGradient member
 * also serves as a flag meaning every value matches a fresh instance. Serialize refreshes that
 * flag and packs each colour as an ARGB integer into a memory buffer behind a marker and a version
 * number, then passes the buffer to calneVo.LoadSave.Write. Deserialize reads the values back in
 * the same order and skips those newer than the stored version. If the flag is set, it then
 * replaces every loaded value with fresh defaults.
 */
using System;
using System.IO;
using System.Drawing;
using DevComponents.DotNetBar.Metro.ColorTables;
using calneVo;
using Loader;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

namespace galdaLio.Portfolio
{
    public class PortfolioViewExposureSettings
    {
        private Color backgroundTopColor;
        private Color disabledColor;
        private Color gridColor;
        private Color incomeColor;
        /// <summary>
        /// The three transparency fields and colors.BorderWidth are kept within 0 to 255 by the
        /// public setters, but Serialize, Deserialize and ResetIfDefault assign them directly.
        /// </summary>
        private int incomeTransparency;
        private int outcomePutTransparency;
        private int riskTransparency;
        /// <summary>
        /// Several public properties are stored here under other member names: ProfitColor is the
        /// bottom background, LossColor the foreground, HeaderColor the call outcome,
        /// SelectionColor the put outcome and GridColor the risk colour. BorderWidth is the call
        /// outcome transparency, and UseGradient is the all-defaults flag.
        /// </summary>
        private PaperTrade.ColorSettings colors;

        public PortfolioViewExposureSettings()
        {
            colors = new PaperTrade.ColorSettings();

            {
                var color = Color.FromArgb(244, 225, 196);

                colors.ProfitColor = color;
            }

            backgroundTopColor = Color.FromArgb(50, 206, 56);
            disabledColor = Color.FromArgb(176, 209, 205);
            {
                var color = Color.FromArgb(244, 232, 212);

                colors.LossColor = color;
            }

            gridColor = Color.FromArgb(176, 222, 203);
            incomeColor = Color.FromArgb(31, 130, 88);
            incomeTransparency = 192;
            // A fresh instance starts with the flag set, so it counts as all-default.
            colors.UseGradient = true;
            colors.BorderWidth = 192;
            colors.HeaderColor = Color.FromArgb(255, 255, 255);
            colors.SelectionColor = Color.FromArgb(255, 255, 255);
            outcomePutTransparency = 192;
            {
                var color = Color.FromArgb(36, 116, 55);

                colors.GridColor = color;
            }

            riskTransparency = 192;

            // The canvas colour from these parameters is reduced to a luminance, and anything
            // above 127 counts as a light canvas, which picks darker contrast colours below. For
            // example, a luminance of 200 gives a black foreground and a Gainsboro grid, while 100
            // gives white and DimGray.
            MetroColorGeneratorParameters parameters = PayoffChartTemplate.GetMetroColorParameters('n', 2);
            int luminance = ChainDownloadStatus.GetColorLuminance(FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 957, 962), 652, 691);
            bool isLightCanvas = luminance > 127;

            parameters = PayoffChartTemplate.GetMetroColorParameters('¬', 192);
            backgroundTopColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 94, 33);
            parameters = PayoffChartTemplate.GetMetroColorParameters('b', 14);
            colors.ProfitColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 642, 765);
            colors.LossColor = isLightCanvas ? Color.Black : Color.White;
            gridColor = isLightCanvas ? Color.Gainsboro : Color.DimGray;
            // The disabled colour takes the same value as the grid colour chosen just above.
            disabledColor = gridColor;
            incomeColor = isLightCanvas ? FXOptionBinaryPut.PickColor(547, 628) : PortfolioViewCommitmentSettings.ResolveColor(606, 550);
            colors.SelectionColor = isLightCanvas ? Color.Gray : PortfolioViewCashFlowSettings.ResolveNamedColor(949, 'Λ');
            colors.GridColor = isLightCanvas ? Color.Navy : Color.LightSkyBlue;
            // An alpha of 192 out of 255 keeps the call and put outcome colours partly see-through
            // whichever canvas is chosen.
            colors.HeaderColor = isLightCanvas ? Color.FromArgb(192, 72, 0, 255) : Color.FromArgb(192, 255, 255, 255);
            colors.SelectionColor = isLightCanvas ? Color.FromArgb(192, 255, 106, 0) : Color.FromArgb(192, 255, 165, 0);
            incomeTransparency = 192;
            colors.BorderWidth = 192;
            outcomePutTransparency = 192;
            riskTransparency = 192;
        }

        /// <summary>
        /// The private ARGB properties move each colour to and from a packed int for the binary
        /// record. A colour rebuilt with FromArgb(int) has the same ARGB as, say, Color.Black but
        /// is not a named colour, so Color equality would see them as different; that is why the
        /// default check compares ToArgb values.
        /// </summary>
        private int BackgroundTopArgb
        {
            get
            {
                return backgroundTopColor.ToArgb();
            }
            set
            {
                backgroundTopColor = Color.FromArgb(value);
            }
        }

        /// <summary>
        /// Packs the bottom background, which is held in colors.ProfitColor.
        /// </summary>
        private int BackgroundBottomArgb
        {
            get
            {
                return colors.ProfitColor.ToArgb();
            }
            set
            {
                colors.ProfitColor = Color.FromArgb(value);
            }
        }

        private int ForegroundArgb
        {
            get
            {
                return colors.LossColor.ToArgb();
            }
            set
            {
                colors.LossColor = Color.FromArgb(value);
            }
        }

        private int GridArgb
        {
            get
            {
                return gridColor.ToArgb();
            }
            set
            {
                gridColor = Color.FromArgb(value);
            }
        }

        private int DisabledArgb
        {
            get
            {
                return disabledColor.ToArgb();
            }
            set
            {
                disabledColor = Color.FromArgb(value);
            }
        }

        private int IncomeArgb
        {
            get
            {
                return incomeColor.ToArgb();
            }
            set
            {
                incomeColor = Color.FromArgb(value);
            }
        }

        /// <summary>
        /// Packs the call outcome colour held in colors.HeaderColor; OutcomePutArgb and RiskArgb
        /// below map to SelectionColor and GridColor in the same way.
        /// </summary>
        private int OutcomeCallArgb
        {
            get
            {
                return colors.HeaderColor.ToArgb();
            }
            set
            {
                colors.HeaderColor = Color.FromArgb(value);
            }
        }

        private int OutcomePutArgb
        {
            get
            {
                return colors.SelectionColor.ToArgb();
            }
            set
            {
                colors.SelectionColor = Color.FromArgb(value);
            }
        }

        private int RiskArgb
        {
            get
            {
                return colors.GridColor.ToArgb();
            }
            set
            {
                colors.GridColor = Color.FromArgb(value);
            }
        }

        #region Properties

        public Color BackgroundTopColor
        {
            get
            {
                return backgroundTopColor;
            }
            set
            {
                backgroundTopColor = value;
            }
        }

        /// <summary>
        /// Reads and writes colors.ProfitColor, so it and BackgroundBottomArgb always show the same
        /// colour.
        /// </summary>
        public Color BackgroundBottomColor
        {
            get
            {
                return colors.ProfitColor;
            }
            set
            {
                var color = value;

                colors.ProfitColor = color;
            }
        }

        public Color ForegroundColor
        {
            get
            {
                return colors.LossColor;
            }
            set
            {
                var color = value;

                colors.LossColor = color;
            }
        }

        public Color GridColor
        {
            get
            {
                return gridColor;
            }
            set
            {
                gridColor = value;
            }
        }

        public Color DisabledColor
        {
            get
            {
                return disabledColor;
            }
            set
            {
                disabledColor = value;
            }
        }

        public Color IncomeColor
        {
            get
            {
                return incomeColor;
            }
            set
            {
                incomeColor = value;
            }
        }

        public Color OutcomeColorCall
        {
            get
            {
                return colors.HeaderColor;
            }
            set
            {
                var color = value;

                colors.HeaderColor = color;
            }
        }

        public Color OutcomeColorPut
        {
            get
            {
                return colors.SelectionColor;
            }
            set
            {
                var color = value;

                colors.SelectionColor = color;
            }
        }

        /// <summary>
        /// Out-of-range input is clamped rather than rejected: 300 is stored as 255 and -5 as 0.
        /// </summary>
        public int IncomeTransparency
        {
            get
            {
                return incomeTransparency;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 255)
                {
                    value = 255;
                }

                incomeTransparency = value;
            }
        }

        /// <summary>
        /// The value is kept in colors.BorderWidth. It is clamped to 0–255 the same way as the
        /// other transparencies.
        /// </summary>
        public int OutcomeCallTransparency
        {
            get
            {
                return colors.BorderWidth;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 255)
                {
                    value = 255;
                }

                var transparency = value;

                colors.BorderWidth = transparency;
            }
        }

        public int OutcomePutTransparency
        {
            get
            {
                return outcomePutTransparency;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 255)
                {
                    value = 255;
                }

                outcomePutTransparency = value;
            }
        }

        public int RiskTransparency
        {
            get
            {
                return riskTransparency;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 255)
                {
                    value = 255;
                }

                riskTransparency = value;
            }
        }

        /// <summary>
        /// Stored in colors.GridColor, which is a separate value from the GridColor property backed
        /// by the gridColor field.
        /// </summary>
        public Color RiskColor
        {
            get
            {
                return colors.GridColor;
            }
            set
            {
                var color = value;

                colors.GridColor = color;
            }
        }

        #endregion

        /// <summary>
        /// Sets colors.UseGradient to true only when every colour and transparency that Serialize
        /// writes, except the flag itself, equals the value in a newly built instance. Each
        /// comparison is ANDed in, so one difference clears the flag.
        /// </summary>
        private void UpdateIsDefault()
        {
            bool isDefault = true;
            // The reference instance runs the full constructor, so the comparison is against
            // whatever defaults that constructor produces at the time of the call.
            object defaults = new PortfolioViewExposureSettings();

            isDefault &= backgroundTopColor.ToArgb() == (defaults as PortfolioViewExposureSettings).backgroundTopColor.ToArgb();
            isDefault &= colors.ProfitColor.ToArgb() == ((PortfolioViewExposureSettings)defaults).colors.ProfitColor.ToArgb();
            isDefault &= colors.LossColor.ToArgb() == ((PortfolioViewExposureSettings)defaults).colors.LossColor.ToArgb();
            isDefault &= gridColor.ToArgb() == ((PortfolioViewExposureSettings)defaults).gridColor.ToArgb();
            isDefault &= disabledColor.ToArgb() == (defaults as PortfolioViewExposureSettings).disabledColor.ToArgb();
            isDefault &= incomeColor.ToArgb() == (defaults as PortfolioViewExposureSettings).incomeColor.ToArgb();
            isDefault &= colors.HeaderColor.ToArgb() == ((PortfolioViewExposureSettings)defaults).colors.HeaderColor.ToArgb();
            isDefault &= colors.SelectionColor.ToArgb() == ((PortfolioViewExposureSettings)defaults).colors.SelectionColor.ToArgb();
            isDefault &= colors.GridColor.ToArgb() == ((PortfolioViewExposureSettings)defaults).colors.GridColor.ToArgb();
            isDefault &= incomeTransparency == ((PortfolioViewExposureSettings)defaults).incomeTransparency;
            isDefault &= colors.BorderWidth == ((PortfolioViewExposureSettings)defaults).colors.BorderWidth;
            isDefault &= riskTransparency == ((PortfolioViewExposureSettings)defaults).riskTransparency;
            isDefault &= outcomePutTransparency == (defaults as PortfolioViewExposureSettings).outcomePutTransparency;
            colors.UseGradient = isDefault;
        }

        /// <summary>
        /// Does nothing unless the all-default flag is set. When it is set, it copies every
        /// serialized value from a fresh instance, so a record saved with untouched settings picks
        /// up the constructor's current defaults instead of the stored ones.
        /// </summary>
        private void ResetIfDefault()
        {
            if (!colors.UseGradient)
            {
                return;
            }

            // The fresh instance's UseGradient is true, and the flag itself is not copied, so it
            // stays set here.
            var defaults = new PortfolioViewExposureSettings();

            backgroundTopColor = defaults.backgroundTopColor;
            {
                var color = defaults.colors.ProfitColor;
                colors.ProfitColor = color;
            }

            {
                var color = defaults.colors.LossColor;
                colors.LossColor = color;
            }

            gridColor = defaults.gridColor;
            disabledColor = defaults.disabledColor;
            incomeColor = defaults.incomeColor;
            {
                var color = defaults.colors.HeaderColor;
                colors.HeaderColor = color;
            }

            {
                var color = defaults.colors.SelectionColor;
                colors.SelectionColor = color;
            }

            {
                var color = defaults.colors.GridColor;
                colors.GridColor = color;
            }

            incomeTransparency = defaults.incomeTransparency;
            {
                var transparency = defaults.colors.BorderWidth;
                colors.BorderWidth = transparency;
            }

            riskTransparency = defaults.riskTransparency;
            outcomePutTransparency = defaults.outcomePutTransparency;
        }

        #region Load / Save

        /// <summary>
        /// Does nothing when writer is null. Otherwise it builds the whole record in a private
        /// memory buffer first, so the outer writer receives it in one handoff.
        /// </summary>
        internal void Serialize(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            System.IO.Stream stream = new System.IO.MemoryStream();
            try
            {
                {
                    using (var binaryWriter = new BinaryWriter(stream as System.IO.MemoryStream))
                    {
                        // Marker value that Deserialize checks first, rejecting the record on a
                        // mismatch.
                        binaryWriter.Write(900514436);
                        // Record version. Deserialize reads fields added after version 1 only when
                        // the stored version is high enough, so new fields must go at the end
                        // under a new version number.
                        binaryWriter.Write(5);
                        // Must run before the flag is written further down, or a stale value of
                        // UseGradient would be saved.
                        UpdateIsDefault();
                        // The field order here must match the read order in Deserialize exactly,
                        // because the record has no field names or lengths.
                        binaryWriter.Write(incomeTransparency);
                        binaryWriter.Write(colors.BorderWidth);
                        binaryWriter.Write(BackgroundTopArgb);
                        binaryWriter.Write(BackgroundBottomArgb);
                        binaryWriter.Write(ForegroundArgb);
                        binaryWriter.Write(GridArgb);
                        binaryWriter.Write(IncomeArgb);
                        binaryWriter.Write(OutcomeCallArgb);
                        binaryWriter.Write(riskTransparency);
                        binaryWriter.Write(RiskArgb);
                        binaryWriter.Write(colors.UseGradient);
                        binaryWriter.Write(OutcomePutArgb);
                        binaryWriter.Write(outcomePutTransparency);
                        binaryWriter.Write(DisabledArgb);

                        // The handoff happens inside the using block because disposing the inner
                        // BinaryWriter also closes the memory stream it wraps.
                        calneVo.LoadSave.Write(writer, stream as System.IO.MemoryStream);
                    }
                }
            }
            finally
            {
                // Disposing the memory stream again after the inner writer has closed it is
                // harmless, since MemoryStream allows repeated Dispose.
                if (stream != null)
                {
                    (stream as System.IDisposable).Dispose();
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong marker; otherwise it returns a new instance
        /// filled from the record.
        /// </summary>
        internal static PortfolioViewExposureSettings Deserialize(System.IO.BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }

            System.IO.Stream stream = new System.IO.MemoryStream();
            try
            {
                // The outer reader's data for this record is brought into the local memory buffer
                // before parsing.
                ChainSelection.ReadInto<System.IO.MemoryStream, System.IO.BinaryReader>(reader, stream as System.IO.MemoryStream, 'Ǥ', 462);
                // Rewinds so the inner reader starts at the marker rather than at the position the
                // fill left behind.
                stream.Seek(0, System.IO.SeekOrigin.Begin);

                using (var binaryReader = new BinaryReader(stream as System.IO.MemoryStream))
                {
                    // A mismatched marker yields null rather than an exception. The finally block
                    // still disposes the buffer.
                    if (binaryReader.ReadInt32() != 900514436)
                    {
                        return null;
                    }

                    // Any version above 4 reads every field this code knows, so a record newer
                    // than 5 is read as if it were 5.
                    var version = binaryReader.ReadInt32();

                    // Values absent from an older record keep what the constructor set.
                    PortfolioViewExposureSettings settings = new PortfolioViewExposureSettings();
                    settings.incomeTransparency = binaryReader.ReadInt32();
                    var borderWidth = binaryReader.ReadInt32();

                    settings.colors.BorderWidth = borderWidth;
                    settings.BackgroundTopArgb = binaryReader.ReadInt32();
                    settings.BackgroundBottomArgb = binaryReader.ReadInt32();
                    settings.ForegroundArgb = binaryReader.ReadInt32();
                    settings.GridArgb = binaryReader.ReadInt32();
                    settings.IncomeArgb = binaryReader.ReadInt32();
                    settings.OutcomeCallArgb = binaryReader.ReadInt32();
                    // A version 1 record stops after the call outcome colour. The risk values, the
                    // flag, the put outcome values and the disabled colour keep their constructor
                    // values.
                    if (version > 1)
                    {
                        settings.riskTransparency = binaryReader.ReadInt32();
                        settings.RiskArgb = binaryReader.ReadInt32();
                    }
                    if (version > 2)
                    {
                        // For records of version 1 or 2 the flag is never read and stays true from
                        // the constructor, so ResetIfDefault below replaces everything read with
                        // fresh defaults.
                        settings.colors.UseGradient = binaryReader.ReadBoolean();
                    }
                    if (version > 3)
                    {
                        settings.OutcomePutArgb = binaryReader.ReadInt32();
                        settings.outcomePutTransparency = binaryReader.ReadInt32();
                    }
                    if (version > 4)
                    {
                        settings.DisabledArgb = binaryReader.ReadInt32();
                    }
                    // Runs last so it sees the stored flag. If the flag is set, every value that
                    // was just read is replaced.
                    settings.ResetIfDefault();
                    return settings;
                }
            }
            finally
            {
                // Disposes the buffer on every path, including the early null return.
                if (stream is System.IO.MemoryStream)
                {
                    (stream as System.IO.MemoryStream).Dispose();
                }
            }
        }

        #endregion

        // 053's ExposureSettingsControl edits these: the background is the top background colour; the spot and expiry line colours are held here only
        public Color Background { get { return backgroundTopColor; } set { backgroundTopColor = value; } }
        /// <summary>
        /// These four colours are neither written by Serialize nor checked by UpdateIsDefault. A
        /// new or deserialized instance therefore starts them at Color.Empty until they are set.
        /// </summary>
        public Color SpotColor { get; set; }
        public Color PositiveExpiration { get; set; }
        public Color NegativeExpiration { get; set; }
        public Color NeutralExpiration { get; set; }
    }
}
