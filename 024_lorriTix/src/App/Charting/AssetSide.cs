namespace App.Charting
{
    /// <summary>
    /// Leg of a pair: AssetA (the sold leg, asAssetSell, also named A) or AssetB (the bought leg,
    /// asAssetBuy, also named B), as PairSpread reads them.
    /// </summary>
    public enum AssetSide
    {
        AssetA,
        AssetB,
        A = AssetA,
        B = AssetB,
        asAssetSell = AssetA,
        asAssetBuy = AssetB
    }
}

namespace App.Grids
{
    /// <summary>
    /// Leg of a pair order (PairOrder), the same two legs as App.Charting.AssetSide.
    /// </summary>
    public enum PositionSide
    {
        AssetA,
        AssetB
    }
}

namespace SpreadGridViews
{
    /// <summary>
    /// Leg of a pair position (PairOrderPosition), the same two legs as App.Charting.AssetSide.
    /// </summary>
    public enum PairSide
    {
        AssetA,
        AssetB
    }
}

namespace Cointegration
{
    /// <summary>
    /// Leg of a pair order (PairOrder), the same two legs as App.Charting.AssetSide.
    /// </summary>
    public enum LegMode
    {
        AssetA,
        AssetB
    }
}
