namespace jallaLix
{
    // The reload 033's workspace and chart ribbon call after EditorFileList.ReloadExperts (brameDor/MainWindowWorkspace.cs,
    // RibbonChart.Designer.cs), in no file; written from those callers and its twin frmAlertProperties.ReloadAll, which
    // refreshes the alert list of each open dialog.
    public partial class frmExpertProperties
    {
        // This dialog holds no expert list of its own (its layout is not in the source), so there is nothing to refresh.
        public static void ReloadAll()
        {
        }
    }
}
