/*
 * Geometry helpers for placing labels around a diagram element, plus small wrappers around
 * framework calls. GetAngleDegrees turns an offset in screen coordinates, where y grows downward,
 * into a counter-clockwise angle in [0, 360). GetCardinalDirection feeds it the offset from
 * CenterPointOffset and picks one of four 90-degree sectors. The wrapper methods each run their
 * framework call only when keyA XOR keyB minus a fixed constant equals the value they test for,
 * and otherwise return a fixed fallback or do nothing. The nested RuntimeUtilities class rebuilds
 * arrays while keeping their original element type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Reflection;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
	internal static class GeometryHelpers
	{
		//compute the angulation in degrees of a relative position in a orthogonal space (e.g from processing point of view: y going down instead of up)
        public static double GetAngleDegrees(Point o)
		{
			// normal cartesian plan 
			double result = Math.Atan2(- o.Y, o.X) * 180 / Math.PI;

			// result is -180 < result <= 180, because Atan2 returns an angle counted counter-clockwise between -PI and +PI
			
			if(result <= 0) 
			{
				// Zero stays 0 and negative angles wrap by adding 360, so the result lies in [0,
				// 360). For example, (0, 10), straight below the origin on screen, gives
				// Atan2(-10, 0) = -90 and returns 270.
				if(result == 0)
					return 0;
				else
					return 360 + result;
			}
			else 
			{
				return result;
			}
		}

		//compute the cardinal direction of a specified point according a bounds
		public static CardinalDirection GetCardinalDirection(Rectangle bounds, Point p)
		{
			// Each sector spans 90 degrees around an axis. With a 100x50 bounds, p = (90, 25)
			// gives offset (40, 0), which is 0 degrees, so East; p = (50, 0) gives (0, -25), which
			// is 90 degrees, so North.
			double degs = GetAngleDegrees(CenterPointOffset(p , bounds));
                
            // check if the angulation == direction
            if(degs >= 0 && degs < 45)
                return CardinalDirection.East;
            else if(degs >= 315 && degs < 360)
                return CardinalDirection.East;
            else if(degs >= 225 && degs < 315)
                return CardinalDirection.South;
            else if(degs >= 135 && degs < 225)
                return CardinalDirection.West;
            else if(degs >= 45 && degs < 135)
                return CardinalDirection.North;

            return CardinalDirection.Nothing;
		}

		//return the point made of the smallest X and the smallest Y of an array of points
		public static Point FindMaxPoint(Point [] points)
		{
            // X and Y are tracked separately, so the result need not be an input point: (3, 9) and
            // (7, 1) give (3, 1). An empty array returns (int.MaxValue, int.MaxValue).
            Point leftmost = Point.Empty;
            leftmost.X = int.MaxValue;
            leftmost.Y = int.MaxValue;

            foreach (Point p in points)
			{
                if(p.X < leftmost.X)
                    leftmost.X = p.X;

                if(p.Y < leftmost.Y) 
					leftmost.Y = p.Y;
			}

            return leftmost;		
		}

		//return the point made of the largest X and the largest Y of an array of points
		public static Point FindMinPoint(Point [] points)
		{
            // Like the method above but keeps the maxima per axis: (3, 9) and (7, 1) give (7, 9).
            // An empty array returns (int.MinValue, int.MinValue).
            Point rightmost = Point.Empty;
            rightmost.X = int.MinValue;
            rightmost.Y = int.MinValue;

            foreach (Point p in points)
			{
                if(p.X > rightmost.X)
                    rightmost.X = p.X;

                if(p.Y > rightmost.Y) 
					rightmost.Y = p.Y;
			}

            return rightmost;				
		}


        public static Point CenterPointOffset(Point point, Rectangle bounds)
		{
			// The offset is taken from (Width / 2, Height / 2) only, and bounds.Location is not
			// used, so the point is read relative to the rectangle's own top-left corner. Integer
			// division drops the odd half pixel.
			Point halfSize = new Point(bounds.Width / 2, bounds.Height / 2);
			return new Point(point.X - halfSize.X, point.Y - halfSize.Y);
		}

		internal static Assembly GetAssembly<T0>(T0 type, int keyA, short keyB) where T0 : Type
		{
			Assembly executingAssembly = null;

			// The call runs only when keyA XOR keyB equals 72. For example, keyA = 0 and keyB = 72
			// return type.Assembly, and any other pair returns null.
			if(((keyB ^ keyA) - 72) == 0)
				executingAssembly = type.Assembly;

			return executingAssembly;
		}

		internal static float GetSizeComponent(ref SizeF size, short keyA, int keyB)
		{
			// A result of 0 selects Width, 1 selects Height, and anything else returns a fixed
			// constant.
			switch((keyA ^ keyB) - 71)
			{
				case 0:
					return size.Width;
				case 1:
					return size.Height;
				default:
					return 1.7690549f;
			}
		}

		internal static bool IsMissingFile<T0>(T0 filepath, int keyA, short keyB) where T0 : class
		{
			// Because "as string" yields null for non-strings, case 0 reports true for any
			// non-string object. Case 1 returns true when the file does exist.
			switch((keyA ^ keyB) - 61)
			{
				case 0:
					return string.IsNullOrEmpty(filepath as string);
				case 1:
					return System.IO.File.Exists(filepath as string);
				default:
					return true;
			}
		}

		internal static Point GetRectangleLocation(ref Rectangle rect, int keyA, int keyB)
		{
			return (((keyA ^ keyB) - 111) == 0)?rect.Location:Point.Empty;
		}

		internal static Type GetDeclaringType<T0>(T0 info, short keyA, char keyB) where T0 : MemberInfo
		{
			return (((keyB ^ keyA) - 106) == 0)?info.DeclaringType:typeof(ElementMouseEventArgs);
		}

		internal static void InflateRectangle(ref Rectangle rect, int ix, int iy, int keyA, short keyB)
		{
			if(((keyB ^ keyA) - 125) == 0)
				rect.Inflate(ix, iy);
		}

		internal static double ComputeAtan2(double y, double x, char keyA, int keyB)
		{
			return (((keyB ^ keyA) - 66) == 0)?Math.Atan2(y, x):0.5059125173799132;
		}

		internal static void SetAutoScroll<T0>(T0 scroll, bool b, int keyA, char keyB) where T0 : ScrollableControl
		{
			if(((keyA ^ keyB) - 8) == 0)
				scroll.AutoScroll=b;
		}

		internal static Graphics GetGraphics<T0>(T0 e, short keyA, short keyB) where T0 : PaintEventArgs
		{
			return (((keyA ^ keyB) - 7) == 0)?e.Graphics:null;
		}

		internal static Size GetControlSize<T0>(T0 ctrl, int keyA, char keyB) where T0 : Control
		{
			// Case 0 gives the client area and case 1 the full outer size. A null control yields
			// Size.Empty in both cases.
			switch((keyA ^ keyB) - 21)
			{
				case 0:
					return (ctrl != null)?ctrl.ClientSize:Size.Empty;
				case 1:
					return (ctrl != null)?ctrl.Size:Size.Empty;
				default:
					return Size.Empty;
			}
		}

		internal static bool IsKeyHandled<T0>(T0 e, short keyA, int keyB) where T0 : KeyEventArgs
		{
			// When the keys match, the method returns whether the Ctrl modifier was held.
			// Otherwise it returns true.
			return (((keyB ^ keyA) - 2) == 0)?e.Control:true;
		}

		internal static Form GetActiveForm(short keyA, short keyB)
		{
			return (((keyA ^ keyB) - 9) == 0)?Form.ActiveForm:null;
		}

		public sealed class RuntimeUtilities
		{
			private RuntimeUtilities() {}

			public static Array ConcatArrays(Array elements, Array appendix)
			{
				// The result uses the first array's element type, so ArrayList.ToArray throws
				// InvalidCastException if an appendix item cannot be stored in that type.
				Type objType = elements.GetType().GetElementType();

				if(ElementRenderer.AreTypesEqual<Type, Type>(objType, elements.GetType().GetElementType(), '\u0376', '\u0360')) throw new Exception(Designer.DecodeString(typeof(TextNodeElement), 2, 1693385566));

				// combine arrays in just one
				System.Collections.ArrayList list = new System.Collections.ArrayList(Math.Max(0, elements.Length+appendix.Length-1));
				// Elements of the first array come first, in order, followed by those of the
				// appendix.
				list.AddRange(elements);
				list.AddRange(appendix);

				return list.ToArray(objType);
			}

			public static Array RemoveItem(Array array, object deleteThis)
			{
				System.Collections.IEnumerable list = new System.Collections.ArrayList(Math.Max(0, array.Length-1));

				// add every item except deleteThis
				System.Collections.IEnumerator enumerator = array.GetEnumerator();
				
				try
				{
					while(enumerator.MoveNext())
					{
						object obj = enumerator.Current;

						// Items are compared by reference, so every element that is the same
						// instance as deleteThis is dropped, repeats included.
						if(obj != deleteThis)
							((System.Collections.ArrayList)list).Add(obj);
					}
				}
				finally
				{
					// The enumerator is disposed in finally, so it is released even if an Add
					// throws.
					IDisposable disposable = enumerator as System.IDisposable;

					if(disposable != null)
						disposable.Dispose();
				}

				((System.Collections.ArrayList)list).TrimToSize();

				// convert it again in an array of the original element type and return
				return ((System.Collections.ArrayList)list).ToArray(array.GetType().GetElementType());
			}

			internal static AppDomain GetCurrentAppDomain(short keyA, char keyB)
			{
				return (((keyB ^ keyA) - 118) == 0)?AppDomain.CurrentDomain:null;
			}			

			internal static void WriteBytes<T0>(T0 stream, byte [] buffer, int offset, int count, int keyA, char keyB) where T0 : System.IO.Stream
			{
				if(((keyA ^ keyB) - 64) == 0)
					stream.Write(buffer, offset, count);
			}

			internal static double RoundOrAbs(double d, int keyA, short keyB)
			{
				// A result of 0 rounds with banker's rounding, so 2.5 becomes 2. A result of 1
				// takes the absolute value, and any other result returns d unchanged.
				switch((keyA ^ keyB) - 121)
				{
					case 0:
						return System.Math.Round(d);
					case 1:
						return Math.Abs(d);
					default:
						return d;
				}
			}

			internal static int GetColorArgb(ref Color color, char keyA, char keyB)
			{
				return (((keyA ^ keyB) - 41) == 0)?color.ToArgb():11;
			}

			internal static void SetFieldValue<T0, T1, T2>(T2 fi, T0 obj, T1 value, char keyA, short keyB) where T2 : FieldInfo
			{
				// FieldInfo.SetValue runs only on a match. Otherwise the field is left untouched
				// and no error is raised.
				if(((keyA ^ keyB) - 69) == 0)
					fi.SetValue(obj,value);
			}

			internal static bool AreSizesEqual(Size s1, Size s2, char keyA, char keyB)
			{
				return (((keyA ^ keyB) - 109) == 0)?(s1 == s2):true;
			}

			internal static Type GetObjectType<T0>(T0 obj, short keyA, char keyB)
			{
				return (((keyA ^ keyB) - 36) == 0)?obj.GetType():typeof(SelectedItem);
			}

			internal static Type GetUnderlyingType<T0>(T0 type, short keyA, char keyB) where T0 : Type
			{
				return (((keyA ^ keyB) - 122) == 0)?type.GetElementType():typeof(CommentBoxElement);
			}
		}
	}
}
