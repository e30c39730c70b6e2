/*
 * Holds the colors and three numeric parameters for a portfolio history view. Most values live in
 * slots of one ColorScheme object, reused under different public names, plus three standalone
 * Color fields. Defaults come from UpdateCurrentPalette, which picks a light or dark set by
 * testing the luminance of a canvas color. Save writes a signed, versioned record of ARGB ints,
 * the three numbers and a use-defaults flag into a memory buffer. Load reads the same fields in
 * the same order and gates later fields on the stored version. When the loaded flag is set, every
 * color is reset to the current palette, so untouched settings follow the canvas.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

namespace galdaLio.Portfolio
{
    public partial class PortfolioViewHistoryDataSettings
    {
        /// <summary>
        /// Written first by Save and checked first by Load; a record that does not start with this
        /// value makes Load return null.
        /// </summary>
        private const int StreamSignature = 486499900;
        /// <summary>
        /// Any field appended to the record in Save needs this raised by one and a matching version
        /// test added at the end of Load, or older records will be misread.
        /// </summary>
        private const int StreamVersion = 7;

        /// <summary>
        /// Constructors that call UpdateCurrentPalette overwrite all color slots here. Only
        /// RowHeight, ColumnWidth and Opacity survive, so new instances start with StdDevPeriods
        /// 21, VolatilityPeriods 21 and NumStdDev 1.
        /// </summary>
        private UnderlyingBond.ColorScheme colorScheme = new UnderlyingBond.ColorScheme
        {
            BackgroundColor = PortfolioViewCommitmentSettings.ResolveColor( 955, 963 ),
            ForegroundColor = Color.FromArgb( 152, 152, 152 ),
            BorderColor = Color.Black,
            GridColor = Color.FromArgb( 31, 50, 56 ),
            HeaderColor = Color.FromArgb( 152, 152, 251 ),
            SelectionColor = Color.White,
            HoverColor = PortfolioViewCommitmentSettings.ResolveColor( 893, 773 ),
            TextColor = Color.Gainsboro,
            AccentColor = Color.FromArgb( 251, 152, 152 ),
            ShadowColor = Color.DimGray,
            LightColor = Color.FromArgb( 251, 251, 152 ),
            DarkColor = PortfolioViewCashFlowSettings.ResolveNamedColor( 522, 'Ȥ' ),
            LinkColor = PortfolioViewCommitmentSettings.ResolveColor( 317, 325 ),
            ErrorColor = Color.Orange,
            WarningColor = Color.FromArgb( 251, 251, 152 ),
            SuccessColor = Color.Orange,
            InfoColor = Color.FromArgb( 255, 0, 255 ),
            RowHeight = 21,
            ColumnWidth = 21,
            Opacity = 1d
        };

        /// <summary>
        /// Kept outside colorScheme. Note that ColorScheme.ForegroundColor is a different value,
        /// exposed as AtNowPlusUnAccounted.
        /// </summary>
        private Color foregroundColor = Color.White;

        /// <summary>
        /// Marks the field as optional for version-tolerant serialization, so data lacking it can
        /// still be deserialized. Starts true, which Load relies on for records too old to carry
        /// the flag.
        /// </summary>
        [OptionalField( VersionAdded = 4 )]
        private bool useDefaultColors = true;

        /// <summary>
        /// UnRealized and VegaColor are stored here rather than in colorScheme. Each get/set pair
        /// below must point at the same storage as its Argb twin.
        /// </summary>
        private Color unRealizedColor = Color.FromArgb( 251, 152, 152 );
        private Color vegaColor = Color.FromArgb( 152, 152, 251 );

        /// <summary>
        /// Public names do not match the ColorScheme slot names. BackgroundTopColor is stored in
        /// GridColor, and the public GridColor further down is stored in ShadowColor. Check the
        /// slot before renaming or adding a property.
        /// </summary>
        public Color BackgroundTopColor
        {
            get { return colorScheme.GridColor; }
            set { colorScheme.GridColor = value; }
        }

        public Color BackgroundBottomColor
        {
            get { return colorScheme.BorderColor; }
            set { colorScheme.BorderColor = value; }
        }

        public Color ForegroundColor
        {
            get { return foregroundColor; }
            set { foregroundColor = value; }
        }

        /// <summary>
        /// Shares nothing with BackgroundTopColor despite the name: this reads and writes the
        /// ShadowColor slot, which UpdateCurrentPalette also copies into DisabledColor.
        /// </summary>
        public Color GridColor
        {
            get { return colorScheme.ShadowColor; }
            set { colorScheme.ShadowColor = value; }
        }

        public Color DisabledColor
        {
            get { return colorScheme.TextColor; }
            set { colorScheme.TextColor = value; }
        }

        /// <summary>
        /// Backed by ColorScheme.ForegroundColor, not by the foregroundColor field behind the
        /// public ForegroundColor property.
        /// </summary>
        public Color AtNowPlusUnAccounted
        {
            get { return colorScheme.ForegroundColor; }
            set { colorScheme.ForegroundColor = value; }
        }

        public Color AtNow
        {
            get { return colorScheme.BackgroundColor; }
            set { colorScheme.BackgroundColor = value; }
        }

        public Color UnRealized
        {
            get { return unRealizedColor; }
            set { unRealizedColor = value; }
        }

        public Color Realized
        {
            get { return colorScheme.ErrorColor; }
            set { colorScheme.ErrorColor = value; }
        }

        public Color Commitment
        {
            get { return colorScheme.HeaderColor; }
            set { colorScheme.HeaderColor = value; }
        }

        public Color ValueAtRisk
        {
            get { return colorScheme.InfoColor; }
            set { colorScheme.InfoColor = value; }
        }

        public Color MarkToMarket
        {
            get { return colorScheme.LightColor; }
            set { colorScheme.LightColor = value; }
        }

        public Color DeltaColor
        {
            get { return colorScheme.HoverColor; }
            set { colorScheme.HoverColor = value; }
        }

        public Color GammaColor
        {
            get { return colorScheme.AccentColor; }
            set { colorScheme.AccentColor = value; }
        }

        public Color ThetaColor
        {
            get { return colorScheme.SuccessColor; }
            set { colorScheme.SuccessColor = value; }
        }

        public Color VegaColor
        {
            get { return vegaColor; }
            set { vegaColor = value; }
        }

        public Color RhoColor
        {
            get { return colorScheme.WarningColor; }
            set { colorScheme.WarningColor = value; }
        }

        public Color CrosshairColor
        {
            get { return colorScheme.SelectionColor; }
            set { colorScheme.SelectionColor = value; }
        }

        public Color PositiveColor
        {
            get { return colorScheme.LinkColor; }
            set { colorScheme.LinkColor = value; }
        }

        public Color NegativeColor
        {
            get { return colorScheme.DarkColor; }
            set { colorScheme.DarkColor = value; }
        }

        /// <summary>
        /// StdDevPeriods, VolatilityPeriods and NumStdDev reuse the scheme's RowHeight, ColumnWidth
        /// and Opacity slots. UpdateCurrentPalette never touches these slots, and the default-color
        /// check ignores them.
        /// </summary>
        public int StdDevPeriods
        {
            get { return colorScheme.RowHeight; }
            set { colorScheme.RowHeight = value; }
        }

        public int VolatilityPeriods
        {
            get { return colorScheme.ColumnWidth; }
            set { colorScheme.ColumnWidth = value; }
        }

        public double NumStdDev
        {
            get { return colorScheme.Opacity; }
            set { colorScheme.Opacity = value; }
        }

        /// <summary>
        /// The private Argb properties are the form Save and Load use. ToArgb packs alpha, red,
        /// green and blue into one int (opaque white becomes -1), and FromArgb(int) rebuilds an
        /// unnamed Color with the same channels.
        /// </summary>
        private int BackgroundTopColorArgb
        {
            get { return colorScheme.GridColor.ToArgb(); }
            set { colorScheme.GridColor = Color.FromArgb( value ); }
        }

        private int BackgroundBottomColorArgb
        {
            get { return colorScheme.BorderColor.ToArgb(); }
            set { colorScheme.BorderColor = Color.FromArgb( value ); }
        }

        private int ForegroundColorArgb
        {
            get { return foregroundColor.ToArgb(); }
            set { foregroundColor = Color.FromArgb( value ); }
        }

        private int GridColorArgb
        {
            get { return colorScheme.ShadowColor.ToArgb(); }
            set { colorScheme.ShadowColor = Color.FromArgb( value ); }
        }

        private int DisabledColorArgb
        {
            get { return colorScheme.TextColor.ToArgb(); }
            set { colorScheme.TextColor = Color.FromArgb( value ); }
        }

        private int AtNowArgb
        {
            get { return colorScheme.BackgroundColor.ToArgb(); }
            set { colorScheme.BackgroundColor = Color.FromArgb( value ); }
        }

        private int UnRealizedArgb
        {
            get { return unRealizedColor.ToArgb(); }
            set { unRealizedColor = Color.FromArgb( value ); }
        }

        private int RealizedArgb
        {
            get { return colorScheme.ErrorColor.ToArgb(); }
            set { colorScheme.ErrorColor = Color.FromArgb( value ); }
        }

        private int CommitmentArgb
        {
            get { return colorScheme.HeaderColor.ToArgb(); }
            set { colorScheme.HeaderColor = Color.FromArgb( value ); }
        }

        private int ValueAtRiskArgb
        {
            get { return colorScheme.InfoColor.ToArgb(); }
            set { colorScheme.InfoColor = Color.FromArgb( value ); }
        }

        private int MarkToMarketArgb
        {
            get { return colorScheme.LightColor.ToArgb(); }
            set { colorScheme.LightColor = Color.FromArgb( value ); }
        }

        private int DeltaColorArgb
        {
            get { return colorScheme.HoverColor.ToArgb(); }
            set { colorScheme.HoverColor = Color.FromArgb( value ); }
        }

        private int GammaColorArgb
        {
            get { return colorScheme.AccentColor.ToArgb(); }
            set { colorScheme.AccentColor = Color.FromArgb( value ); }
        }

        private int ThetaColorArgb
        {
            get { return colorScheme.SuccessColor.ToArgb(); }
            set { colorScheme.SuccessColor = Color.FromArgb( value ); }
        }

        private int VegaColorArgb
        {
            get { return vegaColor.ToArgb(); }
            set { vegaColor = Color.FromArgb( value ); }
        }

        private int RhoColorArgb
        {
            get { return colorScheme.WarningColor.ToArgb(); }
            set { colorScheme.WarningColor = Color.FromArgb( value ); }
        }

        private int CrosshairColorArgb
        {
            get { return colorScheme.SelectionColor.ToArgb(); }
            set { colorScheme.SelectionColor = Color.FromArgb( value ); }
        }

        private int PositiveColorArgb
        {
            get { return colorScheme.LinkColor.ToArgb(); }
            set { colorScheme.LinkColor = Color.FromArgb( value ); }
        }

        private int NegativeColorArgb
        {
            get { return colorScheme.DarkColor.ToArgb(); }
            set { colorScheme.DarkColor = Color.FromArgb( value ); }
        }

        private int AtNowPlusUnAccountedArgb
        {
            get { return colorScheme.ForegroundColor.ToArgb(); }
            set { colorScheme.ForegroundColor = Color.FromArgb( value ); }
        }

        /// <summary>
        /// Fills every color from the current palette; the numeric values keep their
        /// field-initializer defaults.
        /// </summary>
        public PortfolioViewHistoryDataSettings()
        {
            UpdateCurrentPalette();
        }

        public PortfolioViewHistoryDataSettings( bool setupForStrategy )
        {
            UpdateCurrentPalette();
        }

        /// <summary>
        /// A null source yields a default instance. Otherwise all 23 values are copied through the
        /// public properties, and those properties together cover every colorScheme slot plus the
        /// three standalone colors.
        /// </summary>
        public PortfolioViewHistoryDataSettings( PortfolioViewHistoryDataSettings rhs )
        {
            if( rhs == null )
            {
                UpdateCurrentPalette();
            }
            else
            {
                BackgroundTopColor = rhs.BackgroundTopColor;
                BackgroundBottomColor = rhs.BackgroundBottomColor;
                ForegroundColor = rhs.ForegroundColor;
                GridColor = rhs.GridColor;
                DisabledColor = rhs.DisabledColor;
                AtNowPlusUnAccounted = rhs.AtNowPlusUnAccounted;
                AtNow = rhs.AtNow;
                UnRealized = rhs.UnRealized;
                Realized = rhs.Realized;
                Commitment = rhs.Commitment;
                ValueAtRisk = rhs.ValueAtRisk;
                MarkToMarket = rhs.MarkToMarket;
                DeltaColor = rhs.DeltaColor;
                GammaColor = rhs.GammaColor;
                ThetaColor = rhs.ThetaColor;
                VegaColor = rhs.VegaColor;
                RhoColor = rhs.RhoColor;
                CrosshairColor = rhs.CrosshairColor;
                PositiveColor = rhs.PositiveColor;
                NegativeColor = rhs.NegativeColor;
                StdDevPeriods = rhs.StdDevPeriods;
                VolatilityPeriods = rhs.VolatilityPeriods;
                NumStdDev = rhs.NumStdDev;
            }
        }

        /// <summary>
        /// Builds the default palette in three steps. It first decides light versus dark from one
        /// canvas color, then sets the independent colors, and finally copies some of them into
        /// dependent slots.
        /// </summary>
        private void UpdateCurrentPalette()
        {
            var parameters = PayoffChartTemplate.GetMetroColorParameters( 'č', 353 );
            // A luminance above 127 counts as a light canvas: 128 gives dark-on-light colors,
            // while 127 gives the light-on-dark set.
            bool lightCanvas = ChainDownloadStatus.GetColorLuminance( FXOptionEuropeanCallBarrierUpOut.GetCanvasColor( ref parameters, 978, 941 ), 656, 687 ) > 127;

            // The parameters variable is rebuilt before each GetCanvasColor call because it is
            // passed by ref and may be changed by that call.
            parameters = PayoffChartTemplate.GetMetroColorParameters( 'ʗ', 763 );
            colorScheme.GridColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor( ref parameters, 924, 995 );

            parameters = PayoffChartTemplate.GetMetroColorParameters( 'ɽ', 529 );
            colorScheme.BorderColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor( ref parameters, 546, 605 );

            // Foreground and grid colors are picked for contrast with the canvas. Black and
            // Gainsboro are used on light backgrounds; White and DimGray are used on dark ones.
            foregroundColor = lightCanvas ? Color.Black : Color.White;
            colorScheme.ShadowColor = lightCanvas ? Color.Gainsboro : Color.DimGray;
            // DisabledColor is set to the same value as the grid (ShadowColor) slot.
            colorScheme.TextColor = colorScheme.ShadowColor;

            colorScheme.HoverColor = lightCanvas ? FXOptionBinaryPut.PickColor( 918, 961 ) : PortfolioViewCommitmentSettings.ResolveColor( 667, 739 );
            colorScheme.AccentColor = lightCanvas ? Color.FromArgb( 103, 4, 4 ) : Color.FromArgb( 251, 152, 152 );
            colorScheme.SuccessColor = lightCanvas ? PortfolioViewCashFlowSettings.ResolveNamedColor( 909, '\u03A2' ) : Color.Orange;
            vegaColor = lightCanvas ? Color.SlateBlue : Color.FromArgb( 152, 152, 251 );
            colorScheme.WarningColor = lightCanvas ? Color.FromArgb( 103, 103, 4 ) : Color.FromArgb( 251, 251, 152 );

            // These dependent assignments must stay after the lines that set their sources. Moved
            // earlier, they would copy the field-initializer values. AtNow and PositiveColor
            // follow DeltaColor, UnRealized follows GammaColor, Realized follows ThetaColor,
            // Commitment follows VegaColor and MarkToMarket follows RhoColor.
            colorScheme.BackgroundColor = colorScheme.HoverColor;
            unRealizedColor = colorScheme.AccentColor;
            colorScheme.ErrorColor = colorScheme.SuccessColor;
            colorScheme.HeaderColor = vegaColor;
            // ValueAtRisk gets the same fixed color on light and dark canvases.
            colorScheme.InfoColor = Color.FromArgb( 255, 0, 255 );
            colorScheme.LightColor = colorScheme.WarningColor;
            // CrosshairColor follows the foreground, so it is Black on a light canvas and White on
            // a dark one.
            colorScheme.SelectionColor = foregroundColor;
            colorScheme.LinkColor = colorScheme.HoverColor;

            colorScheme.DarkColor = lightCanvas ? Color.Red : Color.Coral;
            colorScheme.ForegroundColor = lightCanvas ? Color.DimGray : Color.FromArgb( 152, 152, 152 );
        }

        /// <summary>
        /// Sets useDefaultColors to true only if all 20 colors equal those of a freshly built
        /// default instance. The numeric values are not compared. Save calls this so the written
        /// flag reflects the colors at save time.
        /// </summary>
        private void UpdateUseDefaultColors()
        {
            bool useDefaults = true;
            // Building a new instance runs UpdateCurrentPalette, so the comparison is against the
            // palette for the canvas as it is now.
            PortfolioViewHistoryDataSettings defaults = new PortfolioViewHistoryDataSettings();

            // Colors are compared by ToArgb rather than with ==. A Color equality test also
            // compares name and known-color state, so Color.White and Color.FromArgb(255, 255,
            // 255) would differ even though their channels match.
            useDefaults &= BackgroundTopColor.ToArgb() == defaults.BackgroundTopColor.ToArgb();
            useDefaults &= BackgroundBottomColor.ToArgb() == defaults.BackgroundBottomColor.ToArgb();
            useDefaults &= ForegroundColor.ToArgb() == defaults.ForegroundColor.ToArgb();
            useDefaults &= GridColor.ToArgb() == defaults.GridColor.ToArgb();
            useDefaults &= DisabledColor.ToArgb() == defaults.DisabledColor.ToArgb();
            useDefaults &= DeltaColor.ToArgb() == defaults.DeltaColor.ToArgb();
            useDefaults &= GammaColor.ToArgb() == defaults.GammaColor.ToArgb();
            useDefaults &= ThetaColor.ToArgb() == defaults.ThetaColor.ToArgb();
            useDefaults &= VegaColor.ToArgb() == defaults.VegaColor.ToArgb();
            useDefaults &= RhoColor.ToArgb() == defaults.RhoColor.ToArgb();
            useDefaults &= AtNow.ToArgb() == defaults.AtNow.ToArgb();
            useDefaults &= UnRealized.ToArgb() == defaults.UnRealized.ToArgb();
            useDefaults &= Realized.ToArgb() == defaults.Realized.ToArgb();
            useDefaults &= Commitment.ToArgb() == defaults.Commitment.ToArgb();
            useDefaults &= ValueAtRisk.ToArgb() == defaults.ValueAtRisk.ToArgb();
            useDefaults &= MarkToMarket.ToArgb() == defaults.MarkToMarket.ToArgb();
            useDefaults &= CrosshairColor.ToArgb() == defaults.CrosshairColor.ToArgb();
            useDefaults &= AtNowPlusUnAccounted.ToArgb() == defaults.AtNowPlusUnAccounted.ToArgb();
            useDefaults &= PositiveColor.ToArgb() == defaults.PositiveColor.ToArgb();
            useDefaults &= NegativeColor.ToArgb() == defaults.NegativeColor.ToArgb();

            // One differing color makes the flag false, because &= keeps false once it appears.
            useDefaultColors = useDefaults;
        }

        /// <summary>
        /// Called by Load. When the flag is set, all 20 colors are replaced by the current palette,
        /// so saved settings that matched the defaults follow the canvas instead of keeping old
        /// values. StdDevPeriods, VolatilityPeriods and NumStdDev are left as loaded.
        /// </summary>
        private void ApplyDefaultColorsIfUnchanged()
        {
            // Records older than version 6 carry no flag, so the field keeps its initial true and
            // this method goes on to reset the colors.
            if( !useDefaultColors )
            {
                return;
            }

            PortfolioViewHistoryDataSettings defaults = new PortfolioViewHistoryDataSettings();

            BackgroundTopColor = defaults.BackgroundTopColor;
            BackgroundBottomColor = defaults.BackgroundBottomColor;
            ForegroundColor = defaults.ForegroundColor;
            GridColor = defaults.GridColor;
            PositiveColor = defaults.PositiveColor;
            NegativeColor = defaults.NegativeColor;
            DisabledColor = defaults.DisabledColor;
            DeltaColor = defaults.DeltaColor;
            GammaColor = defaults.GammaColor;
            ThetaColor = defaults.ThetaColor;
            VegaColor = defaults.VegaColor;
            RhoColor = defaults.RhoColor;
            AtNow = defaults.AtNow;
            UnRealized = defaults.UnRealized;
            Realized = defaults.Realized;
            Commitment = defaults.Commitment;
            ValueAtRisk = defaults.ValueAtRisk;
            MarkToMarket = defaults.MarkToMarket;
            CrosshairColor = defaults.CrosshairColor;
            AtNowPlusUnAccounted = defaults.AtNowPlusUnAccounted;
        }

        /// <summary>
        /// Writes nothing when bw is null. Otherwise the record is built in a separate buffer
        /// before anything touches bw.
        /// </summary>
        internal void Save( BinaryWriter bw )
        {
            if( bw == null )
            {
                return;
            }

            // The record is assembled in memory so it can be passed on as a whole. Disposing the
            // inner writer also disposes ms, which is why the hand-off below stays inside both
            // using blocks.
            using( MemoryStream ms = new MemoryStream() )
            {
                using( BinaryWriter writer = new BinaryWriter( ms ) )
                {
                    writer.Write( StreamSignature );
                    writer.Write( StreamVersion );

                    // This must run before the flag is written below; otherwise the stored flag
                    // could describe colors from an earlier state.
                    UpdateUseDefaultColors();

                    // The field order from here down is the record layout and must match the reads
                    // in Load exactly. Because MarkToMarket precedes DeltaColor and ValueAtRisk is
                    // last, swapping any two writes shifts every later value.
                    writer.Write( BackgroundTopColorArgb );
                    writer.Write( BackgroundBottomColorArgb );
                    writer.Write( ForegroundColorArgb );
                    writer.Write( GridColorArgb );
                    writer.Write( DisabledColorArgb );
                    writer.Write( AtNowArgb );
                    writer.Write( UnRealizedArgb );
                    writer.Write( RealizedArgb );
                    writer.Write( CommitmentArgb );
                    writer.Write( MarkToMarketArgb );
                    writer.Write( DeltaColorArgb );
                    writer.Write( GammaColorArgb );
                    writer.Write( ThetaColorArgb );
                    writer.Write( VegaColorArgb );
                    writer.Write( RhoColorArgb );
                    writer.Write( CrosshairColorArgb );
                    writer.Write( PositiveColorArgb );
                    writer.Write( NegativeColorArgb );
                    writer.Write( AtNowPlusUnAccountedArgb );
                    // StdDevPeriods and VolatilityPeriods are written as ints and NumStdDev as a
                    // double, matching the ReadInt32 and ReadDouble calls in Load.
                    writer.Write( StdDevPeriods );
                    writer.Write( VolatilityPeriods );
                    writer.Write( NumStdDev );
                    // The flag is written after all colors, so Load reads it only for records of
                    // version 6 or later.
                    writer.Write( useDefaultColors );
                    // ValueAtRisk is written last, and Load reads it only when the version is
                    // above 6.
                    writer.Write( ValueAtRiskArgb );

                    // The completed buffer and the outer writer are passed together to
                    // calneVo.LoadSave.Write; bw itself receives no direct writes in this method.
                    calneVo.LoadSave.Write( bw, ms );
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a wrong signature. Otherwise it starts from a default
        /// instance and overwrites fields in Save's order, so values a record lacks keep their
        /// defaults.
        /// </summary>
        internal static PortfolioViewHistoryDataSettings Load( BinaryReader br )
        {
            if( br == null )
            {
                return null;
            }

            using( MemoryStream ms = new MemoryStream() )
            {
                // Fills ms from br; the rest of the method parses only what this call places in
                // the buffer.
                ChainSelection.ReadInto( br, ms, 'ψ', 994 );
                // Rewinds the buffer so the reads below begin at the signature rather than at the
                // end of the data just written.
                ms.Seek( 0L, SeekOrigin.Begin );

                using( BinaryReader reader = new BinaryReader( ms ) )
                {
                    // A short or truncated buffer makes these reads throw EndOfStreamException
                    // rather than return null.
                    if( reader.ReadInt32() != StreamSignature )
                    {
                        return null;
                    }

                    // Versions 0 and 1 carry only the 15 colors read unconditionally below. Each
                    // higher version adds the fields in the matching test.
                    int version = reader.ReadInt32();

                    // Constructing the instance applies the current palette, so any field the
                    // record lacks starts at its default.
                    PortfolioViewHistoryDataSettings settings = new PortfolioViewHistoryDataSettings();
                    settings.BackgroundTopColorArgb = reader.ReadInt32();
                    settings.BackgroundBottomColorArgb = reader.ReadInt32();
                    settings.ForegroundColorArgb = reader.ReadInt32();
                    settings.GridColorArgb = reader.ReadInt32();
                    settings.DisabledColorArgb = reader.ReadInt32();
                    settings.AtNowArgb = reader.ReadInt32();
                    settings.UnRealizedArgb = reader.ReadInt32();
                    settings.RealizedArgb = reader.ReadInt32();
                    settings.CommitmentArgb = reader.ReadInt32();
                    settings.MarkToMarketArgb = reader.ReadInt32();
                    settings.DeltaColorArgb = reader.ReadInt32();
                    settings.GammaColorArgb = reader.ReadInt32();
                    settings.ThetaColorArgb = reader.ReadInt32();
                    settings.VegaColorArgb = reader.ReadInt32();
                    settings.RhoColorArgb = reader.ReadInt32();

                    // Worked case for version 3: after the 15 base colors come Crosshair, Positive
                    // and Negative (version above 1), then AtNowPlusUnAccounted (above 2), and
                    // reading stops there. StdDevPeriods and VolatilityPeriods stay 21 and
                    // NumStdDev stays 1.
                    if( version > 1 )
                    {
                        settings.CrosshairColorArgb = reader.ReadInt32();
                        settings.PositiveColorArgb = reader.ReadInt32();
                        settings.NegativeColorArgb = reader.ReadInt32();
                    }
                    if( version > 2 )
                    {
                        settings.AtNowPlusUnAccountedArgb = reader.ReadInt32();
                    }
                    if( version > 3 )
                    {
                        settings.StdDevPeriods = reader.ReadInt32();
                        settings.VolatilityPeriods = reader.ReadInt32();
                    }
                    if( version > 4 )
                    {
                        settings.NumStdDev = reader.ReadDouble();
                    }
                    // Only records of version 6 or later can set the flag to false and so keep
                    // their stored colors through the step after these reads.
                    if( version > 5 )
                    {
                        settings.useDefaultColors = reader.ReadBoolean();
                    }
                    // ValueAtRisk is the newest field. A later field would need a further test
                    // here, placed after this one.
                    if( version > 6 )
                    {
                        settings.ValueAtRiskArgb = reader.ReadInt32();
                    }

                    // Must run after every field is read, so the flag from the record decides
                    // whether the stored colors are kept or replaced.
                    settings.ApplyDefaultColorsIfUnchanged();
                    return settings;
                }
            }
        }
    }

}
