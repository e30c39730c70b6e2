/*
 * Validates grid cell and row edits by passing qualifying ones to RecordCopier, and tests a cell
 * value against a filter with one predicate per value type. Both edit handlers return early unless
 * the primary connection is open. They then need a cell, its row, its column, the panel and an
 * edit control before anything is saved. Every predicate treats a null value as a match. Each then
 * either compares typed values directly or turns both sides into upper-case text, ending in
 * MatchesFilterList or an equality test.
 */
#pragma warning disable
using System;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace App.GridEditing
{
    internal sealed partial class SecuritiesGridControl : UserControl
    {
        /// <summary>
        /// Runs only while the primary connection state is Open, and any missing piece (event,
        /// cell, row, column, panel or edit control) makes it return without saving, so a partial
        /// edit event is ignored.
        /// </summary>
        private static void ValidateGridEdit(object sender, GridEditEventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState(AppSettings.ConnectionPrimary, 127, 96) != ConnectionState.Open)
                return;
            if (e != null && ComboEditHelper.GetGridCell(e, 702, 707) != null)
            {
                GridRow row = OptionSettingsForm.GetGridRow(ComboEditHelper.GetGridCell(e, 673, 732), 'Ȋ', 552);
                if (row != null && ComboEditHelper.GetGridCell(e, 663, 746).GridColumn != null && e.GridPanel != null)
                {
                    if (e.EditControl != null)
                        RecordCopier.SaveEditedCell(e);
                }
            }
        }

        /// <summary>
        /// Uses the same guard sequence as ValidateGridEdit, but a passing event is saved as a
        /// whole row through SaveEditedRow instead of a single cell.
        /// </summary>
        private static void ValidateRowEdit(object sender, GridEditEventArgs e)
        {
            if (AppSettings.ConnectionPrimary == null || UiHelpers.GetConnectionState(AppSettings.ConnectionPrimary, 851, 844) != ConnectionState.Open)
                return;
            if (e != null && ComboEditHelper.GetGridCell(e, 843, 822) != null)
            {
                GridRow row = OptionSettingsForm.GetGridRow(ComboEditHelper.GetGridCell(e, 714, 695), '\u0016', 52);
                if (row != null && ComboEditHelper.GetGridCell(e, 787, 878).GridColumn != null && e.GridPanel != null)
                {
                    if (e.EditControl != null)
                        RecordCopier.SaveEditedRow(e);
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool MatchesFilterList(object value, string filter)
        {
            if (value == null)
                return true;
            if (OptionChainForm2.IsEmptyText(filter, 101, '#'))
                return false;
            return SymbolManager2.Resources.Forms.FormMarkets.ToUpperText(filter, 'ĉ', 'Ŕ').Contains(value.ToString().Trim().ToUpper());
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool MatchesTrimmedValue(object value, string filter)
        {
            if (value == null)
                return true;
            if (OptionChainForm2.IsEmptyText(filter, 789, '͓'))
                return false;
            return SymbolManager2.Resources.Forms.FormMarkets.ToUpperText(FuturesSymbolEditForm.ReadStringValue(filter, '̞', '̙'), 'W', '\n') == value.ToString().Trim().ToUpper();
        }

        private static bool MatchesIntValue(object value, int filter)
        {
            if (value == null)
                return true;
            // String values skip the cast and go straight to the substring test against the
            // filter's decimal text.
            string text = value as string;
            if (text != null)
                return MatchesFilterList(text, filter.ToString());
            int number;
            try
            {
                // Unboxing succeeds only for a boxed int, so a boxed long, short or double throws
                // and lands in the catch.
                number = (int)value;
            }
            catch
            {
                number = int.MinValue;
            }
            // Values that cannot be cast and a genuine int.MinValue both count as a match.
            // Otherwise both sides become text, so value 42 with filter 142 passes because "142"
            // contains "42".
            if (number == int.MinValue)
                return true;
            return MatchesFilterList(number.ToString(), filter.ToString());
        }

        private static bool MatchesDoubleValue(object value, double filter)
        {
            if (value == null)
                return true;
            double number = OrderEntryPanel.GetDoubleValue(value, 93, 'x');
            // A number that IsInvalidValue flags counts as a match, so such cells are never
            // filtered out here.
            if (SymbolEditForm2.IsInvalidValue(number, 'ϩ', 924))
                return true;
            // The value is formatted with a resolved culture and the filter with the invariant
            // culture, each with its own format string, before the substring test.
            string str0 = number.ToString(SymbolManager2.DataManagerExt.ResolveText(0, 12, null, 62028830), SymbolManager2.Resources.NewSecurities.Common.ResolveCulture(779, 886));
            string string0 = filter.ToString(SymbolManager2.DataManagerExt.ResolveText(5, 14, null, 62028827), CultureInfo.InvariantCulture);
            return MatchesFilterList(str0, string0);
        }

        private static bool MatchesDateValue(object value, DateTime? filter)
        {
            if (value == null)
                return true;
            // A null value passes, but a missing filter date rejects every non-null value.
            if (!filter.HasValue)
                return false;
            // Actual DateTime values go through GetTradeDate on both sides and are compared with
            // AreDatesEqual; any other type is compared as text against the filter formatted with
            // a fixed format string.
            if (ProgressDialog.GetTypeCodeOf(PurchaseOrderForm2.GetTypeOf(value, 445, 411), 462, 'ǒ') == TypeCode.DateTime)
            {
                DateTime dateTime = (DateTime)value;
                DateTime valueDate = OptionChainForm2.GetTradeDate(ref dateTime, 578, 631);
                // The same local is reused for the filter because GetTradeDate takes it by
                // reference.
                dateTime = filter.Value;
                return SymbolManager2.Resources.Forms.Common.AreDatesEqual(valueDate, OptionChainForm2.GetTradeDate(ref dateTime, 330, 383), 974, 'Ͼ');
            }
            string str1 = value.ToString();
            DateTime filterDate = filter.Value;
            string str2 = filterDate.ToString(SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069683333, 21, 2, 1));
            return MatchesFilterList(str1, str2);
        }

        private static bool MatchesBoolValue(object value, bool filter)
        {
            if (value == null)
                return true;
            // Integer and char types map nonzero to true and compare that with the filter, so
            // (byte)0 with filter false matches and (int)5 with filter true matches.
            switch (ProgressDialog.GetTypeCodeOf(PurchaseOrderForm2.GetTypeOf(value, 455, 481), 657, 'ʍ'))
            {
                case TypeCode.Boolean:
                    return (bool)value == filter;
                case TypeCode.Char:
                    return (char)value != 0 == filter;
                case TypeCode.Byte:
                    return (byte)value != 0 == filter;
                case TypeCode.Int16:
                    return (short)value != 0 == filter;
                case TypeCode.UInt16:
                    return (ushort)value != 0 == filter;
                case TypeCode.Int32:
                    return (int)value != 0 == filter;
                case TypeCode.UInt32:
                    return (uint)value != 0u == filter;
                case TypeCode.Int64:
                    return (long)value != 0L == filter;
                case TypeCode.UInt64:
                    return (ulong)value != 0ul == filter;
                case TypeCode.Single:
                    // Floating values count as true only when their absolute value exceeds
                    // Epsilon.
                    return Bootstrap.GetAbsoluteValue((float)value, 733, 680) > float.Epsilon == filter;
                case TypeCode.Double:
                    return DataFeedWizardForm2.GetAbsoluteValue((double)value, 61, 19) > double.Epsilon == filter;
                case TypeCode.Decimal:
                    // The inequality inverts the zero test: a nonzero decimal gives true, which
                    // then matches filter true.
                    return SymbolManagerForm.AreDecimalsEqual((decimal)value, decimal.Zero, '¿', 140) != filter;
                case TypeCode.String:
                    // Strings are read, upper-cased and checked against a fixed set of seven
                    // texts, and any hit counts as true.
                    string text = SymbolManager2.Resources.Forms.FormMarkets.ToUpperText(FuturesSymbolEditForm.ReadStringValue(value.ToString(), '̖', '̑'), '&', '{');
                    bool matched = SymbolSettingsForm.AreEqual(text, DataFeedForm.DecodeString(5, 0L, 1083102449), 'Ə', 'Ǝ')
                        || SymbolSettingsForm.AreEqual(text, SymbolManager2.Resources.Forms.FormWizardCommissioni.DecodeString(235223290, 'f', 6), '˨', '˩')
                        || SymbolSettingsForm.AreEqual(text, ComboBoxHelpers.GetCachedString('\u0085', 3, 1185772259, null), '\u008F', '\u008E')
                        || SymbolSettingsForm.AreEqual(text, MainForm2.DecodeString(null, 22, 1025422893, 6), '̇', '̆')
                        || text == SymbolManager2.DataManagerExt.ResolveText(3, 4, null, 62026176)
                        || text == SymbolManager2.CtlSecurityDetailsVirtual.DecodeString(2069681090, 19, 6, 8)
                        || text == BrokerCostsWizardForm.DecodeString(1329791327, '\u0097', 1);
                    return matched == filter;
                default:
                    // Types outside this list, such as DateTime or DBNull, always match.
                    return true;
            }
        }
    }
}
