using System;
using System.Drawing;
using IxroLio.Workflow.Diagram;

namespace App.Labels {
   

    /// <summary>
    /// Specifies the contract for an object that can be hit tested.
    /// </summary>
    internal interface ConnectorLink : IDisposable {
        /// <summary>
        /// Determines whether the point intersects the object.
        /// </summary>
        bool HitTest(Point p);
        /// <summary>
        /// Determines whether the specified rectangle intersects the object.
        /// </summary>
        /// <param name="rect">The rectangle in question.</param>
        /// <returns>True if the rectangle intersects the object; otherwise false.</returns>
        /// <seealso cref="System.Drawing.Rectangle"/>
        bool HitTest(Rectangle rect);

        /// <summary>
        /// Draws the object.
        /// </summary>
        /// <param name="o">The graphics to draw on.</param>
        void Draw(Graphics o);

        /// <summary>
        /// Returns the element that this hit test instance refers to.
        /// </summary>
        BaseElement Element {
            // Read-only; maps a hit on this object back to the element it refers to.
            get;
        }
    }
}
