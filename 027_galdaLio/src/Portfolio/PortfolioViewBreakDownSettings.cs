/*
 * Holds the thirteen colors of a portfolio breakdown view. Five of them are fields of this class,
 * and the other eight sit on a ColorSettings object that also carries an IsDefault flag. The
 * constructor builds the defaults, choosing one of two palettes from a value derived from the
 * current metro color parameters. Public Color properties read and write the colors directly,
 * while private int properties convert them to and from integers for Save and Load. Save refreshes
 * IsDefault by comparing against a freshly built instance, then writes a magic number, a version,
 * the thirteen integers and the flag. Load reads them back in the same order and, when the flag is
 * set, replaces the loaded colors with the current defaults.
 */
using calneVo;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Drawing;
using System.IO;

namespace galdaLio.Portfolio
{
    public partial class PortfolioViewBreakDownSettings
    {
        /// <summary>
        /// This field and the four below hold the colors not stored in mDataSource.
        /// UpdateIsDefault, ResetToDefaultsIfNeeded and the serialized layout must list them beside
        /// the mDataSource colors, or they would be skipped by the default comparison, the reset
        /// and the stored record.
        /// </summary>
        Color mGridColor;

        Color mUnderlyingsOutcomeColor;

        Color mOptionsIncomeColor;

        Color mOptionsMarkToMarketColor;

        Color mNegativeColor;

        /// <summary>
        /// Carries the eight remaining colors and the IsDefault flag. The public and private
        /// properties read and write its fields in place, and the Argb getters pass those fields by
        /// ref.
        /// </summary>
        private FXOptionFendetixBlackScholesCall.ColorSettings mDataSource;

        public PortfolioViewBreakDownSettings()
        {
            this.mDataSource = new FXOptionFendetixBlackScholesCall.ColorSettings();

            // First pass of defaults. Every color set in this block is replaced later in the
            // constructor, by the canvas queries, the palette branch or the final AvailableColor
            // assignment, so only IsDefault = true keeps its value from here.
            this.mDataSource.AvailableColor = PortfolioViewCashFlowSettings.PickFallbackColor(823, 854);
            this.mDataSource.BackgroundBottomColor = Color.Black;
            this.mDataSource.BackgroundTopColor = FXOptionEuropeanVanillaCall.CreateColor(31, 50, 56, 135, '\u0086');
            this.mDataSource.CashColor = Color.Gold;
            this.mDataSource.ForegroundColor = Color.White;
            this.mGridColor = Color.DimGray;
            this.mDataSource.IsDefault = true;
            this.mNegativeColor = Color.Crimson;
            this.mOptionsIncomeColor = PortfolioViewCommitmentSettings.ResolveColor(819, 843);
            this.mOptionsMarkToMarketColor = Color.SlateBlue;
            this.mDataSource.OptionsOutcomeColor = PortfolioViewCashFlowSettings.ResolveNamedColor(29, '3');
            this.mDataSource.UnderlyingsIncomeColor = PortfolioViewCommitmentSettings.ResolveColor(820, 845);
            this.mDataSource.UnderlyingsMarkToMarketColor = Color.RoyalBlue;
            this.mUnderlyingsOutcomeColor = PortfolioViewCashFlowSettings.PickFallbackColor(549, 583);

            // The value derived here from the canvas color selects the palette below. parameters
            // is fetched anew before each of the three GetCanvasColor calls, so no call works on
            // parameters left behind by the previous by-ref call.
            MetroColorGeneratorParameters parameters = PayoffChartTemplate.GetMetroColorParameters('\u02D5', 697);
            int canvasBrightness = ChainDownloadStatus.GetColorLuminance(FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 545, 606), 212, 235);

