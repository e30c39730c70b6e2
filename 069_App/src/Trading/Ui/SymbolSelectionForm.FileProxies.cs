// More proxy wrappers that the LannoVia files and the Trading.Ui forms call and that are not in the tree; each does what
// its name and arguments say, and the trailing key arguments are ignored.
using System;
using System.IO;
using System.Text;
using System.Threading;
using DataFeed;

namespace Trading.Ui
{
    internal sealed partial class SymbolSelectionForm
    {
        internal static bool IsEmptyOrMissingFile<T0>(T0 text, int key1, char key2) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }

        internal static string GetSymbolName<T0>(T0 selection, int key1, int key2) where T0 : SymbolSelection
        {
            return selection.Name;
        }

        internal static void SleepRetry(int milliseconds, int key1, int key2)
        {
            Thread.Sleep(milliseconds);
        }

        internal static string GetExceptionText(Exception ex, int index, char key1, int key2)
        {
            return ex.Message;
        }

        internal static byte[] GetBytes<T0, T1>(T0 encoding, T1 text, int key1, int key2) where T0 : Encoding where T1 : class
        {
            return encoding.GetBytes(text as string);
        }

        internal static void EnsureDirectory(string path, char key1, int key2)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }
    }

    internal sealed partial class PropertyGridControl
    {
        internal static bool IsOrderPending<T0>(T0 order, char key1 = default, int key2 = 0) where T0 : RealMarketOrder
        {
            return order.IsPending;
        }

        internal static string GetIdentifier<T0>(T0 selection, int key1, char key2) where T0 : SymbolSelection
        {
            return selection.Identifier;
        }

        internal static void SetFilledPrice<T0>(T0 order, double price, int key1, char key2) where T0 : RealMarketOrder
        {
            order.FilledPrice = price;
        }

        internal static bool IsCacheExpired(string fileName, bool weekTest, char key1, int key2)
        {
            return OptionChain.IsChainCacheExpired(fileName, weekTest);
        }
    }

    internal sealed partial class QuoteRecord
    {
        internal static bool CompareDates(DateTime first, DateTime second, int key1, int key2)
        {
            return first < second;
        }

        internal static DateTime GetBarDate<T0>(T0 bar, char key1, char key2) where T0 : BarInterface
        {
            return bar.Date;
        }

        internal static void StopThread<T0>(T0 thread, char key1, char key2) where T0 : class
        {
            (thread as Thread).Abort();
        }
    }

    internal sealed partial class OrderEntryPanel
    {
        internal static zalneBex.Logger GetLogger(char key1, int key2)
        {
            return zalneBex.Logger.DFIWBank;
        }
    }
}
