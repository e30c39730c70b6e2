/*
 * Chooses a normal or a full strategy redraw.
 */
namespace galdaLio
{
    public enum StrategyRedrawMode
    {
        NORMAL = 0,
        FULL
    }
}
