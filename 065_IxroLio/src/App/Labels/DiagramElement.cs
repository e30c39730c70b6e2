// The base controller of a diagram element (hit test, selection drawing, dragging) and the small types the
// controllers of this folder name: not in the source. Written from their callers.
using System;
using System.Drawing;
using System.IO;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    /// <summary>
    /// Where a label handle was hit.
    /// </summary>
    internal enum LabelPosition
    {
        None,
        Undefined,
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    /// <summary>
    /// A controller whose element can be dragged.
    /// </summary>
    internal interface ControllerSource : ILabelDraggable
    {
    }

    /// <summary>
    /// A selected element that hands out its controller.
    /// </summary>
    internal interface SelectedItem
    {
        ControllerSource GetController();
    }

    /// <summary>
    /// Controller of one element: hit tests its bounds, draws its selection frame and drags it.
    /// </summary>
    internal class DiagramElement : ConnectorLink, ControllerSource, ILabelController
    {
        protected BaseElement element;
        private Point dragOffset;
        private bool dragging;

        public DiagramElement(BaseElement element)
        {
            this.element = element;
        }

        /// <summary>The controlled element (the derived controllers name it z and _parent too).</summary>
        protected BaseElement z { get { return element; } }

        protected BaseElement _parent { get { return element; } }

        public BaseElement Element { get { return element; } }

        public virtual bool HitTest(Point p)
        {
            return element != null && element.GetUnsignedRectangle().Contains(p);
        }

        public virtual bool HitTest(Rectangle r)
        {
            return element != null && r.Contains(element.GetUnsignedRectangle());
        }

        public virtual void Draw(Graphics g)
        {
            Paint(g);
        }

        /// <summary>
        /// Draws the selection frame around the element.
        /// </summary>
        public virtual void Paint(Graphics g)
        {
            if (element == null || g == null)
                return;
            Rectangle r = element.GetUnsignedRectangle();
            r.Inflate(3, 3);
            using (Pen p = new Pen(Color.FromArgb(150, Color.DodgerBlue), 2))
            {
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawRectangle(p, r);
            }
        }

        public virtual void SetLabelPosition()
        {
        }

        public bool IsSelected { get { return dragging; } }

        public bool IsMovable { get { return element != null && !(element is BaseLinkElement); } }

        /// <summary>Starts a drag at location.</summary>
        public virtual void Move(Point location)
        {
            if (element == null)
                return;
            dragOffset = new Point(element.Location.X - location.X, element.Location.Y - location.Y);
            dragging = true;
        }

        /// <summary>Moves the element with the mouse (never to negative coordinates).</summary>
        public virtual void Resize(Point location)
        {
            if (element == null || !dragging)
                return;
            element.Location = new Point(Math.Max(0, location.X + dragOffset.X), Math.Max(0, location.Y + dragOffset.Y));
        }

        public virtual void Commit()
        {
            dragging = false;
        }

        public void Dispose()
        {
            element = null;
        }
    }

    /// <summary>
    /// Controller of a rectangle element or node.
    /// </summary>
    internal sealed class ResourceText : DiagramElement, ControllerSource, IDisposable
    {
        public ResourceText(BaseElement element) : base(element)
        {
        }

        // keyed proxy: the keys pick the rectangle's value, as in the keyed helpers of GeometryHelpers
        internal static int GetRectangleValue(ref Rectangle r, int key, int salt)
        {
            switch ((key ^ salt) - 77)
            {
                case 0: return r.Width;
                case 1: return r.Height;
                case 3: return r.X;
                default: return r.Y;
            }
        }

        internal static void WriteInt<T0>(T0 bw, int value, int key, char salt) where T0 : BinaryWriter => bw.Write(value);

        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, int key, char salt) where T0 : Stream => stream.Seek(offset, origin);
    }
}

