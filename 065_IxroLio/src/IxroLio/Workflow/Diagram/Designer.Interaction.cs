/*
 * Wires the diagram designer control to its host and to user input. Custom event accessors and
 * Raise methods notify subscribers of status text and zoom. Host event handlers repaint only when
 * HasPendingOperation finds no active tool, no drag and no dirty overlay. Properties expose
 * colours, the chart name, the last message and the read-only state, most of them kept in the
 * shared eventState. Coordinate helpers convert between scrolled, zoomed control space and
 * document space, while a mouse-down on an element starts a drag and an overlay that later mouse
 * moves feed and EndInteraction clears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Labels;

namespace IxroLio.Workflow.Diagram
{
    public partial class Designer : UserControl
    {
        /// <summary>
        /// Subscriptions are combined into the statusMessageHandler field, which RaiseStatusMessage
        /// invokes; ZoomChanged below works the same way with zoomChangedHandler.
        /// </summary>
        public event StatusMessageDelegate StatusMessage
        {
            add
            {
                statusMessageHandler += value;
            }
            remove
            {
                statusMessageHandler -= value;
            }
        }

        public event ZoomChangedEvent ZoomChanged
        {
            add
            {
                zoomChangedHandler += value;
            }
            remove
            {
                zoomChangedHandler -= value;
            }
        }

        /// <summary>
        /// Stores the text and current time in eventState before notifying, so LastErrorMessage
        /// returns the latest message even when no handler is subscribed.
        /// </summary>
        private void RaiseStatusMessage(string Message)
        {
            eventState.LastMessage = Message;
            eventState.LastMessageDateTime = DateTime.Now;
            if (statusMessageHandler != null)
            {
                statusMessageHandler(Message);
            }
        }

        private void RaiseZoomChanged(float Zoom)
        {
            if (zoomChangedHandler != null) zoomChangedHandler(Zoom);
        }

        /// <summary>
        /// This and the next two host handlers skip Refresh while HasPendingOperation is true, for
        /// example in the middle of a drag.
        /// </summary>
        private void HandleHostEvent(object sender, EventArgs e)
        {
            if (!HasPendingOperation())
            {
                Refresh();
            }
        }

        private void HandleHostPaint(object sender, EventArgs e)
        {
            if (!HasPendingOperation())
            {
                Refresh();
            }
        }

        private void HandleHostLayout(object sender, EventArgs e)
        {
            if (!HasPendingOperation())
            {
                Refresh();
            }
        }

        private void HandleSelectionChanged(object sender, ElementSelectionEventArgs e)
        {
            RaiseSelectionChanged(e);
        }

        private void HandleElementChanged(object sender, BaseElement e)
        {
            RaiseElementChanged(e);
        }

        public Document Document
        {
            get
            {
                return activeDocument;
            }
            set
            {
                SetDocument(value);
            }
        }

        /// <summary>
        /// Checks in order: an active tool, then a drag in progress, then whether an existing
        /// overlay reports itself dirty. With no tool, no drag and no overlay the result is false.
        /// </summary>
        private bool HasPendingOperation()
        {
            if (activeTool != null && activeTool.IsActive())
            {
                return true;
            }
            if (isDragging)
            {
                return true;
            }
            if (overlay != null)
            {
                return overlay.IsDirty();
            }
            return false;
        }

        public Color BackColor2
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
                Invalidate();
            }
        }

        public Color OverlayColor
        {
            get
            {
                return eventState.OverlayColor;
            }
            set
            {
                eventState.OverlayColor = value;
            }
        }

        public Color ErrorColor
        {
            get
            {
                return textColor;
            }
            set
            {
                textColor = value;
            }
        }

        public string LastErrorMessage
        {
            get
            {
                return eventState.LastMessage;
            }
            set
            {
                eventState.LastMessage = value;
                eventState.LastMessageDateTime = DateTime.Now;
                Invalidate();
            }
        }

        /// <summary>
        /// The getter reads eventState.Readonly, while the setter passes the new value to
        /// ResetState rather than assigning the flag directly.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return eventState.Readonly;
            }
            set
            {
                ResetState(value);
            }
        }

        public string ChartName
        {
            get
            {
                return eventState.ChartName;
            }
            set
            {
                eventState.ChartName = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Subtracts the scroll offset and divides by the document zoom, truncating toward zero.
        /// Example: zoom 2 and AutoScrollPosition (-100, -40), which WinForms reports as negative
        /// once scrolled, turn (50, 60) into (75, 50). With no document the point comes back
        /// unchanged.
        /// </summary>
        public Point Gsc2Goc(Point gsp)
        {
            if (activeDocument == null)
            {
                return gsp;
            }
            else
            {
                float f = activeDocument.Zoom;
                gsp.X = (int)((gsp.X - this.AutoScrollPosition.X) / f);
                gsp.Y = (int)((gsp.Y - this.AutoScrollPosition.Y) / f);
                return gsp;
            }
        }

        /// <summary>
        /// Same conversion as the Point overload; width and height are only divided by the zoom,
        /// since the scroll offset does not change a size.
        /// </summary>
        public Rectangle Gsc2Goc(Rectangle gsr)
        {
            if (activeDocument == null)
            {
                return gsr;
            }
            else
            {
                float f = activeDocument.Zoom;
                gsr.X = (int)((gsr.X - this.AutoScrollPosition.X) / f);
                gsr.Y = (int)((gsr.Y - this.AutoScrollPosition.Y) / f);
                gsr.Width = (int)(gsr.Width / f);
                gsr.Height = (int)(gsr.Height / f);
                return gsr;
            }
        }

        /// <summary>
        /// Inverse of Gsc2Goc: multiplies by the zoom and adds the scroll offset, so with zoom 2
        /// and offset (-100, -40) a 10x10 rectangle at (75, 50) becomes 20x20 at (50, 60). Both
        /// directions truncate, so a round trip can shift by a pixel: 51 maps to 75 and back to 50.
        /// </summary>
        public Rectangle Goc2Gsc(Rectangle gsr)
        {
            if (activeDocument == null)
            {
                return gsr;
            }
            else
            {
                float f = activeDocument.Zoom;
                gsr.X = (int)(gsr.X * f + this.AutoScrollPosition.X);
                gsr.Y = (int)(gsr.Y * f + this.AutoScrollPosition.Y);
                gsr.Width = (int)(gsr.Width * f);
                gsr.Height = (int)(gsr.Height * f);
                return gsr;
            }
        }

        internal void DrawOverlay(Graphics graphic)
        {
            if (activeRectangle != null)
            {
                activeRectangle.Draw(graphic);
            }
            // The as cast yields null for any other kind of tool-over object, so the check below
            // passes only for a RectangleNode.
            RectangleNode toolOver = eventState.ToolOver as RectangleNode;
            if (toolOver is RectangleNode)
            {
                toolOver.DrawCounter(graphic, toolOver.GetRectangle());
            }
        }

        public void Copy()
        {
            return;
        }

        public void Paste()
        {
            return;
        }

        public void Cut()
        {
            return;
        }

        /// <summary>
        /// The selection state is reset in every case, but handles are hidden only when the
        /// designer is editable.
        /// </summary>
        private void EndInteraction()
        {
            ResetSelectionRectangle();
            if (!eventState.Readonly)
            {
                if (overlay != null)
                {
                    overlay.SetHandlesVisible(false);
                }
            }
        }

        /// <summary>
        /// Clearing activeTool and isDragging means HasPendingOperation no longer sees a tool or a
        /// drag, so host events refresh again unless the overlay is still dirty. The selection
        /// rectangle is kept but recoloured and hidden.
        /// </summary>
        private void ResetSelectionRectangle()
        {
            activeTool = null;
            eventState.IsSelecting = false;
            isDragging = false;
            eventState.ActiveConnector = null;
            if (activeRectangle != null)
            {
                activeRectangle.FillColor1 = GetNamedColor(981, 988);
                activeRectangle.BorderColor = GetNamedColor(425, 416);
                activeRectangle.Visible = false;
            }
            if (activeDocument != null)
            {
                activeDocument.CalcWindow(true);
            }
        }

        private void HandleElementMouseDown(BaseElement element, Point point)
        {
            if (activeDocument != null)
            {
                // Clicking an element that is already selected keeps the whole selection; clicking
                // any other element replaces the selection with that one element.
                if (!activeDocument.SelectedElements.Contains(element))
                {
                    activeDocument.ClearSelection();
                    activeDocument.SelectElement(element);
                }

                if (!eventState.Readonly)
                {
                    // In read-only mode no drag tool starts, so HasPendingOperation cannot report
                    // one.
                    activeTool = new DragTool();
                    activeTool.Start(point, activeDocument, new DragTool.DragCallback(OnDragDisconnect));
                }
                // Save the controlled element of each selected element
                elementArray = new ConnectorLink[activeDocument.SelectedElements.Count];
                // elementArray is indexed in parallel with SelectedElements, and entries stay null
                // for elements that are not IControllable. It is rebuilt even in read-only mode.
                for (int i = activeDocument.SelectedElements.Count - 1; i >= 0; i--)
                {
                    if (activeDocument.SelectedElements[i] is IControllable)
                    {
                        elementArray[i] = ((IControllable)activeDocument.SelectedElements[i]).GetElement();
                    }
                    else
                    {
                        elementArray[i] = null;
                    }
                }

                if (!eventState.Readonly)
                {
                    // Each editable mouse-down replaces any previous overlay with a fresh one
                    // built from the current selection.
                    overlay = new DesignerController();
                    overlay.OnSelectionChanged(activeDocument);
                }
            }
        }

        /// <summary>
        /// Passes the point to the overlay only in Select mode, or in Connect mode when the overlay
        /// has a link selected. Read-only mode, no document or no overlay means nothing happens.
        /// </summary>
        private void HandleMouseMove(Point point)
        {
            if (activeDocument != null && !eventState.Readonly && overlay != null)
            {
                if (activeDocument.Action == DesignerAction.Select ||
                    (activeDocument.Action == DesignerAction.Connect && overlay.IsLinkSelected()))
                {
                    overlay.HandleMouseDown(point, new DesignerController.ElementEventHandler2(OnControllerElementEvent));
                    if (!overlay.IsDirty())
                    {
                        // Dropping an overlay that is no longer dirty lets HasPendingOperation
                        // return false again.
                        overlay = null;
                    }
                }
            }
        }
    }
}
