/*
 * Lists the four VAR confidence levels, numbered 0 to 3 in declaration order.
 */
namespace galdaLio
{
    public enum VARConfidenceLevel
    {
        CONFIDENCE_90 = 0,
        CONFIDENCE_95,
        CONFIDENCE_99,
        CONFIDENCE_9999
    }
}
