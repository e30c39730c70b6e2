// The expiry day count 053's StrategyPartControl.21 reads on an option as DaysToExpire: the unrounded count the DaysToExpiry column shows.
namespace galdaLio.Options
{
    public partial class Option
    {
        public double DaysToExpire => GetExpiryDays(GetEffectiveExpiry());
    }
}
