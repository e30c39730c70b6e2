using calneVo;

namespace OptionPricing
{
    internal static partial class BarrierPricing2
    {
        /// <summary>
        /// Input check the pricing code calls as IsValidInput(x, key1, key2); the key pair selects
        /// the test as key ^ salt: 27 asks whether x is NaN, anything else whether x is a usable
        /// price (not zero, NaN or infinite).
        /// </summary>
        internal static bool IsValidInput(double value, char key1, int key2)
        {
            if ((key1 ^ key2) == 27)
                return double.IsNaN(value);
            return value.IsValidPrice();
        }
    }
}
