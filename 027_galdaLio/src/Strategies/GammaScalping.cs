/*
 * Enumerations for the chain view mode and for gamma scalping's level multiplier and status. The
 * Display attributes from System.ComponentModel.DataAnnotations hold each member's label text.
 */
using System.ComponentModel.DataAnnotations;

namespace galdaLio.Strategies
{
    /// <summary>
    /// Ask is 0, so an unset field of this type holds Ask, not Normal.
    /// </summary>
    public enum ChainViewMode
    {
        Ask,
        Normal,
        Simple,
        // Not in the source: named by 053's portfolio control (ctlIxroLioPortfolio.TabActions, chain downloads).
        LimitIndividual
    }

    /// <summary>
    /// Only the Display names spell the factor, from / 5 up to * 5. The numbers run from 0 to 10 in
    /// rising order of factor, with Normal, labelled 1, at 5. An unset field holds Divide5, not
    /// Normal.
    /// </summary>
    public enum GammaScalpingLevelsMultiplier
    {
        [Display(Name = "/ 5")] Divide5,
        [Display(Name = "/ 3")] Divide3,
        [Display(Name = "/ 2.5")] Divide25,
        [Display(Name = "/ 2")] Divide2,
        [Display(Name = "/ 1.5")] Divide15,
        [Display(Name = "1")] Normal,
        [Display(Name = "* 1.5")] Multiply15,
        [Display(Name = "* 2")] Multiply2,
        [Display(Name = "* 2.5")] Multiply25,
        [Display(Name = "* 3")] Multiply3,
        [Display(Name = "* 5")] Multiply5
    }

    /// <summary>
    /// Unauthorized is 0, so an unset status reads as Unauthorized rather than NotStarted. The
    /// Display names are the labels and do not always match the member names.
    /// </summary>
    public enum GammaScalpingStatus
    {
        [Display(Name = "Unauthorized")] Unauthorized,
        [Display(Name = "Not Started")] NotStarted,
        [Display(Name = "No parent strategy")] NoStrategy,
        [Display(Name = "No underlying symbol")] NoUnderlyingSymbol,
        [Display(Name = "Underlying downloading data")] UnderlyingDownloadInProgress,
        [Display(Name = "No historical data")] UnderlyingNoHistoricalData,
        [Display(Name = "No options chain")] UnderlyingNoChain,
        [Display(Name = "Not in session")] StrategyNotInSession,
        [Display(Name = "No Call option")] NoCallOption,
        [Display(Name = "No Put option")] NoPutOption,
        [Display(Name = "Invalid initial status")] InvalidStartStatus,
        [Display(Name = "Call expired")] CallExpired,
        [Display(Name = "Put expired")] PutExpired,
        [Display(Name = "No Call leg")] CallNotInStrategy,
        [Display(Name = "No Put leg")] PutNotInStrategy,
        [Display(Name = "Waiting next operation")] WaitingForNextOperation,
        [Display(Name = "Invalid P/C Parity")] InvalidPutCallParity,
        [Display(Name = "Invalid Last/Net price")] InvalidLastPrice,
        [Display(Name = "Invalid Trade Underlying")] InvalidTradeUnderlying,
        [Display(Name = "No Trade Underlying leg")] TradeUnderlyingNotInStrategy,
        [Display(Name = "Call Signal")] CallSignal,
        [Display(Name = "Put Signal")] PutSignal,
        /// <summary>
        /// RunningNoSignal is labelled just Running, alongside the separate CallSignal and
        /// PutSignal members.
        /// </summary>
        [Display(Name = "Running")] RunningNoSignal,
        [Display(Name = "Generic Error")] GenericError
    }
}
