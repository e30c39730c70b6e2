using System;
using System.Threading.Tasks;

namespace PortfolioCharts
{
    // The empty-text test SecurityFactory.EmptySecurities makes, the window message's id
    // SeriesPartControl's WndProc compares, the task start its recalculation runs through, the pair's volatility term structure
    // SecurityPricer fills (without reading the database) and the title text PortfolioChartControl2 shows (a resource text not
    // in the source: empty); no file holds them.
    internal sealed partial class ctlExpositionByExpiryHistogram
    {
        internal static bool IsEmpty<T0>(T0 text, char key1, char key2) where T0 : class => string.IsNullOrEmpty(text as string);

        internal static int GetMessageId(ref System.Windows.Forms.Message message, int key1, int key2) => message.Msg;

        internal static object GetTermStructure(string pair, bool readFromDatabase, int key1, int key2) => elbeRen.FXVolatilityTermStructure.GetInstance(pair, readFromDatabase);

        internal static string GetTitleText() => string.Empty;

        internal static Task StartTask(TaskFactory factory, Action action, int key1, int key2) => factory.StartNew(action);
    }
}
