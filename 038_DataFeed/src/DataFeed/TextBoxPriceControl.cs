using System;
using System.Globalization;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Controls;

namespace DataFeedUI
{
    /// <summary>
    /// A price entry box: it shows CurrentValue in DoubleToStringFormat and steps it one tick up or
    /// down with the arrow keys through the tick functions of the symbol it is set up for.
    /// </summary>
    public partial class TextBoxPriceControl : TextBoxX
    {
        public enum PopupSide { None, Left, Right }

        private double currentValue;

        public bool AcceptNegatives { get; set; }

        public string DoubleToStringFormat { get; set; } = "0.#########";

        public Func<double, double> GetNextTickFunction { get; set; }

        public Func<double, double> GetPrevTickFunction { get; set; }

        public PopupSide OpenPopupSide { get; set; } = PopupSide.None;

        public int SidePopupMinimumHeight { get; set; }

        /// <summary>Whether the side popup is shown: this box opens none (OpenPopupSide only records the side), so it never is.</summary>
        public bool IsPopupVisible => false;

        public SymbolSelection Symbol { get; private set; }

        public MultiLegSymbol MLSymbol { get; private set; }

        /// <summary>The arrow keys' step where no tick function is set (the watchlist's in-cell price editor sets it).</summary>
        public double TickSize { get; set; }

        /// <summary>Raised when the box, opened over a grid cell by Popup, loses the focus.</summary>
        public event EventHandler OnPopupClosed;

        /// <summary>Raised when the value changes, set or typed (the order ticket recomputes its amount on it).</summary>
        public event EventHandler CurrentValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            CurrentValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Opens the box for editing: focus and the whole value selected; leaving it closes it.</summary>
        public void Popup()
        {
            Focus();
            SelectAll();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            OnPopupClosed?.Invoke(this, EventArgs.Empty);
        }

        public double CurrentValue
        {
            get
            {
                double v;
                if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v) && (AcceptNegatives || v >= 0))
                    currentValue = v;
                return currentValue;
            }
            set
            {
                currentValue = value;
                Text = value.ToString(DoubleToStringFormat, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Binds the box to a symbol; a value other than NaN is shown as the current value.
        /// </summary>
        public void SetupSymbol(SymbolSelection symbol, double value)
        {
            Symbol = symbol;
            MLSymbol = null;
            if (!double.IsNaN(value))
                CurrentValue = value;
        }

        public void SetupSymbol(MultiLegSymbol symbol, double value)
        {
            MLSymbol = symbol;
            Symbol = null;
            if (!double.IsNaN(value))
                CurrentValue = value;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Func<double, double> step = e.KeyCode == Keys.Up ? GetNextTickFunction : e.KeyCode == Keys.Down ? GetPrevTickFunction : null;
            if (step == null && TickSize > 0 && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
                step = v => v + (e.KeyCode == Keys.Up ? TickSize : -TickSize);
            if (step != null)
            {
                double v = step(CurrentValue);
                if (AcceptNegatives || v >= 0)
                    CurrentValue = v;
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
