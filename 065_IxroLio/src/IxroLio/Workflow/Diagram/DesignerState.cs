// The designer control's state, constructor, mouse-down dispatch and events: not in the source (its other pieces
// use them). Written from those pieces.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using App.Labels;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace IxroLio.Workflow.Diagram
{
    public partial class Designer : UserControl
    {
        public delegate void ElementConnectEventHandler(object sender, ElementConnectEventArgs e);
        public delegate void ElementSelectionEventHandler(object sender, ElementSelectionEventArgs e);
        public delegate void ElementCreatedEventHandler(object sender, BaseElement e);

        /// <summary>
        /// What the designer is doing with the mouse and the messages it shows.
        /// </summary>
        private sealed class DesignerEventState
        {
            internal BaseElement Element;
            internal BaseElement SelectedElement;
            internal BaseElement TargetElement;
            internal BaseElement HoverElement;
            internal BaseElement Mouse;
            internal BaseElement ToolOver;
            internal ConnectorElement StartConnector;
            internal ConnectorElement Connector;
            internal ConnectorElement ActiveConnector;
            internal BaseLinkElement LinkLine;
            internal BaseLinkElement Link;
            internal BaseLinkElement EditingLink;
            internal bool IsSelecting;
            internal bool IsLocked;
            internal bool Readonly;
            internal bool IsReadOnly { get { return Readonly; } }
            internal bool ResetCursor;
            internal bool CanDelete;
            internal bool hasEditing;
            internal string Message = string.Empty;
            internal DateTime MessageTime;
            internal string LastMessage = string.Empty;
            internal DateTime LastMessageDateTime;
            internal string WatermarkText = string.Empty;
            internal string ChartName = string.Empty;
            internal Color OverlayColor = Color.Empty;
        }

        private readonly DesignerEventState eventState = new DesignerEventState();
        private Document activeDocument;
        private DragTool activeTool;
        private DesignerController overlay;
        private RectangleElement activeRectangle;
        private ConnectorLink[] elementArray;
        private ConnectorElement activeConnector;
        private bool isDragging;
        private Color backgroundColor = Color.Empty;
        private Color textColor = Color.Red;
        private Control hostControl;

        private ElementEventHandler elementClickHandlers;
        private ElementMouseEventHandler elementMouseDownHandlers;
        private StatusMessageDelegate statusMessageHandler;
        private ZoomChangedEvent zoomChangedHandler;

        public Designer()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            AutoScroll = true;
            MouseWheel += DesignerMouseWheel;
            MouseEnter += Designer_MouseEnter;
            MouseLeave += Designer_MouseLeave;
            SetDocument(new Document());
        }

        public bool MouseWheelZoomEnabled { get; set; } = true;

        public event ElementMouseEventHandler ElementMouseUp;
        public event ElementConnectEventHandler ElementConnecting;
        public event ElementConnectEventHandler ElementConnected;
        public event ElementSelectionEventHandler ElementSelection;
        public event ElementCreatedEventHandler ElementCreated;
        public event ElementCreatedEventHandler ElementChanged;
        public event ElementDeletedEventHandler ElementDeleted;

        private void RaiseElementMouseUp(ElementMouseEventArgs e) => ElementMouseUp?.Invoke(this, e);

        private void RaiseElementConnecting(ElementConnectEventArgs e) => ElementConnecting?.Invoke(this, e);

        private void RaiseElementConnected(ElementConnectEventArgs e) => ElementConnected?.Invoke(this, e);

        private void RaiseSelectionChanged(ElementSelectionEventArgs e) => ElementSelection?.Invoke(this, e);

        private void RaiseElementCreated(BaseElement e) => ElementCreated?.Invoke(this, e);

        private void RaiseElementChanged(BaseElement e) => ElementChanged?.Invoke(this, e);

        /// <summary>
        /// Left button: by the document's action, selects and starts moving an element (or a handle of the selected one),
        /// starts a link from a connector, starts the rectangle of a new element, or deletes the element under the mouse.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (activeDocument != null && e.Button == MouseButtons.Left && !eventState.IsReadOnly)
            {
                Point point = Gsc2Goc(new Point(e.X, e.Y));
                switch (activeDocument.Action)
                {
                    case DesignerAction.Select:
                        HandleMouseMove(point);
                        if (overlay == null || !overlay.IsDirty())
                        {
                            BaseElement element = activeDocument.FindElement(point);
                            if (element != null && !(element is ConnectorElement))
                            {
                                eventState.SelectedElement = element;
                                HandleElementMouseDown(element, point);
                                RaiseElementMouseDown(new ElementMouseEventArgs(element, e.X, e.Y));
                            }
                            else
                            {
                                activeDocument.ClearSelection();
                                overlay = null;
                            }
                        }
                        break;
                    case DesignerAction.Connect:
                        ConnectorElement connector = activeDocument.FindElement(point) as ConnectorElement;
                        if (connector != null)
                            OnConnectorMouseDown(connector, point);
                        break;
                    case DesignerAction.Add:
                        ShowPreviewAt(point);
                        break;
                    case DesignerAction.Delete:
                        DeleteElementAt(point);
                        break;
                }
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        private void InvalidateElement(BaseElement element, bool force)
        {
            if (element == null)
                return;
            Rectangle r = Goc2Gsc(element.GetUnsignedRectangle());
            r.Inflate(10, 10);
            Invalidate(r);
        }

        /// <summary>Draws the element being edited over the document.</summary>
        private void PaintGhost(Graphics g)
        {
            if (eventState.Element != null)
                eventState.Element.Draw(g);
        }

        private void OnDragDisconnect(BaseElement element)
        {
            InvalidateElement(element, true);
            RaiseElementChanged(element);
        }

        private void OnControllerElementEvent(ElementEventArgs e)
        {
            Invalidate();
        }

        private void Document_PropertyChanged(object sender, EventArgs e) => Invalidate();

        private void Document_AppearancePropertyChanged(object sender, EventArgs e) => Invalidate();

        private void Document_ElementPropertyChanged(object sender, EventArgs e)
        {
            HandleElementChanged(sender, sender as BaseElement);
            Invalidate();
        }

        private void Document_ElementSelection(object sender, ElementSelectionEventArgs e)
        {
            HandleSelectionChanged(sender, e);
            Invalidate();
        }

        private void Document_ElementDeleted(object sender, BaseElement e)
        {
            Invalidate();
            ElementDeleted?.Invoke(this, e);
        }

        // proxy helper (not in the source); the trailing arguments are obfuscation
        private static Color GetGeneratedColor(ref MetroColorGeneratorParameters parameters, int key, int salt) => parameters.CanvasColor;
    }

    /// <summary>
    /// A link being made or made between two nodes.
    /// </summary>
    public class ElementConnectEventArgs : EventArgs
    {
        public ElementConnectEventArgs(BaseElement element, BaseElement childElement, BaseLinkElement link)
        {
            Element = element;
            ChildElement = childElement;
            Link = link;
        }

        public BaseElement Element { get; }

        public BaseElement ChildElement { get; }

        public BaseLinkElement Link { get; }
    }
}
