namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Contains the types of elements in the application.
    /// </summary>
    public enum ElementType {
        /// <summary>
        /// A rectangle element.
        /// </summary>
        Rectangle,
        /// <summary>
        /// A rectangle element that can be connected.
        /// </summary>
        RectangleNode,
        /// <summary>
        /// An ellipse element.
        /// </summary>
        Ellipse,
        /// <summary>
        /// An ellipse element that can be connected.
        /// </summary>
        EllipseNode,
        /// <summary>
        /// A rhomboid element.
        /// </summary>
        Rhomboid,
        /// <summary>
        /// A rhomboid element than can be connected.
        /// </summary>
        RhomboidNode,
        /// <summary>
        /// Two half-circles and a rectangle.
        /// </summary>
        Pill,
        /// <summary>
        /// A pill element than can be connected.
        /// </summary>
        PillNode,
        /// <summary>
        /// A element that can be connected and cannot have connections go into it.
        /// </summary>
        StartNode,
        /// <summary>
        /// An element that can be connected and cannot have connections go out of it.
        /// </summary>
        EndNode,
        /// <summary>
        /// An element that can have connections go in and out of it.
        /// </summary>
        IntermediateNode,
        /// <summary>
        /// An element that allows users to leave descriptive notes.
        /// </summary>
        CommentBox,
    }
}
