/*
 * There are three completion reasons, each with a Display name; NONE is 0 and the default.
 */
using System.ComponentModel.DataAnnotations;

namespace galdaLio.Trades
{
    public enum OrderCompletionReason
    {
        [Display(Name = "None")] NONE,
        [Display(Name = "Paper-Trading")] PAPER_TRADING,
        [Display(Name = "Real-Market")] REAL_MARKET
    }
}
