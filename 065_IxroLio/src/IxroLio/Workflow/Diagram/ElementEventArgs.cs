using System;

namespace IxroLio.Workflow.Diagram
{
    /// <summary>
    /// Event arguments for designer elements.
    /// </summary>
    public partial class ElementEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Holds the mouse X for ElementMouseEventArgs, which reads and writes it through its X
        /// property; the base class itself never uses it.
        /// </summary>
        internal int XPosition;
        private readonly BaseElement _element = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiates new instance of ElementEventArgs class.
        /// </summary>
        /// <param name="el">Element</param>
        public ElementEventArgs(BaseElement el)
        {
            _element = el;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns Element, which is involved in event.
        /// </summary>
        public BaseElement Element
        {
            // Returns the element given to the constructor; it cannot be replaced afterwards.
            get { return _element; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns String, that represents the current ElementEventArgs object.
        /// </summary>
        /// <returns>
        /// A String that represents the current ElementEventArgs object.
        /// </returns>
        public override string ToString()
        {
            // Calls ToString on the element, so this needs a non-null element.
            return "ElementEventArgs: el: " + _element.ToString();
        }
        #endregion
    }
}
