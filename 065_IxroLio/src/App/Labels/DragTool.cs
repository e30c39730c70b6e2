// The designer's move tool and its selection/resize overlay: not in the source. Written from the designer's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    /// <summary>
    /// Moves the selected elements with the mouse.
    /// </summary>
    internal sealed class DragTool
    {
        internal delegate void DragCallback(BaseElement element);

        /// <summary>The smallest width/height of a drawn element; clicks make a default-sized one on this grid.</summary>
        internal const int GridSize = 10;

        private readonly Dictionary<BaseElement, Point> origins = new Dictionary<BaseElement, Point>();
        private Point start;
        private bool moving;
        private bool moved;
        private DragCallback callback;

        public void Start(Point point, Document document, DragCallback callback)
        {
            start = point;
            this.callback = callback;
            origins.Clear();
            foreach (BaseElement el in document.SelectedElements)
            {
                if (el is BaseLinkElement || el is ConnectorElement)
                    continue;
                origins[el] = el.Location;
            }
            moving = origins.Count > 0;
            moved = false;
        }

        public bool IsMoving() => moving;

        public bool IsActive() => moving && moved;

        public void Move(Point point)
        {
            if (!moving)
                return;
            int dx = point.X - start.X, dy = point.Y - start.Y;
            foreach (KeyValuePair<BaseElement, Point> o in origins)
                o.Key.Location = new Point(Math.Max(0, o.Value.X + dx), Math.Max(0, o.Value.Y + dy));
            moved = true;
        }

        public void EndMove()
        {
            moving = false;
            if (!moved || callback == null)
                return;
            foreach (BaseElement el in origins.Keys)
                callback(el);
        }
    }

    /// <summary>
    /// The overlay over the one selected element: a handle at its bottom-right corner that resizes it.
    /// </summary>
    internal sealed partial class DesignerController
    {
        internal delegate void ElementEventHandler2(ElementEventArgs e);

        private const int HandleSize = 8;
        private BaseElement selected;
        private RectangleElement handle;
        private bool resizing;
        private ElementEventHandler2 resizingHandler;

        public void OnSelectionChanged(Document doc)
        {
            selected = doc.SelectedElements.Count == 1 && !(doc.SelectedElements[0] is ConnectorElement) ? doc.SelectedElements[0] : null;
            handle = null;
            if (selected != null && !(selected is BaseLinkElement))
            {
                handle = new RectangleElement(0, 0, HandleSize, HandleSize) { BorderColor = Color.Black, FillColor1 = Color.White, FillColor2 = Color.Empty, BorderWidth = 1 };
                ClearCurrentElement();
            }
        }

        // proxy helper (not in the source); the arguments are obfuscation
        internal static Cursor CreateCursor(int key, int salt) => Cursors.Default;

        public bool IsDirty() => resizing || handle != null;

        public bool IsLinkSelected() => selected is BaseLinkElement;

        private bool OnHandle(Point p) => handle != null && handle.Visible && handle.GetUnsignedRectangle().Contains(p);

        public Cursor GetCursorAt(Point point) => OnHandle(point) ? Cursors.SizeNWSE : Cursors.Default;

        public void HandleMouseDown(Point point, ElementEventHandler2 handler)
        {
            resizing = OnHandle(point);
            resizingHandler = handler;
            if (resizing)
                handler(new ElementEventArgs(selected));
        }

        public void HandleMouseMove(Point point)
        {
            if (!resizing || selected == null)
                return;
            Point l = selected.Location;
            selected.Size = new Size(Math.Max(DragTool.GridSize, point.X - l.X), Math.Max(DragTool.GridSize, point.Y - l.Y));
            ILabelController labelController = LabelResolver.GetLabelController(selected);
            if (labelController != null)
                labelController.SetLabelPosition();
            ClearCurrentElement();
            resizingHandler?.Invoke(new ElementEventArgs(selected));
        }

        public void HandleMouseUp(Point point)
        {
            if (resizing)
                resizingHandler?.Invoke(new ElementEventArgs(selected));
            resizing = false;
        }

        /// <summary>Puts the handle back on the element's corner.</summary>
        public void ClearCurrentElement()
        {
            if (handle == null || selected == null)
                return;
            Rectangle r = selected.GetUnsignedRectangle();
            handle.Location = new Point(r.Right - HandleSize / 2, r.Bottom - HandleSize / 2);
        }

        public void SetHandlesVisible(bool visible)
        {
            if (handle != null)
                handle.Visible = visible;
        }

        public void DrawElements(Graphics g)
        {
            if (handle != null && handle.Visible)
                handle.Draw(g);
        }
    }
}
