namespace IxroLio.Workflow.Designer
{
    // Handlers of the designer's OnPaletteItemSelected and OnStatusMessage events (ctlWorkflowList in 066 subscribes and re-raises them).
    public delegate void OnPaletteItemSelectedDelegate(PaletteItem item);

    public delegate void OnStatusMessageDelegate(string message);
}
