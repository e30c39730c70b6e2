/*
 * Tracks the single selected diagram node and runs resize gestures on it. A selection change picks
 * the node. Mouse down hit-tests its handles and starts a resize, mouse move resizes it and
 * repositions its label, and mouse up ends the resize. All methods share one DesignerState, whose
 * SelectedElement is null when nothing resizable is selected, and most methods return early in
 * that case. The handler passed to HandleMouseDown is stored and called again by the move and up
 * handlers, so those rely on an earlier mouse down. Drawing and cursor lookup read the same state
 * to show handles and pick resize cursors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IxroLio.Workflow.Diagram;

namespace App.Labels
{
    internal sealed partial class DesignerController
    {
        /// <summary>
        /// Assigned in HandleMouseDown once the selection checks pass, then invoked by
        /// HandleMouseMove and HandleMouseUp; it stays null until then.
        /// </summary>
        private ElementEventHandler2 resizingHandler;
        /// <summary>
        /// The selection entry itself, kept beside the node so DrawElements can draw a counter when
        /// it is a RectangleNode.
        /// </summary>
        private BaseElement startElem;
        private DiagramElement.DesignerState resizer = new DiagramElement.DesignerState();

        public DesignerController()
        {
        }

        /// <summary>
        /// True only between a mouse down that hit a handle and the next mouse up or mouse down.
        /// </summary>
        public Boolean IsDirty
        {
            get { return resizer.IsItElementSizing; }
        }

        public Boolean IsLinkSelected
        {
            get
            {
                if (resizer.SelectedElement == null)
                {
                    return false;
                }
                return resizer.SelectedElement.Element is BaseLinkElement;
            }
        }

        public void OnSelectionChanged(Document doc)
        {
            resizer.Document = doc;
            // Only a single selected SelectedItem whose controller is a DiagramNode becomes the
            // resize target; an empty or multiple selection, or any other controller, clears both
            // fields.
            if (doc.SelectedElements.Count == 1 && doc.SelectedElements[0] is SelectedItem)
            {
                ControllerSource controller = ((SelectedItem)doc.SelectedElements[0]).GetController();
                if (!(controller is DiagramNode))
                {
                    resizer.SelectedElement = null;
                    startElem = null;
                    return;
                }
                // Repaints the newly selected element so its handles, made visible below, show up.
                controller.Element.Invalidate();
                resizer.SelectedElement = controller as DiagramNode;
                startElem = doc.SelectedElements[0];
                SetHandlesVisible(true);
                return;
            }
            resizer.SelectedElement = null;
            startElem = null;
        }

        public void HandleMouseDown(Point point, ElementEventHandler2 handler)
        {
            // Reset first, so a press that misses every handle leaves no resize in progress.
            resizer.IsItElementSizing = false;
            if (resizer.SelectedElement == null)
            {
                return;
            }
            if (resizer.SelectedElement.Element == null)
            {
                return;
            }
            resizingHandler = handler;
            resizer.SelectedElement.Element.Invalidate();
            HitArea mover = resizer.SelectedElement.HitTest(point);
            // HitArea.None means the press was not on a handle: no resize starts and the handler
            // is not called, although it has already been stored.
            if (mover != HitArea.None)
            {
                handler(new ElementEventArgs(resizer.SelectedElement.Element));
                resizer.SelectedElement.BeginResize(point, mover);
                // Recomputes handle positions after BeginResize.
                ClearCurrentElement();
                resizer.IsItElementSizing = true;
            }
        }

        public void HandleMouseMove(Point point)
        {
            if (resizer.SelectedElement == null)
            {
                return;
            }
            // Moves are ignored for nodes that cannot resize, so the stored handler is not called
            // for them.
            if (!resizer.SelectedElement.CanResize)
            {
                return;
            }
            resizingHandler(new ElementEventArgs(resizer.SelectedElement.Element));
            resizer.SelectedElement.Element.Invalidate();
            resizer.SelectedElement.Resize(point);
            // A label controller found for the element takes precedence; otherwise an element that
            // carries its own label has that label placed against the new bounds.
            ILabelController labelController = LabelResolver.GetLabelController(resizer.SelectedElement.Element);
            if (labelController != null)
            {
                labelController.SetLabelPosition();
            }
            else if (resizer.SelectedElement.Element is ILabelElement)
            {
                ((ILabelElement)resizer.SelectedElement.Element).Label.PositionBy(resizer.SelectedElement.Element);
            }
            // Moves the handles to follow the resized bounds.
            ClearCurrentElement();
        }

        public void HandleMouseUp(Point point)
        {
            if (resizer.SelectedElement == null)
            {
                return;
            }
            // Invalidates before EndResize so the region of the old bounds is repainted too.
            resizer.SelectedElement.Element.Invalidate();
            resizer.SelectedElement.EndResize(point);
            resizingHandler(new ElementEventArgs(resizer.SelectedElement.Element));
            resizer.IsItElementSizing = false;
        }

        public void DrawElements(Graphics graph)
        {
            if (resizer.SelectedElement == null)
            {
                return;
            }
            if (resizer.SelectedElement.Handles == null)
            {
                return;
            }
            RectangleElement[] rectangles = resizer.SelectedElement.Handles;
            foreach (RectangleElement rect in rectangles)
            {
                // In Select mode every visible handle is drawn; in Connect mode handles are drawn
                // only for a link; any other action draws none.
                if (resizer.Document.Action == DesignerAction.Select)
                {
                    if (rect.Visible)
                    {
                        rect.Draw(graph);
                    }
                }
                else if (resizer.Document.Action == DesignerAction.Connect && resizer.SelectedElement.Element is BaseLinkElement)
                {
                    if (rect.Visible)
                    {
                        rect.Draw(graph);
                    }
                }
            }
            // The counter is drawn whatever the current action is.
            if (startElem is RectangleNode node)
            {
                node.DrawCounter(graph, node.GetRectangle());
            }
        }

        public void ClearCurrentElement()
        {
            if (resizer.SelectedElement != null)
            {
                resizer.SelectedElement.UpdateHandles();
            }
        }

        /// <summary>
        /// Returns the cursor for the handle under the point. Opposite corners share a diagonal
        /// cursor, so TopLeft and BottomRight both give SizeNWSE. Any other hit area gives Default.
        /// </summary>
        public Cursor GetCursorAt(Point point)
        {
            if (resizer.SelectedElement == null)
            {
                return Cursors.Default;
            }
            if (!resizer.SelectedElement.CanResize)
            {
                return Cursors.Default;
            }
            switch (resizer.SelectedElement.HitTest(point))
            {
                case HitArea.BottomCenter:
                    return Cursors.SizeNS;
                case HitArea.BottomLeft:
                    return Cursors.SizeNESW;
                case HitArea.BottomRight:
                    return Cursors.SizeNWSE;
                case HitArea.MiddleLeft:
                case HitArea.MiddleRight:
                    return Cursors.SizeWE;
                case HitArea.TopCenter:
                    return Cursors.SizeNS;
                case HitArea.TopLeft:
                    return Cursors.SizeNWSE;
                case HitArea.TopRight:
                    return Cursors.SizeNESW;
                default:
                    return Cursors.Default;
            }
        }

        public void SetHandlesVisible(Boolean enable)
        {
            if (resizer.SelectedElement == null)
            {
                return;
            }
            Boolean canResize = resizer.SelectedElement.CanResize;
            // Handles may not exist yet, so UpdateHandles is asked to build them; the second check
            // covers the case where there are still none.
            if (resizer.SelectedElement.Handles == null)
            {
                ClearCurrentElement();
            }
            if (resizer.SelectedElement.Handles == null)
            {
                return;
            }
            // For a node that cannot resize, every handle is hidden whatever enable is.
            for (Int32 i = 0; i < resizer.SelectedElement.Handles.Length; ++i)
            {
                if (canResize)
                {
                    resizer.SelectedElement.Handles[i].Visible = enable;
                }
                else
                {
                    resizer.SelectedElement.Handles[i].Visible = false;
                }
            }
            // When there are more than three handles, the one at index 3 is always hidden, even
            // when enable is true.
            if (resizer.SelectedElement.Handles.Length > 3)
            {
                resizer.SelectedElement.Handles[3].Visible = false;
            }
        }
    }
}
