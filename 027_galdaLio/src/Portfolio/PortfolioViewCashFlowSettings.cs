/*
 * Holds the colours and 0–255 transparency values of a portfolio cash-flow chart, and writes and
 * reads them as a versioned binary block. Most values live in fields of an
 * UnderlyingStock.AppearanceSettings instance rather than in fields of their own. The public Color
 * properties are for callers, and the private int-valued properties are the form Save writes and
 * Load reads. Save first records whether every value still equals a freshly built default. Load
 * reads the fields back and, when that flag is set, replaces them with the defaults of the current
 * theme. The class also carries small static helpers that forward to chart, grid and
 * option-calculation objects.
 */
namespace galdaLio.Portfolio
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Security;
    using calneVo;
    using galdaLio.Misc;
    using galdaLio.Options;
    using galdaLio.Options.FX;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using galdaLio.WhatIf;

    public partial class PortfolioViewCashFlowSettings
    {
        /// <summary>
        /// Save writes this first, and Load returns null when the first int of a block differs from
        /// it.
        /// </summary>
        private const int FileSignature = 812165583;
        /// <summary>
        /// Save always writes this version; Load reads the dividends/disabled block only for
        /// versions above 2 and the income call/put block only for versions above 3.
        /// </summary>
        private const int FileVersion = 4;

        private Color backgroundBottomColor;
        private Color differenceColor;
        /// <summary>
        /// The transparency fields go through public setters that clamp to 0..255, though Load
        /// assigns most of them directly.
        /// </summary>
        private int differenceTransparency;
        private Color foregroundColor;
        private Color gridColor;
        private int incomeCallTransparency;
        private int incomePutTransparency;
        private int outcomeTransparency;
        /// <summary>
        /// Storage for most settings under other names: BackColor is the top background, LineColor
        /// the positive font, ShadowColor the negative font, GradientColor income, HoverColor
        /// income call, PressedColor income put, TextColor outcome, BorderColor dividends and
        /// ForeColor disabled. Opacity holds the income transparency, BorderWidth the dividends
        /// transparency and IsVisible the is-default flag.
        /// </summary>
        private UnderlyingStock.AppearanceSettings appearance;

        /// <summary>
        /// Builds the default settings, so UpdateIsDefault and ApplyDefaultsIfUnchanged both depend
        /// on it; the theme-based block at the end sets the final colours.
        /// </summary>
        public PortfolioViewCashFlowSettings()
        {
            // The appearance object must exist before any of the assignments below write into its
            // fields.
            this.appearance = new UnderlyingStock.AppearanceSettings();
            this.backgroundBottomColor = Color.Black;
            this.appearance.BackColor = FXOptionEuropeanVanillaCall.CreateColor(31, 50, 56, 647, '\u0286');
            this.differenceColor = Color.Yellow;
            this.differenceTransparency = 192;
            this.appearance.ForeColor = Color.DimGray;
            this.appearance.BorderColor = FXOptionEuropeanVanillaCall.CreateColor(152, 152, 251, 827, '\u033A');
            this.appearance.BorderWidth = 192;
            this.foregroundColor = Color.White;
            this.gridColor = Color.DimGray;
            this.incomeCallTransparency = 192;
            this.appearance.GradientColor = PortfolioViewCommitmentSettings.ResolveColor(265, 369);
            this.appearance.HoverColor = FXOptionEuropeanVanillaCall.CreateColor(184, 255, 184, 350, '\u015F');
            this.appearance.PressedColor = FXOptionEuropeanVanillaCall.CreateColor(184, 219, 120, 784, '\u0311');
            this.incomePutTransparency = 192;
            this.appearance.Opacity = 192;
            this.appearance.IsVisible = true;
            this.appearance.ShadowColor = ResolveNamedColor(101, 'K');
            this.appearance.TextColor = ResolveNamedColor(962, '\u03EC');
            this.outcomeTransparency = 192;
            this.appearance.LineColor = Color.White;

            // The block below assigns each colour set above again. Only the transparencies,
            // Opacity, BorderWidth and IsVisible keep their values from the first block.
            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters = PayoffChartTemplate.GetMetroColorParameters('\u00E0', 140);
            int luminance = ChainDownloadStatus.GetColorLuminance(FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 25, 102), 264, 311);
            // A luminance of 200 picks the light palette below (black foreground, Gainsboro grid);
            // 127 or less picks the dark one (white foreground, DimGray grid).
            bool lightCanvas = luminance > 127;

            // The top and bottom background colours come straight from the theme canvas and do not
            // depend on lightCanvas.
            parameters = PayoffChartTemplate.GetMetroColorParameters('\u0222', 590);
            this.appearance.BackColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 303, 336);
            parameters = PayoffChartTemplate.GetMetroColorParameters('\u00C4', 168);
            this.backgroundBottomColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 574, 577);

            // Each line picks one colour for a light canvas and another for a dark one, so the
            // defaults follow whichever theme is active when the object is built.
            this.foregroundColor = lightCanvas ? Color.Black : Color.White;
            this.gridColor = lightCanvas ? Color.Gainsboro : Color.DimGray;
            this.appearance.LineColor = this.foregroundColor;
            this.appearance.ShadowColor = lightCanvas ? Color.Gray : ResolveNamedColor(718, '\u02E0');
            this.appearance.GradientColor = lightCanvas ? FXOptionBinaryPut.PickColor(969, 926) : PortfolioViewCommitmentSettings.ResolveColor(68, 60);
            this.appearance.HoverColor = lightCanvas ? Color.FromArgb(0, 0, 192) : Color.FromArgb(192, 255, 255);
            this.appearance.PressedColor = lightCanvas ? Color.FromArgb(192, 64, 0) : Color.FromArgb(255, 192, 128);
            // By default the outcome colour is the same as the negative-value font colour.
            this.appearance.TextColor = this.appearance.ShadowColor;
            this.differenceColor = lightCanvas ? Color.DarkOrange : Color.Yellow;
            this.appearance.BorderColor = lightCanvas ? Color.SlateBlue : Color.FromArgb(152, 152, 251);
            // By default the disabled colour is the grid colour; Load copies the grid colour into
            // it the same way for files older than version 3.
            this.appearance.ForeColor = this.gridColor;
        }

        /// <summary>
        /// The int-valued properties are what Save writes and Load reads. Each getter turns its
        /// colour into an int with ColorToArgb and each setter rebuilds the colour with MakeColor,
        /// so writing and then reading a field gives back the colour the getter saw.
        /// </summary>
        private int BackgroundTopColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.BackColor, 722, '\u02C8');
            }
            set
            {
                this.appearance.BackColor = UnderlyingStock.MakeColor(value, 574, 638);
            }
        }

        private int BackgroundBottomColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.backgroundBottomColor, 516, '\u021E');
            }
            set
            {
                this.backgroundBottomColor = UnderlyingStock.MakeColor(value, 1003, 939);
            }
        }

        private int ForegroundColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.foregroundColor, 156, '\u0086');
            }
            set
            {
                this.foregroundColor = UnderlyingStock.MakeColor(value, 268, 332);
            }
        }

        private int GridColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.gridColor, 349, '\u0147');
            }
            set
            {
                this.gridColor = UnderlyingStock.MakeColor(value, 352, 288);
            }
        }

        private int PositiveValueFontColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.LineColor, 660, '\u028E');
            }
            set
            {
                this.appearance.LineColor = UnderlyingStock.MakeColor(value, 676, 740);
            }
        }

        private int NegativeValueFontColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.ShadowColor, 428, '\u01B6');
            }
            set
            {
                this.appearance.ShadowColor = UnderlyingStock.MakeColor(value, 258, 322);
            }
        }

        private int IncomeColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.GradientColor, 588, '\u0256');
            }
            set
            {
                this.appearance.GradientColor = UnderlyingStock.MakeColor(value, 618, 554);
            }
        }

        private int IncomeCallColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.HoverColor, 598, '\u024C');
            }
            set
            {
                this.appearance.HoverColor = UnderlyingStock.MakeColor(value, 497, 433);
            }
        }

        private int IncomePutColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.PressedColor, 403, '\u0189');
            }
            set
            {
                this.appearance.PressedColor = UnderlyingStock.MakeColor(value, 247, 183);
            }
        }

        private int OutcomeColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.TextColor, 478, '\u01C4');
            }
            set
            {
                this.appearance.TextColor = UnderlyingStock.MakeColor(value, 21, 85);
            }
        }

        private int DifferenceColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.differenceColor, 427, '\u01B1');
            }
            set
            {
                this.differenceColor = UnderlyingStock.MakeColor(value, 867, 803);
            }
        }

        private int DividendsColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.BorderColor, 787, '\u0309');
            }
            set
            {
                this.appearance.BorderColor = UnderlyingStock.MakeColor(value, 217, 153);
            }
        }

        private int DisabledColorValue
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.ForeColor, 82, 'H');
            }
            set
            {
                this.appearance.ForeColor = UnderlyingStock.MakeColor(value, 577, 513);
            }
        }

        public Color BackgroundTopColor
        {
            get
            {
                return this.appearance.BackColor;
            }
            set
            {
                this.appearance.BackColor = value;
            }
        }

        public Color BackgroundBottomColor
        {
            get
            {
                return this.backgroundBottomColor;
            }
            set
            {
                this.backgroundBottomColor = value;
            }
        }

        public Color ForegroundColor
        {
            get
            {
                return this.foregroundColor;
            }
            set
            {
                this.foregroundColor = value;
            }
        }

        public Color GridColor
        {
            get
            {
                return this.gridColor;
            }
            set
            {
                this.gridColor = value;
            }
        }

        public Color DisabledColor
        {
            get
            {
                return this.appearance.ForeColor;
            }
            set
            {
                this.appearance.ForeColor = value;
            }
        }

        public Color PositiveValueFontColor
        {
            get
            {
                return this.appearance.LineColor;
            }
            set
            {
                this.appearance.LineColor = value;
            }
        }

        public Color NegativeValueFontColor
        {
            get
            {
                return this.appearance.ShadowColor;
            }
            set
            {
                this.appearance.ShadowColor = value;
            }
        }

        public Color IncomeColor
        {
            get
            {
                return this.appearance.GradientColor;
            }
            set
            {
                this.appearance.GradientColor = value;
            }
        }

        public Color IncomeCallColor
        {
            get
            {
                return this.appearance.HoverColor;
            }
            set
            {
                this.appearance.HoverColor = value;
            }
        }

        public Color IncomePutColor
        {
            get
            {
                return this.appearance.PressedColor;
            }
            set
            {
                this.appearance.PressedColor = value;
            }
        }

        public Color OutcomeColor
        {
            get
            {
                return this.appearance.TextColor;
            }
            set
            {
                this.appearance.TextColor = value;
            }
        }

        public Color DifferenceColor
        {
            get
            {
                return this.differenceColor;
            }
            set
            {
                this.differenceColor = value;
            }
        }

        public Color DividendsColor
        {
            get
            {
                return this.appearance.BorderColor;
            }
            set
            {
                this.appearance.BorderColor = value;
            }
        }

        /// <summary>
        /// Clamps before storing in appearance.Opacity: 300 becomes 255 and -5 becomes 0. Load sets
        /// Opacity directly, so a stored value is not clamped on reading.
        /// </summary>
        public int IncomeTransparency
        {
            get
            {
                return this.appearance.Opacity;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 0xff)
                {
                    value = 0xff;
                }
                this.appearance.Opacity = value;
            }
        }

        /// <summary>
        /// Clamps the same way, but Load assigns incomeCallTransparency directly and so bypasses
        /// this range check, as it does for the put, outcome and difference fields.
        /// </summary>
        public int IncomeCallTransparency
        {
            get
            {
                return this.incomeCallTransparency;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 0xff)
                {
                    value = 0xff;
                }
                this.incomeCallTransparency = value;
            }
        }

        public int IncomePutTransparency
        {
            get
            {
                return this.incomePutTransparency;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 0xff)
                {
                    value = 0xff;
                }
                this.incomePutTransparency = value;
            }
        }

        public int OutcomeTransparency
        {
            get
            {
                return this.outcomeTransparency;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 0xff)
                {
                    value = 0xff;
                }
                this.outcomeTransparency = value;
            }
        }

        public int DifferenceTransparency
        {
            get
            {
                return this.differenceTransparency;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 0xff)
                {
                    value = 0xff;
                }
                this.differenceTransparency = value;
            }
        }

        /// <summary>
        /// Stored in appearance.BorderWidth. It is the only transparency Load sets through its
        /// public setter, so a read value outside 0..255 is clamped.
        /// </summary>
        public int DividendsTransparency
        {
            get
            {
                return this.appearance.BorderWidth;
            }
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 0xff)
                {
                    value = 0xff;
                }
                this.appearance.BorderWidth = value;
            }
        }

        /// <summary>
        /// Sets appearance.IsVisible to true only when all 13 colours and all 6 transparency values
        /// equal those of a new instance. Save calls it just before it writes that flag.
        /// </summary>
        private void UpdateIsDefault()
        {
            // The comparison object is built under the theme active now, so the result can differ
            // from one theme to another for the same stored values.
            PortfolioViewCashFlowSettings defaults = new PortfolioViewCashFlowSettings();
            bool isDefault = true;
            // Comparing the int forms makes a named colour and an ARGB-built colour with the same
            // channels count as equal, which the == operator of System.Drawing.Color would not.
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.BackColor, 617, '\u0273') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.appearance.BackColor, 281, '\u0103');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.backgroundBottomColor, 121, 'c') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.backgroundBottomColor, 163, '\u00B9');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.foregroundColor, 734, '\u02C4') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.foregroundColor, 717, '\u02D7');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.gridColor, 22, '\u000C') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.gridColor, 15, '\u0015');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.LineColor, 602, '\u0240') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.appearance.LineColor, 826, '\u0320');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.ShadowColor, 232, '\u00F2') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.appearance.ShadowColor, 96, 'z');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.GradientColor, 801, '\u033B') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.appearance.GradientColor, 897, '\u039B');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.HoverColor, 898, '\u0398') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.appearance.HoverColor, 675, '\u02B9');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.PressedColor, 608, '\u027A') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.appearance.PressedColor, 868, '\u037E');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.TextColor, 867, '\u0379') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.appearance.TextColor, 984, '\u03C2');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.differenceColor, 1010, '\u03E8') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.differenceColor, 226, '\u00F8');
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.BorderColor, 234, '\u00F0') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.appearance.BorderColor, 43, '1');
            // Here the default side is turned into an int with Color.ToArgb instead of
            // ColorToArgb.
            isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.appearance.ForeColor, 398, '\u0194') == defaults.appearance.ForeColor.ToArgb();
            isDefault &= this.appearance.Opacity == defaults.appearance.Opacity;
            isDefault &= this.incomeCallTransparency == defaults.incomeCallTransparency;
            isDefault &= this.incomePutTransparency == defaults.incomePutTransparency;
            isDefault &= this.outcomeTransparency == defaults.outcomeTransparency;
            isDefault &= this.differenceTransparency == defaults.differenceTransparency;
            isDefault &= this.appearance.BorderWidth == defaults.appearance.BorderWidth;
            // A single differing value leaves isDefault false, because every step ANDs into it.
            this.appearance.IsVisible = isDefault;
        }

        /// <summary>
        /// Load calls this after reading. It replaces every colour and transparency with the
        /// current theme's defaults, so a block saved while all values were default follows the
        /// theme active at load time.
        /// </summary>
        private void ApplyDefaultsIfUnchanged()
        {
            // When the flag is false, the loaded values stay. Version-1 blocks carry no flag, so
            // IsVisible keeps the true set by the constructor and those values are always
            // replaced.
            if (!this.appearance.IsVisible)
            {
                return;
            }
            // The IsVisible flag itself is left as it is.
            PortfolioViewCashFlowSettings defaults = new PortfolioViewCashFlowSettings();
            this.appearance.BackColor = defaults.appearance.BackColor;
            this.backgroundBottomColor = defaults.backgroundBottomColor;
            this.foregroundColor = defaults.foregroundColor;
            this.gridColor = defaults.gridColor;
            this.appearance.LineColor = defaults.appearance.LineColor;
            this.appearance.ShadowColor = defaults.appearance.ShadowColor;
            this.appearance.GradientColor = defaults.appearance.GradientColor;
            this.appearance.HoverColor = defaults.appearance.HoverColor;
            this.appearance.PressedColor = defaults.appearance.PressedColor;
            this.appearance.TextColor = defaults.appearance.TextColor;
            this.differenceColor = defaults.differenceColor;
            this.appearance.BorderColor = defaults.appearance.BorderColor;
            this.appearance.ForeColor = defaults.appearance.ForeColor;
            this.appearance.Opacity = defaults.appearance.Opacity;
            this.incomeCallTransparency = defaults.incomeCallTransparency;
            this.incomePutTransparency = defaults.incomePutTransparency;
            this.outcomeTransparency = defaults.outcomeTransparency;
            this.differenceTransparency = defaults.differenceTransparency;
            this.appearance.BorderWidth = defaults.appearance.BorderWidth;
        }

        /// <summary>
        /// Writes the settings into a separate memory buffer and then hands that buffer to the
        /// outer writer. The field order here must match Load's read order exactly, because neither
        /// side stores field tags.
        /// </summary>
        internal void Save(BinaryWriter objWriter)
        {
            // With a null writer nothing is written and no error is raised.
            if (objWriter == null)
            {
                return;
            }
            using (MemoryStream serializationStream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(serializationStream))
                {
                    // Signature and version come first, because Load checks the signature before
                    // reading anything else.
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, FileSignature, 466, '\u01D7');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, FileVersion, 667, '\u029E');
                    // Refreshes the is-default flag so the value written below matches the current
                    // settings.
                    this.UpdateIsDefault();
                    // The version-1 fields follow: income, outcome and difference transparencies,
                    // then nine colours, in the same order Load reads them.
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.appearance.Opacity, 43, '.');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.outcomeTransparency, 541, '\u0218');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.differenceTransparency, 864, '\u0365');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.BackgroundTopColorValue, 816, '\u0335');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.BackgroundBottomColorValue, 321, '\u0144');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.ForegroundColorValue, 935, '\u03A2');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.GridColorValue, 576, '\u0245');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.PositiveValueFontColorValue, 669, '\u0298');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.NegativeValueFontColorValue, 65, 'D');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.IncomeColorValue, 249, '\u00FC');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.OutcomeColorValue, 465, '\u01D4');
                    OptionFutureBlackScholesPut.WriteValue<BinaryWriter>(writer, this.DifferenceColorValue, 986, '\u03DF');
                    // The flag is the only version-2 field.
                    ChainViewSettings.WriteFlag<BinaryWriter>(writer, this.appearance.IsVisible, 645, 734);
                    // Version-3 fields: dividends colour, dividends transparency and disabled
                    // colour, written with plain BinaryWriter.Write calls.
                    writer.Write(this.DividendsColorValue);
                    writer.Write(this.appearance.BorderWidth);
                    writer.Write(this.DisabledColorValue);
                    // Version-4 fields: income call and put colours, then their transparencies.
                    writer.Write(this.IncomeCallColorValue);
                    writer.Write(this.IncomePutColorValue);
                    writer.Write(this.incomeCallTransparency);
                    writer.Write(this.incomePutTransparency);
                    // Only here does the finished buffer reach objWriter, which is why Load reads
                    // the whole block into its own buffer first.
                    LoadSave.Write(objWriter, serializationStream);
                }
            }
        }

        /// <summary>
        /// Rebuilds settings from a block written by Save. The result starts as a default instance,
        /// so any field a file's version lacks keeps its theme default.
        /// </summary>
        internal static PortfolioViewCashFlowSettings Load(BinaryReader objReader)
        {
            if (objReader == null)
            {
                // Returns null on a null reader, just as it does on a signature mismatch.
                return null;
            }
            using (MemoryStream serializationStream = new MemoryStream())
            {
                // Copies the block from objReader into a memory stream and rewinds it to position
                // 0, so the reader below starts at the signature.
                ChainSelection.ReadInto<MemoryStream, BinaryReader>(objReader, serializationStream, '\u00DF', 245);
                GenericComparer.SeekStream<Stream>(serializationStream, 0L, SeekOrigin.Begin, 574, '\u0240');
                using (BinaryReader reader = new BinaryReader(serializationStream))
                {
                    // A different first int means the data is not this block, and null is
                    // returned.
                    if (FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 41, 127) != FileSignature)
                    {
                        return null;
                    }
                    // The version only gates the optional blocks; any value above 3 reads every
                    // field that version 4 writes.
                    int version = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 811, 893);
                    PortfolioViewCashFlowSettings settings = new PortfolioViewCashFlowSettings();
                    // These reads follow Save's version-1 order: three transparencies, then the
                    // nine colour ints through their MakeColor-based setters.
                    settings.appearance.Opacity = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 254, 168);
                    settings.outcomeTransparency = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 270, 344);
                    settings.differenceTransparency = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 443, 493);
                    settings.BackgroundTopColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 552, 638);
                    settings.BackgroundBottomColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 125, 43);
                    settings.ForegroundColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 759, 673);
                    settings.GridColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 232, 190);
                    settings.PositiveValueFontColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 906, 988);
                    settings.NegativeValueFontColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 352, 310);
                    settings.IncomeColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 134, 208);
                    settings.OutcomeColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 601, 527);
                    settings.DifferenceColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<BinaryReader>(reader, 379, 301);
                    // A version-1 block stops after the nine colours, so IsVisible keeps the
                    // constructor's true.
                    if (version > 1)
                    {
                        settings.appearance.IsVisible = GenericComparer.ReadFlag<BinaryReader>(reader, ']', 19);
                    }
                    if (version > 2)
                    {
                        settings.DividendsColorValue = reader.ReadInt32();
                        settings.DividendsTransparency = reader.ReadInt32();
                        settings.DisabledColorValue = reader.ReadInt32();
                    }
                    else
                    {
                        // For versions 1 and 2 the disabled colour becomes the grid colour just
                        // read, and the dividends colour and transparency keep their defaults.
                        settings.DisabledColorValue = settings.GridColorValue;
                    }
                    // Below version 4 the income call and put colours and transparencies keep
                    // their constructor defaults.
                    if (version > 3)
                    {
                        settings.IncomeCallColorValue = reader.ReadInt32();
                        settings.IncomePutColorValue = reader.ReadInt32();
                        settings.incomeCallTransparency = reader.ReadInt32();
                        settings.incomePutTransparency = reader.ReadInt32();
                    }
                    // This must run after all reads, so that a block flagged as default is
                    // replaced with current-theme values rather than the stored ones.
                    settings.ApplyDefaultsIfUnchanged();
                    return settings;
                }
            }
        }

        /// <summary>
        /// Runs once before the type is first used, so the call inside happens before any instance
        /// is built or any static helper here runs.
        /// </summary>
        [SecuritySafeCritical]
        static PortfolioViewCashFlowSettings()
        {
            FXOptionBinaryCall.EnsureResolverRegistered();
        }

        /// <summary>
        /// Returns the result of comparing the two selections with ==; key and salt take no part in
        /// the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static bool AreSymbolSelectionsEqual<T0, T1>(T1 selection, T0 other, int key, char salt) where T0 : DataFeed.SymbolSelection where T1 : DataFeed.SymbolSelection
        {
            return selection == other;
        }

        /// <summary>
        /// Forwards the range, point count and date to optionCalc.GetPayoff and returns its array;
        /// key and salt take no part in the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static double[] CalculatePayoffs<T0>(T0 optionCalc, double from, double to, int points, DateTime date, int key, char salt) where T0 : elbeRen.OptionCalc
        {
            return optionCalc.GetPayoff(from, to, points, date);
        }

        /// <summary>
        /// Returns optionCalc.ExpiryDate; key and salt take no part in the result.
        /// </summary>
        [SecuritySafeCritical]
        internal static DateTime GetExpiryDate<T0>(T0 optionCalc, char key, char salt) where T0 : elbeRen.OptionCalc
        {
            return optionCalc.ExpiryDate;
        }

        /// <summary>
        /// Chooses a colour from salt XOR key, minus 46: the results 0, 1 and 2 give Coral,
        /// DarkBlue and DarkOrange, and any other result gives default(Color), the empty colour.
        /// </summary>
        [SecuritySafeCritical]
        internal static Color ResolveNamedColor(short key, char salt)
        {
            // For example, if salt XOR key is 47, the switch value is 1 and DarkBlue is returned;
            // if it is 40, the value is -6 and the default branch is taken.
            switch ((salt ^ key) - 46)
            {
                case 0:
                    return Color.Coral;

                case 1:
                    return Color.DarkBlue;

                case 2:
                    return Color.DarkOrange;

                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Sets the second colour of a SuperGrid background style; key and salt take no part in the
        /// result.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetBackgroundColor2<T0>(T0 background, Color color, int key, short salt) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
        {
            background.Color2 = color;
        }

        /// <summary>
        /// Works like ResolveNamedColor but with an offset of 97: 0, 1 and 2 give Transparent,
        /// OrangeRed and Orange, and anything else gives default(Color).
        /// </summary>
        [SecuritySafeCritical]
        internal static Color PickFallbackColor(short key, int salt)
        {
            // For example, if salt XOR key is 99, the switch value is 2 and Orange is returned.
            switch ((salt ^ key) - 97)
            {
                case 0:
                    return Color.Transparent;

                case 1:
                    return Color.OrangeRed;

                case 2:
                    return Color.Orange;

                default:
                    return default(Color);
            }
        }

        /// <summary>
        /// Sets a chart strip line's text from any reference-type argument.
        /// </summary>
        [SecuritySafeCritical]
        internal static void SetStripLineText<T0, T1>(T0 stripLine, T1 text, int key, short salt) where T0 : System.Windows.Forms.DataVisualization.Charting.StripLine where T1 : class
        {
            // The cast through object works only when text is a string or null; any other type
            // throws InvalidCastException here.
            stripLine.Text = (string)(object)text;
        }

        // The names 053's SeriesPartControl gives the titles/axes colour and the disabled series' legend colour.
        public Color AxisColor => ForegroundColor;
        /// <summary>
        /// This is the disabled colour held in appearance.ForeColor, which defaults to the grid
        /// colour.
        /// </summary>
        public Color SecondaryAxisColor => DisabledColor;
        // The outline series' and chart border colour tools...GetBruttoText reads (reading: the call income colour, the one
        // series colour that file reads under no other name).
        public Color BorderColor => IncomeCallColor;
    }
}
