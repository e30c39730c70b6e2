namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Defines a contract for objects that have a label.
    /// </summary>
    public interface ILabelElement {
        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        LabelElement Label {
            // Both accessors are required, so implementers must let the label be replaced.
            get;
            set;
        }
    }
}
