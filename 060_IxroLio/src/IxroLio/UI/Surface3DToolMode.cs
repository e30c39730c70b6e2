/*
 * Defines tags for underlying, future and option panels, plus 3D surface tool modes.
 */
namespace IxroLio.UI
{
    public enum PanelTag
    {
        UNDERLYING_PANEL,
        FUTURE_PANEL,
        OPTION_PANEL
    }

    public enum Surface3DToolMode
    {
        None,
        Rotate,
        Zoom,
        Pan,
    }
}
