/*
 * Finishes an asynchronous symbol load on the UI thread and defines the row type the form lists.
 * ContinueOnUiThread ignores the task's result and status, does nothing once the form is
 * disposing, and otherwise marshals FinishLoading through Invoke. FinishLoading reloads symbols,
 * clears the loading flag, then runs post-loading actions. SymbolEntry turns an instrument, an
 * option chain element or a plain selection into the same string columns.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using TelvaLio;
using DataFeed;

namespace App.Streaming.Async
{
    internal sealed partial class SymbolSelectionForm : DataFeed.SymbolSelectionWindow
    {
        private void ContinueOnUiThread(Task task)
        {
            // Invoking on a disposed control would throw ObjectDisposedException.
            if (IsDisposed || Disposing)
            {
                return;
            }

            // Invoke is synchronous, so the calling thread waits until FinishLoading returns.
            Invoke(new MethodInvoker(FinishLoading));
        }

        private void FinishLoading()
        {
            LoadSymbols();

            // The flag is cleared only after the symbols are reloaded, and before the post-loading
            // actions run.
            loading.Value = false;

            RunPostLoadingActions();
        }

        private sealed class SymbolEntry
        {
            public InstrumentModel Instrument;
            public SymbolSelection Selection;
            public bool HasOptions;
            public string Name = string.Empty;
            public string Symbol = string.Empty;
            public string Isin = string.Empty;
            public string Type = string.Empty;
            public string Currency = string.Empty;

            /// <summary>
            /// Leaves every string empty and both references null.
            /// </summary>
            public SymbolEntry()
            {
            }

            public SymbolEntry(InstrumentModel instrument)
            {
                // A null instrument gives the same blank entry as the parameterless constructor.
                if (instrument == null)
                {
                    return;
                }

                Instrument = instrument;
                Name = instrument.name;
                Symbol = instrument.symbol;
                Isin = instrument.isincode;
                // On a miss TryGetValue sets Type to null, so the raw type text is assigned here.
                if (!displayNames.TryGetValue(instrument.type, out Type))
                {
                    Type = instrument.type;
                }
                Currency = instrument.currency;
                // A missing hasOptions value counts as false.
                HasOptions = instrument.hasOptions.GetValueOrDefault();
            }

            public SymbolEntry(OptionChainElement element)
            {
                if (element == null || element.Symbol == null)
                {
                    return;
                }

                Selection = element.Symbol;
                Name = element.Symbol.Name;
                Symbol = element.Symbol.Symbol;
                Isin = element.Symbol.ISIN;
                // Every option row is labeled through the fixed "Option" key.
                if (!displayNames.TryGetValue("Option", out Type))
                {
                    Type = "Option";
                }
                Currency = element.Symbol.Currency;
            }

            public SymbolEntry(SymbolSelection selection)
            {
                if (selection == null)
                {
                    return;
                }

                Selection = selection;
                Name = selection.Name;
                Symbol = selection.Symbol;
                Isin = selection.ISIN;
                // Plain selections are always labeled as "Equity".
                if (!displayNames.TryGetValue("Equity", out Type))
                {
                    Type = "Equity";
                }
                Currency = selection.Currency;
            }
        }
    }
}
