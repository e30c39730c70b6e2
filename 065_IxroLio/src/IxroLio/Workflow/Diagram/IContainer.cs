namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Defines a contract for elements that can "contain" other elements.
    /// </summary>
    public interface IContainer {
        /// <summary>
        /// Gets the collection of elements that are contained.
        /// </summary>
        ElementCollection Elements {
            // Only a getter: callers reach the collection through this contract but cannot assign
            // another one.
            get;
        }
    }
}
