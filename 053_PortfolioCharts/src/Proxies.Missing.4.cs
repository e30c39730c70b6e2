using zalneBex;

// Wrappers ctlIxroLioPortfolio's files calls and no file holds; the trailing char/int arguments
// are obfuscation. The logger is the one their twins (RenameDialog.GetLogger,
// HedgeHistoryChartPart.GetLogger) return.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioRecord
    {
        internal static Logger GetLogger(char key1, int key2)
        {
            return Logger.Debugger;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal partial class Simulation
    {
        internal static Logger GetLogger(char key1, int key2)
        {
            return Logger.Debugger;
        }
    }
}
