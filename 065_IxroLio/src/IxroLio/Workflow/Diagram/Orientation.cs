namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Specifies the orientation.
    /// </summary>
    public enum Orientation {
        /// <summary>
        /// Horizontal orientation.
        /// </summary>
        Horizontal,
        /// <summary>
        /// Vertical orientation.
        /// </summary>
        Vertical,
    }
}
