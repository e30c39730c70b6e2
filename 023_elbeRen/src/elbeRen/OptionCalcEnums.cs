// Barrier, payment and exotic-type switches that the option calculators read and set; the
// values are the names the calculators use.
namespace elbeRen
{
    public enum BarrierKnockInOutEnum
    {
        KnockIn,
        KnockOut,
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

    public enum ExoticType
    {
        BARRIER,
        BINARY,
        TOUCH,
    }
}
