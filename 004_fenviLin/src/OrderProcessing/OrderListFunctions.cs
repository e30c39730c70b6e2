/*
 * Turns order collections into comma-separated text and folds pairs of pre-split orders back into
 * single orders. A pair is identified by a shared pre-split number and a second-split flag. The
 * remaining static helpers each wrap one framework call behind two key arguments. The call runs
 * only when the keys XOR to a fixed constant. Otherwise the helper returns a fixed fallback or,
 * for the void one, does nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using Microsoft.VisualBasic.CompilerServices;
using fenviLin.TradingObjects;

namespace OrderProcessing
{
    /// <summary>
    /// Marked as a Visual Basic standard module, so its static members can be called as
    /// module-level functions from VB code.
    /// </summary>
    [StandardModule()]
    internal sealed class OrderListFunctions
    {
        /// <summary>
        /// Builds the text by handing the accumulated string, the order's ToString and a ", "
        /// separator to ConcatStrings for each order in list order. Returns an empty string when
        /// the IsNothing guard returns true.
        /// </summary>
        public static object OrdersToString(LinkedList<Order> a)
        {
            if (fenviLin.AnalisysFunctionBase.IsNothing<object>(a, 879, 796))
            {
                return "";
            }

            string stringOrders = "";
            foreach (Order current in a)
            {
                stringOrders = fenviLin.My.MyApplication.ConcatStrings<string, string, string>(stringOrders, current.ToString(), ", ", 430, 475);
            }

            return stringOrders;
        }

        /// <summary>
        /// Same steps as the LinkedList overload, applied to a List.
        /// </summary>
        public static object OrdersToString(List<Order> a)
        {
            if (fenviLin.AnalisysFunctionBase.IsNothing<object>(a, 728, 683))
            {
                return "";
            }

            string stringOrders = "";
            foreach (Order current in a)
            {
                stringOrders = fenviLin.My.MyApplication.ConcatStrings<string, string, string>(stringOrders, current.ToString(), ", ", 178, 199);
            }

            return stringOrders;
        }

        /// <summary>
        /// A null list throws on the Count read. The input list itself is returned when no order
        /// carries a pre-split number; otherwise a new list is built.
        /// </summary>
        public static List<Order> MergePreSplittedOrders(List<Order> a)
        {
            int totalCount = a.Count;
            int notSplittedCount = 0;
            foreach (Order order in a)
            {
                if (order.PreSplittedOrderNumber == -1)
                {
                    notSplittedCount++;
                }
            }

            // Covers an empty list too, since 0 equals 0. In this case the same instance is handed
            // back, not a copy.
            if (notSplittedCount == totalCount)
            {
                return a;
            }

            List<Order> mergedOrders = new List<Order>();
            // Collects the distinct pre-split numbers, -1 included. Unsplit orders form one group
            // keyed -1, and that group is passed through below without the size checks.
            Dictionary<int, int> preSplittedNumbers = new Dictionary<int, int>();
            foreach (Order order in a)
            {
                int existing;
                if (!preSplittedNumbers.TryGetValue(order.PreSplittedOrderNumber, out existing))
                {
                    preSplittedNumbers.Add(order.PreSplittedOrderNumber, order.PreSplittedOrderNumber);
                }
            }

            // Each group comes from a fresh scan of the whole list, so k distinct numbers cost k
            // passes over n orders. Groups reach the output in dictionary enumeration order.
            foreach (KeyValuePair<int, int> entry in preSplittedNumbers)
            {
                int preSplittedNumber = entry.Key;
                List<Order> group = a.Where(o => o.PreSplittedOrderNumber == preSplittedNumber).ToList();
                if (preSplittedNumber == -1)
                {
                    foreach (Order unsplitOrder in group)
                    {
                        mergedOrders.Add(new Order(unsplitOrder));
                    }

                    continue;
                }

                // A pre-split number may join at most two orders.
                if (group.Count > 2)
                {
                    throw new Exception("ERRORE GRAVE : PRE-SPLITTED ORDERS PIU' DI DUE NELLO STESSO ORDINE PADRE");
                }

                // A lone member has no partner to merge with, so a copy of it is emitted as an
                // ordinary unsplit order.
                if (group.Count == 1)
                {
                    Order singleOrder = new Order(group[0]);
                    singleOrder.PreSplittedOrderNumber = -1;
                    mergedOrders.Add(singleOrder);
                    continue;
                }

                // With two members, at least one must carry the second-split flag. The unflagged
                // order is taken as the signal order and the flagged one as its liquidating
                // counterpart.
                if (!group[0]._IsSecondSplitted && !group[1]._IsSecondSplitted)
                {
                    throw new Exception("ERRORE GRAVE : PRE-SPLITTED ORDERS ERRATI");
                }

                Order signalOrder = group.Where(o => !o._IsSecondSplitted).ToList()[0];
                Order liquidatingOrder = group.Where(o => o._IsSecondSplitted).ToList()[0];
                // Every field comes from the signal order except quantity and commission. Quantity
                // is the liquidating quantity minus the signal quantity, and commission is their
                // sum. Example: quantities 5 and 8 with commissions 1.5 and 2 give quantity 3 and
                // commission 3.5.
                Order mergedOrder = new Order(signalOrder.TradingSystem_ID, signalOrder.TimeFrame, signalOrder.BrokerID, signalOrder.SignalType, signalOrder.Data_Generazione_Segnale, signalOrder.Data_Esecuzione_Segnale, signalOrder.Sottostante, signalOrder.Prezzo_BID_AtSignalTime, signalOrder.Prezzo_ASK_AtSignalTime, signalOrder.Prezzo_LAST_AtSignalTime, signalOrder.Prezzo_Eseguito, -signalOrder.Quantita + liquidatingOrder.Quantita, signalOrder.LotSize, signalOrder.Commission + liquidatingOrder.Commission, signalOrder.PValue, signalOrder.BarIndex, signalOrder.QuantitaSecondaValuta);
                mergedOrders.Add(mergedOrder);
            }

            return mergedOrders;
        }

        public static void ProcessSeries(List<fenviLin.Serie> a)
        {
        }

        /// <summary>
        /// Records the exception in the VB runtime's project error state only when key1 XOR key2 is
        /// 114, as with 100 and 22. Any other pair does nothing.
        /// </summary>
        [SecuritySafeCritical()]
        internal static void SetProjectError<T0>(T0 exception, int key1, int key2) where T0 : Exception
        {
            if ((key1 ^ key2) - 114 == 0)
            {
                ProjectData.SetProjectError(exception);
            }
        }

        /// <summary>
        /// The char and short keys widen to int for the XOR. On a match both arguments are cast to
        /// string, so non-string objects throw InvalidCastException. A mismatch returns 10 without
        /// searching.
        /// </summary>
        [SecuritySafeCritical()]
        internal static int IndexOf<T0, T1>(T0 text, T1 value, short key1, char key2) where T0 : class where T1 : class
        {
            if ((key2 ^ key1) - 24 == 0)
            {
                return ((string)(object)text).IndexOf((string)(object)value);
            }

            return 10;
        }

        /// <summary>
        /// Returns the culture's DateTimeFormat on a key match and null otherwise, so callers must
        /// handle null.
        /// </summary>
        [SecuritySafeCritical()]
        internal static DateTimeFormatInfo GetDateTimeFormat<T0>(T0 culture, int key1, int key2) where T0 : CultureInfo
        {
            if ((key1 ^ key2) - 122 == 0)
            {
                return culture.DateTimeFormat;
            }

            return null;
        }

        /// <summary>
        /// Each member follows the same pattern: its wrapped call runs only when its two keys XOR
        /// to that member's constant, and otherwise it returns its fallback.
        /// </summary>
        internal sealed class ConversionHelpers
        {
            /// <summary>
            /// Arguments are joined as first, second, third, fourth, whatever the type parameter
            /// order. string.Concat treats null parts as empty. Mismatched keys give null, not an
            /// empty string.
            /// </summary>
            [SecuritySafeCritical()]
            internal static string ConcatStrings<T0, T1, T2, T3>(T2 first, T1 second, T0 third, T3 fourth, short key1, char key2) where T0 : class where T1 : class where T2 : class where T3 : class
            {
                if ((key2 ^ key1) - 19 == 0)
                {
                    return string.Concat((string)(object)first, (string)(object)second, (string)(object)third, (string)(object)fourth);
                }

                return null;
            }

            /// <summary>
            /// A mismatch yields default(MemberTypes), which is zero and matches no named member
            /// type.
            /// </summary>
            [SecuritySafeCritical()]
            internal static MemberTypes GetMemberType<T0>(T0 member, int key1, short key2) where T0 : MemberInfo
            {
                if ((key1 ^ key2) - 22 == 0)
                {
                    return member.MemberType;
                }

                return default(MemberTypes);
            }

            /// <summary>
            /// The false fallback cannot be told apart from a genuine non-assignable answer.
            /// </summary>
            [SecuritySafeCritical()]
            internal static bool IsAssignableFrom<T0, T1>(T0 type, T1 otherType, char key1, int key2) where T0 : Type where T1 : Type
            {
                if ((key1 ^ key2) - 57 == 0)
                {
                    return type.IsAssignableFrom(otherType);
                }

                return false;
            }

            /// <summary>
            /// The date is passed by ref only so its ticks can be read; it is not changed.
            /// </summary>
            [SecuritySafeCritical()]
            internal static long GetTicks(ref DateTime date, char key1, int key2)
            {
                if ((key1 ^ key2) - 122 == 0)
                {
                    return date.Ticks;
                }

                return 15L;
            }

            /// <summary>
            /// A mismatch returns 8 instead of a year.
            /// </summary>
            [SecuritySafeCritical()]
            internal static int GetYear(ref DateTime date, char key1, char key2)
            {
                if ((key1 ^ key2) - 2 == 0)
                {
                    return date.Year;
                }

                return 8;
            }

            [SecuritySafeCritical()]
            internal static double ToDouble<T0>(T0 value, short key1, short key2) where T0 : class
            {
                if ((key2 ^ key1) - 27 == 0)
                {
                    return Conversions.ToDouble((string)(object)value);
                }

                return 0.3163064916116878;
            }

            /// <summary>
            /// Returns null when the keys do not match.
            /// </summary>
            [SecuritySafeCritical()]
            internal static AppDomain GetCurrentDomain(short key1, short key2)
            {
                if ((key1 ^ key2) - 40 == 0)
                {
                    return AppDomain.CurrentDomain;
                }

                return null;
            }

            /// <summary>
            /// MemoryStream.ToArray copies the stream's whole contents regardless of its Position.
            /// Returns null on a key mismatch.
            /// </summary>
            [SecuritySafeCritical()]
            internal static byte[] ToByteArray<T0>(T0 stream, char key1, char key2) where T0 : MemoryStream
            {
                if ((key2 ^ key1) - 121 == 0)
                {
                    return stream.ToArray();
                }

                return null;
            }
        }
    }
}
