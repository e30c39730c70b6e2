/*
 * Parameterless getters that box the forward's strike, foreign rate, theoretical value and base
 * underlying's last value as object.
 */
namespace galdaLio.Underlyings
{
    public partial class UnderlyingForward : Underlying
        {

            object GetUnderlyingLast() {
            // With no base underlying, this returns a boxed 0.0 rather than invoking that
            // underlying's Last entry.
            return baseUnderlying == null ? 0.0 : baseUnderlying.PropertiesMap[Security.Properties.Last]()   ;  }


         
            object GetStrike()
            {
                return Strike; }

            object GetForeignRiskFreeRate()
            {
                return ForeignRiskFreeRate;
            }

            object GetTheoreticalForwardValue() {
                return TheoreticalForwardValue;
            }
        


    }
}
