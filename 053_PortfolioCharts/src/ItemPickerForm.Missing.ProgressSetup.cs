namespace PortfolioCharts
{
    // The progress setup proxy GallalorImportPhysical calls, which no file holds
    // (as its twin SecurityTypeProperties.ReportSetup in 027); the trailing keys are obfuscation.
    internal sealed partial class ItemPickerForm
    {
        internal static void NotifySetup(beeUI.frmProgress progress, int total, int key1, char key2)
        {
            progress.NotifySetup(total);
        }
    }
}
