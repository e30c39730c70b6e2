#region using

using System;
using System.Globalization;

using DataFeed;

using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Evdalor.Controls;

#endregion

namespace Trading.Helpers
{
    internal static partial class ValueHelpers
    {
        #region parsing

        /// <summary>
        /// removes the filler text from the value and trims the surrounding blanks.
        /// </summary>
        public static string TrimmedText(string text)
        {
            return BracketOrderForm.ReplaceTextValue<string, string, string>(text, ConfigLoader.DecodeString(null, 7, 1, 939904488), string.Empty, 'ȋ', 'Ʉ').Trim();
        }

        /// <summary>
        /// parses an integer, returning the default value when the text is empty or invalid.
        /// </summary>
        public static int ParseIntOrDefault(string text, int defaultValue = 0)
        {
            // Every parser cleans the text first, so filler text and surrounding blanks never
            // reach the emptiness check or the parse.
            string value = TrimmedText(text);
            if (CtlLogin.IsEmptyOrDirectory<string>(value, 904, 977))
                return defaultValue;

            int result = 0;
            // A failed parse leaves the result unused and falls back to the caller's default, so
            // invalid text and empty text give the same answer.
            if (ChartDataSource.TryParseInt(value, ref result, 666, 736))
                return result;

            return defaultValue;
        }

        /// <summary>
        /// parses a double, returning the default value when the text is empty or invalid.
        /// </summary>
        public static double ParseDoubleOrDefault(string text, double defaultValue = 0d)
        {
            string value = TrimmedText(text);
            if (CtlLogin.IsEmptyOrDirectory<string>(value, 832, 793))
                return defaultValue;

            double result;
            // NumberStyles.Any accepts thousands separators, currency symbols, exponents and
            // parentheses as well as plain digits, so loosely formatted input still parses.
            if (double.TryParse(value, NumberStyles.Any, BracketOrderForm.GetCultureInfo(326, 371), out result))
                return result;

            return defaultValue;
        }

        /// <summary>
        /// parses a date in the expected format; returns null when the text is empty,
        /// equal to the placeholder value or not a valid date.
        /// </summary>
        public static DateTime? ParseDateOrNull(string text)
        {
            string value = TrimmedText(text);
            if (CtlLogin.IsEmptyOrDirectory<string>(value, 500, 429))
                return null;

            // A value equal to the placeholder counts as no date, so a field still showing its
            // filler text yields null rather than a parse attempt.
            if (BracketOrderForm.IsStringEqual<string, string>(value, MarketDataFeed.LookupString(325513810, '\u0081', 7), 539, 633))
                return null;

            DateTime result;
            // TryParseExact demands the whole text match the format exactly. Any other layout,
            // even a valid date, falls through to null.
            if (DateTime.TryParseExact(value, ConfigLoader.DecodeString(null, 6, 7, 939904498), BracketOrderForm.GetCultureInfo(178, 135), DateTimeStyles.None, out result))
                return result;

            return null;
        }

        #endregion parsing

        #region order entry controls

        /// <summary>
        /// Groups the order-entry screen's controls and settings into one holder. Its fields are
        /// set from outside after construction.
        /// </summary>
        internal sealed class OrderEntryControls
        {
            internal System.Drawing.Color ForeColor;
            internal System.Drawing.Color BorderColor;
            internal global::Evdalor.Evdalor Session;
            internal SymbolSelection Symbol;
            internal Side OrderSide;
            internal beeTableLayoutPanel HeaderLayout;
            internal PanelEx ContentPanel;
            internal beeDoubleInput PriceInput;
            internal beeTableLayoutPanel ButtonLayout;
            internal System.Windows.Forms.Label SymbolLabel;
            internal System.Windows.Forms.Label PriceLabel;
            internal System.Windows.Forms.Label QuantityLabel;
            internal ComboBoxEx SideCombo;
            internal beeDoubleInput QuantityInput;
            internal beeDoubleInput LimitPriceInput;
            internal ButtonX SubmitButton;
            internal beeDoubleInput StopPriceInput;
            internal System.Windows.Forms.Label StatusLabel;
            internal ComboBoxEx OrderTypeCombo;

            /// <summary>
            /// Does nothing. Every field keeps its default until the caller assigns it.
            /// </summary>
            internal OrderEntryControls()
            {
            }
        }

        #endregion order entry controls
    }
}
