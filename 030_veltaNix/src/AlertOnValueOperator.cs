using System;

namespace veltaNix
{
    /// <summary>
    /// All Operators For The Comparison, Expected Value And Variable Value
    /// </summary>
    [Serializable]
    public enum AlertOnValueOperator
    {
        /// <summary>
        /// Serialized as numbers, so keep these values when adding or reordering.
        /// </summary>
        LOWER = 0,
        LOWER_EQUAL = 1,
        EQUAL = 2,
        DIFFERENT = 3,
        HIGHER_EQUAL = 4,
        HIGHER = 5,
    }

}
