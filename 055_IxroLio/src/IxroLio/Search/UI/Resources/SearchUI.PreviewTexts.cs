namespace IxroLio.Search.UI.Resources {
    // The preview's two texts. In SearchUI.2.Designer.cs (left out: it needs the AutoBrief2 panels) their resource names come from
    // StrategyPanel/SearchMainForm's string decoders, whose table is not in the source: no text. Drop this piece when that one comes in.
    internal sealed partial class SearchUI {

        internal static string LoadFooterText() {
            return "";
        }

        internal static string LoadTooltipText() {
            return "";
        }
    }
}
