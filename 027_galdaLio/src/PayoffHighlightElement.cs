/*
 * Keeps the settings of one highlight line and turns them into a StripLine on one of the four axes
 * of a ChartArea. Several properties read and write fields of the shared labelStyle object instead
 * of fields of their own. Only the AxisType and YAxis setters set isChanged. When isChanged is
 * set, CreateOrUpdateStripLine first removes the line whose Tag equals ID from whichever axis
 * holds it. It then looks the line up on the axis picked by YAxis and AxisType, and either adds a
 * new line or copies the current settings onto the one it found. The static helpers at the end
 * each forward to one call or property of the object passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using beeCorrelation;
using elbeRen;
using DataFeed;

namespace galdaLio
{
    /// <summary>
    /// An instance is not tied to a chart: the ChartArea is passed on each call, and the only link
    /// to the chart's StripLine is the Guid stored in that line's Tag.
    /// </summary>
    public class PayoffHighlightElement
    {
        /// <summary>
        /// Font name used when no text font name is set
        /// </summary>
        const string DefaultFontName = "";

        /// <summary>
        /// If this is changed, the strip lines are rebuilt
        /// </summary>
        bool isChanged;

        /// <summary>
        /// Kept in its own field, unlike the font name and style, which live in labelStyle.
        /// </summary>
        float textFontSize;

        StringAlignment textAlignment;

        StringAlignment _textLineAlignment;

        /// <summary>
        /// Backing store for Name, TextFontName, TextFontStyle, TextOrientation, AxisType and
        /// YAxis. It is created in the constructor before any of those setters run.
        /// </summary>
        GenericComparer.LabelStyle2 labelStyle;

        /// <summary>
        /// Unique ID of the payoff highlight object, stored in the tag of the strip line
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Text of the strip line
        /// </summary>
        public string Name
        {
            get
            {
                // Name is stored in labelStyle.FontFamily and is later used as both the Text and
                // the ToolTip of the strip line.
                return labelStyle.FontFamily;
            }
            set
            {
                labelStyle.FontFamily = value;
            }
        }

        /// <summary>
        /// Value shown by the strip line
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Color of the strip line
        /// </summary>
        public Color Color { get; set; }

        /// <summary>
        /// Line weight of the strip line
        /// </summary>
        public int LineWeight { get; set; }

        /// <summary>
        /// Line style of the strip line
        /// </summary>
        public ChartDashStyle LineStyle { get; set; }

        /// <summary>
        /// Type of the axis
        /// </summary>
        public AxisType AxisType 
        { 
            get
            {
                return labelStyle.Axis; 
            } 
            set 
            { 
                // Assigning the current value again leaves isChanged untouched, so it does not
                // trigger the removal pass in CreateOrUpdateStripLine.
                if (value != labelStyle.Axis) 
                {
                    labelStyle.Axis = value;

                    isChanged = true;
                } 
            }
        }

        /// <summary>
        /// Whether the strip line is placed on a y axis instead of an x axis
        /// </summary>
        public bool YAxis 
        { 
            get
            {
                return labelStyle.IsVisible; 
            } 
            set 
            { 
                // True selects AxisY or AxisY2 and false selects AxisX or AxisX2. A real change
                // sets isChanged so the line is moved on the next update.
                if (value != labelStyle.IsVisible) 
                {
                    labelStyle.IsVisible = value;

                    isChanged = true;
                } 
            } 
        }

        /// <summary>
        /// Font name of the text
        /// </summary>
        public string TextFontName
        {
            get
            {
                // The font name is stored in labelStyle.Format. Changing it does not set
                // isChanged, and the font comparison in CreateOrUpdateStripLine picks up the new
                // name.
                return labelStyle.Format;
            }
            set
            {
                labelStyle.Format = value;
            }
        }

        /// <summary>
        /// Font size of the text
        /// </summary>
        public float TextFontSize 
        { 
            get
            {
                return textFontSize;
            } 
            set 
            { 
                textFontSize = value; 
            } 
        }

        /// <summary>
        /// Font style of the text
        /// </summary>
        public FontStyle TextFontStyle
        {
            get
            {
                return labelStyle.Style;
            }
            set
            {
                labelStyle.Style = value;
            }
        }

        /// <summary>
        /// Text alignment
        /// </summary>
        public StringAlignment TextAlignment 
        { 
            get
            {
                return textAlignment; 
            } 
            set 
            { 
                textAlignment = value; 
            } 
        }

        /// <summary>
        /// Passed unchanged to StripLine.TextLineAlignment. The constructor sets it to Far.
        /// </summary>
        public StringAlignment TextLineAlignment
        {
            get
            {
                return _textLineAlignment;
            }
            set
            {
                _textLineAlignment = value;
            }
        }

        /// <summary>
        /// Text orientation
        /// </summary>
        public TextOrientation TextOrientation
        {
            get
            {
                return labelStyle.Orientation;
            }
            set
            {
                labelStyle.Orientation = value;
            }
        }

        /// <summary>
        /// Creates or updates the strip line based on the properties set
        /// </summary>
        public StripLine CreateOrUpdateStripLine(ChartArea chartArea)
        {
            // Captured by the lambda below. Once it is true, later calls of the lambda return at
            // once, so the axis scans stop after the first match.
            bool removed = false;

            // removes the strip line of this element from the given collection
            Action<StripLinesCollection> removeStripLine = stripLinesToClean =>
            {
                if (stripLinesToClean == null || removed)
                {
                    return;
                }

                foreach (var stripLineTmp in stripLinesToClean)
                {
                    if (stripLineTmp == null || stripLineTmp.Tag == null)
                    {
                        continue;
                    }

                    var id = Guid.Empty;
                    try
                    {
                        // Unboxing a Tag that is not a Guid throws InvalidCastException. The catch
                        // turns that into Guid.Empty, so lines tagged by other code are skipped
                        // instead of failing the call.
                        id = (Guid)stripLineTmp.Tag;
                    }
                    catch
                    {
                        id = Guid.Empty;
                    }

                    // Guid.Empty never counts as a match, so an element whose ID is still
                    // Guid.Empty never finds its own line.
                    if (id != Guid.Empty && ID == id)
                    {
                        // Removing inside the foreach only works because the loop breaks right
                        // after. Going on would make the enumerator throw because the collection
                        // changed.
                        stripLinesToClean.Remove(stripLineTmp);
                        stripLineTmp.Dispose();
                        removed = true;
                        break;
                    }
                }
            };

            // if we don't have a chart area, we can't update anything
            if (chartArea == null)
            {
                // Callers get null here and must handle it. No strip line is created or changed.
                return null;
            }

            // An unset or empty TextFontName falls back to DefaultFontName for every Font created
            // below.
            var fontFamily = string.IsNullOrEmpty(TextFontName) ? DefaultFontName : TextFontName;

            StripLinesCollection stripLines = null;

            #region Remove the strip line if the axis has changed

            // Removal runs before the lookup, because the lookup only searches the newly selected
            // axis. Example: if YAxis goes from true to false, the line is removed from AxisY2 and
            // AxisX is searched. Nothing is found there, so a fresh line is created on AxisX.
            if (isChanged)
            {
                removed = false;

                removeStripLine(chartArea.AxisX.StripLines);
                if (!removed)
                {
                    removeStripLine(chartArea.AxisX2.StripLines);
                }
                if (!removed)
                {
                    removeStripLine(chartArea.AxisY.StripLines);
                }
                if (!removed)
                {
                    removeStripLine(chartArea.AxisY2.StripLines);
                }

                // Cleared even when no line was found, so the next call skips the removal pass.
                isChanged = false;
            }

            #endregion

            #region Search for the existing strip line

            // True with Primary gives AxisY and true with Secondary gives AxisY2. False gives
            // AxisX or AxisX2 in the same way. With the constructor defaults (true, Secondary) the
            // line lands on AxisY2.
            if (YAxis)
            {
                stripLines = AxisType == AxisType.Primary
                    ? chartArea.AxisY.StripLines
                    : chartArea.AxisY2.StripLines;
            }
            else
            {
                stripLines = AxisType == AxisType.Primary
                    ? chartArea.AxisX.StripLines
                    : chartArea.AxisX2.StripLines;
            }

            if (stripLines == null)
            {
                return null;
            }

            StripLine stripLine = null;

            // Uses the same Tag matching as the removal lambda but only reads. The first line
            // carrying this ID wins.
            foreach (var stripLineTmp in stripLines)
            {
                if (stripLineTmp == null || stripLineTmp.Tag == null)
                {
                    continue;
                }

                var id = Guid.Empty;
                try
                {
                    id = (Guid)stripLineTmp.Tag;
                }
                catch
                {
                    id = Guid.Empty;
                }

                if (id != Guid.Empty && ID == id)
                {
                    stripLine = stripLineTmp;
                    break;
                }
            }

            #endregion

            #region Create a new StripLine

            if (stripLine == null)
            {
                // Tag = ID is what every later call matches on. Value goes into IntervalOffset.
                StripLine stripLine_new = new StripLine
                {
                    IntervalOffset = Value,
                    BorderColor = Color,
                    ForeColor = Color,
                    BorderDashStyle = LineStyle,
                    BorderWidth = LineWeight,
                    Text = Name,
                    TextAlignment = TextAlignment,
                    TextLineAlignment = TextLineAlignment,
                    TextOrientation = TextOrientation,
                    BackColor = Color,
                    ToolTip = Name,
                    Font = new Font(fontFamily, TextFontSize, TextFontStyle),

                    // Tag is used to identify the StripLine
                    Tag = ID
                };

                // Adds to the same collection that was searched above, so the next call with the
                // same settings finds and updates this line.
                if (YAxis)
                {
                    if (AxisType == AxisType.Primary)
                    {
                        chartArea.AxisY.StripLines.Add(stripLine_new);
                    }
                    else
                    {
                        chartArea.AxisY2.StripLines.Add(stripLine_new);
                    }
                }
                else
                {
                    if (AxisType == AxisType.Primary)
                    {
                        chartArea.AxisX.StripLines.Add(stripLine_new);
                    }
                    else
                    {
                        chartArea.AxisX2.StripLines.Add(stripLine_new);
                    }
                }

                // A new line already has a font built from the current settings, so the font
                // comparison below is not needed.
                return stripLine_new;
            }

            #endregion

            // if we already found a strip line we update its settings accordingly
            stripLine.IntervalOffset = Value;

            // Every setting is copied on each call, so changes that do not set isChanged still
            // reach the chart here.
            stripLine.BorderColor = Color;
            stripLine.ForeColor = Color;
            stripLine.BorderDashStyle = LineStyle;
            stripLine.BorderWidth = LineWeight;
            stripLine.Text = Name;
            stripLine.TextAlignment = TextAlignment;
            stripLine.TextLineAlignment = TextLineAlignment;
            stripLine.TextOrientation = TextOrientation;
            stripLine.BackColor = Color;
            stripLine.ToolTip = Name;

            // A new Font is built only when the line has none, or when family, size or style
            // differ. Size uses a float.Epsilon tolerance, so 8f against 9f counts as different
            // and replaces the font.
            if (stripLine.Font == null)
            {
                stripLine.Font = new Font(fontFamily, TextFontSize, TextFontStyle);
            }
            else if (stripLine.Font.Name != fontFamily
                || Math.Abs(stripLine.Font.Size - TextFontSize) > float.Epsilon
                || stripLine.Font.Style != TextFontStyle)
            {
                // The old font is held until the new one is assigned and then disposed. This way
                // the line is not left pointing at a disposed font.
                var fontCurrent = stripLine.Font;
                stripLine.Font = new Font(fontFamily, TextFontSize, TextFontStyle);
                if (fontCurrent != null)
                {
                    fontCurrent.Dispose();
                }
            }

            return stripLine;
        }

        /// <summary>
        /// Create a new payoff highlight element with default settings
        /// </summary>
        public PayoffHighlightElement()
        {
            // Must come first, because the Name and TextFontName setters below write into
            // labelStyle.
            labelStyle = new GenericComparer.LabelStyle2();
            // Set on labelStyle directly rather than through YAxis and AxisType, so a new instance
            // starts with isChanged false.
            labelStyle.IsVisible = true;
            labelStyle.Axis = AxisType.Secondary;

            // The ID has to be replaced by a non-empty Guid before CreateOrUpdateStripLine is
            // used. With Guid.Empty the lookup never matches, so every call adds another line.
            ID = Guid.Empty;
            Name = string.Empty;
            Value = double.NaN;
            Color = OptionBlackScholesPut.PickColor(170, 246);
            LineWeight = 1;
            LineStyle = ChartDashStyle.Solid;

            TextFontName = string.Empty;
            // 8 points is the default text size, with Far alignment on both text axes.
            TextFontSize = 8f;
            TextAlignment = StringAlignment.Far;
            TextLineAlignment = StringAlignment.Far;
        }

        internal static Color ChooseColor(short x, char limit)
        {
            // The char code is XORed with x, and the result is Yellow only when that equals 99,
            // otherwise Color.Empty. Example: 'a' (97) with x = 2 gives 97 ^ 2 = 99, so the result
            // is Yellow.
            return (limit ^ x) - 99 == 0 ? Color.Yellow : Color.Empty;
        }

        internal static int CompareSymbols<T0, T1>(T0 symbol, T1 other, short up, short down)
            where T0 : SymbolSelection
            where T1 : SymbolSelection
        {
            // The result is whatever symbol.CompareForOrders returns for other.
            return symbol.CompareForOrders(other);
        }

        internal static double[] CalculatePayoffs<T0>(T0 optionCalc, double first, double second, int count, DateTime date, int up, short down)
            where T0 : OptionCalc
        {
            // Passes first, second, count and date straight to GetPayoff and returns its array as
            // is.
            return optionCalc.GetPayoff(first, second, count, date);
        }

        internal static int GetMonth(ref DateTime x, short up, short down)
        {
            // Returns the month of x, from 1 to 12.
            return x.Month;
        }

        internal static double GetCorrelationValue<T0, T1, T2>(T2 correlationData, T0 strike, T1 value, short up, short down)
            where T0 : class
            where T1 : class
            where T2 : CorrelationData
        {
            // The cast through object lets the generic arguments be treated as strings. A non-null
            // argument of any other type throws InvalidCastException.
            return correlationData.GetValue((string)(object)strike, (string)(object)value);
        }

        internal static double GetBidVolume<T0>(T0 timeAndSales, int index, char index2) where T0 : TimeAndSales
        {
            // Returns the BidVolume property of the given object.
            return timeAndSales.BidVolume;
        }
    }
}
