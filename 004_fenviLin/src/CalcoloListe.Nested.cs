/*
 * Nested helpers of CalcoloListe: thin wrappers over framework calls for number formatting,
 * calendar arithmetic, binary reading, colours and assembly lookup, plus a filter that picks
 * trades by end date and scales their profit. The wrappers keep no state, and each result comes
 * straight from the framework call. A TradePeriodFilter holds a date window and a divisor, which a
 * caller fills in or copies from another filter before calling IsInPeriod and GetProfitRatio.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using fenviLin.TradingObjects;

namespace fenviLin
{
    public partial class CalcoloListe
    {
        internal sealed partial class ႣႼႭႳ
        {
            /// <summary>
            /// A format that is not a string makes the cast throw, and a null format gives the
            /// general numeric format.
            /// </summary>
            internal static string FormatNumber<T0>(ref double value, T0 format, int key, short check) where T0 : class
            {
                return value.ToString((string)(object)format);
            }

            internal static int DaysInMonth(int year, int month, char check, int key)
            {
                return DateTime.DaysInMonth(year, month);
            }

            /// <summary>
            /// If the day does not exist in the target month, the result is that month's last day,
            /// so day 31 plus one month lands on day 28, 29 or 30.
            /// </summary>
            internal static DateTime AddMonths(ref DateTime date, int months, int key, int check)
            {
                return date.AddMonths(months);
            }

            internal static Assembly GetRequestingAssembly<T0>(T0 args, char check, int key) where T0 : ResolveEventArgs
            {
                return args.RequestingAssembly;
            }
        }

        internal sealed class TradePeriodFilter
        {
            public DateTime StartDate;
            public DateTime EndDate;
            public double Divisor;

            /// <summary>
            /// A null source leaves the window at DateTime.MinValue and Divisor at zero.
            /// </summary>
            public TradePeriodFilter(CalcoloListe.TradePeriodFilter other)
            {
                if (other != null)
                {
                    StartDate = other.StartDate;
                    EndDate = other.EndDate;
                    Divisor = other.Divisor;
                }
            }

            internal bool IsInPeriod(Trade trade)
            {
                // Both bounds are exclusive, so a trade whose end date compares equal to StartDate
                // or EndDate is rejected.
                return CalcoloListe.Compare(trade.EndDate, StartDate, 'ċ', 276) > 0 & CalcoloListe.Compare(trade.EndDate, EndDate, '˜', 707) < 0;
            }

            internal double GetProfitRatio(Trade trade)
            {
                // A zero Divisor yields infinity or NaN instead of throwing; a Profit of 150 with
                // a Divisor of 50 gives 3.
                return trade.Profit / this.Divisor;
            }

            /// <summary>
            /// Runs once, before the first use of this type.
            /// </summary>
            static TradePeriodFilter()
            {
                ႭႷ.ႰႠႠ.Ⴍ();
            }

            internal static string ReadString<T0>(T0 reader, int key, char check) where T0 : BinaryReader
            {
                return reader.ReadString();
            }

            internal static bool ReadBoolean<T0>(T0 reader, char key, char check) where T0 : BinaryReader
            {
                return reader.ReadBoolean();
            }

            /// <summary>
            /// Alpha is set to 255, and any component outside 0–255 throws ArgumentException.
            /// </summary>
            internal static Color ColorFromRgb(int red, int green, int blue, int key, int check)
            {
                return Color.FromArgb(red, green, blue);
            }

            internal static Color ColorFromArgb(int argb, char key, char check)
            {
                return Color.FromArgb(argb);
            }

            internal static DateTime AddDays(ref DateTime date, double days, short key, char check)
            {
                return date.AddDays(days);
            }

            internal static Assembly GetExecutingAssembly(int key, char check)
            {
                return Assembly.GetExecutingAssembly();
            }
        }

        internal struct ListState
        {
            internal int Value;
        }
    }
}
