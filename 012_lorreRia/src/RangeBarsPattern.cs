namespace lorreRia
{
    /// <summary>
    /// describes the Range Bars Pattern
    /// </summary>
    /// <remarks>
    /// this is used to describe a bar when the range sequencer signals a different pattern
    /// </remarks>
    public enum RangeBarsPattern
    {
        /// <summary>
        /// None is zero, so an unset field reads as no pattern.
        /// </summary>
        None,
        Long,
        Short,
    }
}
