using System;
using System.Collections.Concurrent;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeUI
{
    /// <summary>
    /// Grid cell that holds a number, formats it through ToCurrencyString or a custom format
    /// string, and draws that text itself in a color chosen by the number's sign.
    /// </summary>
    public class CurrencyGridCell : GridCell
    {
        /// <summary>
        /// These symbols are matched before any culture lookup: the second gives eight decimals and
        /// the other three give two.
        /// </summary>
        private const string TwoDecimalsSymbolA = "SYMBOL_A";
        private const string EightDecimalsSymbol = "SYMBOL_B";
        private const string TwoDecimalsSymbolB = "SYMBOL_C";
        private const string TwoDecimalsSymbolC = "SYMBOL_D";

        private bool _colored;
        private string _currencySymbol;

        /// <summary>
        /// Number of places SetValue uses when it compares a new value with the stored one. It is
        /// set from the currency symbol and defaults to two.
        /// </summary>
        private int Decimals { get; set; }

        /// <summary>
        /// Text color chosen in SetValue. Color.Empty makes RenderOverride use the style's text
        /// color instead.
        /// </summary>
        private Color Fore { get; set; }

        public bool Colored
        {
            get { return _colored; }
            set { _colored = value; }
        }

        /// <summary>
        /// These are static, so every cell shares them, and each constructor call overwrites all
        /// three from the current canvas color, which also affects cells already created.
        /// </summary>
        private static Color Positive = Color.White;
        private static Color Negative = Color.PaleGreen;
        private static Color Neutral = Color.Coral;

        public string CurrencySymbol
        {
            get { return _currencySymbol; }
            set
            {
                // Setting the same symbol again returns here, so the stored value and Decimals are
                // kept.
                if (value == _currencySymbol) return;
                _currencySymbol = value;

                // Clearing the stored value defeats the equality check in SetValue, so the next
                // value is reformatted with the new symbol even if it equals the old number.
                _rawValue = double.NaN;

                // This is the default for the early returns below.
                Decimals = 2;

                if (value == TwoDecimalsSymbolA) return;

                if (value == EightDecimalsSymbol)
                {
                    Decimals = 8;
                    return;
                }

                if (value == TwoDecimalsSymbolB) return;

                if (value == TwoDecimalsSymbolC)
                {
                    Decimals = 2;
                    return;
                }

                // For any other symbol, Decimals come from a culture: the current one for an empty
                // symbol or for the current culture's own symbol, otherwise one found by its
                // currency symbol.
                CultureInfo culture = null;

                if (string.IsNullOrEmpty(value))
                {
                    culture = CultureInfo.CurrentCulture;
                }
                else if (CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol == value)
                {
                    culture = CultureInfo.CurrentCulture;
                }
                else
                {
                    // The cache is checked first, so the scan over all cultures normally runs once
                    // per symbol.
                    CultureCache.TryGetValue(value, out culture);

                    if (culture == null)
                    {
                        // The first culture in enumeration order whose currency symbol matches
                        // wins.
                        foreach (var cultureInfo in CultureInfo.GetCultures(CultureTypes.AllCultures))
                        {
                            if (cultureInfo.NumberFormat.CurrencySymbol == value)
                            {
                                culture = cultureInfo;
                                break;
                            }
                        }

                        // An unmatched symbol falls back to the current culture, and that fallback
                        // is cached too, so a later lookup of the same symbol skips the scan.
                        if (culture == null)
                        {
                            culture = CultureInfo.CurrentCulture;
                        }

                        CultureCache.AddOrUpdate(value, culture, (key, existing) => culture);
                    }
                }

                // For example, a culture with zero currency digits makes SetValue round 1.2 and
                // 1.4 both to 1 and treat them as equal.
                Decimals = culture.NumberFormat.CurrencyDecimalDigits;
            }
        }

        /// <summary>
        /// Symbol-to-culture map shared by all cells.
        /// </summary>
        private static readonly ConcurrentDictionary<string, CultureInfo> CultureCache = new ConcurrentDictionary<string, CultureInfo>();

        public string CustomFormat
        {
            get { return _customFormat; }
            set
            {
                if (value == _customFormat) return;
                _customFormat = value;
                // Same reset as in CurrencySymbol, so the next SetValue applies the new format.
                _rawValue = double.NaN;
            }
        }

        /// <summary>
        /// The cell starts with no stored number (NaN), so the first SetValue always formats.
        /// </summary>
        public CurrencyGridCell()
        {
            Decimals = 2;
            _rawValue = double.NaN;
            _currencySymbol = string.Empty;
            Fore = Color.Empty;
            _customFormat = string.Empty;
            _formattedText = string.Empty;
            Colored = true;
            
            // Text is right-aligned, and the default style is applied onto the selected style so
            // that selection keeps the alignment.
            this.CellStyles.Default.Alignment = Alignment.MiddleRight;
            this.CellStyles.Selected.ApplyStyle(this.CellStyles.Default);

            // Darker colors are picked on a light canvas (luminance above 127) and lighter ones on
            // a dark canvas.
            var c = StyleManager.MetroColorGeneratorParameters;
            if (c.CanvasColor.Luminance() > 127)
            {
                Positive = Color.Black;
                Negative = Color.Green;
                Neutral = Color.Red;
            }
            else
            {
                Positive = Color.White;
                Negative = Color.PaleGreen;
                Neutral = Color.Coral;
            }
        }

        public CurrencyGridCell(object value) : this()
        {
            SetValue(value);
        }

        /// <summary>
        /// Converts the value to a double and skips it if it rounds to the stored number. Otherwise
        /// it picks the text color and passes the formatted text to the base cell, keeping the
        /// number separately in _rawValue.
        /// </summary>
        protected override void SetValue(object value)
        {
            try
            {
                var doubleValue = Convert.ToDouble(value);

                // A NaN arriving while a number is stored clears the cell's text and forces a
                // redraw.
                if (double.IsNaN(doubleValue) && !double.IsNaN(_rawValue))
                {
                    _rawValue = double.NaN;
                    base.SetValue(string.Empty);
                    InvalidateRender();
                    return;
                }

                // Values are compared at Decimals places. With two places, 1.234 followed by
                // 1.2349 both round to 1.23, so the second is ignored and 1.234 stays stored and
                // shown.
                if (!double.IsNaN(_rawValue) &&
                    Math.Abs(Math.Round(_rawValue, Decimals) - Math.Round(doubleValue, Decimals)) < double.Epsilon)
                {
                    return;
                }

                // Zero gets Positive, values above zero get Negative, and values below zero, as
                // well as NaN, get Neutral.
                if (Colored)
                {
                    if (Math.Abs(doubleValue) < double.Epsilon)
                    {
                        Fore = Positive;
                    }
                    else if (doubleValue > 0d)
                    {
                        Fore = Negative;
                    }
                    else
                    {
                        Fore = Neutral;
                    }
                }
                else
                {
                    Fore = Color.Empty;
                }

                _rawValue = doubleValue;
                _formattedText = string.Empty;

                if (!double.IsNaN(_rawValue))
                {
                    // With an empty custom format the text comes from ToCurrencyString with the
                    // symbol. Otherwise double.ToString applies the format under the current
                    // culture.
                    _formattedText = string.IsNullOrEmpty(_customFormat) ? _rawValue.ToCurrencyString(_currencySymbol) : _rawValue.ToString(_customFormat);
                }

                // The grid holds the text, not the number; GetCurrentValue returns the number.
                base.SetValue(_formattedText);
            }

            catch (Exception e)
            {
                zalneBex.Logger.Main.Error(e);
            }


        }

        private double _rawValue;

        /// <summary>
        /// Returns NaN while no number is held.
        /// </summary>
        public virtual double GetCurrentValue()
        {
            return _rawValue;
        }

        private string _customFormat;
        private string _formattedText;

        /// <summary>
        /// Draws the cell without the base renderer: a border-color fill first, then the
        /// background, then the formatted text.
        /// </summary>
        protected override void RenderOverride(GridRenderInfo renderInfo)
        {
            if (!this.Visible) return;
            if (renderInfo == null) return;
            if (renderInfo.Graphics == null) return;
            if (this.SuperGrid == null) return;

            var effectiveStyle = this.EffectiveCellVisualStyle as CellVisualStyle;

            if (effectiveStyle == null) return;

            using (var brush = new SolidBrush(effectiveStyle.Background.Color1))
            {
                using (var brush2 = new SolidBrush(effectiveStyle.BorderColor.Left))
                {
                    // The whole cell is first filled with the left border color. The background
                    // then covers all but the right and bottom padding, which stay as
                    // border-colored edges.
                    renderInfo.Graphics.FillRectangle(brush2, this.Bounds);
                }

                var _regionBounds = new Rectangle(
                    this.Bounds.X,
                    this.Bounds.Y,
                    this.Bounds.Width - ((VisualStyle)effectiveStyle).Padding.Right,
                    this.Bounds.Height - ((VisualStyle)effectiveStyle).Padding.Bottom);

                renderInfo.Graphics.FillRectangle(brush, _regionBounds);

                var text = _formattedText;

                // With no text, only the fills are drawn.
                if (string.IsNullOrEmpty(text)) return;

                var _font = effectiveStyle.Font;

                if (_font == null)
                {
                    _font = this.SuperGrid.Font;
                }

                if (_font == null) return;

                // Uses Fore from SetValue, or the style's text color when Fore is empty, as it is
                // when coloring is off.
                var c = Fore;

                if (c.IsEmpty)
                {
                    c = effectiveStyle.TextColor;
                }

                // When the cell is selected, the sign color is replaced by black or white,
                // whichever contrasts with the background.
                if (this.IsSelected)
                {
                    c = effectiveStyle.Background.Color1.Luminance() > 127 ? Color.Black : Color.White;
                }

                using (var foreBrush = new SolidBrush(c))
                using (var format = new StringFormat())
                {
                    format.Alignment = StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    format.Trimming = StringTrimming.None;
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    format.FormatFlags |= StringFormatFlags.LineLimit;

                    if (renderInfo.RightToLeft)
                    {
                        format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                    }

                    // The text box sits inside the padding with two more pixels kept free on the
                    // right. Far alignment places the text against that edge in left-to-right
                    // layout.
                    var _bounds = new Rectangle(
                        ContentBounds.X + ((VisualStyle)effectiveStyle).Padding.Left,
                        ContentBounds.Y + ((VisualStyle)effectiveStyle).Padding.Top,
                        ContentBounds.Width - ((VisualStyle)effectiveStyle).Padding.Right - 2,
                        ContentBounds.Height - ((VisualStyle)effectiveStyle).Padding.Bottom);

                    renderInfo.Graphics.DrawString(text, _font, foreBrush, _bounds, format);
                }
            }
        }

        // The symbol PortfolioGridControl2.6 sets on the cell; it is CurrencySymbol.
        public string Currency { get => CurrencySymbol; set => CurrencySymbol = value; }
    }
}
