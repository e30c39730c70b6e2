namespace IxroLio.Search.UI.Resources {
    using SearchPanels;

    // The preview's two texts, moved here from SearchUI.2.Designer.cs (left out: it needs the AutoBrief2 panels).
    internal sealed partial class SearchUI {

        internal static string LoadFooterText() {
            return SearchResultsView.GetResourceString(ResourceManager, SearchMainForm.ResolveString('`', 6, 956785571, 10L), resourceCulture, 571, '\u027E');
        }

        internal static string LoadTooltipText() {
            return SearchResultsView.GetResourceString(ResourceManager, StrategyPanel.LookupDecodedString(620197304, 2, 3), resourceCulture, 235, '\u00AE');
        }
    }
}
