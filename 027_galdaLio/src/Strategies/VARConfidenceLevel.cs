using System.ComponentModel.DataAnnotations;

namespace galdaLio.Strategies
{
    /// <summary>
    /// CONFIDENCE_9999 is named for a 99.99 percent level; the member names carry the level.
    /// </summary>
    public enum VARConfidenceLevel
    {
        CONFIDENCE_90,
        CONFIDENCE_95,
        CONFIDENCE_99,
        CONFIDENCE_9999
    }
}
