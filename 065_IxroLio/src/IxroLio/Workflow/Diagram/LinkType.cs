namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Defines the type of link to be drawn on the designer.
    /// </summary>
    public enum LinkType {
        /// <summary>
        /// A straight line.
        /// </summary>
        Straight,
        /// <summary>
        /// A line which turns corners at 90 degree angles.
        /// </summary>
        RightAngle,
        /// <summary>
        /// Values are numbered by declaration order, so inserting earlier members shifts these.
        /// </summary>
        Yes,
        No
    }
}
