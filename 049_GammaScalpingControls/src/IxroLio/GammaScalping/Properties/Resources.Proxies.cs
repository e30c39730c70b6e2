// Not in the source: the obfuscator's proxy wrappers that the gamma scalping panel calls on this class and
// that no file holds; the trailing char/int arguments are obfuscation.
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.GammaScalping.Properties
{
    internal static partial class Resources
    {
        // The string table this decoder reads is not in the source, so it returns no text.
        internal static string DecodeString(int a, int b, int c, int d)
        {
            return string.Empty;
        }

        internal static galdaLio.GammaScalping GetGammaScalping<T0>(T0 strategy, int key, int check) where T0 : StrategyContext
        {
            return strategy.GammaScalping;
        }

        internal static bool CanBeTraded<T0>(T0 security, int key, int check) where T0 : Security
        {
            return security.CanTrade;
        }

        internal static IDataFeed GetRealtimeSource<T0>(T0 security, int key, int check) where T0 : Security
        {
            return security.DataFeed;
        }

        internal static SymbolSelection GetSymbolSelection<T0>(T0 security, char key, char check) where T0 : Security
        {
            return security.Symbol;
        }

        internal static bool AreEqual<T0, T1>(T0 first, T1 second, char key, int check)
            where T0 : SymbolSelection
            where T1 : SymbolSelection
        {
            return first == second;
        }

        internal static void DisposeTimer<T0>(T0 timer, char key, int check) where T0 : class
        {
            ((System.Threading.Timer)(object)timer).Dispose();
        }

        internal static int GetMessageId(ref Message message, char key, int check)
        {
            return message.Msg;
        }

        // These bodies are not pinned by any caller (the twin loop in 056 asks ctlBasket.IsBasket, whose body is in no
        // file): it reads false.
        internal static bool ReadSecurityFlag<T0>(T0 security, int key, int check) where T0 : Security
        {
            return false;
        }
    }
}
