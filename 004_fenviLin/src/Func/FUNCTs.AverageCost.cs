/*
 * Computes the weighted average carrying price of a position after a trade, from the previous and
 * current total quantities, the previous average and the trade price. The branches are tested in
 * order, so opening from zero and closing to zero are settled before the sign and averaging cases.
 */
using System;


namespace fenviLin.Func
{
    using Num = System.Double;

    public partial class FUNCTs
    {
        public static Num fn_000_2_PrezzoMedioDiCarico(Num PVal_idxCorrente, Num PMDC_idxPRECEDENTE, Num PrezzoDiAcquisto_idxCorrente, Num QtaTOTPortfolio_idxPrecedente, Num QtaTOTPortfolio_idxCorrente)
        {
            Num computedValue;           
            
            // The trade quantity is the change in total holding, e.g. 100 to 150 gives 50, or -100
            // to -150 gives -50.
            Num QtaTOTnew_Trade = QtaTOTPortfolio_idxCorrente - QtaTOTPortfolio_idxPrecedente;
            
            try
            {
                if (QtaTOTPortfolio_idxPrecedente == 0)
                {
                    // --- COPERTURA: Qualsiasi operazione su ZERO riparte da zero!
                    computedValue = PrezzoDiAcquisto_idxCorrente;
                }
                else if (QtaTOTPortfolio_idxCorrente == 0)
                {
                    // --- COPERTURA: Azzeramento -> PMDC invariato
                    computedValue = PMDC_idxPRECEDENTE;
                }
                else if (PVal_idxCorrente == 0 | PrezzoDiAcquisto_idxCorrente == 0)
                {
                    //--operazione senza variazioni di prezzo -> PMDC invariato
                    computedValue = PMDC_idxPRECEDENTE;
                }
                else if ((QtaTOTPortfolio_idxPrecedente > 0 & QtaTOTPortfolio_idxCorrente < 0)) // ->-- COPERTURA: Inversione segno -> PMDC=PrezzoDiAcquisto (QtaTOT del trade == QtaTOTPortolio)
                {
                    // The old position is fully closed and a new one of opposite sign opens, so
                    // only the current trade price counts.
                    computedValue = (PrezzoDiAcquisto_idxCorrente);
                }
                else if ((QtaTOTPortfolio_idxPrecedente < 0 & QtaTOTPortfolio_idxCorrente > 0))
                {
                    computedValue = (PrezzoDiAcquisto_idxCorrente);
                }
                else if (QtaTOTPortfolio_idxPrecedente > 0)
                {
                    // On a long position, only a purchase that adds to it re-averages the price; a
                    // sale leaves the average as it was.
                    if (QtaTOTnew_Trade >= 0) 
                    {
                        // The divisor is never zero here because a zero current quantity returned
                        // earlier; e.g. 100 at 10 plus 50 at 16 gives (1000 + 800) / 150 = 12.
                        computedValue = ((PMDC_idxPRECEDENTE * QtaTOTPortfolio_idxPrecedente + QtaTOTnew_Trade * PrezzoDiAcquisto_idxCorrente) / (QtaTOTPortfolio_idxCorrente));
                    }
                    else
                    {
                        computedValue = PMDC_idxPRECEDENTE;
                    }
                }
                else if (QtaTOTPortfolio_idxPrecedente < 0)
                {
                    if (QtaTOTnew_Trade <= 0) 
                    {
                        // The same weighting works with negative quantities, e.g. -100 at 10 plus
                        // -50 at 16 gives (-1000 - 800) / -150 = 12.
                        computedValue = ((PMDC_idxPRECEDENTE * QtaTOTPortfolio_idxPrecedente + QtaTOTnew_Trade * PrezzoDiAcquisto_idxCorrente) / (QtaTOTPortfolio_idxCorrente));
                    }
                    else
                    {
                        computedValue = (PMDC_idxPRECEDENTE);
                    }
                }
                else
                {
                    computedValue = ((PMDC_idxPRECEDENTE * QtaTOTPortfolio_idxPrecedente + QtaTOTnew_Trade * PrezzoDiAcquisto_idxCorrente) / (QtaTOTPortfolio_idxCorrente));
                }
            }
            catch (System.Exception)
            {
                // Any exception raised in the branches makes the result 0 instead of propagating.
                computedValue = 0;
            }

            return computedValue;
        }
    }
}
