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
        CONFIDENCE_9999,
        // The levels 053's VaR settings page (VarSettingsControl) offers beside 95% and 99%; no built version holds them
        x97dot5,
        x99dot5,
        // The level 056's VaR settings panel (StrategyHelpers/StrategySettingsPanel) offers beside 99% and 97.5%; no built version holds it
        V98
    }
}
