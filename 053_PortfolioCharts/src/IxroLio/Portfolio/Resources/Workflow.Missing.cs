namespace IxroLio.Portfolio.Resources
{
    // The resource texts CtlPayoff.PositionGridBar.cs reads; no file holds the
    // class and its resource table is not in the source, so it gives no text.
    internal static class Workflow
    {
        internal static string AlertUnderlyingExpired => string.Empty;
        internal static string AlertUnderlyingCASHInflow => string.Empty;
    }
}
