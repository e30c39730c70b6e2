/*
 * Shows a benchmark instrument's asset type and UIC as title/value rows in a grid panel. The
 * static constructor registers a resource resolver once per type. Each instance builds its
 * columns, then adds a row only for each value present, then populates the grid. Two nested
 * classes hold component references and streaming state.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;
using calneVo;
using DevComponents.DotNetBar.SuperGrid;

namespace App.SymbolSelection
{
    internal sealed class BenchmarkInstrumentPanel : GridPanel
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// resolver is registered before any row is built.
        /// </summary>
        static BenchmarkInstrumentPanel()
        {
            AccountDetailsPanel.RegisterResourceResolver();
        }

        public BenchmarkInstrumentPanel(SaxoBank.AccountBenchmarkInstrument data, string name)
        {
            // Columns are built before the null check, so null data still yields an empty grid
            // with its columns.
            MarginGridBuilder.BuildColumns(this);
            if (data == null) {
                return;
            }
            var dataRows = new System.Collections.Generic.List<GridRowBuilder>();
            // A missing value adds no row, so if both are absent an empty list is populated.
            if (data.BenchmarkInstrumentAssetType.HasValue)
            {
                dataRows.Add(new GridRowBuilder
                {
                    Title = ArgumentChecks.Ⴅ(28817814, 5, '\u0004', null),
                    Value = data.BenchmarkInstrumentAssetType.Value.ToString(),
                    Key = GridRowBuilder.DecodeString(1287552474, 4, '\u000B')
                });
            }
            if (data.BenchmarkInstrumentUic.HasValue)
            {
                dataRows.Add(new GridRowBuilder
                {
                    Title = WaitForm.DecodeCachedName(1220343013, 1, 5),
                    Value = data.BenchmarkInstrumentUic.Value.ToString(),
                    Key = WaitForm.DecodeCachedName(1220342983, 8, 13)
                });
            }
            // Rows arrive in insertion order: asset type first, then UIC.
            GridRowBuilder.Populate(dataRows, this);
        }

        internal sealed class ComponentHolder {
            internal IContainer Components;

            internal GridColumn ItemColumn;
        }

        /// <summary>
        /// The queues and dictionary are concurrent collections, so they can be shared with the
        /// worker thread without extra locking.
        /// </summary>
        internal sealed class StreamingState
        {
            internal SaxoBank.SaxoBank Client;
            internal WebSocketSharp.WebSocket Socket;
            internal string StreamingKey;
            internal ConcurrentQueue<SaxoBank.WebSocketMessage> IncomingMessages;
            internal ConcurrentQueue<DataFeed.SymbolSelection> PendingSelections;
            internal Thread WorkerThread;
            internal ThreadSafeBool StopRequested;
            internal ConcurrentDictionary<string, DataFeed.SymbolSelection> SubscriptionsBySymbol;
            internal SaxoBank.ActivitiesSubscriptionRequest ActivitiesRequest;
        }
    }
}
