namespace velroLio {
    using System;


    /// <summary>
    /// Specific price level content color type.
    /// </summary>
    [Serializable]
    public enum SpecificLetterColorEnum {
        /// <summary>
        /// The color is based on the bar's color.
        /// </summary>
        Rainbow = 0,

        /// <summary>
        /// The custom color.
        /// </summary>
        Custom = 1
    }
}
