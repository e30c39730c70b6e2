using System;

namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Contains data for the ElementSelected event.
    /// </summary>
    public class ElementSelectedEventArgs : EventArgs {
        /// <summary>
        /// Fixed at construction with no setter, so every handler sees the value the raiser passed.
        /// </summary>
        private SelectionType type;
        /// <summary>
        /// Gets the selection type.
        /// </summary>
        public SelectionType SelectionType {
            get { return this.type; }
        }

        /// <summary>
        /// Initializes a new instance of the ElementSelectedEventArgs class.
        /// </summary>
        /// <param name="type">The selection type.</param>
        public ElementSelectedEventArgs(SelectionType type) {
            this.type = type;
        }
    }
}
