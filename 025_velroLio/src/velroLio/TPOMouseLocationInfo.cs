/*
 * Pairs a price-level group and a point record as public fields that callers set and read
 * directly.
 */
namespace velroLio
{
    public partial class TPOMouseLocationInfo
    {
        public TPOPriceLevelGroupInfo PriceLevelGroup;

        public TPOPointInfo PointInfo;
    }
}
