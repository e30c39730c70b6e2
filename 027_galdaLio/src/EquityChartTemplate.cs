/*
 * Holds the nine colors used to style an equity chart, fills them with defaults derived from the
 * current DotNetBar Metro canvas and base colors, and pushes most of them onto a Chart's areas,
 * axes, cursors and titles through ApplyToChart. Each color can be read or replaced through its
 * property, copied from another template, or saved and restored as a marked block of ARGB
 * integers. Serialize and Deserialize must keep the same field order for a saved template to load
 * back correctly.
 */
namespace galdaLio
{
    using calneVo;
    using DevComponents.DotNetBar;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms.DataVisualization.Charting;

    public class EquityChartTemplate
    {
        private Color background_color_top;
        private Color background_color_bottom;
        private Color area_background_top;
        private Color area_background_bottom;
        private Color foreground_color;
        private Color grid_color;
        private Color cursor_lines_color;
        private Color zero_color;
        private Color equity_color;

        public Color BackgroundColorTop
        {
            get { return background_color_top; }
            set { background_color_top = value; }
        }

        public Color BackgroundColorBottom
        {
            get { return background_color_bottom; }
            set { background_color_bottom = value; }
        }

        public Color AreaBackgroundTop
        {
            get { return area_background_top; }
            set { area_background_top = value; }
        }

        public Color AreaBackgroundBottom
        {
            get { return this.area_background_bottom; }
            set { this.area_background_bottom = value; }
        }

        public Color ForegroundColor
        {
            get { return this.foreground_color; }
            set { this.foreground_color = value; }
        }

        public Color GridColor
        {
            get { return this.grid_color; }
            set { this.grid_color = value; }
        }

        public Color CursorLinesColor
        {
            get { return this.cursor_lines_color; }
            set { this.cursor_lines_color = value; }
        }

        public Color ZeroColor
        {
            get { return this.zero_color; }
            set { this.zero_color = value; }
        }

        public Color EquityColor
        {
            get { return this.equity_color; }
            set { this.equity_color = value; }
        }

        public EquityChartTemplate()
        {
            this.SetDefault();
        }

        /// <summary>
        /// Copies every color from rhs. Color is a value type, so the two templates share no state
        /// afterwards. A null rhs falls back to the same defaults as the parameterless constructor.
        /// </summary>
        public EquityChartTemplate(EquityChartTemplate rhs)
        {
            if (rhs != null)
            {
                this.background_color_top = rhs.background_color_top;
                this.background_color_bottom = rhs.background_color_bottom;
                this.area_background_top = rhs.area_background_top;
                this.area_background_bottom = rhs.area_background_bottom;
                this.foreground_color = rhs.foreground_color;
                this.grid_color = rhs.grid_color;
                this.cursor_lines_color = rhs.cursor_lines_color;
                this.zero_color = rhs.zero_color;
                this.equity_color = rhs.equity_color;
            }
            else
                this.SetDefault();
        }

        /// <summary>
        /// The order matters here: the foreground and grid colors are computed from
        /// background_color_top, and the cursor and zero colors copy the foreground. Reordering
        /// these lines would base those colors on the previous values.
        /// </summary>
        public void SetDefault()
        {
            this.background_color_top = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.background_color_bottom = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
            this.area_background_top = Color.White;
            this.area_background_bottom = Color.SkyBlue;
            // A light canvas gets black text and a dark canvas gets white. For example, a gray of
            // (128,128,128) has brightness 128, which is above 127, so the text is Black and the
            // grid is Silver.
            this.foreground_color = GetBrightness(this.background_color_top) > 127 ? Color.Black : Color.White;
            this.grid_color = GetBrightness(this.background_color_top) > 127 ? Color.Silver : Color.DimGray;
            this.cursor_lines_color = this.foreground_color;
            this.zero_color = this.foreground_color;

            var basecolor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
            this.equity_color = basecolor.BaseColor;
        }

