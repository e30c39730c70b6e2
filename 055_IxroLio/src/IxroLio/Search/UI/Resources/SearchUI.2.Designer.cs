namespace IxroLio.Search.UI.Resources {
    using IxroLio.Search.UI.AutoBrief;
    using IxroLio.Search.UI.AutoBrief2;
    using IxroLio.Search.UI.DesignControls;
    using SearchPanels;

    internal sealed partial class SearchUI {

        internal static string LoadSearchInProgressText() {
            return SearchResultsView.GetResourceString(ResourceManager, SearchResultsGrid.LookupString(6, null, 231282257), resourceCulture, 151, '\u00D2');
        }

        internal static string LoadDesignerText() {
            return SearchResultsView.GetResourceString(ResourceManager, CtlDesigner.DecodeStringTable(0L, typeof(SearchEditorPanel), 192677778, 7), resourceCulture, 513, '\u0244');
        }

        internal static string LoadStatusText() {
            return SearchResultsView.GetResourceString(ResourceManager, SearchMainForm.ResolveString('k', 3, 956785578, 9L), resourceCulture, 889, '\u033C');
        }

        internal static string LoadPageText() {
            return SearchResultsView.GetResourceString(ResourceManager, StrategyPanel.LookupDecodedString(620197251, 9, 4), resourceCulture, 22, 'S');
        }

        internal static string LoadMessageText() {
            return SearchResultsView.GetResourceString(ResourceManager, TableLayoutHelper.LookupString(null, 1911052534, 7), resourceCulture, 854, '\u0313');
        }

        internal static string LoadPayoffPreviewText() {
            return SearchResultsView.GetResourceString(ResourceManager, StrategyEditorControl2.DecodeStringEntry(0, typeof(CtlPayoffPreview.PayoffRequest), null, 1048177481), resourceCulture, 362, '\u012F');
        }

        internal static string LoadCollectionEditorText() {
            return SearchResultsView.GetResourceString(ResourceManager, CtlCollectionEditor.ResolveText(typeof(CtlAutoBriefItemEditor), 2121844658, null, 2), resourceCulture, 474, '\u019F');
        }

        internal static string LoadErrorText() {
            return SearchResultsView.GetResourceString(ResourceManager, SearchResultsGrid.LookupString(8, null, 231282265), resourceCulture, 393, '\u01CC');
        }

        internal static string LoadTemplatePreviewText() {
            return SearchResultsView.GetResourceString(ResourceManager, CtlDesigner.DecodeStringTable(11L, typeof(CtlPayoffPreview.PayoffRequest), 192677742, 1), resourceCulture, 907, '\u03CE');
        }

        internal static string LoadTitleText() {
            return SearchResultsView.GetResourceString(ResourceManager, SearchMainForm.ResolveString('@', 1, 956785570, 14L), resourceCulture, 872, '\u032D');
        }

        internal static string LoadMasterStrategyText() {
            return SearchResultsView.GetResourceString(ResourceManager, StrategyPanel.LookupDecodedString(620197304, 13, 5), resourceCulture, 391, '\u01C2');
        }

        internal static string LoadHintText() {
            return SearchResultsView.GetResourceString(ResourceManager, TableLayoutHelper.LookupString(null, 1911052542, 5), resourceCulture, 337, '\u0114');
        }

        internal static string LoadLabelText() {
            return SearchResultsView.GetResourceString(ResourceManager, StrategyEditorControl2.DecodeStringEntry(3, typeof(LegEditorControl3.LegSelectors), null, 1048177472), resourceCulture, 226, '\u00A7');
        }

        internal static string LoadDesignerHintText() {
            return SearchResultsView.GetResourceString(ResourceManager, CtlCollectionEditor.ResolveText(typeof(CtlDesigner), 2121844657, null, 7), resourceCulture, 462, '\u018B');
        }

        internal static string LoadCaptionText() {
            return SearchResultsView.GetResourceString(ResourceManager, SearchResultsGrid.LookupString(0, null, 231282251), resourceCulture, 791, '\u0352');
        }

        internal static string LoadResultsListText() {
            return SearchResultsView.GetResourceString(ResourceManager, CtlDesigner.DecodeStringTable(9L, typeof(ResourceBinding), 192677743, 6), resourceCulture, 283, '\u015E');
        }

        internal static string LoadPromptText() {
            return SearchResultsView.GetResourceString(ResourceManager, TableLayoutHelper.LookupString(null, 1911052301, 8), resourceCulture, 347, '\u011E');
        }

        internal static string LoadSimpleDesignText() {
            return SearchResultsView.GetResourceString(ResourceManager, StrategyEditorControl2.DecodeStringEntry(3, typeof(SearchMainForm), null, 1048177478), resourceCulture, 787, '\u0356');
        }

        internal static string LoadAutoBriefText() {
            return SearchResultsView.GetResourceString(ResourceManager, CtlCollectionEditor.ResolveText(typeof(SymbolSelectionForm), 2121844654, null, 2), resourceCulture, 673, '\u02E4');
        }

        internal static string LoadNoticeText() {
            return SearchResultsView.GetResourceString(ResourceManager, SearchResultsGrid.LookupString(5, null, 231282240), resourceCulture, 813, '\u0368');
        }

        internal static string LoadSummaryText() {
            return SearchResultsView.GetResourceString(ResourceManager, CtlDesigner.DecodeStringTable(12L, typeof(ResourceAnchor), 192677732, 7), resourceCulture, 797, '\u0358');
        }

        [global::System.Security.SecuritySafeCritical]
        static SearchUI() {
            ExpiryOptionsPanel.HookResourceResolve();
        }

        internal static global::System.Reflection.Assembly ResolveEmbeddedAssembly(object sender, global::System.ResolveEventArgs args) {
            return (global::System.Reflection.Assembly)ResolveAssembly(124, '\u008F', 57468, args, 13, "3c711ce5-8d4c-4551-82be-a6aa289449c6");
        }
    }
}
