/*
 * Holds the seven colors used to draw the portfolio legs view and saves them as a self-contained
 * binary block. The constructor derives theme-dependent defaults from the luminance of a metro
 * canvas color, and the code builds a new instance whenever it needs those defaults to compare
 * against or restore. SaveState first checks whether every color still equals a new default set,
 * records the answer in style.IsHighlighted, then writes a signature, a version, seven ARGB
 * integers and that flag. LoadState reads the same fields in the same order and, when the flag is
 * set, replaces the colors with the current theme's defaults.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using calneVo;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace galdaLio.Portfolio
{
    public partial class PortfolioViewLegs
    {
        /// <summary>
        /// First integer of every saved block; LoadState returns null when the value it reads
        /// differs from this one.
        /// </summary>
        private const int FileSignature = 913712022;

        /// <summary>
        /// Version 2 adds the trailing IsHighlighted boolean; LoadState reads that boolean only
        /// when the stored version is above 1.
        /// </summary>
        private const int FileVersion = 2;

        private Color backgroundTopColor;

        private Color gridColor;

        private Color negativeValueColor;

        private Color positiveValueColor;

        /// <summary>
        /// Besides three of the colors, this struct carries IsHighlighted, which this class uses as
        /// the "all colors are defaults" flag.
        /// </summary>
        private FXOptionEuropeanPutBarrierUpOut.ChartStyle style;

        /// <summary>
        /// The field values assigned in this first block are all replaced further down, except
        /// IsHighlighted, which stays true so a new instance counts as using defaults.
        /// </summary>
        public PortfolioViewLegs()
        {
            style.Background = Color.Black;
            backgroundTopColor = FXOptionEuropeanVanillaCall.CreateColor(31, 50, 56, 259, '\u0102');
            style.Foreground = Color.DimGray;
            style.Border = Color.White;
            gridColor = Color.DimGray;
            style.IsHighlighted = true;
            negativeValueColor = PortfolioViewCashFlowSettings.ResolveNamedColor(927, '\u03B1');
            positiveValueColor = PortfolioViewCommitmentSettings.ResolveColor(154, 226);

            MetroColorGeneratorParameters parameters = PayoffChartTemplate.GetMetroColorParameters('\u02CC', 672);
            // The luminance of one canvas color decides below whether light or dark drawing colors
            // are used.
            int luminance = ChainDownloadStatus.GetColorLuminance(FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 423, 472), 207, 240);
            parameters = PayoffChartTemplate.GetMetroColorParameters('\u01C4', 424);
            backgroundTopColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 818, 845);
            parameters = PayoffChartTemplate.GetMetroColorParameters('\u0086', 234);
            style.Background = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 27, 100);

            // Example: a luminance of 200 gives a Black border, Silver grid, Green and Red values
            // and a Silver disabled color; exactly 127 or lower takes the White, DimGray,
            // PaleGreen and Coral branch.
            style.Border = ((luminance > 127) ? Color.Black : Color.White);
            gridColor = ((luminance > 127) ? Color.Silver : Color.DimGray);
            positiveValueColor = ((luminance > 127) ? Color.Green : Color.PaleGreen);
            negativeValueColor = ((luminance > 127) ? Color.Red : Color.Coral);
            // The disabled color copies the grid color chosen just above, so this line must stay
            // after that assignment.
            style.Foreground = gridColor;
        }

        /// <summary>
        /// The private ARGB integer properties exist for SaveState and LoadState; each getter
        /// converts a Color field to an int and each setter rebuilds the Color from an int.
        /// </summary>
        private int BackgroundTopArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref backgroundTopColor, 111, 'u');
            }
            set
            {
                backgroundTopColor = UnderlyingStock.MakeColor(value, 945, 1009);
            }
        }

        private int BackgroundBottomArgb
        {
            get
            {
                // Bottom background is stored in style.Background, not in a field of its own.
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref style.Background, 827, '\u0321');
            }
            set
            {
                style.Background = UnderlyingStock.MakeColor(value, 636, 572);
            }
        }

        private int ForegroundArgb
        {
            get
            {
                // The foreground color lives in style.Border, and the disabled color lives in
                // style.Foreground, so the names do not line up with the struct members.
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref style.Border, 945, '\u03AB');
            }
            set
            {
                style.Border = UnderlyingStock.MakeColor(value, 995, 931);
            }
        }

        private int GridArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref gridColor, 774, '\u031C');
            }
            set
            {
                gridColor = UnderlyingStock.MakeColor(value, 1004, 940);
            }
        }

        private int PositiveValueArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref positiveValueColor, 263, '\u011D');
            }
            set
            {
                positiveValueColor = UnderlyingStock.MakeColor(value, 49, 113);
            }
        }

        private int NegativeValueArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref negativeValueColor, 211, '\u00C9');
            }
            set
            {
                negativeValueColor = UnderlyingStock.MakeColor(value, 688, 752);
            }
        }

        private int DisabledArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref style.Foreground, 747, '\u02F1');
            }
            set
            {
                style.Foreground = UnderlyingStock.MakeColor(value, 677, 741);
            }
        }

        /// <summary>
        /// The public setters below change only the color; they do not touch IsHighlighted, which
        /// is recomputed only when SaveState runs.
        /// </summary>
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

        public Color BackgroundBottomColor
        {
            get
            {
                return style.Background;
            }
            set
            {
                style.Background = value;
            }
        }

        public Color ForegroundColor
        {
            get
            {
                return style.Border;
            }
            set
            {
                style.Border = value;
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

        public Color PositiveValueColor
        {
            get
            {
                return positiveValueColor;
            }
            set
            {
                positiveValueColor = value;
            }
        }

        public Color NegativeValueColor
        {
            get
            {
                return negativeValueColor;
            }
            set
            {
                negativeValueColor = value;
            }
        }

        public Color DisabledColor
        {
            get
            {
                return style.Foreground;
            }
            set
            {
                style.Foreground = value;
            }
        }

        /// <summary>
        /// A new instance rebuilds the defaults from the theme as it is at call time, so a color
        /// set earlier to match the old defaults counts as custom once the theme changes. Each pair
        /// of colors is compared as ARGB integers; a single mismatch leaves usesDefaults false.
        /// </summary>
        private void UpdateUsesDefaults()
        {
            bool usesDefaults = true;
            PortfolioViewLegs defaults = new PortfolioViewLegs();
            usesDefaults &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref backgroundTopColor, 269, '\u0117') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.backgroundTopColor, 89, 'C');
            usesDefaults &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref style.Background, 340, '\u014E') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.style.Background, 858, '\u0300');
            usesDefaults &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref style.Border, 330, '\u0150') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.style.Border, 44, '6');
            usesDefaults &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref gridColor, 223, '\u00C5') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.gridColor, 319, '\u0125');
            usesDefaults &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref positiveValueColor, 307, '\u0129') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.positiveValueColor, 288, '\u013A');
            usesDefaults &= negativeValueColor.ToArgb() == defaults.negativeValueColor.ToArgb();
            usesDefaults &= style.Foreground.ToArgb() == defaults.style.Foreground.ToArgb();
            style.IsHighlighted = usesDefaults;
        }

        /// <summary>
        /// Does nothing when any color was custom at save time. Otherwise it copies all seven
        /// colors from a new instance, so a default set saved under one theme follows the current
        /// theme after loading.
        /// </summary>
        private void ApplyDefaultColors()
        {
            if (!style.IsHighlighted)
            {
                return;
            }
            PortfolioViewLegs defaults = new PortfolioViewLegs();
            backgroundTopColor = defaults.backgroundTopColor;
            style.Background = defaults.style.Background;
            style.Border = defaults.style.Border;
            gridColor = defaults.gridColor;
            positiveValueColor = defaults.positiveValueColor;
            negativeValueColor = defaults.negativeValueColor;
            style.Foreground = defaults.style.Foreground;
        }

        /// <summary>
        /// A null writer makes this a no-op. Every field goes into a private MemoryStream first,
        /// and LoadSave.Write then receives the outer writer together with that buffer.
        /// </summary>
        internal void SaveState(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter streamWriter = new BinaryWriter(stream))
                {
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(streamWriter, FileSignature, 71, 'B');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(streamWriter, FileVersion, 1007, '\u03EA');
                    // Must run before the flag is written below so that the saved flag matches the
                    // saved colors.
                    UpdateUsesDefaults();
                    // The order of these seven integers and the flag must match the reads in
                    // LoadState exactly, or each color would be read into the wrong slot.
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(streamWriter, BackgroundTopArgb, 195, '\u00C6');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(streamWriter, BackgroundBottomArgb, 444, '\u01B9');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(streamWriter, ForegroundArgb, 180, '\u00B1');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(streamWriter, GridArgb, 174, '\u00AB');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(streamWriter, PositiveValueArgb, 586, '\u024F');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(streamWriter, NegativeValueArgb, 261, '\u0100');
                    streamWriter.Write(DisabledArgb);
                    streamWriter.Write(style.IsHighlighted);
                    LoadSave.Write(writer, stream);
                }
            }
        }

        /// <summary>
        /// Returns null when the reader is null or the signature does not match. Otherwise it
        /// builds a new instance and overwrites its colors with the stored values.
        /// </summary>
        internal static PortfolioViewLegs LoadState(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                // Copies the saved block into a memory buffer; the seek that follows returns to
                // position 0 so that reading starts at the signature and not at the end of the
                // copied data.
                ChainSelection.ReadInto<MemoryStream, BinaryReader>(reader, stream, '\u02B4', 670);
                GenericComparer.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 175, '\u00D1');
                using (BinaryReader streamReader = new BinaryReader(stream))
                {
                    if (FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(streamReader, 963, 917) != FileSignature)
                    {
                        return null;
                    }
                    // The version is read here but checked only for the flag below; any value
                    // greater than 1 is handled the same way as 2.
                    int version = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(streamReader, 44, 122);
                    // The constructor's defaults are overwritten field by field, but IsHighlighted
                    // keeps the constructor's true unless the stream supplies it.
                    PortfolioViewLegs legs = new PortfolioViewLegs();
                    legs.BackgroundTopArgb = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(streamReader, 731, 653);
                    legs.BackgroundBottomArgb = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(streamReader, 94, 8);
                    legs.ForegroundArgb = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(streamReader, 63, 105);
                    legs.GridArgb = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(streamReader, 970, 924);
                    legs.PositiveValueArgb = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(streamReader, 443, 493);
                    legs.NegativeValueArgb = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(streamReader, 265, 351);
                    legs.DisabledArgb = streamReader.ReadInt32();
                    // A version 1 block has no flag, so IsHighlighted stays true and
                    // ApplyDefaultColors then replaces every color just loaded.
                    if (version > 1)
                    {
                        legs.style.IsHighlighted = streamReader.ReadBoolean();
                    }
                    // Runs after all fields and the flag are read, because it decides from the
                    // flag whether the loaded colors survive.
                    legs.ApplyDefaultColors();
                    return legs;
                }
            }
        }

        /// <summary>
        /// Returns the run-time type of the given value through GetType.
        /// </summary>
        internal static Type ResolveRuntimeType<T0>(T0 value, char key, short salt)
        {
            return value.GetType();
        }

        /// <summary>
        /// Returns the bar series' last price by calling GetLastPrice on it.
        /// </summary>
        internal static double ReadLastPrice<T0>(T0 serie, int key, short salt) where T0 : DataFeed.BarSerieInterface
        {
            return serie.GetLastPrice();
        }

        /// <summary>
        /// Returns the field's DataLength as it is.
        /// </summary>
        internal static int ReadDataLength<T0>(T0 field, char key, short salt) where T0 : PrinoTec.EasyScript.TaSdkField
        {
            return field.DataLength;
        }

        /// <summary>
        /// Sets ValidAcquiredPoints on the surface to the given count without any check.
        /// </summary>
        internal static void SetAcquiredPoints<T0>(T0 surface, int points, int key, short salt) where T0 : beeTheoreticals.TheoreticalSurface
        {
            surface.ValidAcquiredPoints = points;
        }

        /// <summary>
        /// Sets RiskFreeRate on the quotation to the given rate without any check.
        /// </summary>
        internal static void SetRiskFreeRate<T0>(T0 quotation, double rate, int key, int salt) where T0 : beeTheoreticals.TheoreticalQuotation
        {
            quotation.RiskFreeRate = rate;
        }

        /// <summary>
        /// Returns the Account string taken from the order parameters.
        /// </summary>
        internal static string ReadAccount<T0>(T0 parameters, int key, char salt) where T0 : DataFeed.BrokerOrderParameters
        {
            return parameters.Account;
        }

        internal sealed partial class LegsState
        {
            /// <summary>
            /// Bar series looked up by a string key.
            /// </summary>
            internal Dictionary<string, DataFeed.BarSerie> barSeries;

            /// <summary>
            /// Correlation data kept in a ConcurrentDictionary, so several threads can read and
            /// write it at once.
            /// </summary>
            internal ConcurrentDictionary<string, beeCorrelation.CorrelationData> correlations;

            internal PortfolioData portfolioData;

            /// <summary>
            /// A plain bool flag with no locking of its own.
            /// </summary>
            internal bool isDirty;

            /// <summary>
            /// Leaves every field at its default value: all references are null and isDirty is
            /// false.
            /// </summary>
            internal LegsState()
            {
            }
        }
    }
}
