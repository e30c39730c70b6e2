using System;

namespace lorreRia
{
    /// <summary>
    /// Profit Loss Parameters Direction
    /// </summary>
    [Serializable]
    public enum ProfitLossAlertDirection
    {
        /// <summary>
        /// The higher
        /// </summary>
        HIGHER,
        /// <summary>
        /// The lower
        /// </summary>
        LOWER
    }
}
