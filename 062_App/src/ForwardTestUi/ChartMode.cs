namespace ForwardTestUi
{
    /// <summary>Which expiry list the generator preview marks on its curve (written for this build from its callers).</summary>
    public enum ChartMode
    {
        AllExpiries,
        SelectedExpiries
    }
}
