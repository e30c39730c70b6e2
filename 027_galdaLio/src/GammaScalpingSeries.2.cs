namespace galdaLio
{
	public abstract partial class GammaScalpingSeries
	{
        #region ██████████ Execution

        /// <summary>
        /// Returns true if gamma scalping has been reached, otherwise false.
        /// </summary>
        /// <param name="underlying">The underlying security in question.</param>
        /// <param name="modelUnderlyingPrice">The modeled theoretical underlying price to check.</param>
        /// <param name="modelOptionPrice">The modeled theoretical option price to check.</param>
        /// <param name="hasAllocated">Has it allocated or not.</param>
        internal abstract bool TryApplyTrade(Underlying underlying, double modelUnderlyingPrice, double modelOptionPrice, ref bool hasAllocated);

        #endregion

        #region ██████████ Position Management

        /// <summary>
        /// Each derived series decides how its level range follows from an underlying price and an
        /// option price. The base class gives no default behaviour for this step.
        /// </summary>
        internal abstract void SetLevelRange(double underlyingPrice, double optionPrice);

        #endregion
    }
}
