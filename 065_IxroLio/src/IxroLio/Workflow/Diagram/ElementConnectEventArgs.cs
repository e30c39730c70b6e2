using System.Drawing;

namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Contains data about element connection actions.
    /// </summary>
    public class ElementConnectEventArgs : ElementMouseEventArgs {
        /// <summary>
        /// Every field is set only in the constructor and read only through getters, so the data
        /// cannot change after construction.
        /// </summary>
        private ConnectorElement connection;
        private BaseElement childElement;
        /// <summary>
        /// start and end are independent flags; nothing here prevents both being true or both
        /// false.
        /// </summary>
        private bool start;
        private bool end;
        /// <summary>
        /// direction belongs to the connection and childDirection to the child element. The
        /// constructor takes both as the same type, so swapped arguments still compile.
        /// </summary>
        private ElementConnectionDirection direction;
        private ElementConnectionDirection childDirection;

        /// <summary>
        /// Gets the connector element.
        /// </summary>
        public ConnectorElement Connection {
            get { return this.connection; }
        }

        /// <summary>
        /// Gets the element being connected.
        /// </summary>
        public BaseElement ChildElement {
            get { return this.childElement; }
        }

        /// <summary>
        /// Gets a value indicating whether the child element will be the start node.
        /// </summary>
        public bool IsStart {
            get { return this.start; }
        }

        /// <summary>
        /// Gets a value indicating whether the child element will be the end node.
        /// </summary>
        public bool IsEnd {
            get { return this.end; }
        }

        /// <summary>
        /// Gets the direction of the connection.
        /// </summary>
        public ElementConnectionDirection ConnectionDirection {
            get { return this.direction; }
        }

        /// <summary>
        /// Gets the direction of the child element's connection.
        /// </summary>
        public ElementConnectionDirection ChildConnectionDirection {
            get { return this.childDirection; }
        }

        /// <summary>
        /// Initializes ElementConnectEventArgs.
        /// </summary>
        /// <param name="element">The parent element.</param>
        /// <param name="point">The mouse location.</param>
        /// <param name="connection">The connector element.</param>
        /// <param name="childElement">The child element being connected.</param>
        /// <param name="start">A value indicating whether element constitutes the start node.</param>
        /// <param name="end">A value indicating whether element constitutes the end node.</param>
        /// <param name="direction">The direction of the element connection.</param>
        /// <param name="childDirection">The direction of the child element connection.</param>
        public ElementConnectEventArgs(BaseElement element, Point point, ConnectorElement connection, BaseElement childElement, bool start, bool end, ElementConnectionDirection direction, ElementConnectionDirection childDirection) : base(element, point) {
            // The base constructor has already stored the parent element and mouse location before
            // these assignments run.
            this.connection = connection;
            this.childElement = childElement;
            this.start = start;
            this.end = end;
            this.direction = direction;
            this.childDirection = childDirection;
        }
    }
}
