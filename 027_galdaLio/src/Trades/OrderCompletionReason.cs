using System.ComponentModel.DataAnnotations;

namespace galdaLio.Trades
{
    /// <summary>
    /// NONE is 0, the default for an order that has not completed.
    /// </summary>
    public enum OrderCompletionReason
    {
        [Display(Name = "None")] NONE,
        [Display(Name = "Paper-Trading")] PAPER_TRADING,
        [Display(Name = "Real-Market")] REAL_MARKET,
        // the outcomes 056's full-auto order notice shows (frmFullAutoOrderNotification); display texts not in the source
        Cancelled,
        Rejected,
        // the outcomes 053's importers give imported trades (GallalorImport.StrategyFiles/.RecordFiles/.Portfolio)
        Filled,
        Accounted,
        Combo
    }
}
