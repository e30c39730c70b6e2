/*
 * Sets whether chain strikes are listed in ascending or descending order.
 */
namespace galdaLio
{
    public enum ChainStrikesOrder
    {
        Ascending = 0,
        Descending
    }
}
