/*
 * Holds the ten colours used to draw open-position labels, profit/loss readouts and their buttons,
 * and can save and load them as one binary block. Seven colours live in slots of the shared
 * theme_colors value and three in private fields, so each property hides which storage it uses.
 * SetThemeSettings picks a light or dark palette from a chart control's background gradient.
 * SaveBinaryWriter and LoadBinaryReader must keep the same field order: a marker value, a second
 * integer, six colours converted through SeriesBuffer/EquiVolumeParameters, then four raw D2DColor
 * integers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
    public class OpenPositionSettings
    {
        private D2DColor pos_foreground;
        private D2DColor short_background;
        private D2DColor profit_loss_background;
        /// <summary>
        /// Backs seven of the ten colour properties under slot names that do not match them, for
        /// example LongPositionBackground in Background and ShortPositionForeground in Foreground.
        /// </summary>
        private OnPanelAddedRemovedEventArgs.ThemeColors theme_colors;

        public D2DColor LongPositionBackground
        {
            get { return this.theme_colors.Background; }
            set { this.theme_colors.Background = value; }
        }

        public D2DColor LongPositionForeground
        {
            get { return this.pos_foreground; }
            set { this.pos_foreground = value; }
        }

        public D2DColor ShortPositionBackground
        {
            get { return this.short_background; }
            set { this.short_background = value; }
        }

        public D2DColor ShortPositionForeground
        {
            get { return this.theme_colors.Foreground; }
            set { this.theme_colors.Foreground = value; }
        }

        public D2DColor ProfitLossBackground
        {
            get { return this.profit_loss_background; }
            set { this.profit_loss_background = value; }
        }

        public D2DColor ProfitLossGainForeground
        {
            get { return this.theme_colors.Border; }
            set { this.theme_colors.Border = value; }
        }

        public D2DColor ProfitLossLossForeground
        {
            get { return this.theme_colors.Fill; }
            set { this.theme_colors.Fill = value; }
        }

        public D2DColor ButtonsBackground
        {
            get { return this.theme_colors.Highlight; }
            set { this.theme_colors.Highlight = value; }
        }

        public D2DColor ButtonsForeground
        {
            get { return this.theme_colors.Shadow; }
            set { this.theme_colors.Shadow = value; }
        }

        public D2DColor BordersColor
        {
            get { return this.theme_colors.Accent; }
            set { this.theme_colors.Accent = value; }
        }

        /// <summary>
        /// Does nothing for a null control; otherwise it overwrites every colour, so any custom
        /// values set earlier are lost.
        /// </summary>
        public void SetThemeSettings(StockChartControl control)
        {
            if (control == null)
            {
                return;
            }

            D2DColor color = control.BackGradientTop;
            int topLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 895, '\u030B');
            color = control.BackGradientBottom;
            int bottomLuminance = OnChangeChartStyleParametersEventArgs.GetLuminance(ref color, 257, '\u0175');

            // Integer average of the two gradient luminances, with the light branch only above
            // 127; top 200 and bottom 100 give 150 and the light branch, while 127 and 128 give
            // 255 / 2 = 127 and the dark branch.
            if ((topLuminance + bottomLuminance) / 2 > 127)
            {
                this.LongPositionBackground = D2DColor.Green;
                this.ShortPositionBackground = D2DColor.Red;
                this.BordersColor = D2DColor.Black;
            }
            else
            {
                this.LongPositionBackground = D2DColor.PaleGreen;
                this.ShortPositionBackground = D2DColor.Coral;
                this.BordersColor = D2DColor.White;
            }

            // The foregrounds are derived from the backgrounds just chosen, so this must run after
            // the branch above.
            color = this.LongPositionBackground;
            this.LongPositionForeground = AreaSeriesRenderer2.InvertColor(ref color, '\u0175', '\u017D');
            color = this.ShortPositionBackground;
            this.ShortPositionForeground = AreaSeriesRenderer2.InvertColor(ref color, '\u035A', '\u0352');

            // The profit/loss colours are the same for both branches; note that the grey 0.55
            // differs from the constructor's 0.25.
            this.ProfitLossBackground = new D2DColor(0.55f, 0.55f, 0.55f);
            this.ProfitLossGainForeground = D2DColor.PaleGreen;
            this.ProfitLossLossForeground = D2DColor.Orange;

            // Button colours follow the control's selection colour, with the foreground from
            // InverseBW for contrast.
            this.ButtonsBackground = control.SelectionColor;
            color = this.ButtonsBackground;
            this.ButtonsForeground = color.InverseBW();
        }

        /// <summary>
        /// A null writer writes nothing, and LoadBinaryReader then finds no block to read.
        /// </summary>
        public void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
            {
                return;
            }

            // The fields are first written to a private memory buffer, and
            // DateTimeConversions.WriteStream then copies that buffer into the caller's writer as
            // one block.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
                {
                    D2DColor color;

                    // The marker 548029827 written here is the value LoadBinaryReader checks
                    // before it reads any colour; the 1 that follows is read back and ignored.
                    KagiParameters.WriteValue(binaryWriter, 548029827, 931, '\u03EB');
                    KagiParameters.WriteValue(binaryWriter, 1, 461, '\u0185');

                    color = this.LongPositionBackground;
                    KagiParameters.WriteValue(binaryWriter, SeriesBuffer.ColorToIndex(ref color, '\u01AA', 463), 597, '\u021D');
                    color = this.LongPositionForeground;
                    KagiParameters.WriteValue(binaryWriter, SeriesBuffer.ColorToIndex(ref color, '\u01BC', 473), 548, '\u026C');
                    color = this.ShortPositionBackground;
                    KagiParameters.WriteValue(binaryWriter, SeriesBuffer.ColorToIndex(ref color, 'P', 53), 426, '\u01E2');
                    color = this.ShortPositionForeground;
                    KagiParameters.WriteValue(binaryWriter, SeriesBuffer.ColorToIndex(ref color, '\u0002', 103), 716, '\u0284');
                    color = this.ProfitLossBackground;
                    KagiParameters.WriteValue(binaryWriter, SeriesBuffer.ColorToIndex(ref color, '\u0359', 828), 299, '\u0163');
                    color = this.ProfitLossGainForeground;
                    KagiParameters.WriteValue(binaryWriter, SeriesBuffer.ColorToIndex(ref color, '\u00BE', 219), 36, 'l');

                    // The last four colours are written as plain D2DColor integers, and
                    // LoadBinaryReader reads them back with ReadInt32 and D2DColor.FromInt in this
                    // order.
                    color = this.ProfitLossLossForeground;
                    binaryWriter.Write(color.ToInt());
                    color = this.ButtonsBackground;
                    binaryWriter.Write(color.ToInt());
                    color = this.ButtonsForeground;
                    binaryWriter.Write(color.ToInt());
                    color = this.BordersColor;
                    binaryWriter.Write(color.ToInt());

                    DateTimeConversions.WriteStream(bw, memoryStream);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or for a block whose first value is not the marker, so
        /// callers must handle null and fall back to defaults.
        /// </summary>
        internal static OpenPositionSettings LoadBinaryReader(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                DateTimeConversions.ReadIntoStream(reader, stream);
                // The buffer is rewound to its start so that the reader below sees the block from
                // the marker onward.
                OnItemMouseEventArgs.SeekStream<Stream>(stream, 0L, SeekOrigin.Begin, '\u017F', 276);

                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    if (RectangleTool.ReadSettings(binaryReader, 912, 1023) != 548029827)
                    {
                        return null;
                    }

                    // Consumes the second integer written by SaveBinaryWriter; its value is not
                    // used, but the read keeps the following fields aligned.
                    RectangleTool.ReadSettings(binaryReader, 115, 28);

                    // The initializer reads the values in the order they were saved, so any field
                    // added to SaveBinaryWriter must be added here in the same place.
                    return new OpenPositionSettings
                    {
                        LongPositionBackground = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 596, 571), 630, '\u0216'),
                        LongPositionForeground = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 787, 892), 963, '\u03A3'),
                        ShortPositionBackground = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 550, 585), 314, '\u015A'),
                        ShortPositionForeground = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 987, 948), 417, '\u01C1'),
                        ProfitLossBackground = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 568, 599), 135, '\u00E7'),
                        ProfitLossGainForeground = EquiVolumeParameters.ColorFromInt(RectangleTool.ReadSettings(binaryReader, 568, 599), 135, '\u00E7'),
                        ProfitLossLossForeground = D2DColor.FromInt(binaryReader.ReadInt32()),
                        ButtonsBackground = D2DColor.FromInt(binaryReader.ReadInt32()),
                        ButtonsForeground = D2DColor.FromInt(binaryReader.ReadInt32()),
                        BordersColor = D2DColor.FromInt(binaryReader.ReadInt32())
                    };
                }
            }
        }

        /// <summary>
        /// The defaults are a fixed dark-style palette that does not depend on any control until
        /// SetThemeSettings is called.
        /// </summary>
        public OpenPositionSettings()
        {
            this.theme_colors.Background = D2DColor.Green;
            this.pos_foreground = D2DColor.White;
            this.short_background = D2DColor.Red;
            this.theme_colors.Foreground = D2DColor.White;
            this.profit_loss_background = new D2DColor(0.25f, 0.25f, 0.25f);
            this.theme_colors.Border = D2DColor.PaleGreen;
            this.theme_colors.Fill = D2DColor.Coral;
            this.theme_colors.Highlight = D2DColor.DodgerBlue;
            this.theme_colors.Shadow = D2DColor.White;
            this.theme_colors.Accent = D2DColor.White;
        }

        /// <summary>
        /// Runs once, before the type is first used, so the resolver registration happens before
        /// any instance or static helper here is reached.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static OpenPositionSettings()
        {
            LineOnCloseRenderer.RegisterResourceResolver();
        }

        /// <summary>
        /// Returns Enum.GetValues for the given type, which throws ArgumentException when the type
        /// is not an enum.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static Array GetEnumValues<T>(T enumType, short seed, int key)
            where T : Type
        {
            return Enum.GetValues(enumType);
        }

        /// <summary>
        /// Disposes the given bitmap graphics, so the caller must not use that object afterwards; a
        /// null argument throws.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static void DisposeGraphics<T>(T graphics, char seed, int key)
            where T : D2DBitmapGraphics
        {
            graphics.Dispose();
        }

        /// <summary>
        /// Returns the AppData folder value exposed by calneVo.UserFolders.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static string GetAppDataPath(short seed, int key)
        {
            return calneVo.UserFolders.AppData;
        }

        /// <summary>
        /// Returns the panel's own column style collection, so changes made to it change that
        /// panel's layout.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal static TableLayoutColumnStyleCollection GetColumnStyles<T>(T panel, char seed, char key)
            where T : TableLayoutPanel
        {
            return panel.ColumnStyles;
        }
    }
}
