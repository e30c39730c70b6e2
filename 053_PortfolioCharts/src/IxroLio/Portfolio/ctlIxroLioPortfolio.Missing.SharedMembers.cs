using galdaLio.Portfolio;
using calneVo;
using zalneBex;

namespace IxroLio.Portfolio
{
    // Members ctlIxroLioPortfolio's pieces read and no piece declares.
    public partial class ctlIxroLioPortfolio
    {
        // The log UpdateRecalcInterval writes to; its twins (.3.cs's handlers) log through the
        // debugger logger.
        private static readonly Logger logger = Logger.Debugger;

        // The copy job Clone fills (Owner, BaseName) and SavePortfolio reads.
        internal sealed partial class PortfolioSaver
        {
            internal ctlIxroLioPortfolio Owner;
            internal string BaseName;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    internal sealed partial class ctlStrategiesQuickAlerts
    {
        // The redraw request the portfolio's OnReload handler raises and the recalc timer's tick
        // takes; created with the other flags in ctlIxroLioPortfolio's constructors.
        internal partial struct FormState
        {
            internal ThreadSafeBool RedrawRequested;

            // As in ctlStrategiesQuickAlerts.cs (not built): the portfolio the
            // control shows, which its Portfolio, ID and Title read, and the handlers its OnOpenPortfolioFile adds.
            internal PortfolioData Portfolio;

            internal System.EventHandler<string> StatusChanged;
        }
    }

    // The texts ctlIxroLioPortfolio's layout save and default-layout messages read; the resource table
    // they come from is not in the source, so each gives no text.
    internal static partial class ctlPortfolio
    {
        internal static string GetTextA() => string.Empty;
        internal static string GetTextB() => string.Empty;
        internal static string GetTextE() => string.Empty;
        internal static string GetTextF() => string.Empty;
        internal static string GetTextG() => string.Empty;
        internal static string GetTextH() => string.Empty;
    }
}
