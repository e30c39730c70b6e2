/*
 * Keeps the settings of one highlight line (ID, caption, value, color, width, dash style, axis,
 * font and text placement) and turns them into a chart StripLine. Most appearance settings are
 * kept in a ChartLabelStyle; font size, font style and text orientation have their own fields.
 * Changing AxisType or YAxis raises the style's IsVisible flag, so the next
 * CreateOrUpdateStripLine call first removes this element's old strip line, wherever it sits, and
 * then finds or creates one on the new axis. A strip line is linked to its element only through a
 * Tag that holds the element's Guid. The static helpers at the end each pass a single call through
 * to another object.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using beeCorrelation;
using renlaVel;
using galdaLio.Options;
using galdaLio.Underlyings;
using beeUI;


namespace galdaLio.Strategies
{
    public partial class PayoffHighlightElement
    {
        /// <summary>
        /// The strip line lookup skips tags equal to Guid.Empty, so an element needs a non-empty ID
        /// before later calls can find its strip line again.
        /// </summary>
        private Guid id_ = Guid.Empty;
        private string name_ = string.Empty;
        /// <summary>
        /// Stays NaN until Value is set, and is copied into the strip line's IntervalOffset on
        /// every create or update.
        /// </summary>
        private double price_ = double.NaN;



        /// <summary>
        /// Holds the color, width, dash style, axis kind, Y-axis choice (IsEnabled), font name
        /// (Title) and both alignments; its IsVisible flag means "remove the old strip line before
        /// the next update".
        /// </summary>
        private WarrantCall.ChartLabelStyle line_ = new WarrantCall.ChartLabelStyle();


        public Guid ID { get => id_; set => id_ = value; }
        public string Name { get => name_; set => name_ = value; }
        public double Value { get => price_; set => price_ = value; }

        public Color Color { get => line_.LabelColor; set => line_.LabelColor = value; }
        public int LineWeight { get => line_.LineWidth; set => line_.LineWidth = value; }
        public ChartDashStyle LineStyle { get => line_.DashStyle; set => line_.DashStyle = value; }
        /// <summary>
        /// The flag is raised only when the axis kind really changes, so setting the same value
        /// again does not cause a removal.
        /// </summary>
        public AxisType AxisType
        {
            get => line_.AxisKind;
            set
            {
                if (value != line_.AxisKind)
                {
                    line_.AxisKind = value;
                    line_.IsVisible = true;
                }
            }
        }
        /// <summary>
        /// True places the line in AxisY or AxisY2 strip lines, false in AxisX or AxisX2, with
        /// AxisType choosing primary or secondary.
        /// </summary>
        public bool YAxis
        {
            get => line_.IsEnabled;
            set
            {
                if (value != line_.IsEnabled)
                {
                    line_.IsEnabled = value;
                    line_.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// The font name is stored in the style's Title; an empty value makes
        /// CreateOrUpdateStripLine fall back to a built-in default name.
        /// </summary>
        public string TextFontName { get => line_.Title; set => line_.Title = value; }
        public float TextFontSize { get => fontSize; set => fontSize = value; }
        private float fontSize = 8;
        public FontStyle TextFontStyle { get => fontStyle; set => fontStyle = value; }
        private FontStyle fontStyle = FontStyle.Regular;
        public StringAlignment TextAlignment { get => line_.HorizontalAlignment; set => line_.HorizontalAlignment = value; }
        public StringAlignment TextLineAlignment { get => line_.VerticalAlignment; set => line_.VerticalAlignment = value; }


        public TextOrientation TextOrientation { get => textOrientation; set => textOrientation = value; }
        private TextOrientation textOrientation = TextOrientation.Auto;

        /// <summary>
        /// Returns null when chartArea is null or the chosen collection is not a
        /// StripLinesCollection; otherwise returns the matching strip line, created if needed and
        /// refreshed from the current settings.
        /// </summary>
        public StripLine CreateOrUpdateStripLine(ChartArea chartArea)
        {
            string fontName;
            bool isDetached = false;

            if (chartArea == null) return null;
            fontName = string.IsNullOrEmpty(TextFontName) ? UnderlyingForward.DecodeString(1195225174, 0, 2L) : TextFontName;
            ChartElementCollection<StripLine> sles = null;
            // After an axis change, the old line is removed from the first of the four collections
            // that holds it, and the flag is then cleared so this happens only once per change.
            if (line_.IsVisible)
            {
                AttachStripLines(chartArea.AxisX.StripLines);
                if (!isDetached)
                    AttachStripLines(chartArea.AxisX2.StripLines);
                if (!isDetached)
                    AttachStripLines(chartArea.AxisY2.StripLines);
                if (!isDetached)
                    AttachStripLines(chartArea.AxisY.StripLines);
                line_.IsVisible = false;
            }

            // With the constructor defaults (Secondary, YAxis true) this picks AxisY2; Primary
            // with YAxis false picks AxisX.
            if (YAxis)
                if (Equals(line_.AxisKind, AxisType.Primary))
                    sles = chartArea.AxisY.StripLines;
                else
                    sles = chartArea.AxisY2.StripLines;
            else if (Equals(line_.AxisKind, AxisType.Primary))
                sles = chartArea.AxisX.StripLines;
            else
                sles = chartArea.AxisX2.StripLines;

            if (!(sles is StripLinesCollection))
                return null;

            StripLine sl = null;
            // A Tag that is not a Guid throws on the cast and is treated as Guid.Empty, so it is
            // skipped instead of stopping the search.
            foreach (StripLine s in (StripLinesCollection)sles)
            {
                if (s == null || s.Tag == null)
                    continue;
                Guid hID;
                try
                {
                    hID = (Guid)s.Tag;
                }
                catch
                {
                    hID = Guid.Empty;
                }
                if (hID == Guid.Empty)
                    continue;
                if (hID != ID)
                    continue;
                sl = s;
                break;
            }

            // The new line goes into the same collection chosen above, so the next call finds it
            // by its Tag.
            if (sl == null)
            {
                sl = new StripLine { IntervalOffset = Value, BorderColor = Color };
                sl.ForeColor = Color;
                sl.BorderDashStyle = LineStyle;
                sl.BorderWidth = LineWeight;
                sl.Text = Name;
                sl.TextAlignment = TextAlignment;
                sl.TextLineAlignment = TextLineAlignment;
                sl.TextOrientation = TextOrientation;
                sl.BackColor = Color;
                sl.ToolTip = Name;
                sl.Font = new Font(fontName, TextFontSize, TextFontStyle);
                sl.Tag = ID;

                if (YAxis)
                {
                    if (Equals(line_.AxisKind, AxisType.Primary))
                        chartArea.AxisY.StripLines.Add(sl);
                    else
                        chartArea.AxisY2.StripLines.Add(sl);
                }
                else if (Equals(line_.AxisKind, AxisType.Primary))
                    chartArea.AxisX.StripLines.Add(sl);
                else
                    chartArea.AxisX2.StripLines.Add(sl);

                return sl;
            }

            // An existing line is refreshed in full, so any setting changed since the last call
            // takes effect.
            sl.IntervalOffset = Value;
            sl.BorderColor = Color;
            sl.ForeColor = Color;
            sl.BorderDashStyle = LineStyle;
            sl.BorderWidth = LineWeight;
            sl.Text = Name;
            sl.TextAlignment = TextAlignment;
            sl.TextLineAlignment = TextLineAlignment;
            sl.TextOrientation = TextOrientation;
            sl.BackColor = Color;
            sl.ToolTip = Name;
            // A new Font is built only when name, style or size differ, for example size 8 against
            // 8.5; the old font is disposed only after it has been replaced.
            if (sl.Font == null)
                sl.Font = new Font(fontName, TextFontSize, TextFontStyle);
            else
            {
                if (sl.Font.Name != fontName || Math.Abs(sl.Font.Size - TextFontSize) > float.Epsilon || sl.Font.Style != TextFontStyle)
                {
                    Font font = sl.Font;
                    sl.Font = new Font(fontName, TextFontSize, TextFontStyle);
                    font?.Dispose();
                }
            }

            return sl;

            // Sets the captured isDetached flag once it removes a line, so the calls that follow
            // skip the remaining collections.
            void AttachStripLines(StripLinesCollection lines)
            {
                if (lines == null || isDetached)
                    return;

                foreach (StripLine x in lines)
                {
                    if (x == null || x.Tag == null)
                        continue;

                    Guid hID;
                    try
                    {
                        hID = (Guid)x.Tag;
                    }
                    catch
                    {
                        hID = Guid.Empty;
                    }

                    if (hID == Guid.Empty)
                        continue;
                    if (hID != ID)
                        continue;

                    // The loop breaks right after the removal because a foreach enumerator cannot
                    // go on after its collection has changed.
                    lines.Remove(x);
                    x.Dispose();
                    isDetached = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Defaults to the secondary Y axis with an orchid, solid line one pixel wide and text
        /// aligned Far in both directions.
        /// </summary>
        public PayoffHighlightElement()
        {
            line_.AxisKind = AxisType.Secondary;
            line_.IsEnabled = true;




            id_ = Guid.Empty;
            name_ = string.Empty;
            price_ = double.NaN;
            line_.LabelColor = Color.Orchid;
            line_.LineWidth = 1;
            line_.DashStyle = ChartDashStyle.Solid;
            line_.Title = string.Empty;
            fontSize = 8;
            line_.HorizontalAlignment = StringAlignment.Far;
            line_.VerticalAlignment = StringAlignment.Far;
        }

        /// <summary>
        /// Returns the UserInfo.Admin flag.
        /// </summary>
        internal static bool IsUserAdmin(short strategyType, int n)
        {
            return UserInfo.Admin;
        }

        /// <summary>
        /// Returns the dividend sum over the given date range from Dividends.Sum.
        /// </summary>
        internal static double ComputeSum<T0>(T0 d, DateTime date0, DateTime date1, char s, int ss) where T0 : Dividends
        {
            return d.Sum(date0, date1);
        }

        /// <summary>
        /// Returns the pair's Value.
        /// </summary>
        internal static double ReadPairValue<T0>(T0 d, short s, char ss) where T0 : CorrelationPair
        {
            return d.Value;
        }

        /// <summary>
        /// Shows the progress form without making it modal.
        /// </summary>
        internal static void ShowProgressForm<T0>(T0 p, short pp, short pp2) where T0 : frmProgress
        {
            p.Show();
        }

    }
}
