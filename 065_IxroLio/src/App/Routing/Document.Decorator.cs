/*
 * Keeps one selected, resizable diagram element and routes mouse presses, drags and releases to
 * its resize handles, notifying a caller-supplied handler along the way. SetDocument must run
 * first: it stores the document and fills the decorator's BaseElement, and every other method does
 * nothing when that is null. HandleMouseDown saves the handler that HandleMouseMove and
 * HandleMouseUp later invoke, so a press should come before moves and the release. DrawElements
 * paints the visible handles according to the document's current action, plus a counter when the
 * element is a RectangleNode.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IxroLio.Workflow.Diagram;

namespace App.Routing
{
    internal sealed partial class DesignerInteraction
    {

        /// <summary>
        /// Saved by HandleMouseDown once the resizer and its link element are present, then invoked
        /// on every move and on release.
        /// </summary>
        private ElementEventHandler m_handler;
        /// <summary>
        /// Cleared at the start of each press and on release; it becomes true only after a press
        /// lands on a handle.
        /// </summary>
        private bool isUsed;
        /// <summary>
        /// The selected element, kept only when its controller is a resizer; DrawElements uses it
        /// to draw the RectangleNode counter.
        /// </summary>
        private BaseElement element;
        private Document m_document;
        /// <summary>
        /// BaseElement holds the active resizer; null means nothing is decorated, and each public
        /// method checks it before acting.
        /// </summary>
        private ElementMouseEventArgs.ElementMouseDecorator m_decorator = new ElementMouseEventArgs.ElementMouseDecorator();


        public bool IsModified()
        {
            return isUsed;
        }
        public bool IsLinkSelected()
        {
            if (m_decorator.BaseElement == null)
                return false;

            if (m_decorator.BaseElement.LinkElement() is BaseLinkElement)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only a single selection whose IHandle controller is an IElementResizer is kept. Two
        /// selected elements, or one whose controller is not a resizer, clear both element and
        /// BaseElement. The old area is invalidated before the handles are shown.
        /// </summary>
        public void SetDocument(Document doc)
        {
            m_document = doc;

            if (doc.SelectedElements.Count == 1 && doc.SelectedElements[0] is IHandle)
            {
                ElementControllerBase shape = (doc.SelectedElements[0] as IHandle).GetController();

                if (!(shape is IElementResizer))
                {
                    element = null;
                    this.m_decorator.BaseElement = null;
                    return;
                }

                shape.LinkElement().Invalidate();
                this.m_decorator.BaseElement = (IElementResizer)shape;

                element = doc.SelectedElements[0];

                SetRectanglesVisible(true);
                return;
            }

            element = null;
            this.m_decorator.BaseElement = null;
        }
        /// <summary>
        /// The element is invalidated before the hit test. A miss returns with isUsed still false.
        /// On a hit, the handler is notified before the resizer receives the press, and the handles
        /// are then recomputed.
        /// </summary>
        public void HandleMouseDown(Point point, ElementEventHandler handler)
        {
            this.isUsed = false;

            if (this.m_decorator.BaseElement == null)
                return;

            if (m_decorator.BaseElement.LinkElement() == null)
                return;

            this.m_handler = handler;

            this.m_decorator.BaseElement.LinkElement().Invalidate();

            HandlePosition connIndex = this.m_decorator.BaseElement.HitTest(point);

            if (connIndex == HandlePosition.None)
                return;

            handler(new ElementEventArgs(this.m_decorator.BaseElement.LinkElement()));
            this.m_decorator.BaseElement.MouseDown(point, connIndex);

            RefreshSelection();

            this.isUsed = true;
        }
        /// <summary>
        /// Does nothing while the resizer is disabled. After the move, a label controller from
        /// LookupTables takes precedence; otherwise an ILabelElement's own label is repositioned
        /// against the element.
        /// </summary>
        public void HandleMouseMove(Point point)
        {
            if (this.m_decorator.BaseElement == null)
                return;

            if (!this.m_decorator.BaseElement.IsEnabled())
                return;

            this.m_handler(new ElementEventArgs(this.m_decorator.BaseElement.LinkElement()));
            this.m_decorator.BaseElement.LinkElement().Invalidate();
            this.m_decorator.BaseElement.MouseMove(point);

            ILabelController labelController = LookupTables.GetLabelController(m_decorator.BaseElement.LinkElement());
            if (labelController != null)
                labelController.SetLabelPosition();
            else if (m_decorator.BaseElement.LinkElement() is ILabelElement)
                (m_decorator.BaseElement.LinkElement() as ILabelElement).Label.SetPosition(m_decorator.BaseElement.LinkElement());

            RefreshSelection();
        }
        /// <summary>
        /// The handler is called after MouseUp, so it sees the element's final size and position.
        /// </summary>
        public void HandleMouseUp(Point point)
        {
            if (this.m_decorator.BaseElement == null)
                return;

            this.m_decorator.BaseElement.LinkElement().Invalidate();
            this.m_decorator.BaseElement.MouseUp(point);
            this.m_handler(new ElementEventArgs(this.m_decorator.BaseElement.LinkElement()));

            this.isUsed = false;
        }
        /// <summary>
        /// A disabled resizer hides every handle whatever the argument says. Missing handles are
        /// built through RefreshSelection first. When there are more than three handles, the one at
        /// index 3 is always hidden.
        /// </summary>
        public void SetRectanglesVisible(bool visibility)
        {
            if (this.m_decorator.BaseElement == null)
                return;

            bool active = this.m_decorator.BaseElement.IsEnabled();
            if (this.m_decorator.BaseElement.Handles() == null)
                RefreshSelection();

            if (this.m_decorator.BaseElement.Handles() == null)
                return;

            for (int index = 0; index < this.m_decorator.BaseElement.Handles().Length; index++)
            {
                if (active)
                    this.m_decorator.BaseElement.Handles()[index].Visible = visibility;
                else
                    this.m_decorator.BaseElement.Handles()[index].Visible = false;
            }

            if (this.m_decorator.BaseElement.Handles().Length > 3)
                this.m_decorator.BaseElement.Handles()[3].Visible = false;
        }
        /// <summary>
        /// Handles are drawn in Select mode, or in Connect mode only when the link element is a
        /// BaseLinkElement; any other action draws none. The counter is drawn even when no resizer
        /// is set.
        /// </summary>
        public void DrawElements(System.Drawing.Graphics dc)
        {
            if (this.m_decorator.BaseElement != null)
            {
                RectangleElement[] rc = this.m_decorator.BaseElement.Handles();
                if (rc == null)
                    return;

                for (int i = 0; i < rc.Length; ++i)
                {
                    if (m_document.Action == DesignerAction.Select)
                    {
                        if (rc[i].Visible)
                            rc[i].Draw(dc);
                    }
                    else if (m_document.Action == DesignerAction.Connect && this.m_decorator.BaseElement.LinkElement() is BaseLinkElement)
                    {
                        if (rc[i].Visible)
                            rc[i].Draw(dc);
                    }
                }
            }


            RectangleNode rectangleNode = this.element as RectangleNode;

            if (rectangleNode is RectangleNode)
                (rectangleNode as RectangleNode).DrawCounter(dc, (rectangleNode as RectangleNode).GetRectangle());
        }
        public void RefreshSelection()
        {
            if (m_decorator.BaseElement == null)
                return;

            m_decorator.BaseElement.UpdateHandles();
        }
        /// <summary>
        /// A disabled resizer gets one fixed cursor from MathHelpers. Otherwise the handle under
        /// the point chooses the cursor, and a miss (None) or no resizer gives the default.
        /// </summary>
        public Cursor GetCursorAt(Point point)
        {
            if (m_decorator.BaseElement == null)
                return Cursors.Default;

            if (!m_decorator.BaseElement.IsEnabled())
                return MathHelpers.GetCursor('Ϩ', 938);

            HandlePosition connIndex = m_decorator.BaseElement.HitTest(point);
            switch (connIndex)
            {
                case HandlePosition.TopLeft:
                    return Cursors.SizeNWSE;
                case HandlePosition.TopCenter:
                    return Cursors.SizeNS;
                case HandlePosition.TopRight:
                    return Cursors.SizeNESW;
                case HandlePosition.MiddleLeft:
                    return Cursors.SizeWE;
                case HandlePosition.MiddleRight:
                    return IxroLio.Workflow.Diagram.Resources.designer.GetCursor(1012, 'Τ');
                case HandlePosition.BottomLeft:
                    return MathHelpers.GetCursor('Ϩ', 938);
                case HandlePosition.BottomCenter:
                    return MathHelpers.GetCursor('ĝ', 350);
                case HandlePosition.BottomRight:
                    return IxroLio.Workflow.Diagram.Resources.designer.GetCursor(432, 'ǿ');
            }

            return Cursors.Default;
        }

        /// <summary>
        /// Wraps a single BaseElement reference; auto layout leaves the field arrangement to the
        /// runtime.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ElementSlot
        {
            internal BaseElement Element;
        }

    }
}
