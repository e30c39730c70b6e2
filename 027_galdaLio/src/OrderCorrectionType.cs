/*
 * Names the Greek that an order correction targets, or NONE, with a Display label for each. Values
 * number from 0 in declaration order.
 */
using System.ComponentModel.DataAnnotations;

namespace galdaLio
{
    public enum OrderCorrectionType
    {
        [Display(Name = "None")]
        NONE,

        [Display(Name = "Rho")]
        RHO,

        [Display(Name = "Vega")]
        VEGA,

        [Display(Name = "Theta")]
        THETA,

        [Display(Name = "Gamma")]
        GAMMA,

        [Display(Name = "Delta")]
        DELTA
    }
}
