/*
 * Loads detailed symbol info for the account selected in a combo box, then polls a thread-safe
 * flag while pumping window messages so the UI stays responsive; errors are logged and the wait
 * cursor is cleared.
 */
using calneVo;
using zalneBex;
using DataFeed;
using SaxoBank;
using System;

namespace App.SymbolSelection
{
    internal sealed partial class AccountSymbolSelector : SymbolSelectionWindow
    {
        private void LoadSymbolDetails()
        {
            // The as cast yields null instead of throwing when the selected item is not
            // AccountDetails.
            AccountDetails accountDetails = SymbolSearchModel.GetSelectedItem<System.Windows.Forms.ComboBox>(ResultTabItems.Ⴜ, '\u0250', 519) as AccountDetails;

            ArgumentChecks.ႣႷ(true, 480, 401);
            WaitForm.PumpMessages(991, '\u03A1');

            try
            {
                // The flag starts false, and the loop below ends only once it reads true.
                var loadState = new AccountSymbolSelector.LoadState
                {
                    Ⴄ = new ThreadSafeBool(false)
                };

                using (System.Threading.CancellationTokenSource cancellationTokenSource = new System.Threading.CancellationTokenSource())
                {
                    SaxoBank.SearchInstrumentsDescription.GetDetailedSymbolsInfo(multipleSelection, client, accountDetails, new Action(loadState.ႭႰ), cancellationTokenSource);
                    var start = WaitForm.ReadEnvironmentTick(828, 843);

                    while (!loadState.Ⴄ.Value)
                    {
                        // Past 30000 ticks from start, the token source goes to ControlLookup.ႨႣ
                        // on each pass, but the loop still waits for the flag.
                        if (WaitForm.ReadEnvironmentTick(467, 420) - start > 30000)
                        {
                            ControlLookup.ႨႣ(cancellationTokenSource, 780, '\u0323');
                        }

                        WaitForm.PumpMessages(439, '\u01C9');
                        SymbolSearchModel.Pause(10, 251, 180);
                    }

                }
            }
            catch (Exception exception)
            {
                Logger.DFSaxo.Error(exception);
            }
            finally
            {
                // Runs on success or failure, so the wait cursor is always reset.
                System.Windows.Forms.Application.UseWaitCursor = false;
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }


}
