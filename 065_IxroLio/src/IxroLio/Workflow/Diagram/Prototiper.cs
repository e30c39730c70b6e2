namespace IxroLio.Workflow.Diagram
{
    /// <summary>
    /// Holder of the node caption font name; its string table is not in the source, so the name is empty
    /// (the font then falls back to the system's default family).
    /// </summary>
    internal static class Prototiper
    {
        internal static readonly string ℜ = string.Empty;
    }
}
