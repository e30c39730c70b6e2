/*
 * A bit-flag enum names the inputs an option calculation needs, so several can be combined in one
 * value and tested with bitwise operators.
 */
using System;

using System.ComponentModel.DataAnnotations;

namespace elbeRen
{
    /// <summary>
    /// With Flags, ToString lists the set members, so STRIKE | FOREIGN_RISK_FREE_RATE (1 + 8 = 9)
    /// prints as "STRIKE, FOREIGN_RISK_FREE_RATE".
    /// </summary>
    [Flags]
    public enum OptionCalcRequiredInputs
    {
        [Display(Name = "Strike")]
        STRIKE = 1 << 0, // 1 : binary 0001
        [Display(Name = "Upper Barrier")]
        UPPER_BARRIER = 1 << 1, // 2 : binary 0010
        [Display(Name = "Lower Barrier")]
        LOWER_BARRIER = 1 << 2, // 4 : binary 0100
        [Display(Name = "Foreign Risk-Free Rate")]
        FOREIGN_RISK_FREE_RATE = 1 << 3, // 8 : binary 1000
        [Display(Name = "Premium Convention")]
        PREMIUM_CONVENTION = 1 << 4, // 16 : binary 10000
        [Display(Name = "Delta Convention")]
        DELTA_CONVENTION = 1 << 5, // 32 : binary 100000
        [Display(Name = "Window Start Date")]
        WINDOW_START_DATE = 1 << 6, // 64 : binary 1000000
        /// <summary>
        /// All eight flags together equal 255, so the next free bit is 1 &lt;&lt; 8.
        /// </summary>
        [Display(Name = "Window End Date")]
        WINDOW_END_DATE = 1 << 7, // 128 : binary 10000000
    }

}
