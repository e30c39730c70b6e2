/*
 * A numeric up-down control that lets both '.' and ',' act as the decimal key, sizes its decimal
 * places to fit the current value, and reads the value while the user is still typing. Key presses
 * are rewritten to the current culture's separator. The validated handler calls AutoSetDigits
 * unless the text ends in a separator. Static helpers do the same reading and a clamped write for
 * any NNumericUpDown.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace beeUI
{
    public partial class beeNumericUpDown : NNumericUpDown
    {
        /// <summary>
        /// Clamped to the range 0 to 18. It caps the decimal places chosen by AutoSetDigits.
        /// </summary>
        public int MaxDigits
        {
            get { return m_maxDigits; }
            set
            {
                m_maxDigits = value;
                if (m_maxDigits > 18)
                    m_maxDigits = 18;
                if (m_maxDigits < 0)
                    m_maxDigits = 0;
            }
        }

        protected int m_maxDigits = 6;

        public beeNumericUpDown()
        {
            this.DoubleBuffered = true;
            this.KeyPress += beeNumericUpDown_KeyPress;
        }

        /// <summary>
        /// Sets DecimalPlaces to the number of fraction digits in Value, capped at m_maxDigits. For
        /// example, 2.125 splits into "2" and "125", giving 3, while 5 gives a single part and 0.
        /// </summary>
        public void AutoSetDigits()
        {
            double v = (double)this.Value;
            // Invariant formatting guarantees '.' is the separator to split on, whatever the
            // user's culture.
            string[] parts = v.ToString(CultureInfo.InvariantCulture).Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            int digits = 0;
            if (parts.Length > 1)
            {
                digits = parts[1].Length;
            }
            // For example, 0.1234567 with the default cap of 6 gets 6 decimal places.
            if (digits > m_maxDigits)
            {
                digits = m_maxDigits;
            }
            this.DecimalPlaces = digits;
        }

        protected void beeNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            UpDownKeyPress(sender, e);
        }

        protected void beeNumericUpDown_Validated(object sender, EventArgs e)
        {
            // Decimal places are left alone while the text ends in the separator.
            bool endsWith = this.Text.EndsWith(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            if (endsWith)
            {
                return;
            }
            AutoSetDigits();
        }

        public double GetCurrentDoubleValue()
        {
            if (this.Focused)
            {
                // While focused, the typed Text can differ from Value, so the text is parsed under
                // both the invariant and the current culture.
                double result;
                if (!double.TryParse(this.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                {
                    result = double.NaN;
                }

                double resultD;
                if (!double.TryParse(this.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out resultD))
                {
                    resultD = double.NaN;
                }

                if (double.IsNaN(result))
                {
                    return resultD;
                }
                if (double.IsNaN(resultD))
                {
                    return result;
                }
                // When both cultures parse the text, the smaller magnitude wins. For example,
                // "1,5" reads as 15 invariantly, because ',' is a group separator there, but as
                // 1.5 in a comma-decimal culture, so 1.5 is returned. If neither parses, the
                // result is NaN.
                return Math.Abs(result) < Math.Abs(resultD) ? result : resultD;
            }
            return (double)Value;
        }

        /// <summary>
        /// Does the same as GetCurrentDoubleValue for any control, and returns NaN for null.
        /// </summary>
        public static double GetUpDownValue(NNumericUpDown txt)
        {
            if (txt == null)
            {
                return double.NaN;
            }

            if (txt.Focused)
            {
                double result;
                if (!double.TryParse(txt.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                {
                    result = double.NaN;
                }

                double resultD;
                if (!double.TryParse(txt.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out resultD))
                {
                    resultD = double.NaN;
                }

                if (double.IsNaN(result))
                {
                    return resultD;
                }
                if (double.IsNaN(resultD))
                {
                    return result;
                }
                return Math.Abs(result) < Math.Abs(resultD) ? result : resultD;
            }
            return (double)((NumericUpDown)txt).Value;
        }

        public static void SetUpDownValue(NNumericUpDown txt, double value)
        {
            if (txt == null)
            {
                return;
            }

            // The decimal cast throws OverflowException for NaN or infinity. Clamping to Minimum
            // and Maximum keeps the Value setter in range.
            decimal v = (decimal)value;

            if (v < ((NumericUpDown)txt).Minimum)
            {
                v = ((NumericUpDown)txt).Minimum;
            }

            if (v > ((NumericUpDown)txt).Maximum)
            {
                v = ((NumericUpDown)txt).Maximum;
            }

            ((NumericUpDown)txt).Value = v;
        }

        public static void UpDownKeyPress(object sender, KeyPressEventArgs e)
        {
            // Either key becomes the first character of the current culture's decimal separator.
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
        }
    }
}
