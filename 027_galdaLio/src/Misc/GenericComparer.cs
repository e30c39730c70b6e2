/*
 * Orders arbitrary objects for sorting, so one comparer can sort loosely typed or mixed values.
 * The instance Compare forwards to the static CompareObjects, which tries a fixed sequence of
 * checks: data feed names, symbol selections, enums, Guids, colors, integer and DateTime lists,
 * then primitives by type code. It returns from the first branch that accepts both arguments.
 * Pairs no branch handles, such as an int against a long or two plain class instances, compare as
 * equal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace galdaLio.Misc
{

    
    /// <summary>
    /// Summary description for GenericComparer.
    /// </summary>
    public partial class GenericComparer : IComparer<object>
    {
        #region System.Collections.IComparer Members
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int Compare(object x, object y)
        {
            // The instance method exists to satisfy IComparer<object>; code that needs no comparer
            // object can call CompareObjects directly.
            return CompareObjects(x, y);
          
        }
        #endregion
        /// <summary>
        /// The order of checks matters: an object that is both an IDataFeed and an IList&lt;int&gt;
        /// is compared by feed name, because the earlier branch returns first. A check that matches
        /// x but not y falls through to the later branches.
        /// </summary>
        public static int CompareObjects(object x, object y)
        {
            try
            {
                // Nulls sort after every non-null value: Compare(null, "a") is 1 and Compare("a",
                // null) is -1, so an ascending sort puts nulls last.
                if (x == null && y != null) return 1;
                if (x != null && y == null) return -1;
                if (x == null && y == null) return 0;

                var cx =  x as DataFeed.IDataFeed;
                if (cx != null)
                {
                    var cy = y as DataFeed.IDataFeed;
                    if (cy != null)
                    {
                        // string.Compare here is culture-sensitive and orders a null name before
                        // any non-null name.
                        return string.Compare(cx.DataFeedName, cy.DataFeedName);
                    }
                }


                var h_x =  x as DataFeed.SymbolSelection;
                if (h_x != null)
                {
                    var h_y = y as DataFeed.SymbolSelection;
                    if (h_y != null)
                    {
                        // The order of two selections is left entirely to their own
                        // CompareForRealtime.
                        return h_x.CompareForRealtime(h_y);
                    }
                }
                
                // Any two enums, even of different enum types, compare by numeric value after
                // widening to long. An underlying ulong value above long.MaxValue makes Convert
                // throw, and the catch then returns 0.
                if (x is Enum && y is Enum)
                {
                    long lx = Convert.ToInt64(x);
                    long ly = Convert.ToInt64(y);
                    return lx.CompareTo(ly);
                }

                // A Guid against a non-Guid is reported as equal rather than falling through to
                // the type-code switch.
                if (x is Guid)
                {
                    if (!(y is Guid))
                        return 0;

                    var gx = (Guid) x;
                    var gy = (Guid) y;
                    return gx.CompareTo(gy);
                }
                if (x is Color)
                {
                    if (!(y is Color))
                        return 0;
                    
                    var gx = (Color) x;
                    var gy = (Color) y;
                    // ToArgb puts alpha in the top byte of a signed int, so colors with alpha 128
                    // or more are negative. Opaque black gives -16777216 and transparent white
                    // gives 16777215, so opaque black sorts first.
                    var rx = gx.ToArgb();
                    var ry = gy.ToArgb();
                    return rx.CompareTo(ry);
                } 


                var list_x = x as IList<int>;
                if (list_x != null)
                {
                    var list_y = y as IList<int>;
                    if (list_y != null)
                    {
                        // Padding works on copies, so the caller's lists are left unchanged.
                        var list_copy_x = new List<int>(list_x);
                        var list_copy_y = new List<int>(list_y);

                        // The shorter list is padded with zeros and the first differing index
                        // decides. So [1, 2] equals [1, 2, 0], while [1, 2] against [1, 2, -1]
                        // compares 0 with -1 at index 2 and returns 1.
                        var len = Math.Max(list_copy_x.Count, list_copy_y.Count);

                        while (list_copy_x.Count < len) list_copy_x.Add(0);
                        while (list_copy_y.Count < len) list_copy_y.Add(0);

                        for (var i = 0; i < len; i++)
                        {
                            var ix = list_copy_x[i].CompareTo(list_copy_y[i]);
                            if (ix != 0)
                                return ix;
                        }

                        return 0;
                    }
                }

                var list_x1 = x as IList<DateTime>;
                if (list_x1 != null)
                {
                    var list_y = y as IList<DateTime>;
                    if (list_y != null)
                    {
                        var list_copy_x = new List<DateTime>(list_x1);
                        var list_copy_y = new List<DateTime>(list_y);

                        // The padding scheme is the same with DateTime.MinValue as filler. A
                        // shorter list equals a longer one whose extra entries are all MinValue,
                        // and sorts before one with any later extra entry.
                        var len = Math.Max(list_copy_x.Count, list_copy_y.Count);

                        while (list_copy_x.Count < len) list_copy_x.Add(DateTime.MinValue);
                        while (list_copy_y.Count < len) list_copy_y.Add(DateTime.MinValue);

                        for (var i = 0; i < len; i++)
                        {
                            var ix = list_copy_x[i].CompareTo(list_copy_y[i]);
                            if (ix != 0)
                                return ix;
                        }

                        return 0;
                    }
                }
                
                var tx = x.GetType();
                var ty = y.GetType();
                // Type.GetTypeCode reports an enum by its underlying type, so an Int32-based enum
                // and an int both reach the Int32 case and compare numerically.
                var code = Type.GetTypeCode(tx);
                // Mismatched codes, such as 5 as Int32 against 5L as Int64, compare as equal
                // whatever their values.
                if (Type.GetTypeCode(ty) != code)
                    return 0;

                switch (code)
                {
                    case TypeCode.Empty:
                        return 0;
                    // Class instances without a dedicated branch above, and structs such as
                    // TimeSpan, all land here and count as equal.
                    case TypeCode.Object:
                        return 0;
                    case TypeCode.DBNull:
                        return 0;
                    case TypeCode.Boolean:
                        {
                            var xx = (bool)x;
                            var yy = (bool)y;
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.Char:
                        {
                            // Chars compare by UTF-16 code unit, so 'Z' (90) sorts before 'a'
                            // (97).
                            var xx = Convert.ToUInt64(x);
                            var yy = Convert.ToUInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.SByte:
                        {
                            // Signed types widen to long and unsigned ones to ulong, so every
                            // value converts without overflow.
                            var xx = Convert.ToInt64(x);
                            var yy = Convert.ToInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.Byte:
                        {
                            var xx = Convert.ToUInt64(x);
                            var yy = Convert.ToUInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.Int16:
                        {
                            var xx = Convert.ToInt64(x);
                            var yy = Convert.ToInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.UInt16:
                        {
                            var xx = Convert.ToUInt64(x);
                            var yy = Convert.ToUInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.Int32:
                        {
                            var xx = Convert.ToInt64(x);
                            var yy = Convert.ToInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.UInt32:
                        {
                            var xx = Convert.ToUInt64(x);
                            var yy = Convert.ToUInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.Int64:
                        {
                            var xx = Convert.ToInt64(x);
                            var yy = Convert.ToInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.UInt64:
                        {
                            var xx = Convert.ToUInt64(x);
                            var yy = Convert.ToUInt64(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.Single:
                        {
                            // A float widens exactly to double. Under double.CompareTo, NaN orders
                            // below every number.
                            var xx = Convert.ToDouble(x);
                            var yy = Convert.ToDouble(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.Double:
                        {
                            var xx = Convert.ToDouble(x);
                            var yy = Convert.ToDouble(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.Decimal:
                        {
                            var xx = Convert.ToDecimal(x);
                            var yy = Convert.ToDecimal(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.DateTime:
                        {
                            // DateTime.CompareTo compares ticks only and ignores Kind, so a UTC
                            // and a local value with equal ticks count as equal.
                            var xx = Convert.ToDateTime(x);
                            var yy = Convert.ToDateTime(y);
                            return xx.CompareTo(yy);
                        }
                    case TypeCode.String:
                        {
                            var xx = x as string;
                            var yy = y as string;

                            // xx cannot be null here because nulls were handled first.
                            // String.CompareTo uses the current culture, so the order can vary
                            // with culture settings.
                            return xx.CompareTo(yy);
                        }
                    default:
                        return 0;
                }


            }
            catch
            {
                // Any exception from a conversion or a delegated comparison ends here, and the
                // pair is reported as equal instead of the sort failing.
                return 0;
            }
        }

    }
}
