namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Specifies the cardinal direction of a point's location.
    /// </summary>
    public enum CardinalDirection {
        /// <summary>
        /// The direction has not been determined.
        /// </summary>
        Nothing,
        /// <summary>
        /// North
        /// </summary>
        North,
        /// <summary>
        /// South
        /// </summary>
        South,
        /// <summary>
        /// East
        /// </summary>
        East,
        /// <summary>
        /// West
        /// </summary>
        West,
    }
}
