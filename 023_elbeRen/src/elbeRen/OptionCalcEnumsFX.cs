/*
 * Two enumerations: FX smile ATM strike types and settlement conventions.
 */
namespace elbeRen
{
	public enum FXVolatilitySmileATMStrikeType
	{
		FORWARD = 0,
		FORWARD_DELTA_PIPS = 1,
		FORWARD_DELTA_F_PERCENT = 2
	};

	public enum FXSettlementConvention
	{
		T_0 = 0,
		T_1 = 1,
		T_2 = 2
	};
}
