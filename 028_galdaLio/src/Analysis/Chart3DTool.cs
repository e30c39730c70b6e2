/*
 * Enumerates the 3D chart tools, numbered from zero in declaration order.
 */
namespace galdaLio.Analysis
{
    public enum Chart3DTool
    {
        /// <summary>
        /// Zero, so an unset Chart3DTool field reads as None.
        /// </summary>
        None,
        Rotate,
        Zoom,
        Pan,
    }
}
