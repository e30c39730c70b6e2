// What the premium intelligence records (PIEntry, SymbolDefinition, SymbolDefinitionList and their SerializationSupport,
// which also holds the Monte Carlo panel's state) call and no file of the part holds: PremiumIntelligenceData's
// members, and proxy wrappers in the classes the calls name. Each proxy does what its name and arguments say; the
// trailing char/int arguments are obfuscation, and where one name stands for several behaviours the keys
// (key1 ^ key2) choose, each case saying what pins it. Colour proxies whose key no call pins give Color.Empty.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security;
using DataFeed;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    // The data of one premium intelligence workspace: the symbols it scans and the entries it found (CtlPremiumIntelligence
    // builds it from these two and names it by its file).
    public partial class PremiumIntelligenceData
    {
        public SymbolDefinitionList SymbolDefinitions { get; set; }

        public List<PIEntry> Results { get; set; }

        public string FileName { get; set; }

        // What a SymbolDefinition holds of its symbol: the selection, its colour and its last price.
        internal struct SymbolSelectionEntry
        {
            internal DataFeed.SymbolSelection Selection;
            internal Color HighlightColor;
            internal double? OptionalValue;
        }

        // The record SerializationSupport.Write puts after its marker: the symbol list, the count and the entries, each
        // through the writers SerializationSupport holds for them; ReadBinary reads the same back.
        internal void WriteBinary(BinaryWriter writer, bool withOptionsChain)
        {
            writer.WriteSymbolDefinitionList(SymbolDefinitions, withOptionsChain);
            int count = Results?.Count ?? 0;
            writer.Write(count);
            for (int i = 0; i < count; i++)
                writer.WritePIEntry(Results[i]);
        }

        internal static PremiumIntelligenceData ReadBinary(BinaryReader reader)
        {
            var data = new PremiumIntelligenceData { SymbolDefinitions = reader.ReadSymbolDefinitionList(), Results = new List<PIEntry>() };
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                PIEntry entry = reader.ReadPIEntry();
                if (entry != null)
                    data.Results.Add(entry);
            }
            return data;
        }

        internal static bool ReadFlag(BinaryReader reader, int key1, char key2)
        {
            return reader.ReadBoolean();
        }
    }

    public partial class AddOptionToStrategyEventArgs
    {
        internal static int GenerateRandomValue<T0>(T0 random, int maxValue, int key1, int key2) where T0 : Random
        {
            return random.Next(maxValue);
        }
    }

    public partial class PIEntry
    {
        // The block calneVo.LoadSave.Write puts down (its length, then its bytes), read back into the stream.
        internal static void ReadStream(BinaryReader reader, MemoryStream stream, char key1, int key2)
        {
            calneVo.LoadSave.Read(reader, stream);
        }

        internal static void ReadStream(BinaryReader reader, MemoryStream stream)
        {
            calneVo.LoadSave.Read(reader, stream);
        }
    }

    public partial class SymbolDefinitionList
    {
        internal static string GetTradingClass(DataFeed.OptionChainTradingClassExpirySelection selection, int key1, int key2)
        {
            return selection.TradingClass;
        }
    }
}

