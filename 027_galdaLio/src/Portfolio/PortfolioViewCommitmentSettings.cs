/*
 * Holds the four colors of a portfolio view (top and bottom background, foreground and notes) and
 * reads and writes them as a versioned binary record. The constructor computes a default palette,
 * picking the foreground and notes colors from a background value. Serialize first refreshes the
 * default flag by comparing the colors with a fresh default instance, then writes an identifier, a
 * version and the colors' integer forms. Deserialize reads the same layout and, when the flag is
 * set, replaces the loaded colors with freshly computed defaults. The static helpers act only when
 * two check arguments XOR to a fixed value.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using calneVo;
using galdaLio.Options;
using galdaLio.Underlyings;
using galdaLio.Strategies;
using galdaLio.Options.FX;
using galdaLio.WhatIf;

namespace galdaLio.Portfolio
{
    public partial class PortfolioViewCommitmentSettings
    {
        private Color _BackgroundTopColor;
        /// <summary>
        /// OptionalField lets serialized data from layouts older than the given version load
        /// without this field, which is then left at its default.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private Boolean _IsDefault;
        [OptionalField(VersionAdded = 2)]
        private Color _NotesColor;
        /// <summary>
        /// FirstColor carries the bottom background color and SecondColor the foreground color, as
        /// the properties below map them.
        /// </summary>
        private WhatIfPlanConditions.ColorPair _Colors;

        public PortfolioViewCommitmentSettings()
        {
            _Colors = new WhatIfPlanConditions.ColorPair();

            #region Preset
            // The constructor later overwrites every one of these preset colors; only _IsDefault =
            // true survives it.
            _Colors.FirstColor = Color.Black;
            _BackgroundTopColor = FXOptionEuropeanVanillaCall.CreateColor(31, 50, 56, 742, '\u02E7');
            _Colors.SecondColor = Color.White;
            _IsDefault = true;
            _NotesColor = FXOptionEuropeanVanillaCall.CreateColor(255, 255, 192, 200, '\u00C9');
            #endregion

            // parameters is passed by ref and reassigned between calls, so each GetCanvasColor
            // call works on the parameters fetched just before it.
            MetroColorGeneratorParameters parameters = PayoffChartTemplate.GetMetroColorParameters('\u02F4', 664);
            Int32 background = ChainDownloadStatus.GetColorLuminance(FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 105, 22), 141, 178);
            parameters = PayoffChartTemplate.GetMetroColorParameters('\u03FD', 913);
            _BackgroundTopColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref parameters, 953, 966);
            parameters = PayoffChartTemplate.GetMetroColorParameters('\u0205', 617);
            _Colors.FirstColor = parameters.CanvasColor;
            // A background value above 127 selects dark text (black foreground, navy notes); 127
            // or below selects a white foreground and 255,255,192 notes. For example, 200 gives
            // black and navy, and 100 gives white and 255,255,192.
            _Colors.SecondColor = background > 127 ? Color.Black : Color.White;
            _NotesColor = background > 127 ? Color.Navy : Color.FromArgb(0xFF, 0xFF, 0xC0);
        }

        #region Properties
        /// <summary>
        /// This is the integer form of the top color, used by the binary format and by
        /// InitProperties; the setter rebuilds the Color from the stored int.
        /// </summary>
        private int BackgroundTopColorArgb
        {
            get { return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref _BackgroundTopColor, 827, '\u0321'); }
            set { _BackgroundTopColor = UnderlyingStock.MakeColor(value, 606, 542); }
        }

        private int BackgroundBottomColorArgb
        {
            get { return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref _Colors.FirstColor, 888, '\u0362'); }
            set { _Colors.FirstColor = UnderlyingStock.MakeColor(value, 258, 322); }
        }

        private int ForegroundColorArgb
        {
            get { return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref _Colors.SecondColor, 105, 's'); }
            set { _Colors.SecondColor = UnderlyingStock.MakeColor(value, 774, 838); }
        }

        private int NotesColorArgb
        {
            get { return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref _NotesColor, 72, 'R'); }
            set { _NotesColor = UnderlyingStock.MakeColor(value, 826, 890); }
        }

        public Color BackgroundTopColor
        {
            get { return _BackgroundTopColor; }
            set { _BackgroundTopColor = value; }
        }

        public Color BackgroundBottomColor
        {
            get { return _Colors.FirstColor; }
            set { _Colors.FirstColor = value; }
        }

        public Color ForegroundColor
        {
            get { return _Colors.SecondColor; }
            set { _Colors.SecondColor = value; }
        }

        public Color NotesColor
        {
            get { return _NotesColor; }
            set { _NotesColor = value; }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Sets _IsDefault only when all four colors equal those of a freshly constructed instance.
        /// Comparing ARGB integers rather than Color values matters because Color equality also
        /// checks whether a color is named, so Color.Black and the same value from FromArgb would
        /// otherwise differ.
        /// </summary>
        private void InitProperties()
        {
            Boolean matches = true;
            PortfolioViewCommitmentSettings defaults = new PortfolioViewCommitmentSettings();
            matches &= BackgroundTopColorArgb == defaults.BackgroundTopColorArgb;
            matches &= BackgroundBottomColorArgb == defaults.BackgroundBottomColorArgb;
            matches &= ForegroundColorArgb == defaults.ForegroundColorArgb;
            matches &= _NotesColor.ToArgb() == defaults._NotesColor.ToArgb();
            _IsDefault = matches;
        }
        /// <summary>
        /// Runs after loading. A record flagged as default takes the colors the constructor
        /// computes now instead of the stored ones.
        /// </summary>
        private void InitLoaded()
        {
            if (_IsDefault)
            {
                PortfolioViewCommitmentSettings defaults = new PortfolioViewCommitmentSettings();
                _BackgroundTopColor = defaults._BackgroundTopColor;
                _Colors.FirstColor = defaults._Colors.FirstColor;
                _Colors.SecondColor = defaults._Colors.SecondColor;
                _NotesColor = defaults._NotesColor;
            }
        }
        #endregion

        #region IO
        internal void Serialize(BinaryWriter writer)
        {
            // A null writer writes nothing.
            if (writer == null) return;
            using (MemoryStream buffer = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(buffer))
            {
                // The record layout is the identifier, then version 2 (both Int32), then four ARGB
                // ints, then the default flag; Deserialize reads them in the same order.
                bw.Write(0x29EE7D78);
                bw.Write(0x0002);
                // This must run before the flag is written, so that the flag reflects the colors
                // being saved.
                InitProperties();
                bw.Write(BackgroundTopColorArgb);
                bw.Write(BackgroundBottomColorArgb);
                bw.Write(ForegroundColorArgb);
                bw.Write(NotesColorArgb);
                bw.Write(_IsDefault);
                // The record is built in a separate buffer and then passed, together with the
                // outer writer, to LoadSave.Write.
                LoadSave.Write(writer, buffer);
            }
        }
        internal static PortfolioViewCommitmentSettings Deserialize(BinaryReader reader)
        {
            if (reader == null) return null;
            using (MemoryStream buffer = new MemoryStream())
            {
                ChainSelection.ReadInto<MemoryStream, BinaryReader>(reader, buffer, '\u026D', 583);
                // Rewind so that reading starts at the identifier.
                buffer.Seek(0, SeekOrigin.Begin);
                using (BinaryReader br = new BinaryReader(buffer))
                {
                    int identifier = br.ReadInt32();
                    // An unknown identifier yields null rather than an exception.
                    if (identifier != 0x29EE7D78) return null;

                    int version = br.ReadInt32();
                    PortfolioViewCommitmentSettings settings = new PortfolioViewCommitmentSettings()
                    {
                        BackgroundTopColorArgb = br.ReadInt32(),
                        BackgroundBottomColorArgb = br.ReadInt32(),
                        ForegroundColorArgb = br.ReadInt32(),
                        NotesColorArgb = br.ReadInt32(),
                    };
                    // Version 1 records have no flag. In that case _IsDefault keeps the
                    // constructor's true, so InitLoaded swaps in the default colors.
                    if (version > 1)
                        settings._IsDefault = br.ReadBoolean();

                    settings.InitLoaded();
                    return settings;
                }
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Picks a color from (check2 XOR check1) minus 0x78: 0 gives PaleGreen, 1 gives
        /// SpringGreen, 2 gives Teal, and any other result gives the empty default Color. For
        /// example, check1 = 0 and check2 = 0x7A give 2, which is Teal.
        /// </summary>
        internal static Color ResolveColor(short check1, int check2)
        {
            switch ((check2 ^ check1) - 0x78)
            {
                case 0:
                    return Color.PaleGreen;
                case 1:
                    return Color.SpringGreen;
                case 2:
                    return Color.Teal;
                default:
                    return default(Color);
            }
        }
        /// <summary>
        /// Returns selection.CreateCopy() only when check1 XOR check2 equals 0x65; otherwise it
        /// returns null.
        /// </summary>
        internal static DataFeed.SymbolSelection CloneSelection<T>(T selection, short check1, char check2)
            where T : DataFeed.SymbolSelection
        {
            if ((check1 ^ check2) - 0x65 == 0)
                return selection.CreateCopy();
            return null;
        }
        /// <summary>
        /// Deletes the file only when check1 XOR check2 equals 0x5F. path must be a String at run
        /// time, or the cast throws InvalidCastException.
        /// </summary>
        internal static void DeleteFile<T>(T path, char check1, int check2) where T : class
        {
            if ((check1 ^ check2) - 0x5f == 0)
                File.Delete((String)(object)path);
        }
        /// <summary>
        /// Sets ForeColor only when check1 XOR check2 equals 0x11; otherwise the style is left
        /// untouched.
        /// </summary>
        internal static void SetLabelForeColor<TStyle>(TStyle style, Color color, int check1, short check2) where TStyle : LabelStyle
        {
            if ((check1 ^ check2) - 0x11 == 0)
                style.ForeColor = color;
        }
        #endregion
    }
}
