namespace velroLio {
    using System;


    /// <summary>
    /// The ralnetec timeframe type.
    /// </summary>
    [Serializable]
    public enum ProfileTimeFrameTypeEnum {
        /// <summary>
        /// Minute.
        /// </summary>
        Minute = 0,

        /// <summary>
        /// Day.
        /// </summary>
        Day = 1,

        /// <summary>
        /// Week.
        /// </summary>
        Week = 2
    }
}
