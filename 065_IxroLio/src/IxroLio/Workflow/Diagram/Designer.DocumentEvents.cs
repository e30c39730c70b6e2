/*
 * Lets the designer control switch to another document and discard any interaction in progress.
 * SetDocument detaches the handlers from the old document before attaching them to the new one, so
 * only the active document's events reach the control. It then clears the tool, drag, connector
 * and link state, replaces the selection rectangle, sizes the document to the control and
 * repaints. ResetState clears the same state, and also empties the document's selections and
 * returns it to selection mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Labels;

namespace IxroLio.Workflow.Diagram
{
    /// <summary>
    /// Represents the workflow designer control.
    /// </summary>
    public partial class Designer : UserControl
    {
        #region Class Methods

        /// <summary>
        /// Does nothing when no document is set. Subscribing twice on the same document would run
        /// each handler twice, so UnsubscribeDocumentEvents must come first.
        /// </summary>
        private void SubscribeDocumentEvents()
        {
            if (activeDocument == null)
                return;

            activeDocument.PropertyChanged += Document_PropertyChanged;
            activeDocument.AppearancePropertyChanged += Document_AppearancePropertyChanged;
            activeDocument.ElementPropertyChanged += Document_ElementPropertyChanged;
            activeDocument.ElementSelection += Document_ElementSelection;
            activeDocument.ElementDeleted += Document_ElementDeleted;
        }

        /// <summary>
        /// Removes the same five handlers that SubscribeDocumentEvents adds. Removing a handler
        /// that is not attached has no effect.
        /// </summary>
        private void UnsubscribeDocumentEvents()
        {
            if (activeDocument == null)
                return;

            activeDocument.PropertyChanged -= Document_PropertyChanged;
            activeDocument.AppearancePropertyChanged -= Document_AppearancePropertyChanged;
            activeDocument.ElementPropertyChanged -= Document_ElementPropertyChanged;
            activeDocument.ElementSelection -= Document_ElementSelection;
            activeDocument.ElementDeleted -= Document_ElementDeleted;
        }

        /// <summary>
        /// A null document is ignored and the current document stays active.
        /// </summary>
        private void SetDocument(Document document)
        {
            if (document == null)
                return;

            // Unsubscribing has to happen while activeDocument still refers to the old document,
            // or its handlers would stay attached.
            UnsubscribeDocumentEvents();
            activeDocument = document;
            SubscribeDocumentEvents();

            activeTool = null;
            eventState.Element = null;
            activeRectangle = CreateSelectionRectangle();
            elementArray = null;
            eventState.TargetElement = null;
            overlay = null;
            eventState.CanDelete = false;
            isDragging = false;
            eventState.Connector = null;
            activeConnector = null;
            eventState.Link = null;

            if (activeDocument != null)
                // 文档大小已重置
                activeDocument.WindowSize = GeometryHelpers.GetControlSize<Control>(this, 306, '\u0124');

            this.Invalidate();
        }

        /// <summary>
        /// Builds a new zero-sized rectangle each time, so no bounds from an earlier drag carry
        /// over.
        /// </summary>
        private RectangleElement CreateSelectionRectangle()
        {
            return new RectangleElement(0, 0, 0, 0)
            {
                Opacity = 40,
                FillColor1 = Color.FromArgb(128, RightAngleLinkLabelController.GetColor(844, '\u0324')),
                FillColor2 = Color.FromArgb(128, Color.Gray),
                BorderColor = Color.White,
                BorderWidth = 1
            };
        }

        /// <summary>
        /// The ReadOnly setter's body: records the flag the mouse and key handlers read, then drops the current tool,
        /// drag and selection.
        /// </summary>
        private void ResetState(bool readOnly)
        {
            eventState.Readonly = readOnly;
            activeTool = null;
            eventState.Element = null;
            activeRectangle = CreateSelectionRectangle();
            eventState.TargetElement = null;
            overlay = null;
            eventState.CanDelete = false;
            isDragging = false;
            eventState.Connector = null;
            activeConnector = null;
            eventState.Link = null;

            // Selections are held by the document, so they are cleared there; null lists are
            // skipped.
            if (activeDocument != null)
            {
                if (activeDocument.SelectedElements != null)
                    activeDocument.SelectedElements.Clear();

                if (activeDocument.SelectedNodes != null)
                    activeDocument.SelectedNodes.Clear();

                activeDocument.Action = DesignerAction.Select;
            }
            // Repaints so the cleared selection and dropped drag disappear from the screen.
            this.Invalidate();
        }

        #endregion Class Methods
    }
}
