using System;
using System.Drawing;

namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Contains data about mouse actions on elements.
    /// </summary>
    public class ElementMouseEventArgs : EventArgs {
        /// <summary>
        /// Set only by the constructor; subclasses such as ElementConnectEventArgs read it through
        /// Element.
        /// </summary>
        private BaseElement element;
        private Point point;

        /// <summary>
        /// Gets the element that triggered the mouse event.
        /// </summary>
        public BaseElement Element {
            get { return this.element; }
        }

        /// <summary>
        /// Gets the location of the mouse within the element.
        /// </summary>
        public Point MouseLocation {
            // Point is a struct, so callers get a copy and cannot alter the stored location.
            get { return this.point; }
        }

        /// <summary>
        /// Initializes a new instance of the ElementMouseEventArgs class.
        /// </summary>
        /// <param name="point">The mouse's position.</param>
        public ElementMouseEventArgs(BaseElement element, Point point) {
            this.element = element;
            this.point = point;
        }
    }
}
