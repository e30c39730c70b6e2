using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace beeUI
{
    /// <summary>
    /// A price cell: shows its number with a fixed count of digits and, for HighlightPeriod
    /// seconds after a change, a green (up) or red (down) background.
    /// </summary>
    public partial class PriceGridCell : GridCell
    {
        public enum HighlighStatus { NONE, UP, DOWN, NEUTRAL, LowerValue = DOWN, HightValue = UP }

        protected double m_prevValue = double.NaN;
        protected bool m_edited;
        protected DateTime m_lastUpdate = DateTime.MinValue;
        protected HighlighStatus m_prevHighlistStatus = HighlighStatus.NONE;
        protected bool m_supportsNeutral = true;

        public PriceGridCell() { }

        public PriceGridCell(object value) : this() { SetValue(value); }

        public int Digits { get; set; } = 2;

        /// <summary>Seconds a change stays highlighted.</summary>
        public int HighlightPeriod { get; set; } = 1;

        public bool EnableHighlight { get; set; } = true;

        public bool AutoInvalidate { get; set; } = true;

        /// <summary>Whether a double click on the cell opens its underlying (snapshot views turn it off).</summary>
        public bool DoubleClickUnderlyingDefault { get; set; } = true;

        public bool SupportsNeutral { get => m_supportsNeutral; set => m_supportsNeutral = value; }

        /// <summary>Text colour used for a value that is not current; empty for none.</summary>
        public Color ExpiredColor { get; set; } = Color.Empty;

        public Color UpColor { get; set; } = Color.FromArgb(0, 160, 0);

        public Color DownColor { get; set; } = Color.FromArgb(200, 0, 0);

        /// <summary>Marks a price that has working orders; painted with OrdersBackgroundColor.</summary>
        public bool HighlightOrders { get; set; }

        public Color OrdersBackgroundColor { get; set; } = Color.Khaki;

        /// <summary>Format of the shown number; empty for Digits decimals.</summary>
        public string PriceFormatString { get; set; }

        public HighlighStatus HighlightStatus => m_prevHighlistStatus;

        public double PreviousValue => m_prevValue;

        public double CurrentValue => m_prevValue;

        public double PriceValue => m_prevValue;

        public double GetCurrentValue() => m_prevValue;

        public bool IsHighlighted => EnableHighlight && m_prevHighlistStatus != HighlighStatus.NONE && m_prevHighlistStatus != HighlighStatus.NEUTRAL
            && (DateTime.Now - m_lastUpdate).TotalSeconds < HighlightPeriod;

        /// <summary>Converts a cell value; a double that cannot be read gives NaN.</summary>
        protected static T Parse<T>(object value)
        {
            if (typeof(T) == typeof(double))
            {
                double d;
                if (value is double dv) d = dv;
                else if (value == null || value is DBNull || !double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) d = double.NaN;
                return (T)(object)d;
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        protected override void SetValue(object value)
        {
            double v = Parse<double>(value);
            if (!double.IsNaN(v))
            {
                m_prevHighlistStatus = double.IsNaN(m_prevValue) ? (m_supportsNeutral ? HighlighStatus.NEUTRAL : HighlighStatus.NONE)
                    : v > m_prevValue ? HighlighStatus.UP : v < m_prevValue ? HighlighStatus.DOWN : HighlighStatus.NEUTRAL;
                m_prevValue = v;
                m_lastUpdate = DateTime.Now;
                m_edited = false;
            }
            base.SetValue(value);
        }

        /// <summary>Drops the highlight once its period is over; true when it was dropped.</summary>
        public bool TestResetHighligh()
        {
            if (m_prevHighlistStatus == HighlighStatus.NONE || (DateTime.Now - m_lastUpdate).TotalSeconds < HighlightPeriod)
                return false;
            m_prevHighlistStatus = HighlighStatus.NONE;
            if (AutoInvalidate)
                InvalidateRender();
            return true;
        }

        public bool TestResetHighlight() => TestResetHighligh();

        /// <summary>Marks the value as typed in by the user (the watchlist sets it after an in-cell price edit); the next SetValue clears it.</summary>
        public void SetEdited() => m_edited = true;

        public void ResetHighlight()
        {
            m_prevHighlistStatus = HighlighStatus.NONE;
            InvalidateRender();
        }

        public string FormattedPrice => double.IsNaN(m_prevValue) ? Convert.ToString(Value) ?? "" : m_prevValue.ToString(string.IsNullOrEmpty(PriceFormatString) ? "N" + Math.Max(0, Digits) : PriceFormatString, CultureInfo.CurrentCulture);

        protected override void RenderOverride(GridRenderInfo renderInfo)
        {
            var g = renderInfo.Graphics;
            if (IsHighlighted)
                using (var b = new SolidBrush(m_prevHighlistStatus == HighlighStatus.UP ? UpColor : DownColor))
                    g.FillRectangle(b, Bounds);
            else if (HighlightOrders)
                using (var b = new SolidBrush(OrdersBackgroundColor))
                    g.FillRectangle(b, Bounds);
            var style = CellStyles.Default;
            Color text = IsHighlighted ? Color.White : !OverridenTextColor.IsEmpty ? OverridenTextColor : !ExpiredColor.IsEmpty ? ExpiredColor : !style.TextColor.IsEmpty ? style.TextColor : SuperGrid?.ForeColor ?? SystemColors.ControlText;
            TextRenderer.DrawText(g, FormattedPrice, style.Font ?? SuperGrid?.Font ?? Control.DefaultFont, Bounds, text, TextFormatFlags.VerticalCenter | TextFormatFlags.Right | TextFormatFlags.EndEllipsis);
        }
    }
}
