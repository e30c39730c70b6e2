/*
 * Tags where an order came from: manual entry, hedging, plans, scripts, exercise, settlement,
 * search or gamma scalping, each with a Display name. Values are implicit, so their order fixes
 * their numbers.
 */
using System.ComponentModel.DataAnnotations;

namespace galdaLio
{
    public enum OrderSource
    {
        [Display(Name = "Manual")]
        MANUAL,
        [Display(Name = "Hedging")]
        HEDGING,
        [Display(Name = "Plan")]
        PLAN,
        [Display(Name = "Script")]
        SCRIPT,
        [Display(Name = "Exercise")]
        EXERCISE,
        [Display(Name = "Settlement")]
        SETTLEMENT,
        [Display(Name = "Search")]
        SEARCH,
        [Display(Name = "Gamma Scalping")]
        GAMMA_SCALPING
    }
}
