namespace PortfolioCharts
{
    // The cursor ChartDashboardPart.ChartSetup's designer gives its first two menu
    // labels (keys' xor 88 both), which no file holds: the hand, as it gives the other menu labels.
    internal partial class ContainerInitializer
    {
        internal static System.Windows.Forms.Cursor GetCursor(char key1, char key2) => System.Windows.Forms.Cursors.Hand;
    }
}
