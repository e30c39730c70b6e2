// What CtlPremiumIntelligence's pieces (CtlPremiumIntelligence.cs, .Commands, .DataLoading, .ViewState, .InitializeComponent, .Handlers: the premium intelligence panel) call and no file
// holds: its run's state CalculationState, and proxy wrappers in the classes the calls name, each doing what its
// name and arguments say (the trailing char/int arguments are obfuscation). The resource texts' table is not in the
// source, so they give no text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using galdaLio.Strategies;
using galdaLio.Underlyings;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class CtlPremiumIntelligence
    {
        // One run of Calculate: the panel and the symbols it scans. The loop runs off the UI thread: it shows which symbol
        // of how many is at work (RangeBounds, shown by RefreshView) and scans each through LoadPremiumData until the run is
        // cancelled; at its end the panel is told (message 1026, ApplyTimerState) to stop the timer and free the start.
        internal sealed partial class CalculationState
        {
            internal CtlPremiumIntelligence Owner;

            internal HashSet<SymbolDefinition> Symbols;

            internal void RunSymbolLoop()
            {
                int index = 0;
                foreach (SymbolDefinition symbol in Symbols)
                {
                    if (Owner.cancellationSource.IsCancellationRequested)
                        break;
                    index++;
                    Owner.strategy.RangeBounds.Value = new Tuple<int, int>(index, Symbols.Count);
                    Owner.LoadPremiumData(symbol);
                }
            }

            internal void OnTaskCompleted(Task task)
            {
                UIExtensions.PostMessage(Owner.strategy.WindowHandle, 1026u, IntPtr.Zero, IntPtr.Zero);
            }
        }

        // A type the panel's string lookup takes as a key (typeof); no file declares it.
        internal sealed class PremiumDataResolver
        {
        }

        internal static void SetControlEnabled<T0>(T0 control, bool enabled, char key1, int key2) where T0 : Control
        {
            control.Enabled = enabled;
        }
    }

    public partial class PremiumIntelligenceData
    {
        internal static string CombinePaths(string first, string second, char key1, int key2)
        {
            return Path.Combine(first, second);
        }

        // As SymbolDefinitionList's: the whole record (SerializationSupport.Write) into a compressed file; errors are
        // logged and reported as false.
        public bool SaveToFileBinary(string fileName, bool withOptionsChain = false)
        {
            try
            {
                using (var source = new FileStream(fileName, FileMode.Create))
                using (var zipped = new System.IO.Compression.GZipStream(source, System.IO.Compression.CompressionMode.Compress, false))
                using (BinaryWriter writer = new BinaryWriter(zipped))
                    writer.Write(this, withOptionsChain);
                return true;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
                return false;
            }
        }

        // As SymbolDefinitionList's: null for a missing file; a file that does not start with the GZip header is read as
        // written uncompressed.
        public static PremiumIntelligenceData LoadFromFileBinary(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;
            if (!File.Exists(fileName))
                return null;
            try
            {
                using (var source = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    bool isZipped = true;
                    if (source.CanSeek)
                    {
                        int first = source.ReadByte();
                        int second = source.ReadByte();
                        source.Seek(0, SeekOrigin.Begin);
                        isZipped = first == 31 && second == 139;
                    }
                    if (isZipped)
                    {
                        using (var zipped = new System.IO.Compression.GZipStream(source, System.IO.Compression.CompressionMode.Decompress, false))
                        using (BinaryReader reader = new BinaryReader(zipped))
                            return reader.ReadPremiumIntelligenceData();
                    }
                    using (BinaryReader reader = new BinaryReader(source))
                        return reader.ReadPremiumIntelligenceData();
                }
            }
            catch (Exception ex)
            {
                outException = ex;
                if (logErrors)
                    zalneBex.Logger.Iceberg.Error(ex);
                return null;
            }
        }
    }

    public partial class PIEntry
    {
        // The characters a file name cannot hold, each put as the given text.
        internal static string CleanFileName(string name, string replacement, int key1, int key2)
        {
            foreach (char invalid in Path.GetInvalidFileNameChars())
                name = name.Replace(invalid.ToString(), replacement);
            return name;
        }

        internal static int MinimumValue(int first, int second, int key1, int key2)
        {
            return Math.Min(first, second);
        }
    }

    public partial class SymbolDefinitionList
    {
        internal static void AssignOptionsChain<T0>(T0 underlying, OptionChain chain, char key1, int key2) where T0 : Underlying
        {
            underlying.SetOptionsChain(chain);
        }
    }

    public partial class AddOptionToStrategyEventArgs
    {
        internal static bool IsCancellationPending<T0>(T0 source, int key1, int key2) where T0 : System.Threading.CancellationTokenSource
        {
            return source.IsCancellationRequested;
        }

        internal static bool AddSecurityToContext<T0, T1>(T0 context, T1 security, int key1, int key2) where T0 : StrategyContext where T1 : galdaLio.Security
        {
            return context.AddSecurity(security);
        }
    }
}

namespace IxroLio.Tools
{
    public partial class FrmExportSettings
    {
        // The underlying of a symbol on its data feed (StrategyContext's).
        internal static object CreateUnderlying<T0>(object dataFeed, T0 symbol, int key1, char key2) where T0 : SymbolSelection
        {
            return StrategyContext.CreateUnderlying((IDataFeed)dataFeed, symbol);
        }
    }

    public partial class ctlVolatilityCalculator
    {
        internal static double RoundValue(double value, int key1, int key2)
        {
            return Math.Round(value);
        }
    }
}

namespace IxroLio.Tools.Properties
{
    internal sealed partial class Resources
    {
        // The panel's handler that sets its splitter from its width: called when the control's size changes.
        internal static void AddControlHandler<T0>(T0 control, EventHandler handler) where T0 : Control
        {
            control.SizeChanged += handler;
        }
    }
}

namespace IxroLio.Tools.Resources
{
    internal sealed partial class CtlPremiumIntelligence
    {
        internal static string LookupString008()
        {
            return string.Empty;
        }

        internal static string LookupString009()
        {
            return string.Empty;
        }

        internal static string LookupString048()
        {
            return string.Empty;
        }

        internal static string LookupString061()
        {
            return string.Empty;
        }

        internal static string LookupString064()
        {
            return string.Empty;
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class AnalysisGridPanel
    {
        internal static string GetSymbolText<T0>(T0 symbol, char key1, char key2) where T0 : SymbolSelection
        {
            return symbol.Symbol;
        }
    }

    internal sealed partial class SymbolGridControl
    {
        internal void AddSelectionChanged(EventHandler<EventArgs> handler)
        {
            SelectionChanged += handler;
        }
    }
}
