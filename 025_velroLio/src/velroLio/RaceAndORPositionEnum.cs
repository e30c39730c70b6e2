namespace velroLio {
    using System;


    /// <summary>
    /// The location of the real-time volume location.
    /// </summary>
    [Serializable]
    public enum RaceAndORPositionEnum {
        /// <summary>
        /// Left of bars.
        /// </summary>
        Left = 0,

        /// <summary>
        /// Right of bars.
        /// </summary>
        Right = 1,

        /// <summary>
        /// Right and left of bars.
        /// </summary>
        LeftAndRight = 2
    }
}
