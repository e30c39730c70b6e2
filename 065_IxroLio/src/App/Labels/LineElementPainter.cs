/*
 * Wraps a LineElement as a ConnectorLink so diagram code can hit-test a line by point or by
 * selection rectangle; drawing does nothing here. Every hit test reads the wrapped element's
 * current geometry, so results follow later changes to it. Disposing drops the element reference
 * once. Static helpers each perform one library call (cursor, enumerator, clone, back color or
 * ARGB color) only when their two key arguments XOR to a fixed constant, and otherwise return null
 * or an empty Color.
 */
namespace App.Labels
{
    using IxroLio.Workflow.Diagram;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Security;
    using System.Windows.Forms;

    internal sealed class LineElementPainter : ConnectorLink, IDisposable
    {
        protected LineElement Element;
        private bool disposed;

        public LineElementPainter(LineElement lineElement)
        {
            this.Element = lineElement;
        }

        /// <summary>
        /// Runs once: the disposed flag makes repeat calls do nothing. After this, Element is null.
        /// </summary>
        protected void ReleaseResources(bool disposing)
        {
            if (!this.disposed)
            {
                this.Element = null;
                this.disposed = true;
            }
        }

        public void Dispose()
        {
            this.ReleaseResources(true);
        }

        BaseElement ConnectorLink.Element => this.Element;

        public BaseElement GetElement()
        {
            return this.Element;
        }

        /// <summary>
        /// Traces the segment from Point1 to Point2 with a pen 4 wider than the border, using the
        /// element's caps, so clicks slightly off the line still count.
        /// </summary>
        public bool HitTest(Point point)
        {
            bool flag = false;
            using (GraphicsPath path = new GraphicsPath())
            {
                using (Matrix matrix = new Matrix())
                {
                    using (Pen pen = new Pen(this.Element.BorderColor, (float) (this.Element.BorderWidth + 4)))
                    {
                        pen.StartCap = this.Element.StartCap;
                        pen.EndCap = this.Element.EndCap;
                        path.AddLine(this.Element.Point1, this.Element.Point2);
                        path.Transform(matrix);
                        flag = path.IsOutlineVisible(point, pen);
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Grows the element's box by 5 on each side and returns true only if the given rectangle
        /// wholly contains it. For example, location (10,10) and size 20x20 give bounds
        /// (5,5,30,30).
        /// </summary>
        public bool HitTest(Rectangle rectangle)
        {
            bool flag = false;
            Rectangle bounds = new Rectangle();
            using (GraphicsPath path = new GraphicsPath())
            {
                using (Matrix matrix = new Matrix())
                {
                    path.AddRectangle(new Rectangle(this.Element.Location.X - 5, this.Element.Location.Y - 5, this.Element.Size.Width + 10, this.Element.Size.Height + 10));
                    path.Transform(matrix);
                    bounds = Rectangle.Round(path.GetBounds());
                    flag = rectangle.Contains(bounds);
                }
            }
            return flag;
        }

        public void Draw(Graphics graphics)
        {
        }

        /// <summary>
        /// Registers the resolver on RoundedShapeElement before any member of this class is first
        /// used.
        /// </summary>
        [SecuritySafeCritical]
        static LineElementPainter()
        {
            RoundedShapeElement.RegisterResourceResolver();
        }

        [SecuritySafeCritical]
        internal static Cursor GetResizeCursor(int key1, int key2)
        {
            Cursor cursor = null;
            if (((key1 ^ key2) - 57) == 0)
            {
                cursor = Cursors.SizeNESW;
            }
            return cursor;
        }

        [SecuritySafeCritical]
        internal static IEnumerator CreateEnumerator<T0>(T0 collection, char key1, int key2) where T0: ReadOnlyCollectionBase
        {
            IEnumerator enumerator = null;
            if (((key1 ^ key2) - 55) == 0)
            {
                enumerator = collection.GetEnumerator();
            }
            return enumerator;
        }

        [SecuritySafeCritical]
        internal static object CloneValue<T0>(T0 value, char key1, int key2) where T0: ICloneable
        {
            object clone = null;
            if (((key2 ^ key1) - 40) == 0)
            {
                clone = value.Clone();
            }
            return clone;
        }

        [SecuritySafeCritical]
        internal static Color GetBackColor<T0>(T0 control, int key1, char key2) where T0: Control
        {
            Color color = new Color();
            if (((key2 ^ key1) - 37) == 0)
            {
                color = control.BackColor;
            }
            return color;
        }

        [SecuritySafeCritical]
        internal static Color MakeColor(int alpha, int red, int green, int blue, int key1, int key2)
        {
            Color color = new Color();
            if (((key2 ^ key1) - 61) == 0)
            {
                color = Color.FromArgb(alpha, red, green, blue);
            }
            return color;
        }
    }
}