        /// <summary>
        /// Weighted sum of the channels, with weights adding up to 1000, so the result stays within
        /// 0 to 255. Integer division truncates. Pure blue (0,0,255) gives 29070 / 1000 = 29, which
        /// counts as dark.
        /// </summary>
        private static int GetBrightness(Color color)
        {
            return (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
        }

        /// <summary>
        /// A null chart is ignored. Every chart area is styled, including the secondary X2 and Y2
        /// axes, so the colors stay consistent whichever axes a series is bound to.
        /// </summary>
        public void ApplyToChart(Chart chart)
        {
            if (chart == null)
                return;

            // The top and bottom colors map to BackColor and BackSecondaryColor, the pair a chart
            // uses when a gradient is set.
            chart.BackColor = this.background_color_top;
            chart.BackSecondaryColor = this.background_color_bottom;

            foreach (ChartArea area in chart.ChartAreas)
            {
                area.BackColor = this.area_background_top;
                area.BackSecondaryColor = this.area_background_bottom;

                area.AxisX.LabelStyle.ForeColor = this.foreground_color;
                area.AxisX2.LabelStyle.ForeColor = this.foreground_color;
                area.AxisY.LabelStyle.ForeColor = this.foreground_color;
                area.AxisY2.LabelStyle.ForeColor = this.foreground_color;

                area.AxisX.TitleForeColor = this.foreground_color;
                area.AxisX2.TitleForeColor = this.foreground_color;
                area.AxisY.TitleForeColor = this.foreground_color;
                area.AxisY2.TitleForeColor = this.foreground_color;

                area.AxisX.LineColor = this.foreground_color;
                area.AxisX2.LineColor = this.foreground_color;
                area.AxisY.LineColor = this.foreground_color;
                area.AxisY2.LineColor = this.foreground_color;

                area.AxisX.MajorGrid.LineColor = this.grid_color;
                area.AxisX2.MajorGrid.LineColor = this.grid_color;
                area.AxisY.MajorGrid.LineColor = this.grid_color;
                area.AxisY2.MajorGrid.LineColor = this.grid_color;

                area.AxisX.MajorTickMark.LineColor = this.foreground_color;
                area.AxisX2.MajorTickMark.LineColor = this.foreground_color;
                area.AxisY.MajorTickMark.LineColor = this.foreground_color;
                area.AxisY2.MajorTickMark.LineColor = this.foreground_color;

                area.CursorX.LineColor = this.cursor_lines_color;
                area.CursorY.LineColor = this.cursor_lines_color;
            }

            // Titles belong to the chart rather than to an area, so they are styled outside the
            // area loop.
            foreach (Title title in chart.Titles)
                title.ForeColor = this.foreground_color;
        }

        #region Serialization
        /// <summary>
        /// Nothing is written when bw is null. The fields are first gathered in a private memory
        /// buffer, and the whole block is then handed to LoadSave.Write together with bw.
        /// </summary>
        internal void Serialize(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using (var stream = new MemoryStream())
            using (var memory = new BinaryWriter(stream))
            {
                // Deserialize checks this marker value and returns null when it differs.
                memory.Write(42597956); // Marker.
                memory.Write(1);        // Version.

                // ToArgb packs alpha, red, green and blue into a single int, so each color takes
                // four bytes. These nine writes must stay in the same order as the reads in
                // Deserialize.
                memory.Write(this.BackgroundColorTop.ToArgb());
                memory.Write(this.BackgroundColorBottom.ToArgb());
                memory.Write(this.AreaBackgroundTop.ToArgb());
                memory.Write(this.AreaBackgroundBottom.ToArgb());
                memory.Write(this.ForegroundColor.ToArgb());
                memory.Write(this.GridColor.ToArgb());
                memory.Write(this.CursorLinesColor.ToArgb());
                memory.Write(this.ZeroColor.ToArgb());
                memory.Write(this.EquityColor.ToArgb());

                LoadSave.Write(bw, stream);
            }
        }

        /// <summary>
        /// Returns null when br is null or the marker does not match. Otherwise it returns a new
        /// template with all nine colors taken from the stream.
        /// </summary>
        internal static EquityChartTemplate Deserialize(BinaryReader br)
        {
            if (br == null)
                return (null);

            using (var stream = new MemoryStream())
            {
                LoadSave.Read(br, stream);
                // Rewinding to the start means reading begins at the marker, wherever the buffer's
                // position was left after LoadSave.Read.
                stream.Seek(0, SeekOrigin.Begin);

                using (var memory = new BinaryReader(stream))
                {
                    if (memory.ReadInt32() != 42597956)
                        return null;

                    // The version value is read so that the following reads stay lined up with the
                    // layout written by Serialize.
                    memory.ReadInt32(); // Version.

                    // The constructor first applies the defaults, and then every field is
                    // overwritten by the stored values.
                    var template = new EquityChartTemplate();

                    // Color.FromArgb rebuilds a color from its packed value but not its name. A
                    // saved Color.White therefore comes back with the same ARGB value yet does not
                    // compare equal to Color.White.
                    template.BackgroundColorTop = Color.FromArgb(memory.ReadInt32());
                    template.BackgroundColorBottom = Color.FromArgb(memory.ReadInt32());
                    template.AreaBackgroundTop = Color.FromArgb(memory.ReadInt32());
                    template.AreaBackgroundBottom = Color.FromArgb(memory.ReadInt32());
                    template.ForegroundColor = Color.FromArgb(memory.ReadInt32());
                    template.GridColor = Color.FromArgb(memory.ReadInt32());
                    template.CursorLinesColor = Color.FromArgb(memory.ReadInt32());
                    template.ZeroColor = Color.FromArgb(memory.ReadInt32());
                    template.EquityColor = Color.FromArgb(memory.ReadInt32());

                    return (template);
                }
            }
        }
        #endregion
    }
}
