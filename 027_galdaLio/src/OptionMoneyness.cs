/*
 * Classifies an option as out of, at or in the money, numbered 0 to 2.
 */
namespace galdaLio
{
    public enum OptionMoneyness
    {
        OTM = 0,
        ATM = 1,
        ITM = 2
    }
}
