/*
 * Two modes with fixed numbers: FixedQuantity is 0 and Amount is 1.
 */
namespace calneVo
{
    public enum QuantityAmountMode
    {
        FixedQuantity = 0,
        Amount = 1
    }
}
