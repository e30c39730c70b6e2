/*
 * Builds the window's shared lookup data once and turns instruments, option-chain elements and
 * symbol selections into uniform display rows. The static constructor attaches a resource
 * resolver, fills two string maps and a small preset symbol set, clears a loading flag and creates
 * a thread-safe cache of row lists per key. When a load task ends, FinishLoadOnUiThread moves
 * control to the UI thread, where CompleteLoading refreshes the tree, clears the instance loading
 * state and runs post-loading actions, in that order. ChainItem reads SymbolNameMap for its type
 * name, while the nested helper classes hold callbacks and captured state whose signatures fit
 * delegates and dictionary updates.
 */
using calneVo;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;

namespace OrderEntry
{
    internal sealed partial class BrokerSymbolWindow : SymbolSelectionWindow
    {
        /// <summary>
        /// Runs once, before the first instance or static member of BrokerSymbolWindow is used, so
        /// every ChainItem constructor below can count on SymbolNameMap already being filled.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static BrokerSymbolWindow()
        {
            // Done first, so the resolver is in place before any of the string helpers below are
            // called.
            AssemblyResolverAttribute.AttachResourceResolver();

            // Maps a type key to the type name a row shows; ChainItem falls back to the raw key
            // when a lookup misses. A collection initializer calls Add, so two equal keys would
            // throw during type initialization, and every later use of the type would then fail
            // with TypeInitializationException.
            SymbolNameMap = new Dictionary<string, string>()
            {
                { AssemblyResolverAttribute.DecodeStringKeyed(4, '/', 197283525, null), BririRioParametersPanel.ResolveString(0, 997148661, 15) },
                { NewOrderRequest.LookupString(2061515141, '\u0085', 8, 11L), StringDecoder.DecodeString(1830014436, 0, 30) },
                { AssemblyResolverAttribute.DecodeStringKeyed(5, '.', 197283495, null), AssemblyResolverAttribute.DecodeString(612440671, '½', 6) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627769, null, 0), BririRioParametersPanel.ResolveString(1, 997148640, 3) },
                { NewOrderRequest.LookupString(2061515143, '¿', 1, 1L), StringDecoder.DecodeString(1830014456, 5, 18) },
                { AssemblyResolverAttribute.DecodeStringKeyed(6, 'c', 197283511, null), AssemblyResolverAttribute.DecodeString(612440652, '¯', 5) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627756, null, 3), BririRioParametersPanel.ResolveString(3, 997147664, 12) },
                { NewOrderRequest.LookupString(2061515157, 'P', 0, 5L), StringDecoder.DecodeString(1830014410, 1, 1) },
                { AssemblyResolverAttribute.DecodeStringKeyed(5, '\u0013', 197283468, null), AssemblyResolverAttribute.DecodeString(612440633, 'b', 8) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627974, null, 0), AssemblyResolverAttribute.DecodeString(612440532, '\u0098', 4) },
                { AssemblyResolverAttribute.DecodeStringKeyed(7, '\u001E', 197283606, null), StringDecoder.DecodeString(1830014427, 5, 5) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573628401, null, 3), AssemblyResolverAttribute.DecodeString(612440632, '¶', 2) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627751, null, 1), BririRioParametersPanel.ResolveString(5, 997147679, 12) },
                { NewOrderRequest.LookupString(2061515235, '=', 3, 1L), StringDecoder.DecodeString(1830014251, 4, 19) },
                { StringDecoder.DecodeString(1830014064, 6, 25), NewOrderRequest.LookupString(2061515288, 'J', 4, 7L) },
                { AssemblyResolverAttribute.DecodeString(612440487, 'ã', 1), BririRioParametersPanel.ResolveString(0, 997147656, 10) },
                { NewOrderRequest.LookupString(2061515256, '\u0011', 2, 10L), StringDecoder.DecodeString(1830014248, 1, 29) },
                { AssemblyResolverAttribute.DecodeStringKeyed(2, 'Õ', 197283456, null), AssemblyResolverAttribute.DecodeString(612440610, '6', 0) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627669, null, 4), BririRioParametersPanel.ResolveString(7, 997147710, 7) },
                { NewOrderRequest.LookupString(2061515202, '9', 0, 2L), StringDecoder.DecodeString(1830014220, 3, 23) },
                { AssemblyResolverAttribute.DecodeStringKeyed(1, '(', 197283485, null), AssemblyResolverAttribute.DecodeString(612440622, 'ú', 2) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627658, null, 0), BririRioParametersPanel.ResolveString(0, 997147686, 9) },
                { NewOrderRequest.LookupString(2061515204, 'O', 0, 2L), StringDecoder.DecodeString(1830014209, 8, 25) },
                { AssemblyResolverAttribute.DecodeStringKeyed(0, 'u', 197283479, null), AssemblyResolverAttribute.DecodeString(612440592, '\u001A', 8) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627706, null, 0), BririRioParametersPanel.ResolveString(8, 997147741, 6) },
                { NewOrderRequest.LookupString(2061515053, '\u0097', 5, 4L), StringDecoder.DecodeString(1830014231, 3, 30) },
                { AssemblyResolverAttribute.DecodeStringKeyed(2, '\u0007', 197283427, null), AssemblyResolverAttribute.DecodeString(612440583, '¬', 5) }
            };

            // Filled the same way as SymbolNameMap, so the same rule on duplicate keys and
            // type-initialization failure applies here.
            MarketCodeMap = new Dictionary<string, string>()
            {
                { NewOrderRequest.LookupString(2061515064, 'µ', 1, 9L), NewOrderRequest.LookupString(2061515067, 'ã', 2, 12L) },
                { AssemblyResolverAttribute.DecodeStringKeyed(8, '»', 197283443, null), AssemblyResolverAttribute.DecodeString(612440586, 'ª', 6) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627699, null, 1), AssemblyResolverAttribute.DecodeStringFromKey(null, 573627698, null, 0) },
                { NewOrderRequest.LookupString(2061515069, '\u001B', 0, 9L), StringDecoder.DecodeString(1830014308, 1, 29) },
                { AssemblyResolverAttribute.DecodeStringKeyed(2, ')', 197283440, null), AssemblyResolverAttribute.DecodeString(612440824, 'Þ', 0) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627688, null, 3), BririRioParametersPanel.ResolveString(0, 997147741, 5) },
                { NewOrderRequest.LookupString(2061515056, 'Ç', 6, 2L), StringDecoder.DecodeString(1830014317, 8, 25) },
                { AssemblyResolverAttribute.DecodeStringKeyed(2, 'À', 197283403, null), StringDecoder.DecodeString(1830014309, 0, 13) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627688, null, 8), BririRioParametersPanel.ResolveString(7, 997147715, 9) },
                { NewOrderRequest.LookupString(2061515019, '\u009B', 4, 14L), StringDecoder.DecodeString(1830014335, 2, 16) },
                { AssemblyResolverAttribute.DecodeStringKeyed(1, '\\', 197283393, null), StringDecoder.DecodeString(1830014310, 3, 22) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627611, null, 2), BririRioParametersPanel.ResolveString(4, 997147751, 7) },
                { NewOrderRequest.LookupString(2061515013, '0', 5, 0L), StringDecoder.DecodeString(1830014317, 8, 27) },
                { AssemblyResolverAttribute.DecodeStringKeyed(4, 'Î', 197283395, null), AssemblyResolverAttribute.DecodeString(612440804, 'ª', 7) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627604, null, 2), BririRioParametersPanel.ResolveString(4, 997147795, 1) },
                { NewOrderRequest.LookupString(2061515036, 'ý', 5, 14L), StringDecoder.DecodeString(1830014320, 3, 29) },
                { AssemblyResolverAttribute.DecodeStringKeyed(1, '\u009F', 197283423, null), BririRioParametersPanel.ResolveString(1, 997147746, 4) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627599, null, 0), BririRioParametersPanel.ResolveString(5, 997147805, 4) },
                { NewOrderRequest.LookupString(2061515025, 'Þ', 3, 8L), StringDecoder.DecodeString(1830014636, 5, 31) },
                { AssemblyResolverAttribute.DecodeStringKeyed(6, '\u009D', 197283411, null), AssemblyResolverAttribute.DecodeString(612440775, '>', 4) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627585, null, 5), BririRioParametersPanel.ResolveString(2, 997147784, 9) },
                { NewOrderRequest.LookupString(2061515113, '×', 2, 3L), StringDecoder.DecodeString(1830014652, 8, 2) },
                { AssemblyResolverAttribute.DecodeStringKeyed(0, 'ð', 197283372, null), AssemblyResolverAttribute.DecodeString(612440758, '\u000F', 2) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627642, null, 7), BririRioParametersPanel.ResolveString(6, 997147810, 8) },
                { NewOrderRequest.LookupString(2061515118, 'ó', 2, 7L), StringDecoder.DecodeString(1830014606, 5, 22) },
                { AssemblyResolverAttribute.DecodeStringKeyed(3, ';', 197283360, null), AssemblyResolverAttribute.DecodeString(612440741, '\u0092', 5) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627644, null, 6), BririRioParametersPanel.ResolveString(4, 997147859, 15) },
                { NewOrderRequest.LookupString(2061515117, '#', 8, 13L), StringDecoder.DecodeString(1830014696, 8, 20) },
                { AssemblyResolverAttribute.DecodeStringKeyed(0, 'Þ', 197283386, null), AssemblyResolverAttribute.DecodeString(612440736, '¬', 8) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627633, null, 2), BririRioParametersPanel.ResolveString(0, 997147868, 1) },
                { NewOrderRequest.LookupString(2061515126, '²', 8, 1L), StringDecoder.DecodeString(1830014663, 2, 2) },
                { AssemblyResolverAttribute.DecodeStringKeyed(2, '<', 197283379, null), AssemblyResolverAttribute.DecodeString(612440735, '3', 5) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627624, null, 0), BririRioParametersPanel.ResolveString(3, 997147895, 0) },
                { NewOrderRequest.LookupString(2061515125, '\u0007', 2, 12L), AssemblyResolverAttribute.DecodeString(612440722, 'j', 8) },
                { AssemblyResolverAttribute.DecodeStringKeyed(6, '\t', 197283342, null), AssemblyResolverAttribute.DecodeString(612440710, 'X', 5) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627616, null, 1), StringDecoder.DecodeString(1830014317, 8, 30) },
                { NewOrderRequest.LookupString(2061515081, 'ö', 1, 10L), StringDecoder.DecodeString(1830014673, 8, 29) },
                { AssemblyResolverAttribute.DecodeStringKeyed(6, 'Ú', 197283337, null), AssemblyResolverAttribute.DecodeString(612440948, '×', 8) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627549, null, 3), BririRioParametersPanel.ResolveString(5, 997147926, 15) },
                { NewOrderRequest.LookupString(2061515075, '\u0001', 2, 8L), StringDecoder.DecodeString(1830014674, 2, 15) },
                { AssemblyResolverAttribute.DecodeStringKeyed(7, 'Ì', 197283329, null), AssemblyResolverAttribute.DecodeString(612440939, '¿', 8) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627536, null, 7), BririRioParametersPanel.ResolveString(6, 997147929, 9) },
                { NewOrderRequest.LookupString(2061515097, '÷', 3, 8L), StringDecoder.DecodeString(1830014519, 8, 9) },
                { AssemblyResolverAttribute.DecodeStringKeyed(4, '¹', 197283353, null), AssemblyResolverAttribute.DecodeString(612440917, '¹', 6) },
                { AssemblyResolverAttribute.DecodeStringFromKey(null, 573627533, null, 1), BririRioParametersPanel.ResolveString(0, 997147935, 1) },
                { NewOrderRequest.LookupString(2061515094, 'E', 5, 11L), StringDecoder.DecodeString(1830014466, 4, 5) }
            };

            // Unlike the maps above, a HashSet initializer ignores a repeated value because Add
            // just returns false, so the set holds at most three entries.
            loadedSymbols = new HashSet<string>()
            {
                AssemblyResolverAttribute.DecodeStringKeyed(4, '/', 197283605, null),
                AssemblyResolverAttribute.DecodeString(612440481, '`', 7),
                AssemblyResolverAttribute.DecodeStringKeyed(6, '©', 197283482, null)
            };

            // Starts false, so CachedDelegates.StartBackgroundLoad returns at once until some
            // caller sets the flag.
            IsLoading = new ThreadSafeBool(false);

            // Concurrent, so load threads and the UI thread can read and replace a key's row list
            // without extra locking; ChainBatch.GetEntries has the (key, old list) shape of an
            // update delegate for it.
            symbolCache = new ConcurrentDictionary<string, List<ChainItem>>();
        }

        /// <summary>
        /// Has the signature of a task continuation; the task argument is never read, so completion
        /// runs whether the task finished, faulted or was cancelled.
        /// </summary>
        private void FinishLoadOnUiThread(Task e)
        {
            // Invoke on a disposed or disposing control throws, so a load that ends after the
            // window starts closing is dropped here instead.
            if (IsDisposed || Disposing)
            {
                return;
            }

            // Invoke is synchronous: the background thread waits here until CompleteLoading has
            // finished on the UI thread.
            this.Invoke(new MethodInvoker(CompleteLoading));
        }

        /// <summary>
        /// Order matters: the tree is rebuilt before the loading state is cleared, and post-loading
        /// actions run last, so they see the new tree with loading already off.
        /// </summary>
        private void CompleteLoading()
        {
            RefreshSymbolTree();

            // Reached on the UI thread when called through FinishLoadOnUiThread, since that path
            // goes through Invoke.
            loading.SetNoInvoke(false);

            RunPostLoadingActions();
        }

        /// <summary>
        /// One row of the symbol list. The string fields start empty, so a constructor that returns
        /// early on null input still leaves non-null text, though a non-null source with null
        /// fields can overwrite them with null.
        /// </summary>
        private sealed class ChainItem
        {
            /// <summary>
            /// Set only by the instrument constructor; the other two constructors fill Selection
            /// instead, and the empty constructor or null input leaves both null.
            /// </summary>
            public TelvaLio.InstrumentModel Instrument;

            public DataFeed.SymbolSelection Selection;

            public string DisplayName = string.Empty;

            public string Ticker = string.Empty;

            public string Isin = string.Empty;

            public string TypeName = string.Empty;

            public string Currency = string.Empty;

            /// <summary>
            /// Only the instrument constructor sets this; rows built from option-chain elements or
            /// selections always keep false.
            /// </summary>
            public bool HasOptions;
            public ChainItem()
            {
            }

            /// <summary>
            /// Copies the instrument's fields; the type name is mapped through SymbolNameMap.
            /// Dictionary.TryGetValue throws ArgumentNullException on a null key, so an instrument
            /// whose type is null fails here rather than falling back.
            /// </summary>
            public ChainItem(TelvaLio.InstrumentModel instrument)
            {
                // A null instrument yields a row with only the default values, the same as the
                // empty constructor.
                if (instrument == null) return;

                Instrument = instrument;
                DisplayName = instrument.name;
                Ticker = instrument.symbol;
                Isin = instrument.isincode;
                // A missing key makes TryGetValue set TypeName to null, and the next line then
                // replaces it with the raw type; for example, a type absent from the map is shown
                // exactly as the instrument gives it.
                if (!BrokerSymbolWindow.SymbolNameMap.TryGetValue(instrument.type, out TypeName))
                    TypeName = instrument.type;
                Currency = instrument.currency;
                HasOptions = instrument.hasOptions == true;
            }

            /// <summary>
            /// Both the element and its Symbol are checked, because every field below is read
            /// through Symbol.
            /// </summary>
            public ChainItem(DataFeed.OptionChainElement q)
            {
                if (q == null || q.Symbol == null) return;

                Selection = q.Symbol;
                DisplayName = q.Symbol.Name();
                Ticker = q.Symbol.Symbol;
                Isin = q.Symbol.ISIN;
                // The key is fixed rather than taken from the element, so every option-chain row
                // gets the same type name: the mapped value if the key is in the map, else the
                // fixed fallback below.
                if (!BrokerSymbolWindow.SymbolNameMap.TryGetValue(StringDecoder.DecodeString(1830014070, 0, 4), out TypeName))
                    TypeName = NewOrderRequest.LookupString(2061515289, 'é', 5, 13L);
                Currency = q.Symbol.Currency;
            }

            /// <summary>
            /// Same pattern as the option-chain constructor but with its own fixed key and
            /// fallback, so all selection rows share one type name.
            /// </summary>
            public ChainItem(DataFeed.SymbolSelection selection)
            {
                if (selection == null) return;

                Selection = selection;
                DisplayName = selection.Name();
                Ticker = selection.Symbol;
                Isin = selection.ISIN;
                if (!BrokerSymbolWindow.SymbolNameMap.TryGetValue(AssemblyResolverAttribute.DecodeStringFromKey(null, 573627971, null, 5), out TypeName))
                    TypeName = AssemblyResolverAttribute.DecodeString(612440530, 'Î', 2);
                Currency = selection.Currency;
            }
        }

        /// <summary>
        /// A singleton Instance with static delegate fields; each instance method's signature fits
        /// one of them: SelectValue fits ValueSelector, StartBackgroundLoad fits PostLoadAction,
        /// and the two Keep methods fit MapInstrument and MapInstrumentFallback.
        /// </summary>
        [Serializable]
        private sealed class CachedDelegates
        {
            public static readonly CachedDelegates Instance = new CachedDelegates();

            public static Func<KeyValuePair<string, string>, string> ValueSelector;

            public static Action PostLoadAction;

            public static Func<string, TelvaLio.InstrumentModel, TelvaLio.InstrumentModel> MapInstrument;

            public static Func<string, TelvaLio.InstrumentModel, TelvaLio.InstrumentModel> MapInstrumentFallback;

            /// <summary>
            /// Projects a key/value pair to its value, e.g. the pair (key, name) gives name, which
            /// fits a Select over SymbolNameMap or MarketCodeMap.
            /// </summary>
            internal string SelectValue(KeyValuePair<string, string> e)
            {
                string value = e.Value;

                return value;
            }

            /// <summary>
            /// Blocks the calling thread, polling the static loading flag until it reads false; if
            /// the flag is already false it returns at once, and if it never clears the call does
            /// not return.
            /// </summary>
            internal void StartBackgroundLoad()
            {
                while (BrokerSymbolWindow.IsLoading.Value)
                {
                    // Each pass waits about 100 ms, so the return can trail the flag change by up
                    // to that long.
                    Task.Delay(100).Wait();
                }
            }

            /// <summary>
            /// Ignores the key and returns the instrument passed in, so used as a (key, value)
            /// callback it keeps the given instrument as is.
            /// </summary>
            internal TelvaLio.InstrumentModel KeepInstrument(string string_0, TelvaLio.InstrumentModel instrumentModel_1)
            {
                return instrumentModel_1;
            }

            /// <summary>
            /// Same behaviour as KeepInstrument, kept as a separate delegate target.
            /// </summary>
            internal TelvaLio.InstrumentModel KeepInstrumentFallback(string string_0, TelvaLio.InstrumentModel instrumentModel_1)
            {
                return instrumentModel_1;
            }
        }

        /// <summary>
        /// Carries a prepared row list so it can be handed to a dictionary update as a closure.
        /// </summary>
        private sealed class ChainBatch
        {
            public List<ChainItem> Entries;

            /// <summary>
            /// Ignores both the key and the existing list and returns Entries, so an update with it
            /// replaces the cached list for that key wholesale.
            /// </summary>
            internal List<ChainItem> GetEntries(string k, List<ChainItem> v)
            {
                return Entries;
            }
        }

        /// <summary>
        /// Captures the window and an event's sender and arguments so that a later parameterless
        /// call can replay them into LoadInstruments.
        /// </summary>
        private sealed class EventRelay
        {
            public BrokerSymbolWindow Owner;
            public object Sender;
            public System.EventArgs Args;

            /// <summary>
            /// Owner must be set before this runs, or the call throws NullReferenceException.
            /// </summary>
            internal void RaiseChanged()
            {
                Owner.LoadInstruments(Sender, Args);
            }
        }
    }
}
