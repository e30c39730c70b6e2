/*
 * Selects a scaling factor for gamma scalping levels, from dividing by 5 to multiplying by 5, with
 * Display names showing each operation.
 */
using System.ComponentModel.DataAnnotations;

namespace galdaLio
{
    public enum GammaScalpingLevelsMultiplier
    {
        [Display(Name = "/ 5")]
        Divide5 = 0,

        [Display(Name = "/ 3")]
        Divide3 = 1,

        [Display(Name = "/ 2.5")]
        Divide25 = 2,

        [Display(Name = "/ 2")]
        Divide2 = 3,

        [Display(Name = "/ 1.5")]
        Divide15 = 4,

        /// <summary>
        /// Normal (factor 1) sits at 5, the middle of 0–10, with divisors below it and multipliers
        /// above it.
        /// </summary>
        [Display(Name = "1")]
        Normal = 5,

        [Display(Name = "* 1.5")]
        Multiply15 = 6,

        [Display(Name = "* 2")]
        Multiply2 = 7,

        [Display(Name = "* 2.5")]
        Multiply25 = 8,

        [Display(Name = "* 3")]
        Multiply3 = 9,

        [Display(Name = "* 5")]
        Multiply5 = 10,
    }
}
