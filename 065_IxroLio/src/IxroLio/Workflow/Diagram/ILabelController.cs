namespace IxroLio.Workflow.Diagram {
    /// <summary>
    /// Defines a contract for elements that have labels that can be rotated and moved.
    /// </summary>
    public interface ILabelController {
        /// <summary>
        /// Sets the position of the label.
        /// </summary>
        void SetLabelPosition();
    }
}
