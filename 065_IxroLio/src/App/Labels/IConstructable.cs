using System;
using System.Drawing;
using IxroLio.Workflow.Diagram;

namespace App.Labels {
    /// <summary>
    /// Specifies the contract for a label that can be positioned.
    /// </summary>
    internal interface ILabelPositioner : ConnectorLink, IDisposable {
        /// <summary>
        /// Gets the rectangles of the object.
        /// </summary>
        RectangleElement[] Rectangles {
            // Through ConnectorLink and IDisposable, every positioner must also hit-test, draw,
            // expose its element and be disposed.
            get;
        }

        void Clear();

        /// <summary>
        /// The returned LabelPosition can be passed back to Update along with a location.
        /// </summary>
        LabelPosition HitTest(Point location);

        void Update(Point location, LabelPosition position);

        void Drag(Point location);

        void Select(Point location);

        bool IsDragging {
            get;
        }

        bool IsVisible {
            get;
        }
    }

    /// <summary>
    /// Specifies the contract for an object that can be dragged.
    /// </summary>
    internal interface ILabelDraggable : ConnectorLink, IDisposable {
        /// <summary>
        /// Through ConnectorLink, every draggable object can also be hit-tested and drawn.
        /// </summary>
        bool IsSelected {
            get;
        }
        /// <summary>
        /// Initializes the object's starting drag position.
        /// </summary>
        /// <param name="location">The position to start from.</param>
        void Move(Point location);
        /// <summary>
        /// Sets the new position of the object.
        /// </summary>
        /// <param name="location">The new location.</param>
        void Resize(Point location);
        /// <summary>
        /// Cleans up the drag process.
        /// </summary>
        void Commit();
        /// <summary>
        /// Determines whether the specified object is draggable.
        /// </summary>
        bool IsMovable {
            // Move starts a drag, Resize updates the position and Commit ends it, in that order.
            get;
        }
    }

    /// <summary>
    /// Specifies the contract for an object that exposes its element.
    /// </summary>
    internal interface IControllable {
        /// <summary>
        /// The returned ConnectorLink exposes the underlying BaseElement through its Element
        /// property.
        /// </summary>
        ConnectorLink GetElement();
    }
}
