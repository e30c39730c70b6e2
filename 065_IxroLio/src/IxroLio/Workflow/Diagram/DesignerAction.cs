namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Specifies the action a designer will perform during a mouse event.
    /// </summary>
    public enum DesignerAction {
        /// <summary>
        /// The default designer state.
        /// </summary>
        Select,
        /// <summary>
        /// Indicates that an element will be added.
        /// </summary>
        Add,
        /// <summary>
        /// Indicates that an element(s) will be deleted.
        /// </summary>
        Delete,
        /// <summary>
        /// Indicates a connector will be added or removed.
        /// </summary>
        Connect,
    }
}
