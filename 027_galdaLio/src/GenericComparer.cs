/*
 * Orders boxed values of mixed kinds for sorting, with nulls placed after non-null values. Pairs
 * of data feeds, symbol selections, enums, Guids, colors, int lists and DateTime lists each get
 * their own rule, and other values are compared by their shared TypeCode. The instance Compare
 * forwards to the static CompareObjects, so either path gives the same order. Pairs the rules
 * cannot match, and any exception thrown while comparing, count as equal (0). Two nested holder
 * classes only carry chart label settings and text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;

namespace galdaLio  
{
    public class GenericComparer : System.Collections.Generic.IComparer<object>
    {
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public int Compare(object x, object y)
		{
			return CompareObjects(x, y);
		}

		/// <summary>
		/// A null x paired with a non-null y returns 1, so nulls go to the end of an ascending
		/// sort. A type-specific branch is used only when both arguments are that type; otherwise
		/// control falls through to the next check.
		/// </summary>
		public static int CompareObjects(object x, object y)
		{
			// Set either by the TypeCode switch or by the catch, then returned at the end.
			Int32 k;

			try
			{
				if (x == null && y != null)
					return 1;
				if (x != null && y == null)
					return -1;
				if (x == null && y == null)
					return 0;

				if (x is DataFeed.IDataFeed)
				{
					var xFeed = (DataFeed.IDataFeed)x;

					if (y is DataFeed.IDataFeed)
					{
						var yFeed = (DataFeed.IDataFeed)y;

						return xFeed.DataFeedName.CompareTo(yFeed.DataFeedName);
					}
				}
				if (x is DataFeed.SymbolSelection)
				{
					var xSymbolSel = (DataFeed.SymbolSelection)x;

					if (y is DataFeed.SymbolSelection)
					{
						var ySymbolSel = (DataFeed.SymbolSelection)y;
					
						return xSymbolSel.GetSelectionSecissionKey().CompareTo(ySymbolSel.GetSelectionSecissionKey());
					}
				}
				if (x is System.Enum)
				{
					if (y is Enum)
					{
						// An unboxing cast to int succeeds only for int-backed enums; other enums
						// throw, and the catch returns 0.
						var xEnum = (int)x;
						var yEnum = (int)y;

						return xEnum.CompareTo(yEnum);
					}
				}
				if (x is System.Guid)
				{
					var xSys = (System.Guid)x;
					if (y is System.Guid)
					{
						var ySys = (System.Guid)y;

						return xSys.CompareTo(ySys);
					}
				}
				
				if (x is System.Drawing.Color)
				{
					var xColor = (System.Drawing.Color)x;
					if (y is System.Drawing.Color)
					{
						var yColor = (System.Drawing.Color)y;

						// Shifts bind after multiplication but before OR, so the channels pack as
						// A, R, G, B bytes into one int: A=0, R=1, G=2, B=3 gives 0x00010203 =
						// 66051.
						var xValue = xColor.A << 8 * 3 | xColor.R << 8 * 2 | xColor.G << 8 * 1 | xColor.B;
						var yValue = yColor.A << 8 * 3 | yColor.R << 8 * 2 | yColor.G << 8 * 1 | yColor.B;

						return xValue.CompareTo(yValue);
					}
				}

				if (x is System.Collections.Generic.IList<int> && y is System.Collections.Generic.IList<int>)
				{
					var xList = x as System.Collections.Generic.IList<int>;
					var yList = y as System.Collections.Generic.IList<int>;

					// Padding is done on copies so the caller's lists are not modified.
					var xListClone = new System.Collections.Generic.List<int>(xList);
					var yListClone = new System.Collections.Generic.List<int>(yList);

					// The shorter list is padded with zeros before element-wise comparison, so
					// [1,2] equals [1,2,0], while [1,2] against [1,2,5] compares 0 with 5 and
					// returns -1.
					var maxListCount = Math.Max(xListClone.Count, yListClone.Count);
					while (xListClone.Count < maxListCount)
					{
						xListClone.Add(0);
					}

					while (yListClone.Count < maxListCount)
					{
						yListClone.Add(0);
					}

					for (int itCounter = 0; itCounter < maxListCount; itCounter++)
					{
						var xComp = xListClone[itCounter];
						var yComp = yListClone[itCounter];

						var k1Intern = xComp.CompareTo(yComp);

						if (k1Intern != 0)
							return k1Intern;
					}

					return 0;
				} 
				
				if (x is System.Collections.Generic.IList<System.DateTime> && y is System.Collections.Generic.IList<System.DateTime>)
				{
					var xList = x as System.Collections.Generic.IList<System.DateTime>;
					var yList = y as System.Collections.Generic.IList<System.DateTime>;

					var xListClone = new System.Collections.Generic.List<System.DateTime>(xList);
					var yListClone = new System.Collections.Generic.List<System.DateTime>(yList);

					// Missing entries are padded with DateTime.MinValue, so a shorter list ranks
					// at or below a longer one that shares its prefix.
					var maxListCount = Math.Max(xListClone.Count, yListClone.Count);
					while (xListClone.Count < maxListCount)
					{
						xListClone.Add(DateTime.MinValue);
					}

					while (yListClone.Count < maxListCount)
					{
						yListClone.Add(DateTime.MinValue);
					}

					for (int itCounter = 0; itCounter < maxListCount; itCounter++)
					{
						var xComp = xListClone[itCounter];
						var yComp = yListClone[itCounter];

						var k1Intern = xComp.CompareTo(yComp);

						if (k1Intern != 0)
							return k1Intern;
					}

					return 0;
				}
				

				var type = x.GetType();
				var typeCode = Type.GetTypeCode(type);

				// Values with different TypeCodes count as equal: int 5 against long 7 returns 0,
				// with no numeric conversion.
				if (Type.GetTypeCode(y.GetType()) != typeCode)
					return 0;

				// Char and Object TypeCodes are not listed and fall to the default case, so such
				// pairs compare as equal.
				switch (typeCode)
				{
					case TypeCode.DBNull:
						{
							k = 0;
							break;
						}
					case TypeCode.Boolean:
						{
							bool xInt = (bool)x;
							bool yInt = (bool)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.Byte:
						{
							byte xInt = (byte)x;
							byte yInt = (byte)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.SByte:
						{
							System.SByte xInt = (System.SByte)x;
							System.SByte yInt = (System.SByte)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.Int16:
						{
							Int16 xInt = (Int16)x;
							Int16 yInt = (Int16)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.UInt16:
						{
							UInt16 xInt = (UInt16)x;
							UInt16 yInt = (UInt16)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.Int32:
						{
							int xInt = (int)x;
							int yInt = (int)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.UInt32:
						{
							UInt32 xInt = (UInt32)x;
							UInt32 yInt = (UInt32)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.Int64:
						{
							Int64 xInt = (Int64)x;
							Int64 yInt = (Int64)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.UInt64:
						{
							UInt64 xInt = (UInt64)x;
							UInt64 yInt = (UInt64)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.Single:
						{
							System.Single xInt = (System.Single)x;
							System.Single yInt = (System.Single)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.Double:
						{
							double xInt = (double)x;
							double yInt = (double)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.DateTime:
						{
							System.DateTime xInt = (System.DateTime)x;
							System.DateTime yInt = (System.DateTime)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.Decimal:
						{
							decimal xInt = (decimal)x;
							decimal yInt = (decimal)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					case TypeCode.String:
						{
							string xInt = (string)x;
							// Typing y as IConvertible selects the string.CompareTo(object)
							// overload, which uses a culture-sensitive comparison.
							IConvertible yInt = (string)y;
							k =  xInt.CompareTo(yInt);
							break;
						}
					default:
						{
							k = 0;
							break;
						}
				}
			}
			catch
			{
				k = 0;
			}
			return k;
		}

		/// <summary>
		/// Plain field bag for chart label settings; it has no behavior, and its fields keep their
		/// type defaults until they are assigned.
		/// </summary>
		internal sealed class LabelStyle2
		{
			internal bool IsVisible;
			internal AxisType Axis;
			internal string FontFamily;
			internal string Format;
			internal FontStyle Style;
			internal TextOrientation Orientation;

			internal LabelStyle2()
			{
			}
		}

		/// <summary>
		/// Single mutable text field; Text stays null until it is assigned.
		/// </summary>
		internal sealed class LabelHolder
		{
			internal string Text;

			internal LabelHolder()
			{
			}
		}
	}
}
