/*
 * Static predicates that test a grid cell value b against a typed filter value f. Each one treats
 * a null cell as a match. The int and double versions turn both sides into text and pass them to
 * MatchesFilterText. The DateTime version compares through GetDate and DatesMatch when the cell
 * holds a DateTime, and compares text otherwise. MatchesByTypeCode reduces the cell to a truth
 * value based on its runtime type and compares that with f.
 */
#pragma warning disable

namespace SymbolGrid
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Windows.Forms;
    using SymbolManagerConnector;
    using static SymbolManagerConnector.UnderlyingGrid;
    internal sealed partial class SymbolGridPanel : UserControl
    {
        private static bool MatchesInt(object b, int f)
        {
          if (b == null)
            return true;

          int num1 = int.MinValue;
          try
          {
            // The unboxing cast succeeds only for a boxed int. Any other boxed type, such as a
            // long or a string, throws here and falls to the catch.
            num1 = (int) b;
          }
          catch
          {
            num1 = int.MinValue;
          }

          // int.MinValue is the sentinel for a value that could not be read, so such cells pass
          // the filter. A cell that really holds int.MinValue also passes.
          if (num1 == int.MinValue)
            return true;

          // For example, with b = 42 and f = 4 this calls MatchesFilterText("42", "4").
          return MatchesFilterText(num1.ToString(), f.ToString());
        }

        private static bool MatchesDouble(object b, double f)
        {
          if (b == null)
            return true;

          double num1 = global::Obbeno.Resources.Obbeno.ToDouble<object>(b, 758, 722);
          // A NaN from the conversion counts as a match, as a null cell does.
          if (EventArgsHelper.IsNaN(num1, 431, 'Ɓ'))
            return true;

          // The cell is formatted with a cached format string and a provider from GetNumberFormat.
          // The filter value is formatted with the invariant culture, so both sides reach
          // MatchesFilterText as text.
          string str1 = num1.ToString(SymbolSelectionDialog.GetCachedString(911226902, 9L, 2, 8), (IFormatProvider) global::Obbeno.Resources.Obbeno.GetNumberFormat('˪', 647));
          string str2 = f.ToString(SymbolSelectionDialog.GetCachedString(911226901, 11L, 1, 9), (IFormatProvider) CultureInfo.InvariantCulture);
          return MatchesFilterText(str1, str2);
        }

        private static bool MatchesDateTime(object b, DateTime? f)
        {
          if (b == null)
            return true;

          // A non-null cell never matches an empty filter date, whereas a null cell always
          // matches.
          if (!f.HasValue)
            return false;

          DateTime dateTime;
          if (SymbolSelectionDialog.GetTypeCodeOf<Type>(global::Obbeno.Properties.Resources.GetObjectType<object>(b, 653, 654), 'ƾ', 420) == TypeCode.DateTime)
          {
            dateTime = (DateTime) b;
            // GetDate takes its argument by ref, so the local dateTime is reused to hold the cell
            // value and then the filter value.
            DateTime time1 = GetDate(ref dateTime, 507, 'Ƭ');
            dateTime = f.Value;
            DateTime time2 = GetDate(ref dateTime, 134, 'Ñ');
            return EventArgsHelper.DatesMatch(time1, time2, 'ħ', 270);
          }

          // A cell that is not a DateTime is compared as text against the filter date formatted as
          // a string.
          string str1 = b.ToString();
          dateTime = f.Value;
          string value = dateTime.ToString(SelectionHolder.DecodeString(3, 277568609, null));
          return MatchesFilterText(str1, value);
        }

        private static bool MatchesByTypeCode(object b, bool f)
        {
          if (b == null)
            return true;

          TypeCode key = SymbolSelectionDialog.GetTypeCodeOf<Type>(global::Obbeno.Properties.Resources.GetObjectType<object>(b, 183, 180), 'ʯ', 693);
          // Numeric cells count as true when they are non-zero. For example, an Int32 of 5 matches
          // f = true, and 0 matches f = false.
          switch (key)
          {
            case TypeCode.Boolean:
              return (bool) b == f;
            case TypeCode.Char:
              return (char) b != 0 == f;
            case TypeCode.Byte:
              return (byte) b != 0 == f;
            case TypeCode.Int16:
              return (short) b != 0 == f;
            case TypeCode.UInt16:
              return (ushort) b != 0 == f;
            case TypeCode.Int32:
              return (int) b != 0 == f;
            case TypeCode.UInt32:
              return (uint) b != 0u == f;
            case TypeCode.Int64:
              return (long) b != 0L == f;
            case TypeCode.UInt64:
              return (ulong) b != 0ul == f;
            case TypeCode.Single:
              // Floating-point cells count as true only when their absolute value exceeds Epsilon,
              // so 0 and values that small read as false.
              return EventRaiser.Absolute((float) b, '\u0006', 83) > float.Epsilon == f;
            case TypeCode.Double:
              return global::Obbeno.Properties.Resources.Absolute((double) b, 515, 'ȕ') > double.Epsilon == f;
            case TypeCode.Decimal:
              return ValueTriple.AreDifferent((decimal) b, decimal.Zero, 408, 'ǧ') == f;
            case TypeCode.String:
              // The string is normalized twice. It counts as true if it equals any one of the
              // listed strings.
              string text = EventRaiser.NormalizeText<string>(EventRaiser.NormalizeText<string>(SymbolSelectionDialog.ToInvariantString<object>(b, 'Ɇ', 'ɦ'), 423, 462), 782, 868);
              bool isTrue = ValueTriple.CompareStrings<string, string>(text, DelegateHelper.GetString(8, 4, 1019076591, 0), 820, 874)
                || ValueTriple.CompareStrings<string, string>(text, EventArgsHelper.ResolveString(448979041, typeof(global::ReflectedTypeHolder), 0), 895, 801)
                || ValueTriple.CompareStrings<string, string>(text, SymbolSelectionDialog.GetCachedString(911226885, 11L, 4, 0), 786, 844)
                || ValueTriple.CompareStrings<string, string>(text, SelectionHolder.DecodeString(7, 277568624, null), 814, 880)
                || text == global::Obbeno.Resources.Obbeno.DecodeText(2128346952, 1, '\u0080', 8)
                || text == DelegateHelper.GetString(30, 8, 1019076583, 8)
                || text == EventArgsHelper.ResolveString(448979064, typeof(global::Obbeno.Obbeno.ReadingFormat), 5);
              return isTrue == f;
            default:
              // Every other type code, including DateTime and DBNull, passes the filter.
              return true;
          }
        }
    }
}
