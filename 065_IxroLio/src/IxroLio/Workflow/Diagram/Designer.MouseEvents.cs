/*
 * Turns mouse input into designer actions. With no button pressed, mouse move sets the cursor and
 * tracks which connector is hovered. With the left button held, it feeds the overlay, the moving
 * tool, the rubber-band rectangle or the link being drawn, and mouse up then completes whichever
 * of those was active. The wheel changes Document.Zoom, and enter/leave move keyboard focus onto
 * the designer and back to the control that held it. ElementClick and ElementMouseDown keep their
 * handler lists with compare-and-swap loops, and the Raise methods invoke them.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using App.Labels;
namespace IxroLio.Workflow.Diagram
{
    public partial class Designer : UserControl
    {
        #region Constructor y Eventos
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Without an open document, or in read-only mode, moves are ignored, and
            // base.OnMouseMove is not called either.
            if (activeDocument == null)
                return;
            if (eventState.IsReadOnly)
                return;

            if (e.Button == MouseButtons.None)
            {
                // The cursor is reset first so that the overlay can override it below; when it
                // does not apply, this cursor stays.
                Cursor = DesignerController.CreateCursor(637, 560);
                Point mousePoint = Gsc2Goc(new Point(e.X, e.Y));

                // The overlay decides the cursor in Select mode, and in Connect mode only while a
                // link is selected.
                if (overlay != null
                    && (activeDocument.Action == DesignerAction.Select
                        || (activeDocument.Action == DesignerAction.Connect && overlay.IsLinkSelected())))
                {
                    Cursor = overlay.GetCursorAt(mousePoint);
                }

                // Only connectors become the hover element in Connect mode. Moving onto anything
                // else clears the previous hover and repaints it, so only one highlight is ever
                // shown. In any other mode the hover is cleared on every move.
                if (activeDocument.Action == DesignerAction.Connect)
                {
                    BaseElement element = activeDocument.FindElement(mousePoint);
                    if (eventState.HoverElement != element)
                    {
                        if (element is ConnectorElement)
                        {
                            eventState.HoverElement = element;
                            eventState.HoverElement.Invalidate();
                            InvalidateElement(eventState.HoverElement, true);
                        }
                        else if (eventState.HoverElement != null)
                        {
                            eventState.HoverElement.Invalidate();
                            InvalidateElement(eventState.HoverElement, true);
                            eventState.HoverElement = null;
                        }
                    }
                }
                else
                {
                    InvalidateElement(eventState.HoverElement, true);
                    eventState.HoverElement = null;
                }
            }

            // Several left-button branches can run in one move: the overlay, a moving tool, the
            // selection rectangle and a link drag are each checked separately.
            if (e.Button == MouseButtons.Left)
            {
                Point dragPoint = Gsc2Goc(new Point(e.X, e.Y));

                if (overlay != null && overlay.IsDirty())
                {
                    overlay.HandleMouseMove(dragPoint);
                    Invalidate();
                }

                if (activeTool != null && activeTool.IsMoving())
                {
                    activeTool.Move(dragPoint);
                    Invalidate();
                }

                if (eventState.IsSelecting)
                {
                    Point corner = Gsc2Goc(new Point(e.X, e.Y));
                    // The size is the cursor minus the anchor, so it goes negative when dragging
                    // up or left. For example, an anchor at (100,100) and a cursor at (60,80) give
                    // Size (-40,-20); OnMouseUp normalises this with GetUnsignedRectangle.
                    activeRectangle.Size = new Size(
                        corner.X - activeRectangle.Location.X,
                        corner.Y - activeRectangle.Location.Y);
                    activeRectangle.Invalidate();
                    InvalidateElement(activeRectangle, true);
                }

                if (isDragging)
                {
                    // While drawing a link, the element under the cursor is looked up on every
                    // move. The link snaps to it only if it is a connector that
                    // Document.CanAddLink accepts from the start connector.
                    eventState.SelectedElement = activeDocument.FindElement(dragPoint);
                    if (eventState.SelectedElement is ConnectorElement
                        && Document.CanAddLink(eventState.StartConnector, (ConnectorElement)eventState.SelectedElement))
                    {
                        MetroColorGeneratorParameters parameters;
                        // Each branch picks its colour from the canvas luminance: above 127 takes
                        // the first colour of the pair (Green, DarkRed), otherwise the second
                        // (Lime, Red). LinkType values not listed leave the border colour
                        // unchanged.
                        switch (activeDocument.LinkType)
                        {
                            case LinkType.Straight:
                            case LinkType.RightAngle:
                                parameters = StyleManager.MetroColorGeneratorParameters;
                                eventState.LinkLine.BorderColor = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127
                                    ? RightAngleLinkLabelController.GetColor(820, '\u035D')
                                    : RightAngleLinkLabelController.GetColor(349, '\u0135');
                                break;
                            case LinkType.Yes:
                                parameters = StyleManager.MetroColorGeneratorParameters;
                                eventState.LinkLine.BorderColor = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127
                                    ? Color.Green
                                    : Color.Lime;
                                break;
                            case LinkType.No:
                                parameters = StyleManager.MetroColorGeneratorParameters;
                                eventState.LinkLine.BorderColor = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127
                                    ? Color.DarkRed
                                    : Color.Red;
                                break;
                        }
                        eventState.LinkLine.Connector2 = (ConnectorElement)eventState.SelectedElement;
                    }
                    else
                    {
                        // When there is no valid target, the link ends on activeConnector and is
                        // drawn Navy on a bright canvas or Yellow on a dark one.
                        MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
                        eventState.LinkLine.BorderColor = calneVo.Extensions.Luminance(parameters.CanvasColor) > 127
                            ? Color.Navy
                            : Color.Yellow;
                        eventState.LinkLine.Connector2 = activeConnector;
                    }

                    ((ILabelDraggable)((IControllable)activeConnector).GetElement()).Resize(dragPoint);
                    base.Invalidate();
                }
            }

            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The rectangle is read before anything else because ResetSelectionRectangle at the
            // end of the method clears it.
            Rectangle selectionRectangle = activeRectangle.GetUnsignedRectangle();

            // Only one operation finishes per release, in this order: a moving tool, then a
            // rubber-band selection, then a link drag. ElementClick is skipped in read-only mode,
            // but ElementMouseUp is raised regardless.
            if (activeTool != null && activeTool.IsMoving())
            {
                if (!eventState.IsReadOnly)
                {
                    ElementEventArgs clickArgs = new ElementEventArgs(eventState.SelectedElement);
                    RaiseElementClick(clickArgs);
                }
                activeTool.EndMove();
                // Clearing activeTool stops later left-button moves from continuing the finished
                // move.
                activeTool = null;
                ElementMouseEventArgs mouseUpArgs = new ElementMouseEventArgs(eventState.SelectedElement, e.X, e.Y);
                RaiseElementMouseUp(mouseUpArgs);
            }
            else if (eventState.IsSelecting)
            {
                if (!eventState.IsReadOnly)
                    CreateElement(selectionRectangle);
            }
            else if (isDragging)
            {
                if (!eventState.IsReadOnly)
                {
                    Gsc2Goc(new Point(e.X, e.Y));
                    FinishLink();
                }
            }

            // The overlay finishes its own drag after the operation above, and only when it has
            // pending changes and editing is allowed.
            if (overlay != null && !eventState.IsReadOnly && overlay.IsDirty())
            {
                Point mousePoint = Gsc2Goc(new Point(e.X, e.Y));
                overlay.HandleMouseUp(mousePoint);
                overlay.ClearCurrentElement();
            }

            ResetSelectionRectangle();
            base.Invalidate();
            base.OnMouseUp(e);
        }
        public void DesignerMouseWheel(object sender, MouseEventArgs e)
        {
            if (!MouseWheelZoomEnabled)
                return;

            // A standard wheel notch of 120 gives 120/120/25 = 0.04, so each notch changes zoom by
            // 4%. For example, zoom 4.98 plus one notch would be 5.02 and is clamped to 5; the
            // lower limit is 0.1.
            float num = e.Delta / 120f / 25f;
            float num2 = Document.Zoom;
            num2 += num;
            if (num2 > 5f)
            {
                num2 = 5f;
            }
            else if (num2 < 0.1f)
            {
                num2 = 0.1f;
            }
            Document.Zoom = num2;
            RaiseZoomChanged(num2);
        }
        protected void Designer_MouseLeave(object sender, System.EventArgs e)
        {
            // This restores focus to the control recorded by Designer_MouseEnter. When the pointer
            // entered while another form was active, hostControl is null and nothing is refocused.
            if (!MouseWheelZoomEnabled)
                return;
            if (hostControl == null)
                return;
            hostControl.Focus();
        }

        protected void Designer_MouseEnter(object sender, System.EventArgs e)
        {
            if (!MouseWheelZoomEnabled)
                return;

            // The old host is cleared first, so a stale control from an earlier visit is never
            // refocused.
            hostControl = null;
            Form activeForm = Form.ActiveForm;
            if (activeForm != FindForm())
                return;

            // The control that currently holds focus is found from its handle. A zero handle
            // leaves hostControl null, but the designer still takes focus so that wheel events
            // reach it.
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                hostControl = Control.FromHandle(focusedHandle);
            Focus();
        }
        [Category("Element")]
        public event ElementEventHandler ElementClick
        {
            add
            {
                // Delegates are immutable, so each pass builds a new combined list.
                // CompareExchange installs it only if the field still holds the snapshot taken; if
                // another thread changed the field in between, the loop retries with the newer
                // value, so no subscription is lost.
                ElementEventHandler elementEventHandler = elementClickHandlers;
                ElementEventHandler elementEventHandler2;
                do
                {
                    elementEventHandler2 = elementEventHandler;
                    var elementEventHandler3 = (ElementEventHandler)Delegate.Combine(elementEventHandler2, value);
                    elementEventHandler = Interlocked.CompareExchange(ref elementClickHandlers, elementEventHandler3, elementEventHandler2);
                }
                while (elementEventHandler != elementEventHandler2);
            }
            remove
            {
                // This removal works like add, with Delegate.Remove; removing a handler that is
                // not subscribed leaves the list as it was.
                ElementEventHandler elementEventHandler = elementClickHandlers;
                ElementEventHandler elementEventHandler2;
                do
                {
                    elementEventHandler2 = elementEventHandler;
                    var elementEventHandler3 = (ElementEventHandler)Delegate.Remove(elementEventHandler2, value);
                    elementEventHandler = Interlocked.CompareExchange(ref elementClickHandlers, elementEventHandler3, elementEventHandler2);
                }
                while (elementEventHandler != elementEventHandler2);
            }
        }
        private void RaiseElementClick(ElementEventArgs e)
        {
            // The field is read once by ?., so an empty handler list (null) raises nothing.
            elementClickHandlers?.Invoke(this, e);
        }
        [Category("Element")]
        public event ElementMouseEventHandler ElementMouseDown
        {
            add
            {
                // This uses the same lock-free combine-and-retry loop as ElementClick, on the
                // mouse-down handler list.
                ElementMouseEventHandler elementMouseEventHandler = elementMouseDownHandlers;
                ElementMouseEventHandler elementMouseEventHandler2;
                do
                {
                    elementMouseEventHandler2 = elementMouseEventHandler;
                    var elementMouseEventHandler3 = (ElementMouseEventHandler)Delegate.Combine(elementMouseEventHandler2, value);
                    elementMouseEventHandler = Interlocked.CompareExchange(ref elementMouseDownHandlers, elementMouseEventHandler3, elementMouseEventHandler2);
                }
                while (elementMouseEventHandler != elementMouseEventHandler2);
            }
            remove
            {
                ElementMouseEventHandler elementMouseEventHandler = elementMouseDownHandlers;
                ElementMouseEventHandler elementMouseEventHandler2;
                do
                {
                    elementMouseEventHandler2 = elementMouseEventHandler;
                    var elementMouseEventHandler3 = (ElementMouseEventHandler)Delegate.Remove(elementMouseEventHandler2, value);
                    elementMouseEventHandler = Interlocked.CompareExchange(ref elementMouseDownHandlers, elementMouseEventHandler3, elementMouseEventHandler2);
                }
                while (elementMouseEventHandler != elementMouseEventHandler2);
            }
        }
        private void RaiseElementMouseDown(ElementMouseEventArgs e)
        {
            // Nothing is raised when no handler is subscribed.
            elementMouseDownHandlers?.Invoke(this, e);
        }
        #endregion
    }
}
