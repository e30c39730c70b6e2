using System;

namespace IxroLio.Workflow.Diagram
{
    /// <summary>
    /// Mouse EventArgs for designer elements.
    /// </summary>
    public class ElementMouseEventArgs : ElementEventArgs
    {
        #region Fields

        /// <summary>
        /// The reference is readonly but the holder's value is not, which is what lets the Y setter
        /// change the position.
        /// </summary>
        private readonly PositionHolder y = new PositionHolder();

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiates new instance of ElementEventArgs class.
        /// </summary>
        /// <param name="el">Element</param>
        /// <param name="x">X position of mouse.</param>
        /// <param name="y">Y position of mouse.</param>
        public ElementMouseEventArgs(BaseElement el, int x, int y) : base(el)
        {
            this.XPosition = x;
            // X is stored in the inherited field and Y in the holder, so both must be read through
            // these properties or fields.
            this.y.value = y;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Position X of mouse cursor.
        /// </summary>
        public int X
        {
            get { return XPosition; }
            set { XPosition = value; }
        }

        /// <summary>
        /// Position Y of mouse cursor.
        /// </summary>
        public int Y
        {
            get { return y.value; }
            set { y.value = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns String, that represents the current ElementMouseEventArgs object.
        /// </summary>
        /// <returns>
        /// A String that represents the current ElementMouseEventArgs object.
        /// </returns>
        public override string ToString()
        {
            // Appends the coordinates without separators. For x 10 and y 20 this adds "x10y20"
            // after the element text.
            return base.ToString() + "x" + XPosition + "y" + y.value;
        }

        #endregion

        #region Nested types

        internal sealed class PositionHolder
        {
            internal int value;
        }

        #endregion
    }
}
