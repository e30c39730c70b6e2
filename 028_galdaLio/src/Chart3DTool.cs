namespace galdaLio
{/// <summary>
/// A tool for the 3d chart
/// </summary>
public enum Chart3DTool
{
    /// <summary>
    /// None.
    /// </summary>
    None,

    /// <summary>
    /// Rotation.
    /// </summary>
    Rotate,

    /// <summary>
    /// Zoom.
    /// </summary>
    Zoom,

    /// <summary>
    /// Pan.
    /// </summary>
    Pan
}
}
