/*
 * Manages a right-angle connector link on a diagram: hit testing and drawing its line segments, a
 * single drag handle on the middle segment, sliding that segment, dragging the whole link and
 * placing its label. Handle moves run StartMove, then Move, then EndMove, sharing currentPosition
 * and labelOffset; whole-link drags run StartDrag, then DragTo, then EndDrag, sharing
 * positionChanged and the same labelOffset. Moving the handle rewrites the middle segment and
 * re-joins its neighbours so the path stays connected. Static helpers at the end carry out a small
 * operation only when a key and salt pair matches, and return a fixed fallback otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Security;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
	internal sealed partial class RightAngleLinkLabelController : ConnectorLink, IDisposable, ILabelController
	{
		/// <summary>
		/// Link whose lines array is read and rewritten; cleared to null on release.
		/// </summary>
		protected RightAngleLinkElement link;

		/// <summary>
		/// Holds one handle for three-segment links and is empty otherwise; null after disposal.
		/// </summary>
		protected RectangleElement[] handles;

		private bool disposed;

		/// <summary>
		/// Gap between the grab point and the handle or link location, recorded when a move or drag
		/// starts and added back later so the object keeps its place relative to the cursor instead
		/// of jumping onto it.
		/// </summary>
		protected Point labelOffset = default(Point);

		protected bool labelEnabled = true;

		/// <summary>
		/// None means no handle move is in progress; StartMove stores the position passed to it
		/// here.
		/// </summary>
		protected LabelPosition currentPosition = LabelPosition.None;

		/// <summary>
		/// True between StartDrag and EndDrag; DragTo ignores calls at any other time.
		/// </summary>
		protected bool positionChanged;

		protected bool enabled = true;

		public RightAngleLinkLabelController(RightAngleLinkElement linkElement)
		{
			link = linkElement;
			// Only a three-segment link has a middle segment that can slide, so only it gets a 6x6
			// handle.
			if (link.lines.Length == 3)
			{
				handles = new RectangleElement[1];
				handles[0] = new RectangleElement(0, 0, 6, 6);
				handles[0].BorderColor = GetColor(223, '¶');
				handles[0].FillColor1 = GetColor(222, '¶');
				handles[0].FillColor2 = Color.Empty;
			}
			else
			{
				handles = new RectangleElement[0];
			}
		}

		/// <summary>
		/// A repeat call does nothing because of the disposed flag; handles are disposed only when
		/// disposing is true, while link is cleared in either case.
		/// </summary>
		protected void ReleaseResources(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					if (handles != null)
					{
						RectangleElement[] array = handles;
						foreach (object obj in array)
						{
							(obj as RectangleElement)?.Dispose();
						}
					}
					handles = null;
				}
				link = null;
				disposed = true;
			}
		}

		public void Dispose()
		{
			ReleaseResources(disposing: true);
		}

		public BaseElement Element()
		{
			return link;
		}

		BaseElement ConnectorLink.Element => link;

		public bool HitTest(Point location)
		{
			LineElement[] lines = link.lines;
			// Returns on the first segment that reports a hit; an empty lines array gives false.
			for (int i = 0; i < lines.Length; i++)
			{
				if (((IControllable)lines[i]).GetElement().HitTest(location))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Builds a path from the link's bounding rectangle and measures its rounded bounds; the
		/// link counts as hit only when rect fully contains those bounds, so partial overlap does
		/// not select it.
		/// </summary>
		bool ConnectorLink.HitTest(Rectangle rect)
		{
			bool result = false;
			using (GraphicsPath graphicsPath = new GraphicsPath())
			{
				using (Matrix matrix = new Matrix())
				{
					Point location = link.Location;
					Size size = link.Size;
					AddRectangleToPath(graphicsPath, new Rectangle(location.X, location.Y, size.Width, size.Height), '\u0004', 81);
					RoundedShapeElement.TransformPath(graphicsPath, matrix, 193, 253);
					Rectangle rectangle = Rectangle.Round(ElementRenderer.GetPathBounds(graphicsPath, 'ΐ', 903));
					result = rect.Contains(rectangle);
				}
			}
			return result;
		}

		public void Draw(Graphics graphics)
		{
			LineElement[] lines = link.lines;
			for (int i = 0; i < lines.Length; i++)
			{
				((IControllable)lines[i]).GetElement().Draw(graphics);
			}
		}

		public RectangleElement[] Handles()
		{
			return handles;
		}

		/// <summary>
		/// Centres the 6x6 handle on the middle segment's midpoint, where 3 is half the handle
		/// size; for Point1 (10,20) and Point2 (10,60) the handle goes to (7,37) and covers 7..13
		/// by 37..43 around (10,40).
		/// </summary>
		void UpdateHandlesPosition()
		{
			if (handles == null || handles.Length != 1)
			{
				return;
			}
			Point point = link.lines[1].Point1;
			Point point2 = link.lines[1].Point2;
			RectangleElement obj = handles[0];
			int x = point.X + (point2.X - point.X) / 2 - 3;
			int num = point.Y;
			obj.Location = new Point(x, num + (point2.Y - point.Y) / 2 - 3);
		}

		/// <summary>
		/// A hit on the handle maps to MiddleRight for horizontal links, BottomCenter for vertical
		/// ones and Undefined for any other orientation; a miss, a null array or an empty array
		/// gives None.
		/// </summary>
		LabelPosition HitTestHandle(Point location)
		{
			if (handles == null)
			{
				return LabelPosition.None;
			}
			if (handles.Length == 1 && ((IControllable)handles[0]).GetElement().HitTest(location))
			{
				if (link.orientation == Orientation.Horizontal)
				{
					return LabelPosition.MiddleRight;
				}
				if (link.orientation == Orientation.Vertical)
				{
					return LabelPosition.BottomCenter;
				}
				return LabelPosition.Undefined;
			}
			return LabelPosition.None;
		}

		/// <summary>
		/// Expects a handle at index 0, which exists only for three-segment links; storing pointID
		/// makes IsMoving return true.
		/// </summary>
		void StartMove(Point location, LabelPosition pointID)
		{
			if (handles != null)
			{
				currentPosition = pointID;
				Point location2 = handles[0].Location;
				ConnectorSelectionRenderer.SetPointX(ref labelOffset, location2.X - location.X, 'ˌ', 'ʽ');
				Point location3 = handles[0].Location;
				labelOffset.Y = location3.Y - location.Y;
			}
		}

		/// <summary>
		/// For a horizontal link the handle slides only along X and both ends of the middle segment
		/// take the handle centre's X; for a vertical link the same happens on Y. For example, with
		/// the handle 6 wide and a new X of 27, the centre X becomes 30, so the middle segment runs
		/// at x = 30.
		/// </summary>
		void Move(Point point)
		{
			if (handles == null)
			{
				return;
			}
			RectangleElement rectangleElement = handles[0];
			Point point2 = point;
			OffsetPoint(ref point2, labelOffset.X, labelOffset.Y, 248, '²');
			// Negative coordinates are clamped to zero so the handle cannot leave the positive
			// area.
			if (point2.X < 0)
			{
				ConnectorSelectionRenderer.SetPointX(ref point2, 0, 'ǯ', 'ƞ');
			}
			if (point2.Y < 0)
			{
				ElementEventArgs.SetPointY(ref point2, 0, 240, 'õ');
			}
			Point center;
			if (link.orientation == Orientation.Horizontal)
			{
				rectangleElement.Location = new Point(point2.X, rectangleElement.Location.Y);
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				link.lines[1].Point1 = new Point(center.X, link.lines[1].Point1.Y);
				link.lines[1].Point2 = new Point(center.X, link.lines[1].Point2.Y);
			}
			else
			{
				rectangleElement.Location = new Point(rectangleElement.Location.X, point2.Y);
				center = new Point(rectangleElement.Location.X + rectangleElement.Size.Width / 2, rectangleElement.Location.Y + rectangleElement.Size.Height / 2);
				link.lines[1].Point1 = new Point(link.lines[1].Point1.X, center.Y);
				link.lines[1].Point2 = new Point(link.lines[1].Point2.X, center.Y);
			}
			// Re-attaches the first segment's end and the third segment's start to the moved
			// middle segment, keeping the path continuous.
			link.lines[0].Point2 = link.lines[1].Point1;
			link.lines[2].Point1 = link.lines[1].Point2;
			// Flags the link so its geometry gets recalculated.
			link.NeedCalcLink = true;
		}

		void EndMove(Point point)
		{
			// Returning to None makes IsMoving false, and the cleared offset is ready for the next
			// start.
			currentPosition = LabelPosition.None;
			labelOffset = Point.Empty;
		}

		bool IsMoving()
		{
			return currentPosition != LabelPosition.None;
		}

		bool CanMove()
		{
			return enabled;
		}

		/// <summary>
		/// Does nothing once link has been released; otherwise it records the offset from the
		/// link's location and enables DragTo.
		/// </summary>
		void StartDrag(Point location)
		{
			if (link != null)
			{
				Point location2 = link.Location;
				ConnectorSelectionRenderer.SetPointX(ref labelOffset, location2.X - location.X, '[', '*');
				Point location3 = link.Location;
				labelOffset.Y = location3.Y - location.Y;
				positionChanged = true;
			}
		}

		/// <summary>
		/// Places the whole link at the pointer plus the stored offset, with negative coordinates
		/// clamped to zero.
		/// </summary>
		void DragTo(Point newLabelLocation)
		{
			if (link != null && positionChanged)
			{
				Point point = newLabelLocation;
				OffsetPoint(ref point, labelOffset.X, labelOffset.Y, 222, '\u0094');
				if (point.X < 0)
				{
					ConnectorSelectionRenderer.SetPointX(ref point, 0, 'è', '\u0099');
				}
				if (point.Y < 0)
				{
					point.Y = 0;
				}
				link.Location = point;
			}
		}

		void EndDrag()
		{
			positionChanged = false;
		}

		bool IsDragging()
		{
			return positionChanged;
		}

		bool CanDrag()
		{
			return labelEnabled;
		}

		/// <summary>
		/// A two-segment link puts the label at the corner where its first segment ends; longer
		/// links lay the label along the middle segment. It returns early when the link or its
		/// lines are null, or when the label is not a LabelElement.
		/// </summary>
		public void SetLabelPosition()
		{
			if (link == null || link.Lines == null)
			{
				return;
			}
			object label = ((ILabelElement)link).Label;
			if (!(label is LabelElement))
			{
				return;
			}
			if (link.Lines.Length == 2)
			{
				LineElement lineElement = link.Lines[0];
				((LabelElement)label).Location = lineElement.Point2;
			}
			else
			{
				((LabelElement)label).SetLines(link.Lines[1]);
			}
		}

		/// <summary>
		/// Registers the resource resolver once, before the type is first used.
		/// </summary>
		[SecuritySafeCritical]
		static RightAngleLinkLabelController()
		{
			RoundedShapeElement.RegisterResourceResolver();
		}

		/// <summary>
		/// Returns the stream's bytes only when key XOR salt minus 86 is zero, and null otherwise;
		/// the helpers below follow the same gate with their own constants.
		/// </summary>
		[SecuritySafeCritical]
		internal static byte[] ToByteArray<T0>(T0 stream, char salt, int key) where T0 : MemoryStream
		{
			if ((key ^ salt) - 86 == 0)
			{
				return stream.ToArray();
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void OffsetPoint(ref Point point, int dx, int dy, short key, char salt)
		{
			if ((salt ^ key) - 74 == 0)
			{
				point.Offset(dx, dy);
			}
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters CreateMetroColorParameters(int key, int salt)
		{
			if ((salt ^ key) - 19 == 0)
			{
				return DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
			}
			return default(DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters);
		}

		[SecuritySafeCritical]
		internal static int MaxOf(int first, int second, short key, int salt)
		{
			if ((salt ^ key) - 119 == 0)
			{
				return Math.Max(first, second);
			}
			return 6;
		}

		[SecuritySafeCritical]
		internal static Color GetColor(int key, char salt)
		{
			switch ((key ^ salt) - 104)
			{
			case 0:
				return Color.White;
			case 1:
				return Color.Black;
			case 2:
				return Color.DodgerBlue;
			case 3:
				return Color.LightGray;
			case 4:
				return Color.Transparent;
			case 5:
				return Color.WhiteSmoke;
			default:
				return Color.Empty;
			}
		}

		[SecuritySafeCritical]
		internal static bool IsSameString<T0, T1>(T0 first, T1 second, short key, char salt) where T0 : class where T1 : class
		{
			if ((salt ^ key) - 86 == 0)
			{
				return (string)(object)first == (string)(object)second;
			}
			return true;
		}

		[SecuritySafeCritical]
		internal static int GetRectangleEdge(ref Rectangle rect, int key, char salt)
		{
			switch ((key ^ salt) - 80)
			{
			case 0:
				return rect.Top;
			case 1:
				return rect.Bottom;
			default:
				return 10;
			}
		}

		[SecuritySafeCritical]
		internal static bool AreSameType<T0, T1>(T1 first, T0 second, int key, int salt) where T0 : Type where T1 : Type
		{
			if ((key ^ salt) - 15 == 0)
			{
				return first == second;
			}
			return true;
		}

		[SecuritySafeCritical]
		internal static string GetMemberName<T0>(T0 member, char key, char salt) where T0 : MemberInfo
		{
			if ((key ^ salt) - 127 == 0)
			{
				return member.Name;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetVerticalBounds(ref Rectangle rect, int value, short key, short salt)
		{
			switch ((key ^ salt) - 19)
			{
			case 0:
				rect.Y = value;
				break;
			case 1:
				rect.Height = value;
				break;
			}
		}

		[SecuritySafeCritical]
		internal static void RemoveFromList<T0, T1>(T0 list, T1 item, char key, int salt) where T0 : System.Collections.ArrayList
		{
			if ((key ^ salt) - 59 == 0)
			{
				list.Remove(item);
			}
		}

		[SecuritySafeCritical]
		internal static int CountItems(Array items, int key, int salt)
		{
			if ((key ^ salt) - 13 == 0)
			{
				return items.Length;
			}
			return 8;
		}
	}
}