namespace IxroLio.UI.Internals
{
    // The block writer SymbolDefinitionList names; it is calneVo.LoadSave.Write, whose block PIEntry.ReadStream reads.
    internal static class Support
    {
        internal static void CopyData(MemoryStream stream, BinaryWriter target)
        {
            calneVo.LoadSave.Write(target, stream);
        }
    }
}

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluator
    {
        // The calls pin key 41 as the smaller of the two (a factor capped at 7 days, then floored at 1) and key 42 as the
        // larger (a divisor kept away from zero), as in ႥႷ; the delta factor capped at 1 (key 876) takes the smaller too.
        internal static double ApplyBoundFunction(double first, double second, char key1, char key2)
        {
            if ((key1 ^ key2) == 42)
                return Math.Max(first, second);
            return Math.Min(first, second);
        }

        internal static Color GetLightStyleColor(Color darkStyleColor, int key1, char key2)
        {
            return Color.Empty;
        }
    }

    // Moved from DpdChartControl.WorkspaceRestore.cs, which SymbolDefinition calls;
    // its SerializationSupport.Write is DataFeed's option chain writer, called in its extension form (IxroLio.Tools.SerializationSupport
    // holds none, and two parts hold a DataFeed.SerializationSupport).
    public partial class DpdChartControl
    {
        [SecuritySafeCritical]
        internal static void WriteOptionChain<T0, T1>(T0 d, T1 e, int m, int x) where T0 : BinaryWriter where T1 : OptionChain
        {
            d.Write(e);
        }
    }

    public partial class FrmExportSettings
    {
        internal static int ReadInt32Value<T0>(T0 reader, int key1, char key2) where T0 : BinaryReader
        {
            return reader.ReadInt32();
        }
    }

    public partial class ProbabilityMapCalculator
    {
        internal static void WriteSymbolSelection(BinaryWriter writer, DataFeed.SymbolSelection selection, char key1, char key2)
        {
            writer.Write(selection);
        }

        internal static bool IsEmptyValue<T0>(T0 value, char key1, int key2) where T0 : class
        {
            return string.IsNullOrEmpty(value as string);
        }
    }

    public static partial class SerializationSupport
    {
        internal static bool IsInfiniteValue(double value, int key1, char key2)
        {
            return double.IsInfinity(value);
        }
    }

    internal static partial class PropertyAccessors
    {
        internal static DateTime GetExpiry<T0>(T0 selection, int key1, int key2) where T0 : DataFeed.OptionChainTradingClassExpirySelection
        {
            return selection.Expiry;
        }
    }
}

namespace IxroLio.Tools.Forms
{
    internal partial class CtlAnalysisChartSettingsAxis
    {
        internal static void WriteString(BinaryWriter writer, string value, char key1, int key2)
        {
            writer.Write(value);
        }
    }

    public partial class frmAnalysisChartSettings
    {
        internal static void WriteInt(BinaryWriter writer, int value, int key1, int key2)
        {
            writer.Write(value);
        }

        // PIEntry.WriteTo writes the time to expiry in milliseconds (GetDurationInUnit, key 27).
        internal static TimeSpan ToTimeSpan(double milliseconds, char key1, int key2)
        {
            return TimeSpan.FromMilliseconds(milliseconds);
        }
    }
}

namespace IxroLio.Tools.Resources
{
    // As ctlMarketStrategy.ControlProxies.cs writes it on the panel class; SymbolDefinition.cs's call names this
    // class (through its 'using Resources;'), so this copy stays beside that one.
    internal sealed partial class ctlMarketStrategy
    {
        internal static void WriteFlag(BinaryWriter writer, bool value, int key1, int key2)
        {
            writer.Write(value);
        }
    }

    internal sealed partial class ctlMontecarlo
    {
        internal static DateTime ConvertFromBinaryTime(long value, int key1, int key2)
        {
            return DateTime.FromBinary(value);
        }
    }
}

namespace PremiumIntelligenceUi
{
    internal sealed partial class PayoffChartPanel
    {
        // ReadText and ReadSymbolSelection moved from PayoffChartPanel.PayoffEvaluation.cs.
        [SecuritySafeCritical]
        internal static string ReadText<T0>(T0 reader, short check1, int check2) where T0 : BinaryReader
        {
            // ReadString reads a length-prefixed string and throws EndOfStreamException if the
            // stream ends first.
            return reader.ReadString();
        }

        [SecuritySafeCritical]
        internal static DataFeed.SymbolSelection ReadSymbolSelection<T0>(T0 reader, bool flag, int check1, char check2) where T0 : BinaryReader
        {
            return reader.ReadSymbolSelection(flag);
        }
    }

    internal sealed partial class PremiumEntryList
    {
        internal static long SeekStream<T0>(T0 stream, long offset, SeekOrigin origin, int key1, int key2) where T0 : Stream
        {
            return stream.Seek(offset, origin);
        }
    }

    internal sealed partial class SymbolGridControl
    {
        internal static double ComputeLogarithm(double value, int key1, int key2)
        {
            return Math.Log(value);
        }

        internal static void WriteInt64(BinaryWriter writer, long value, int key1, char key2)
        {
            writer.Write(value);
        }
    }
}
