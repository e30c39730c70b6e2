// The proxy member of FrmAddOTCVanilla that ctlStrategy.DoubleTouchOptions's exotic options
// call and no file holds. It stands for two setters and picks one by its keys, pinned by the plain twins of the same
// steps: ctlStrategy.BinaryOptions sets the option's UnderlyingPrice from the underlying's Last (key XOR 23), ctlStrategy.DoubleTouchOptions's
// double touch sets the Strike to the barriers' midpoint (key XOR 22).
using galdaLio.Options;

namespace IxroLio.Strategy.Forms.Securities
{
    public partial class FrmAddOTCVanilla
    {
        internal static void ApplyOptionPrices<T0>(T0 option, double value, int key1, char key2) where T0 : Option
        {
            switch (key1 ^ key2)
            {
                case 22:
                    option.Strike = value;
                    break;
                case 23:
                    option.UnderlyingPrice = value;
                    break;
            }
        }
    }
}
