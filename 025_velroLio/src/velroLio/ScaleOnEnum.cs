namespace velroLio {
    using System;


    /// <summary>
    /// The location of the profile's price scale.
    /// </summary>
    [Serializable]
    public enum ScaleOnEnum {
        /// <summary>
        /// The left price scale.
        /// </summary>
        Left = 0,

        /// <summary>
        /// The right price scale.
        /// </summary>
        Right = 1,

        /// <summary>
        /// The left and right price scale.
        /// </summary>
        LeftAndRight = 2
    }
}
