namespace IxroLio.Workflow.Core.Forms
{
    public partial class frmQuickAlertNotification
    {
        // The alert grid's column ids, in the order CreateColumns builds the columns (not in the source).
        private enum NotificationColumn
        {
            Time,
            Ignore,
            Portfolio,
            Strategy,
            Message,
            AtNowPercent,
            AtNow,
            MaxRisk,
            MaxProfit
        }
    }
}
