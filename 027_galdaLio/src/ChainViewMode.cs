/*
 * Picks the options chain view: Ask, Normal or Simple.
 */
namespace galdaLio
{
    public enum ChainViewMode
    {
        Ask = 0,
        Normal,
        Simple
    }
}
