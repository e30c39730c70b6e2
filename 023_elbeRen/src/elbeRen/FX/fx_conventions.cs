/*
 * Two enums give each member a Display name: the at-the-money strike conventions of an FX
 * volatility smile, and the settlement conventions T_0 through T_2.
 */
using System.Data.SQLite;

using System.ComponentModel.DataAnnotations;


using Nager.Date;

namespace elbeRen.FX
{
    public enum FXVolatilitySmileATMStrikeType
    {
        [Display(Name = "Forward")]
        FORWARD,
        [Display(Name = "Forward Delta Pips")]
        FORWARD_DELTA_PIPS,
        [Display(Name = "Forward Delta f%")]
        FORWARD_DELTA_F_PERCENT
    }
    public enum FXSettlementConvention
    {
        [Display(Name = "T_0")]
        T_0,
        [Display(Name = "T_1")]
        T_1,
        [Display(Name = "T_2")]
        T_2
    }
}
