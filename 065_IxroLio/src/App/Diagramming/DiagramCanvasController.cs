/*
 * Tracks the one selected diagram element and drives its resize handles, cursors and drag
 * notifications. SetDocument picks the element's controller and owner, BeginElementDrag hit-tests
 * a handle and stores the change callback, CompleteElementDrag resizes while dragging, and
 * MoveElement ends the drag. Because the callback is stored only in BeginElementDrag, that call
 * has to come before the other two. The controller, callback and state fields are shared by all of
 * these steps, and every instance method returns early while no controller is set. Static helpers
 * at the end each forward to a single framework call.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Security;
using System.Windows.Forms;
using IxroLio.Workflow.Diagram;

namespace App.Diagramming
{
    internal sealed partial class DiagramCanvasController
    {
        /// <summary>
        /// Callback stored by BeginElementDrag and called again by CompleteElementDrag and
        /// MoveElement with the current element.
        /// </summary>
        private DiagramCanvasController.ElementEventHandler handler;

        /// <summary>
        /// Controller of the single selected element, or null when the selection gives none; a null
        /// value makes every instance method return early.
        /// </summary>
        private ElementController controller;

        private Document document;

        /// <summary>
        /// IsActive marks a drag that started on a handle, and Owner is the selected element that
        /// DrawElements uses for its counter.
        /// </summary>
        private RoundedElement.ElementState state = new RoundedElement.ElementState();

        public DiagramCanvasController()
        {
        }

        public bool IsStateChanged()
        {
            return state.IsActive;
        }

        public bool IsLinkSelected()
        {
            if (controller == null)
                return false;
            return controller.Element() is BaseLinkElement;
        }

        public void SetDocument(Document document)
        {
            this.document = document;
            // Selecting none or two elements, or one that is not an ElementHolder, clears both the
            // controller and the owner.
            if (document.SelectedElements.Count != 1 || !(document.SelectedElements[0] is ElementHolder))
            {
                controller = null;
                state.Owner = null;
                return;
            }

            object selectedController = ((ElementHolder)document.SelectedElements[0]).GetController();
            // A controller of another type drops them as well.
            if (!(selectedController is ElementController))
            {
                controller = null;
                state.Owner = null;
                return;
            }

            ((ElementControllerBase)selectedController).Element().Invalidate();
            controller = (ElementController)selectedController;
            state.Owner = (BaseElement)document.SelectedElements[0];
            // This also builds the handles if the controller has none yet.
            SetHandlesVisible(true);
        }

        public void BeginElementDrag(Point point, DiagramCanvasController.ElementEventHandler onElementChanged)
        {
            // The flag is reset first, so a press that misses every handle leaves IsStateChanged
            // false.
            state.IsActive = false;
            if (controller == null)
                return;
            if (controller.Element() == null)
                return;

            handler = onElementChanged;
            controller.Element().Invalidate();
            HandlePosition position = controller.HitTestHandle(point);
            // On a miss the callback is kept, but there is no notification and no Start.
            if (position == HandlePosition.None)
                return;

            ElementEventArgs args = new ElementEventArgs(controller.Element());
            // The callback runs before Start, so it sees the element before the drag changes it.
            onElementChanged(args);
            controller.Start(point, position);
            RefreshController();
            state.IsActive = true;
        }

        public void CompleteElementDrag(Point point)
        {
            // An element that cannot be resized ignores drag moves.
            if (controller == null || !controller.CanResize())
                return;

            // Uses the callback stored by BeginElementDrag and raises it before the resize is
            // applied.
            handler(new ElementEventArgs(controller.Element()));
            controller.Element().Invalidate();
            controller.Resize(point);

            // After the resize the label is moved: a label controller is used if there is one, and
            // otherwise the element positions its own label.
            object labelController = GeometryOps.GetLabelController(controller.Element());
            if (labelController is ILabelController)
            {
                (labelController as ILabelController).SetLabelPosition();
            }
            else if (controller.Element() is ILabelElement)
            {
                ((ILabelElement)controller.Element()).Label.PositionBy(controller.Element());
            }

            // Handle positions are recomputed from the new bounds.
            RefreshController();
        }

        public void MoveElement(Point point)
        {
            if (controller == null)
                return;

            controller.Element().Invalidate();
            // Finishes the drag at the release point and then clears IsActive, so IsStateChanged
            // reports false afterwards.
            controller.End(point);
            handler(new ElementEventArgs(controller.Element()));
            state.IsActive = false;
        }

        public void DrawElements(Graphics graphics)
        {
            if (controller == null || controller.Handles() == null)
                return;

            RectangleElement[] handles = controller.Handles();
            for (int i = 0; i < handles.Length; i++)
            {
                RectangleElement handle = handles[i];
                // Select mode draws every visible handle, Connect mode draws them only for links,
                // and any other action draws none.
                if (document.Action == DesignerAction.Select)
                {
                    if (handle.Visible)
                        handle.Draw(graphics);
                }
                else if (document.Action == DesignerAction.Connect && controller.Element() is BaseLinkElement)
                {
                    if (handle.Visible)
                        handle.Draw(graphics);
                }
            }

            // The counter is drawn for a RectangleNode owner whatever the current action is.
            RectangleNode node = state.Owner as RectangleNode;
            if (node != null)
                node.DrawCounter(graphics, node.GetRectangle());
        }

        public void RefreshController()
        {
            if (this.controller == null)
                return;
            this.controller.UpdateHandles();
        }

        public Cursor GetCursorAt(Point point)
        {
            if (controller == null)
                return ElementMouseEventArgs.GetCursor(343, 310);
            if (!controller.CanResize())
                return Cursors.Default;

            // Top and Bottom map to vertical sizing, Left and Right to horizontal sizing, and the
            // top corners to diagonals; the other positions use custom cursors.
            switch (controller.HitTestHandle(point))
            {
                case HandlePosition.Top:
                    return Cursors.SizeNS;
                case HandlePosition.TopRight:
                    return Cursors.SizeNESW;
                case HandlePosition.TopLeft:
                    return Cursors.SizeNWSE;
                case HandlePosition.Center:
                    return CursorFactory.GetCursor('\u008D', '¨');
                case HandlePosition.Right:
                case HandlePosition.Left:
                    return Cursors.SizeWE;
                case HandlePosition.BottomLeft:
                    return ElementMouseEventArgs.GetCursor(870, 772);
                case HandlePosition.Bottom:
                    return Cursors.SizeNS;
                case HandlePosition.BottomRight:
                    return ElementMouseEventArgs.GetCursor(92, 63);
                default:
                    return Cursors.Default;
            }
        }

        public void SetHandlesVisible(bool visible)
        {
            if (controller == null)
                return;

            bool canResize = controller.CanResize();
            // Handles are built lazily, and the second check covers a controller that still has
            // none after the refresh.
            if (controller.Handles() == null)
                RefreshController();
            if (controller.Handles() == null)
                return;

            for (int i = 0; i < controller.Handles().Length; i++)
            {
                // When the element cannot be resized, its handles are hidden whatever the
                // requested value is.
                if (canResize)
                    controller.Handles()[i].Visible = visible;
                else
                    controller.Handles()[i].Visible = false;
            }

            // With more than three handles, the one at index 3 is always hidden; with eight
            // handles, for example, the fourth stays hidden even after SetHandlesVisible(true).
            if (controller.Handles().Length > 3)
                controller.Handles()[3].Visible = false;
        }

        [SecuritySafeCritical]
        internal static int GetCollectionCount<T0>(T0 collection, int key, char check) where T0 : ReadOnlyCollectionBase
        {
            return collection.Count;
        }

        [SecuritySafeCritical]
        internal static IEnumerator GetItemEnumerator<T0>(T0 collection, int key, char check) where T0 : ReadOnlyCollectionBase
        {
            return collection.GetEnumerator();
        }

        [SecuritySafeCritical]
        internal static string JoinKeys<T0, T1, T2>(T2 first, T1 second, T0 third, short key, int check) where T0 : class where T1 : class where T2 : class
        {
            // The as cast gives null for any argument that is not a string, and string.Concat
            // treats null as empty, so JoinKeys("ab", someObject, "cd") returns "abcd".
            return string.Concat(first as string, second as string, third as string);
        }

        [SecuritySafeCritical]
        internal static void SuspendControlLayout<T0>(T0 control, char key, int check) where T0 : Control
        {
            control.SuspendLayout();
        }

        [SecuritySafeCritical]
        internal static int AddOrGetIndex<T0, T1>(T0 list, T1 item, int key, short check) where T0 : ArrayList
        {
            // ArrayList.Add always appends, even when the item is already present, and returns the
            // new index, for example 2 for a list that held two items.
            return list.Add(item);
        }

        [SecuritySafeCritical]
        internal static float ReadSingleValue<T0>(T0 reader, int key, char check) where T0 : BinaryReader
        {
            // Reads a four-byte float and advances the stream; at the end of the stream
            // BinaryReader throws EndOfStreamException.
            return reader.ReadSingle();
        }
    }
}
