// Texts of the chart's panel and series menus (a resource table whose .resx is not in the tree).
namespace Charting
{
    internal static class TooltipTexts
    {
        internal static string GetPriceLabel() => "{0}";

        internal static string Panels() => "Panels";
        internal static string PanelSelections() => "Panel selections";
        internal static string Refresh() => "Refresh";
        internal static string ResetSelection() => "Reset selection";
        internal static string SelectSeries() => "Select series";
        internal static string ShowOverlay() => "Show overlay";
        internal static string HideOverlay() => "Hide overlay";
        internal static string MoveUp() => "Move up";
        internal static string MoveDown() => "Move down";
        internal static string Activate() => "Activate";
        internal static string Enable() => "Enable";
        internal static string Lock() => "Lock";
        internal static string PanelLayout() => "Panel layout";
        internal static string TogglePanel() => "Toggle panel";
        internal static string Redraw() => "Redraw";
    }
}
