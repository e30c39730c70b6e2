// Barrier, payment and exotic-type switches that the option calculators read and set; the
// values are the names the calculators use.
namespace elbeRen
{
    public enum BarrierKnockInOutEnum
    {
        KnockIn,
        KnockOut,
        None,
    }

    public enum BarrierActiveEnum
    {
        CONTINUOS,
        MATURITY,
        LIFETIME,
    }

    public enum FXPaymentForeignDomesticEnum
    {
        DOMESTIC,
        FOREIGN,
    }

    public enum KnockOutTypeEnum
    {
        REGULAR,
        REVERSE,
    }

    public enum DayCountConvention
    {
        ACT_365,
    }

    public enum ExoticType
    {
        BARRIER,
        BINARY,
        TOUCH,
    }

    /// <summary>
    /// The 28 cash-or-nothing and asset-or-nothing barrier binaries, numbered from 1 in the order
    /// of FXOptionCalcBarrier's sign table (down before up in each pair).
    /// </summary>
    public enum BinaryBarrierType
    {
        DownInCashAtHit = 1,
        UpInCashAtHit = 2,
        DownInAssetAtHit = 3,
        UpInAssetAtHit = 4,
        DownInCashAtExpiry = 5,
        UpInCashAtExpiry = 6,
        DownInAssetAtExpiry = 7,
        UpInAssetAtExpiry = 8,
        DownOutCash = 9,
        UpOutCash = 10,
        DownOutAsset = 11,
        UpOutAsset = 12,
        DownInCashCall = 13,
        UpInCashCall = 14,
        DownInAssetCall = 15,
        UpInAssetCall = 16,
        DownInCashPut = 17,
        UpInCashPut = 18,
        DownInAssetPut = 19,
        UpInAssetPut = 20,
        DownOutCashCall = 21,
        UpOutCashCall = 22,
        DownOutAssetCall = 23,
        UpOutAssetCall = 24,
        DownOutCashPut = 25,
        UpOutCashPut = 26,
        DownOutAssetPut = 27,
        UpOutAssetPut = 28
    }
}
