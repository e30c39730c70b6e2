/*
 * Records whether an order completed in paper trading, in the real market or in neither.
 */
using System.ComponentModel.DataAnnotations;

namespace galdaLio
{
    public enum OrderCompletionReason
    {
        [Display(Name = "None")]
        NONE,
        [Display(Name = "Paper-Trading")]
        PAPER_TRADING,
        [Display(Name = "Real-Market")]
        REAL_MARKET
    }
}
