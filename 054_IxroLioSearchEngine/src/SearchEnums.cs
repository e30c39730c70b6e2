/*
 * Declares the enums that the search code uses for future contract type, sort direction, progress
 * phase, comparison operators and trading-class filtering, with DataAnnotations Display attributes
 * supplying readable labels for some members.
 */
using System.ComponentModel.DataAnnotations;

namespace IxroLio.Search.Engine {
    public enum SearchFutureType {
        SIZE,
        MINI,
        MICRO,
    }

    public enum SearchSortDirection {
        ASCENDING,
        DESCENDING,
    }

    /// <summary>
    /// Members have no explicit values, so they number from zero in declaration order: INVALID is 0
    /// and COMPLETE is 6.
    /// </summary>
    public enum SearchPhase {
        [Display(Name = "Invalid")]
        INVALID,

        [Display(Name = "Downloading Options Chain")]
        DOWNLOAD_CHAIN,

        [Display(Name = "Waiting for Underlying Real-Time price")]
        UNDERLYING_REALTIME,

        [Display(Name = "Waiting for Underlying Put/Call Parity")]
        UNDERLYING_PUT_CALL_PARITY,

        [Display(Name = "Updating options prices")]
        CHAIN_REALTIME,

        [Display(Name = "Searching straegies")]
        SEARCH,

        [Display(Name = "Completed, switching to next Underlying")]
        COMPLETE
    };

    /// <summary>
    /// Each member's value is its declaration position, so LESS is 0 and NO_FILTER is 6; reordering
    /// changes what integer casts produce.
    /// </summary>
    public enum SearchOperator {
        LESS,
        LESS_EQUAL,
        EQUAL,
        GREATER_EQUAL,
        GREATER,
        DIFFERENT,
        NO_FILTER,
    }

    /// <summary>
    /// Only the first three members carry Display labels; None and Closest have none.
    /// </summary>
    public enum TradingClassFilterType {
        [Display(Name = "All")]
        AllTradingClasses,

        [Display(Name = "Auto")]
        AutoSelection,

        [Display(Name = "Custom")]
        UserDefined,

        // Another version's members, read by the underlying list's Method/Closest value column
        // (055 CtlUnderlyingList.CellEvents.cs); no member of this version does the same.
        None,
        Closest,
    }
}
