using System;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class ChartExportControl
    {
        internal sealed partial class ComputeContext
        {
            // The lambdas of ComputeContext.Refresh, which no file holds, written from their one caller:
            // the strategies are ordered by name, and the four passes that give every key an entry in each map
            // insert 0.0 where a key is missing and keep the value that stands.
            private sealed class DelegateCache
            {
                internal static readonly DelegateCache Instance = new DelegateCache();

                internal static Func<StrategyContext, string> CachedDescribeContext;
                internal static Func<string, double, double> CachedLoadIntTable;
                internal static Func<string, double, double> CachedAdjustCharTable;
                internal static Func<string, double, double> CachedPassThroughValue;
                internal static Func<string, double, double> CachedReturnUnchanged;
                internal static Func<string, double, double> CachedReadByteTable;
                internal static Func<string, double, double> CachedReadCharTable;
                internal static Func<string, double, double> CachedAdjustByteTable;
                internal static Func<string, double, double> CachedReadByteTableAlt;
                internal static Func<string, double, double> CachedReadCharTableAlt;
                internal static Func<string, double, double> CachedReadCharTableThird;
                internal static Func<string, double, double> CachedKeepValue;
                internal static Func<string, double, double> CachedForwardValue;

                internal string DescribeContext(StrategyContext context) => context.Name;

                internal double LoadIntTable(string key, double value) => value;
                internal double AdjustCharTable(string key, double value) => value;
                internal double PassThroughValue(string key, double value) => value;
                internal double ReturnUnchanged(string key, double value) => value;
                internal double ReadByteTable(string key, double value) => value;
                internal double ReadCharTable(string key, double value) => value;
                internal double AdjustByteTable(string key, double value) => value;
                internal double ReadByteTableAlt(string key, double value) => value;
                internal double ReadCharTableAlt(string key, double value) => value;
                internal double ReadCharTableThird(string key, double value) => value;
                internal double KeepValue(string key, double value) => value;
                internal double ForwardValue(string key, double value) => value;
            }
        }
    }
}
