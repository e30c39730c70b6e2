/*
 * Handles the designer's editing gestures: starting a link drag from a connector, finishing or
 * discarding that link, starting a selection rectangle, creating a shape and deleting elements.
 * Each entry point does nothing while eventState is locked or no activeDocument is open. Drawing a
 * link takes two steps. OnConnectorMouseDown checks the source connector and puts a temporary line
 * in eventState.LinkLine, running to a floating activeConnector. FinishLink then commits a real
 * link through activeDocument.AddLink only if the line's second end was moved onto another
 * connector, and afterwards removes the temporary line. Creating and deleting elements set the
 * document back to the Select action.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using App.Labels;

namespace IxroLio.Workflow.Diagram
{
    public partial class Designer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Starts drawing a link from the pressed connector. It checks the source against the
        /// current LinkType, then builds a preview line whose far end is a new floating connector
        /// at point e.
        /// </summary>
        private void OnConnectorMouseDown(ConnectorElement ConnectorElement, Point e)
        {
            if (eventState.IsLocked)
                return;

            if (activeDocument == null)
                return;

            if (ConnectorElement == null)
                return;

            // Connectors on an EndNode cannot start a link, so the user gets a status message
            // instead of a drag.
            if (ConnectorElement.ParentElement is EndNode)
            {
                RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetDisplayText());
                return;
            }

            // Pressing a connector only starts a link while the document is in the Connect action;
            // in any other action it does nothing.
            if (activeDocument.Action != DesignerAction.Connect)
                return;

            LinkType linkType = activeDocument.LinkType;
            // Straight and right-angle links may not leave a RhomboidNode. An IntermediateNode is
            // accepted only when its OutputLinkType matches the link element class for the current
            // LinkType.
            if (linkType == LinkType.Straight || linkType == LinkType.RightAngle)
            {
                if (ConnectorElement.ParentElement is RhomboidNode)
                {
                    RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetDescriptionText());
                    return;
                }

                IntermediateNode i = ConnectorElement.ParentElement as IntermediateNode;
                if (i != null)
                {
                    Type j = i.OutputLinkType;
                    // The node's OutputLinkType is compared with null here; when that check
                    // succeeds, the drag is refused with a status message.
                    if (RightAngleLinkLabelController.AreSameType<Type, Type>(j, null, 191, 176))
                    {
                        RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetMessageText());
                        return;
                    }

                    // k becomes true only when the node's recorded output class matches the class
                    // for the chosen link. For example, a node recorded with StraightLinkElement
                    // rejects a RightAngle drag.
                    bool k = false;
                    if (activeDocument.LinkType == LinkType.Straight
                        && RightAngleLinkLabelController.AreSameType<Type, Type>(j, typeof(StraightLinkElement), 293, 298))
                        k = true;
                    if (activeDocument.LinkType == LinkType.RightAngle
                        && RightAngleLinkLabelController.AreSameType<Type, Type>(j, typeof(RightAngleLinkElement), 771, 780))
                        k = true;

                    if (!k)
                    {
                        RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetLabelText());
                        return;
                    }
                }
            }
            else if (linkType == LinkType.Yes || linkType == LinkType.No)
            {
                if (!(ConnectorElement.ParentElement is RhomboidNode))
                {
                    IntermediateNode i = ConnectorElement.ParentElement as IntermediateNode;
                    if (i == null)
                    {
                        RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetNodeText());
                        return;
                    }

                    Type j = i.OutputLinkType;
                    if (RightAngleLinkLabelController.AreSameType<Type, Type>(j, null, 316, 307))
                    {
                        RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetMessageText());
                        return;
                    }

                    bool k = false;
                    if (activeDocument.LinkType == LinkType.Yes
                        && RightAngleLinkLabelController.AreSameType<Type, Type>(j, typeof(YesLinkElement), 645, 650))
                        k = true;
                    if (activeDocument.LinkType == LinkType.No
                        && RightAngleLinkLabelController.AreSameType<Type, Type>(j, typeof(NoLinkElement), 854, 857))
                        k = true;

                    if (!k)
                    {
                        RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetLabelText());
                        return;
                    }
                }
            }

            // StartConnector keeps the real origin. activeConnector is a separate connector on the
            // same parent: it starts at the origin's location and is then moved to the mouse
            // point, so the preview line follows the pointer.
            eventState.StartConnector = ConnectorElement;
            activeConnector = new ConnectorElement(ConnectorElement.ParentElement);
            activeConnector.Location = ConnectorElement.Location;
            ((ILabelDraggable)((IControllable)activeConnector).GetElement()).Move(e);
            isDragging = true;

            // The preview line's class follows LinkType. It is drawn from the real connector to
            // the floating one.
            switch (activeDocument.LinkType)
            {
                case LinkType.Straight:
                    eventState.LinkLine = new StraightLinkElement(ConnectorElement, activeConnector);
                    break;
                case LinkType.RightAngle:
                    eventState.LinkLine = new RightAngleLinkElement(ConnectorElement, activeConnector);
                    break;
                case LinkType.Yes:
                    eventState.LinkLine = new YesLinkElement(ConnectorElement, activeConnector);
                    break;
                case LinkType.No:
                    eventState.LinkLine = new NoLinkElement(ConnectorElement, activeConnector);
                    break;
            }

            eventState.LinkLine.Visible = true;
            MetroColorGeneratorParameters colorParameters = RightAngleLinkLabelController.CreateMetroColorParameters(225, 242);
            // The line colour depends on a key computed from a generated colour: Navy when the key
            // is above 127, otherwise a named colour. The border is set to 2 pixels wide so the
            // pending link stands out.
            eventState.LinkLine.BorderColor = ElementRenderer.GetLuminanceKey(GetGeneratedColor(ref colorParameters, 597, 522), 'ė', 'ĸ') > 127
                ? Color.Navy
                : GetNamedColor(813, 807);
            eventState.LinkLine.BorderWidth = 2;
            InvalidateElement(eventState.LinkLine, true);
            // The target is passed as null because the drag has not yet reached a second element.
            RaiseElementConnecting(new ElementConnectEventArgs(ConnectorElement.ParentElement, null, eventState.LinkLine));
        }

        /// <summary>
        /// Ends a link drag. The preview line's second connector is still activeConnector when the
        /// drag ended away from any connector; in that case no link is added and only the cleanup
        /// at the end runs.
        /// </summary>
        private void FinishLink()
        {
            if (eventState.IsLocked)
                return;

            if (activeDocument == null)
                return;

            if (eventState.LinkLine == null)
                return;

            if (activeConnector != eventState.LinkLine.Connector2)
            {
                // When the target's parent is an IntermediateNode, its OutputLinkType is checked
                // against null. If that check fails, the whole preview is torn down and a prompt
                // is shown, so no link is added.
                IntermediateNode intermediateNode = eventState.LinkLine.Connector2.ParentElement as IntermediateNode;
                if (intermediateNode != null)
                {
                    if (!ElementRenderer.AreTypesEqual<Type, Type>(intermediateNode.OutputLinkType, null, 'Ȏ', 'Ș'))
                    {
                        eventState.StartConnector = null;
                        activeConnector = null;
                        if (eventState.LinkLine.Connector1 != null)
                            eventState.LinkLine.Connector1.RemoveLink(eventState.LinkLine);
                        if (eventState.LinkLine.Connector2 != null)
                            eventState.LinkLine.Connector2.RemoveLink(eventState.LinkLine);
                        eventState.LinkLine.Dispose();
                        eventState.LinkLine = null;
                        RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetPromptText());
                        return;
                    }

                    // The node records the type of this link line, and that type is what
                    // OnConnectorMouseDown checks for later drags from the node.
                    intermediateNode.OutputLinkType = GeometryHelpers.RuntimeUtilities.GetObjectType<object>(eventState.LinkLine, 496, 'ǔ');
                }

                // The document builds the lasting link from the same two connectors. The event
                // reports the parents of the new link, not those of the preview line.
                var linkElement = activeDocument.AddLink(eventState.LinkLine.Connector1, eventState.LinkLine.Connector2);
                RaiseElementConnected(new IxroLio.Workflow.Diagram.ElementConnectEventArgs(linkElement.Connector1.ParentElement, linkElement.Connector2.ParentElement, linkElement));
            }

            // The preview line is detached from both connectors and disposed in every path that
            // reaches here. Without this, the connectors would keep a reference to a disposed
            // line.
            eventState.StartConnector = null;
            activeConnector = null;

            if (eventState.LinkLine.Connector1 != null)
                eventState.LinkLine.Connector1.RemoveLink(eventState.LinkLine);

            if (eventState.LinkLine.Connector2 != null)
                eventState.LinkLine.Connector2.RemoveLink(eventState.LinkLine);

            eventState.LinkLine.Dispose();
            eventState.LinkLine = null;
        }

        /// <summary>
        /// Starts a selection rectangle at point b. The current selection is cleared first, and the
        /// rectangle begins at zero size so it grows from b as it is resized.
        /// </summary>
        private void ShowPreviewAt(Point b)
        {
            if (eventState.IsLocked)
                return;

            if (activeDocument == null)
                return;

            activeDocument.ClearSelection();
            activeRectangle.FillColor1 = GetNamedColor(353, 362);
            activeRectangle.BorderColor = RightAngleLinkLabelController.GetColor(937, 'τ');
            eventState.IsSelecting = true;

            activeRectangle.Visible = true;
            activeRectangle.Location = b;
            activeRectangle.Size = new Size(0, 0);
        }

        /// <summary>
        /// Creates an element of the document's current ElementType inside rectangle b and adds it
        /// to the document.
        /// </summary>
        private void CreateElement(Rectangle b)
        {
            if (eventState.IsLocked)
                return;

            BaseElement rectanNode = null;

            if (activeDocument == null)
                return;

            // When either measure read from b is below one grid cell, the gesture is treated as a
            // click. The element then gets a default size at a grid-aligned position.
            if (ResourceText.GetRectangleValue(ref b, 700, 753) < DragTool.GridSize
                || ResourceText.GetRectangleValue(ref b, 894, 816) < DragTool.GridSize)
            {
                int x = ResourceText.GetRectangleValue(ref b, 559, 639);
                int y = RoundedShapeElement.GetEdge(ref b, 718, 'ʖ');
                // Each coordinate is divided by the grid size, turned into a whole number by the
                // helper and multiplied back. With a grid size of 10, a result of 4 gives 40.
                x = (int)GeometryHelpers.RuntimeUtilities.RoundOrAbs(x / (double)DragTool.GridSize, 652, 757) * DragTool.GridSize;
                y = (int)GeometryHelpers.RuntimeUtilities.RoundOrAbs(y / (double)DragTool.GridSize, 504, 385) * DragTool.GridSize;

                // Default sizes: 160x80 for rectangles, ellipses and rhomboids; 80x40 for pills
                // and start or end nodes; 20x20 for intermediate nodes; 200x200 for comment boxes.
                // Element types not listed keep b as drawn.
                switch (activeDocument.ElementType)
                {
                    case ElementType.Rectangle:
                    case ElementType.RectangleNode:
                    case ElementType.Ellipse:
                    case ElementType.EllipseNode:
                    case ElementType.Rhomboid:
                    case ElementType.RhomboidNode:
                        b = new Rectangle(x, y, 160, 80);
                        break;

                    case ElementType.Pill:
                    case ElementType.PillNode:
                    case ElementType.StartNode:
                    case ElementType.EndNode:
                        b = new Rectangle(x, y, 80, 40);
                        break;

                    case ElementType.IntermediateNode:
                        b = new Rectangle(x, y, 20, 20);
                        break;
                    case ElementType.CommentBox:
                        b = new Rectangle(x, y, 200, 200);
                        break;
                }
            }

            switch (activeDocument.ElementType)
            {
                case ElementType.Rectangle:
                    rectanNode = new RectangleElement(b);
                    break;

                case ElementType.RectangleNode:
                    rectanNode = new RectangleNode(b);
                    break;

                case ElementType.Ellipse:
                    rectanNode = new EllipseElement(b);
                    break;

                case ElementType.EllipseNode:
                    rectanNode = new EllipseNode(b);
                    break;

                case ElementType.Rhomboid:
                    rectanNode = new RhomboidElement(b);
                    break;

                case ElementType.RhomboidNode:
                    rectanNode = new RhomboidNode(b);
                    break;

                case ElementType.Pill:
                    rectanNode = new PillElement(b);
                    break;

                case ElementType.PillNode:
                    rectanNode = new PillNode(b);
                    break;

                // A document holds at most one StartNode. A second one is refused: the action is
                // set back to Select and nothing is added.
                case ElementType.StartNode:
                    if (activeDocument.GetStartNode() != null)
                    {
                        activeDocument.Action = DesignerAction.Select;
                        RaiseStatusMessage(IxroLio.Workflow.Diagram.Resources.designer.GetErrorText());
                        return;
                    }
                    rectanNode = new StartNode(b);
                    break;

                case ElementType.EndNode:
                    rectanNode = new EndNode(b);
                    break;

                case ElementType.IntermediateNode:
                    rectanNode = new IntermediateNode(b);
                    break;

                case ElementType.CommentBox:
                    rectanNode = new CommentBoxElement(b);
                    break;

                // Any element type not listed here produces a RectangleNode.
                default:
                    rectanNode = new RectangleNode(b);
                    break;
            }

            if (rectanNode != null)
                activeDocument.AddElement(rectanNode);
            // Setting the action back to Select makes each creation a single step. Drawing another
            // element needs the tool to be chosen again.
            activeDocument.Action = DesignerAction.Select;

            if (rectanNode != null)
                RaiseElementCreated(rectanNode);
        }

        /// <summary>
        /// Deletes whatever the document finds at point b. SelectedElement is cleared so it cannot
        /// keep pointing at a removed element, and the action goes back to Select.
        /// </summary>
        private void DeleteElementAt(Point b)
        {
            if (eventState.IsLocked)
                return;

            if (activeDocument == null)
                return;

            activeDocument.DeleteElement(b);
            eventState.SelectedElement = null;
            activeDocument.Action = DesignerAction.Select;
        }

        /// <summary>
        /// Public entry point that passes deletion of the current selection to the document, with
        /// the same lock and no-document checks as the other methods.
        /// </summary>
        public void DeleteSelectedElements()
        {
            if (eventState.IsLocked)
                return;

            if (activeDocument == null)
                return;

            activeDocument.DeleteSelectedElements();
        }
    }
}
