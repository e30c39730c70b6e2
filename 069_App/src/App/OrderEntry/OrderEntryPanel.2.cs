/*
 * Decides whether a cell value b satisfies a typed filter value f, with one method each for int,
 * double, DateTime and bool. Each method returns true when b is null, and most also return true
 * when b cannot be read as its type. Int and double values, and DateTime values that are not
 * stored as DateTime, are turned into text and passed with the formatted filter to IsFilterMatch.
 * Bool filtering instead maps each supported primitive type onto true or false before comparing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using LannoVia.Resources;

namespace App.OrderEntry;
internal sealed partial class OrderEntryPanel : UserControl
{
    private static bool MatchesInt(object b, int f)
    {
        if (b == null)
        {
            return true;
        }
        // A value that fails the cast becomes int.MinValue, so an unreadable value and an actual
        // int.MinValue both pass the filter.
        int value;
        try
        {
            value = (int)b;
        }
        catch
        {
            value = int.MinValue;
        }
        if (value == int.MinValue)
        {
            return true;
        }
        // Both sides use the current culture's default integer text, so 42 and a filter of 42 both
        // reach IsFilterMatch as "42".
        return IsFilterMatch(value.ToString(), f.ToString());
    }
    private static bool MatchesDouble(object b, double f)
    {
        if (b == null)
        {
            return true;
        }
        double value = AccountParametersPanel.ConvertToDouble<object>(b, '\u031B', 870);
        // A value judged an invalid number is not filtered out.
        if (ErrCodes.IsInvalidNumber(value, 'ǆ', 415))
        {
            return true;
        }
        string text = value.ToString(System.Net.Sockets.SocketExtensions.DecodeString(809263133, 6, null, null), (IFormatProvider)SubscriptionState.GetInvariantCulture('Ĝ', 323));
        // The filter is formatted with CultureInfo.InvariantCulture, so its text does not depend
        // on the user's locale.
        string filter = f.ToString(System.Net.Sockets.SocketExtensions.DecodeString(809263133, 6, b, null), CultureInfo.InvariantCulture);
        return IsFilterMatch(text, filter);
    }
    private static bool MatchesDateTime(object b, DateTime? f)
    {
        if (b == null)
        {
            return true;
        }
        // A missing filter date rejects every non-null value, unlike the other methods, which have
        // no missing-filter case.
        if (!f.HasValue)
        {
            return false;
        }
        DateTime value;
        // A true DateTime goes through GetDate on both sides and is compared with DatesEqual; any
        // other type falls back to text matching.
        if (SymbolSelectionForm.GetTypeCode<Type>(GetObjectType<object>(b, 517, 'ȵ'), 375, 'ı') == TypeCode.DateTime)
        {
            value = (DateTime)b;
            DateTime date = SymbolSelectionPanel.GetDate(ref value, 273, 339);
            value = f.Value;
            return BracketOrderForm.DatesEqual(date, SymbolSelectionPanel.GetDate(ref value, 623, 557), 589, 'ȉ');
        }
        // Here b is compared through its ToString() text against the filter date formatted with a
        // decoded format string.
        string text = b.ToString();
        value = f.Value;
        string filter = value.ToString(ErrCodes.DecodeString(null, 7, 1275629453));
        return IsFilterMatch(text, filter);
    }
    private static bool MatchesBool(object b, bool f)
    {
        if (b == null)
        {
            return true;
        }
        // Numeric types count as true when nonzero: an Int32 of 5 with f true gives (5 != 0) ==
        // true, which passes, while a Byte of 0 fails.
        TypeCode typeCode = SymbolSelectionForm.GetTypeCode<Type>(GetObjectType<object>(b, 961, 'ϱ'), 996, '\u03A2');
        switch (typeCode)
        {
            case TypeCode.Boolean:
                return (bool)b == f;
            case TypeCode.Byte:
                return (byte)b != 0 == f;
            case TypeCode.Char:
                return (char)b != 0 == f;
            case TypeCode.Decimal:
                return SymbolSelectionPanel.IsNotEqual((decimal)b, decimal.Zero, 284, 'ħ') == f;
            case TypeCode.Double:
                // Floating values count as true only when their magnitude exceeds Epsilon.
                return LannoVia.Properties.Resources.Abs((double)b, 'ǩ', 402) > double.Epsilon == f;
            case TypeCode.Int16:
                return (short)b != 0 == f;
            case TypeCode.Int32:
                return (int)b != 0 == f;
            case TypeCode.Int64:
                return (long)b != 0L == f;
            case TypeCode.Single:
                return AbsoluteValue((float)b, 850, '\u0359') > float.Epsilon == f;
            case TypeCode.UInt16:
                return (ushort)b != 0 == f;
            case TypeCode.UInt32:
                return (uint)b != 0u == f;
            case TypeCode.UInt64:
                return (ulong)b != 0ul == f;
            case TypeCode.String:
                {
                    // The text is trimmed and normalised by these helpers before it is compared
                    // with the decoded tokens below.
                    string text = AccountSummary.GetUpperDirectory<string>(SymbolSelectionForm.TrimText<string>(OrderRecord.ToStringValue<object>(b, 998, 'Ϭ'), 422, 'ƪ'), 321, 302);
                    if (SubscriptionState.MatchString<string, string>(text, ComboHelpers.DecodeString(10L, 440754908, 7), '\u0353', '\u035D')
                        || SubscriptionState.MatchString<string, string>(text, LannoVia.Properties.Resources.DecodeString(5, 0L, 435265023), '\u0300', '\u030E')
                        || SubscriptionState.MatchString<string, string>(text, System.Net.Sockets.SocketExtensions.DecodeString(809263145, 7, null, null), '\u0314', '\u031A'))
                    {
                        return true == f;
                    }
                    if (text == ErrCodes.DecodeString(null, 6, 1275629561))
                    {
                        return true == f;
                    }
                    if (text == SubscriptionState.DecodeString(1606637567, 13L, null, 2))
                    {
                        return true == f;
                    }
                    if (text == ComboHelpers.DecodeString(9L, 440754906, 5))
                    {
                        return true == f;
                    }
                    // Text that matches none of the earlier tokens is true only if it equals this
                    // last token, so unrecognised text passes only when f is false.
                    return (text == LannoVia.Properties.Resources.DecodeString(5, 10L, 435264771)) == f;
                }
            default:
                // Types with no case here are never filtered out.
                return true;
        }
    }
}
