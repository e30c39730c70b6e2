/*
 * Loads detailed symbol information for the selected instruments and turns a search result into a
 * symbol. LoadSymbols starts the load with a completion callback and a cancellation source. It
 * then waits while pumping messages until the callback fires, and errors are logged rather than
 * rethrown.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using SaxoBank;

namespace App.Streaming
{
    using SymbolSelection = DataFeed.SymbolSelection;
    sealed partial class InstrumentSearchWindow : SymbolSelectionWindow
    {
        /// <summary>
        /// A null description gives null; otherwise the description builds its own symbol from the
        /// search state's bank and the given account.
        /// </summary>
        SymbolSelection SelectSymbol(SearchInstrumentsDescription d, AccountDetails ad)
        {
            switch (d)
            {
                case null:
                    return null;

                default:
                    return d.GetSymbol(searchState.Bank, ad);
            }
        }

        void LoadSymbols()
        {
            // The as-cast yields null when the selected item is not AccountDetails, and that null
            // is passed to the loader.
            var accountDetails = searchState.SymbolComboBox.SelectedItem as AccountDetails;

            Application.UseWaitCursor = true;
            Application.DoEvents();

            try
            {
                var completed = new ThreadSafeBool(false);

                using (var isCancelRequested = new CancellationTokenSource())
                {
                    var onCompleted = new Action(() => completed.Value = true);

                    SearchInstrumentsDescription.GetDetailedSymbolsInfo
                    (
                        multipleSelection,
                        searchState.Bank,
                        accountDetails,
                        onCompleted,
                        isCancelRequested
                    );

                    var start_TickCount = Environment.TickCount;

                    while (!completed.Value)
                    {
                        // After 30 seconds cancellation is requested again on every pass, but the
                        // loop ends only when the callback sets the flag.
                        if (Environment.TickCount - start_TickCount > 30000)
                        {
                            isCancelRequested.Cancel();
                        }

                        // Pumping messages keeps the window responsive while this method holds the
                        // UI thread.
                        Application.DoEvents();

                        Thread.Sleep(10);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
            finally
            {
                // The cursor is restored whether or not the load threw.
                Application.UseWaitCursor = false;
                Application.DoEvents();
            }
        }
    }
}
