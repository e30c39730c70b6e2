namespace ForwardTestUi
{
    /// <summary>Which expiry list the generator preview marks on its curve (in no file; named from its callers).</summary>
    public enum ChartMode
    {
        AllExpiries,
        SelectedExpiries
    }
}