            parameters = PayoffChartTemplate.GetMetroColorParameters('\u034B', 807);
            // The two background colors come straight from the canvas queries, so instances
            // constructed at different times can get different defaults if those queries return
            // different colors.
            this.mDataSource.BackgroundTopColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 955, 964);
            parameters = PayoffChartTemplate.GetMetroColorParameters('\u0388', 996);
            this.mDataSource.BackgroundBottomColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 380, 259);

            // Values above 127 select black text on a light gray grid with darker greens, reds and
            // blues. 127 and below keep white text, a dim gray grid and brighter greens and
            // oranges.
            if (canvasBrightness > 127)
            {
                this.mDataSource.ForegroundColor = Color.Black;
                this.mGridColor = Color.Gainsboro;
                this.mDataSource.CashColor = Color.DarkGoldenrod;
                this.mDataSource.UnderlyingsIncomeColor = Color.ForestGreen;
                this.mUnderlyingsOutcomeColor = Color.Crimson;
                this.mOptionsIncomeColor = Color.Green;
                this.mDataSource.OptionsOutcomeColor = Color.Red;
                this.mDataSource.UnderlyingsMarkToMarketColor = Color.MidnightBlue;
                this.mOptionsMarkToMarketColor = Color.DarkSlateBlue;
                this.mNegativeColor = Color.Maroon;
            }
            else
            {
                this.mDataSource.ForegroundColor = Color.White;
                this.mGridColor = Color.DimGray;
                this.mDataSource.CashColor = Color.Gold;
                this.mDataSource.UnderlyingsIncomeColor = Color.SpringGreen;
                this.mUnderlyingsOutcomeColor = Color.OrangeRed;
                this.mOptionsIncomeColor = Color.PaleGreen;
                this.mDataSource.OptionsOutcomeColor = Color.Coral;
                this.mDataSource.UnderlyingsMarkToMarketColor = Color.RoyalBlue;
                this.mOptionsMarkToMarketColor = Color.SlateBlue;
                this.mNegativeColor = Color.Crimson;
            }

            // AvailableColor ends up transparent in both palettes, overriding the fallback color
            // picked in the first pass.
            this.mDataSource.AvailableColor = Color.Transparent;
        }

        /// <summary>
        /// Integer forms of the colors used by Save and Load. Each getter converts through
        /// ColorToArgb and each setter rebuilds a Color through MakeColor. The extra arguments
        /// differ from property to property and are passed as they stand.
        /// </summary>
        private int BackgroundTopArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mDataSource.BackgroundTopColor, 237, '\u00F7');
            }
            set
            {
                this.mDataSource.BackgroundTopColor = UnderlyingStock.MakeColor(value, 30, 94);
            }
        }

        private int BackgroundBottomArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mDataSource.BackgroundBottomColor, 669, '\u0287');
            }
            set
            {
                this.mDataSource.BackgroundBottomColor = UnderlyingStock.MakeColor(value, 862, 798);
            }
        }

        private int ForegroundArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mDataSource.ForegroundColor, 837, '\u035F');
            }
            set
            {
                this.mDataSource.ForegroundColor = UnderlyingStock.MakeColor(value, 89, 25);
            }
        }

        /// <summary>
        /// The Grid, UnderlyingsOutcome, OptionsIncome, OptionsMarkToMarket and Negative Argb
        /// properties target this class's own fields instead of mDataSource.
        /// </summary>
        private int GridArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mGridColor, 272, '\u010A');
            }
            set
            {
                this.mGridColor = UnderlyingStock.MakeColor(value, 202, 138);
            }
        }

        private int CashArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mDataSource.CashColor, 141, '\u0097');
            }
            set
            {
                this.mDataSource.CashColor = UnderlyingStock.MakeColor(value, 863, 799);
            }
        }

        private int UnderlyingsIncomeArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mDataSource.UnderlyingsIncomeColor, 788, '\u030E');
            }
            set
            {
                this.mDataSource.UnderlyingsIncomeColor = UnderlyingStock.MakeColor(value, 753, 689);
            }
        }

        private int UnderlyingsOutcomeArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mUnderlyingsOutcomeColor, 85, 'O');
            }
            set
            {
                this.mUnderlyingsOutcomeColor = UnderlyingStock.MakeColor(value, 30, 94);
            }
        }

        private int OptionsIncomeArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mOptionsIncomeColor, 481, '\u01FB');
            }
            set
            {
                this.mOptionsIncomeColor = UnderlyingStock.MakeColor(value, 913, 977);
            }
        }

        private int OptionsOutcomeArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mDataSource.OptionsOutcomeColor, 170, '\u00B0');
            }
            set
            {
                this.mDataSource.OptionsOutcomeColor = UnderlyingStock.MakeColor(value, 401, 465);
            }
        }

        private int UnderlyingsMarkToMarketArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mDataSource.UnderlyingsMarkToMarketColor, 850, '\u0348');
            }
            set
            {
                this.mDataSource.UnderlyingsMarkToMarketColor = UnderlyingStock.MakeColor(value, 338, 274);
            }
        }

        private int OptionsMarkToMarketArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mOptionsMarkToMarketColor, 737, '\u02FB');
            }
            set
            {
                this.mOptionsMarkToMarketColor = UnderlyingStock.MakeColor(value, 734, 670);
            }
        }

        private int NegativeArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mNegativeColor, 944, '\u03AA');
            }
            set
            {
                this.mNegativeColor = UnderlyingStock.MakeColor(value, 944, 1008);
            }
        }

        private int AvailableArgb
        {
            get
            {
                return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref this.mDataSource.AvailableColor, 111, 'u');
            }
            set
            {
                this.mDataSource.AvailableColor = UnderlyingStock.MakeColor(value, 58, 122);
            }
        }

        /// <summary>
        /// Assigning a color here does not recompute IsDefault. The flag keeps its previous value
        /// until UpdateIsDefault runs, as Save does before writing it.
        /// </summary>
        public Color BackgroundTopColor
        {
            get
            {
                return this.mDataSource.BackgroundTopColor;
            }
            set
            {
                this.mDataSource.BackgroundTopColor = value;
            }
        }

        public Color BackgroundBottomColor
        {
            get
            {
                return this.mDataSource.BackgroundBottomColor;
            }
            set
            {
                this.mDataSource.BackgroundBottomColor = value;
            }
        }

        public Color ForegroundColor
        {
            get
            {
                return this.mDataSource.ForegroundColor;
            }
            set
            {
                this.mDataSource.ForegroundColor = value;
            }
        }

        public Color GridColor
        {
            get
            {
                return this.mGridColor;
            }
            set
            {
                this.mGridColor = value;
            }
        }

        public Color CashColor
        {
            get
            {
                return this.mDataSource.CashColor;
            }
            set
            {
                this.mDataSource.CashColor = value;
            }
        }

        public Color UnderlyingsIncomeColor
        {
            get
            {
                return this.mDataSource.UnderlyingsIncomeColor;
            }
            set
            {
                this.mDataSource.UnderlyingsIncomeColor = value;
            }
        }
        
        public Color UnderlyingsOutcomeColor
        {
            get
            {
                return this.mUnderlyingsOutcomeColor;
            }
            set
            {
                this.mUnderlyingsOutcomeColor = value;
            }
        }

        public Color OptionsIncomeColor
        {
            get
            {
                return this.mOptionsIncomeColor;
            }
            set
            {
                this.mOptionsIncomeColor = value;
            }
        }

        public Color OptionsOutcomeColor
        {
            get
            {
                return this.mDataSource.OptionsOutcomeColor;
            }
            set
            {
                this.mDataSource.OptionsOutcomeColor = value;
            }
        }

        public Color UnderlyingsMarkToMarketColor
        {
            get
            {
                return this.mDataSource.UnderlyingsMarkToMarketColor;
            }
            set
            {
                this.mDataSource.UnderlyingsMarkToMarketColor = value;
            }
        }

        public Color OptionsMarkToMarketColor
        {
            get
            {
                return this.mOptionsMarkToMarketColor;
            }
            set
            {
                this.mOptionsMarkToMarketColor = value;
            }
        }

        public Color NegativeColor
        {
            get
            {
                return this.mNegativeColor;
            }
            set
            {
                this.mNegativeColor = value;
            }
        }

        public Color AvailableColor
        {
            get
            {
                return this.mDataSource.AvailableColor;
            }
            set
            {
                this.mDataSource.AvailableColor = value;
            }
        }

        /// <summary>
        /// Sets IsDefault to true exactly when all thirteen colors match a freshly constructed
        /// instance. Comparing through ToArgb makes a named color such as Color.Black equal to an
        /// unnamed color with the same ARGB value, which plain Color equality would treat as
        /// different.
        /// </summary>
        private void UpdateIsDefault()
        {
            bool flag = true;
            // Building the comparison instance reruns the constructor, so "default" means the
            // palette chosen from the canvas at the moment of the call.
            PortfolioViewBreakDownSettings defaults = new PortfolioViewBreakDownSettings();

            flag &= this.mDataSource.BackgroundTopColor.ToArgb() == defaults.mDataSource.BackgroundTopColor.ToArgb();
            flag &= this.mDataSource.BackgroundBottomColor.ToArgb() == defaults.mDataSource.BackgroundBottomColor.ToArgb();
            flag &= this.mDataSource.ForegroundColor.ToArgb() == defaults.mDataSource.ForegroundColor.ToArgb();
            flag &= this.mGridColor.ToArgb() == defaults.mGridColor.ToArgb();
            flag &= this.mDataSource.CashColor.ToArgb() == defaults.mDataSource.CashColor.ToArgb();
            flag &= this.mDataSource.UnderlyingsIncomeColor.ToArgb() == defaults.mDataSource.UnderlyingsIncomeColor.ToArgb();
            flag &= this.mUnderlyingsOutcomeColor.ToArgb() == defaults.mUnderlyingsOutcomeColor.ToArgb();
            flag &= this.mOptionsIncomeColor.ToArgb() == defaults.mOptionsIncomeColor.ToArgb();
            flag &= this.mDataSource.OptionsOutcomeColor.ToArgb() == defaults.mDataSource.OptionsOutcomeColor.ToArgb();
            flag &= this.mDataSource.UnderlyingsMarkToMarketColor.ToArgb() == defaults.mDataSource.UnderlyingsMarkToMarketColor.ToArgb();
            flag &= this.mOptionsMarkToMarketColor.ToArgb() == defaults.mOptionsMarkToMarketColor.ToArgb();
            flag &= this.mNegativeColor.ToArgb() == defaults.mNegativeColor.ToArgb();
            flag &= this.mDataSource.AvailableColor.ToArgb() == defaults.mDataSource.AvailableColor.ToArgb();

            this.mDataSource.IsDefault = flag;
        }

        /// <summary>
        /// Acts only when IsDefault is set. In that case every color is replaced by those of a new
        /// default instance, so a record saved as default follows the current palette rather than
        /// the colors stored with it. When IsDefault is false, the loaded colors are kept.
        /// </summary>
        private void ResetToDefaultsIfNeeded()
        {
            if (!this.mDataSource.IsDefault)
                return;

            PortfolioViewBreakDownSettings defaults = new PortfolioViewBreakDownSettings();
            this.mDataSource.BackgroundTopColor = defaults.mDataSource.BackgroundTopColor;
            this.mDataSource.BackgroundBottomColor = defaults.mDataSource.BackgroundBottomColor;
            this.mDataSource.ForegroundColor = defaults.mDataSource.ForegroundColor;
            this.mGridColor = defaults.mGridColor;
            this.mDataSource.CashColor = defaults.mDataSource.CashColor;
            this.mDataSource.UnderlyingsIncomeColor = defaults.mDataSource.UnderlyingsIncomeColor;
            this.mUnderlyingsOutcomeColor = defaults.mUnderlyingsOutcomeColor;
            this.mOptionsIncomeColor = defaults.mOptionsIncomeColor;
            this.mDataSource.OptionsOutcomeColor = defaults.mDataSource.OptionsOutcomeColor;
            this.mDataSource.UnderlyingsMarkToMarketColor = defaults.mDataSource.UnderlyingsMarkToMarketColor;
            this.mOptionsMarkToMarketColor = defaults.mOptionsMarkToMarketColor;
            this.mNegativeColor = defaults.mNegativeColor;
            this.mDataSource.AvailableColor = defaults.mDataSource.AvailableColor;
        }

        /// <summary>
        /// Serializes into a private MemoryStream first, then hands A_0 and that stream to
        /// LoadSave.Write. A null writer produces no output. The layout is an int magic number, an
        /// int version, thirteen int colors and a bool flag.
        /// </summary>
        internal void Save(
      BinaryWriter A_0)
        {
            if (A_0 == null)
                return;
            
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter b = new BinaryWriter(stream))
            {
                // Load checks this magic number first and then reads the format version. Version 2
                // adds the trailing IsDefault flag, which Load reads only for versions above 1.
                b.Write(928333888);
                b.Write(2);

                // Must run before the flag is written after the colors, otherwise a stale
                // IsDefault would be stored.
                this.UpdateIsDefault();

                // The thirteen colors go out in a fixed order that Load reads back one for one.
                // Reordering or inserting a value here without the same change in Load and a new
                // version number would shift every later field.
                b.Write(this.BackgroundTopArgb);
                b.Write(this.BackgroundBottomArgb);
                b.Write(this.ForegroundArgb);
                b.Write(this.GridArgb);
                b.Write(this.CashArgb);
                b.Write(this.UnderlyingsIncomeArgb);
                b.Write(this.UnderlyingsOutcomeArgb);
                b.Write(this.OptionsIncomeArgb);
                b.Write(this.OptionsOutcomeArgb);
                b.Write(this.UnderlyingsMarkToMarketArgb);
                b.Write(this.OptionsMarkToMarketArgb);
                b.Write(this.NegativeArgb);
                b.Write(this.AvailableArgb);

                b.Write(this.mDataSource.IsDefault);

                LoadSave.Write(A_0, stream);
            }
        }

        /// <summary>
        /// Returns null for a null reader, or for a record whose first integer is not the magic
        /// number. Otherwise it returns a new instance whose colors come from the record, unless
        /// the default flag makes it reset them.
        /// </summary>
        internal static PortfolioViewBreakDownSettings Load(
      BinaryReader A_0)
        {
            if (A_0 == null)
                return null;

            using (MemoryStream stream = new MemoryStream())
            {
                // ReadInto is given the outer reader and the memory stream to fill. The stream is
                // then positioned at offset 0 from SeekOrigin.Begin so the BinaryReader below
                // starts at the magic number.
                ChainSelection.ReadInto<MemoryStream, BinaryReader>(A_0, stream, '^', 116);
                GenericComparer.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, 680, '\u02D6');

                using (BinaryReader c = new BinaryReader(stream))
                {
                    if (c.ReadInt32() != 928333888)
                        return null;

                    // No upper bound is checked: any version is accepted, and only versions above
                    // 1 are expected to carry the IsDefault flag.
                    int version = c.ReadInt32();
                    // The new instance starts with the constructor's defaults and IsDefault =
                    // true. The setters below overwrite the colors but leave the flag untouched.
                    PortfolioViewBreakDownSettings settings = new PortfolioViewBreakDownSettings();
                    settings.BackgroundTopArgb = c.ReadInt32();
                    settings.BackgroundBottomArgb = c.ReadInt32();
                    settings.ForegroundArgb = c.ReadInt32();
                    settings.GridArgb = c.ReadInt32();
                    settings.CashArgb = c.ReadInt32();
                    settings.UnderlyingsIncomeArgb = c.ReadInt32();
                    settings.UnderlyingsOutcomeArgb = c.ReadInt32();
                    settings.OptionsIncomeArgb = c.ReadInt32();
                    settings.OptionsOutcomeArgb = c.ReadInt32();
                    settings.UnderlyingsMarkToMarketArgb = c.ReadInt32();
                    settings.OptionsMarkToMarketArgb = c.ReadInt32();
                    settings.NegativeArgb = c.ReadInt32();
                    settings.AvailableArgb = c.ReadInt32();

                    // A version 1 record has no flag to read, so IsDefault stays true and
                    // ResetToDefaultsIfNeeded then discards the loaded colors. For example,
                    // version 2 with the flag false keeps all thirteen loaded colors, while
                    // version 2 with the flag true, or any version 1 record, yields the current
                    // defaults.
                    if (version > 1)
                        settings.mDataSource.IsDefault = c.ReadBoolean();

                    // Must come after the flag is read. If it ran earlier it would see the
                    // constructor's true and always reset the colors.
                    settings.ResetToDefaultsIfNeeded();
                    return settings;
                }
            }
        }
    }
}
