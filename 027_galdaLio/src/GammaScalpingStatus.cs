/*
 * Lists the states a gamma scalping run can report, covering setup and data checks, signals and
 * errors, each with a Display name for presentation.
 */
using System.ComponentModel.DataAnnotations;

namespace galdaLio
{
    public enum GammaScalpingStatus
    {
        /// <summary>
        /// Unauthorized is 0, the enum's default value, so an unassigned status reads as
        /// Unauthorized. Later members number upward implicitly, so inserting or reordering one
        /// shifts the value of every member after it.
        /// </summary>
        [Display(Name = "Unauthorized")]
        Unauthorized = 0,
        [Display(Name = "Not Started")]
        NotStarted,
        [Display(Name = "No parent strategy")]
        NoStrategy,
        [Display(Name = "No underlying symbol")]
        NoUnderlyingSymbol,
        [Display(Name = "Underlying downloading data")]
        UnderlyingDownloadInProgress,
        [Display(Name = "No historical data")]
        UnderlyingNoHistoricalData,
        [Display(Name = "No options chain")]
        UnderlyingNoChain,
        [Display(Name = "Not in session")]
        StrategyNotInSession,
        [Display(Name = "No Call option")]
        NoCallOption,
        [Display(Name = "No Put option")]
        NoPutOption,
        [Display(Name = "Invalid initial status")]
        InvalidStartStatus,
        [Display(Name = "Call expired")]
        CallExpired,
        [Display(Name = "Put expired")]
        PutExpired,
        [Display(Name = "No Call leg")]
        CallNotInStrategy,
        [Display(Name = "No Put leg")]
        PutNotInStrategy,
        [Display(Name = "Waiting next operation")]
        WaitingForNextOperation,
        [Display(Name = "Invalid P/C Parity")]
        InvalidPutCallParity,
        [Display(Name = "Invalid Last/Net price")]
        InvalidLastPrice,
        [Display(Name = "Invalid Trade Underlying")]
        InvalidTradeUnderlying,
        [Display(Name = "No Trade Underlying leg")]
        TradeUnderlyingNotInStrategy,
        [Display(Name = "Call Signal")]
        CallSignal,
        [Display(Name = "Put Signal")]
        PutSignal,
        /// <summary>
        /// The Display text is just "Running" while the member is RunningNoSignal, so matching on
        /// shown text and matching on member names use different strings.
        /// </summary>
        [Display(Name = "Running")]
        RunningNoSignal,
        [Display(Name = "Generic Error")]
        GenericError
    }
}
