// Stand-ins for two nested types the AutoBrief run view's designer (CtlAutoBriefRunning.Designer.cs) names as decoder key
// types (typeof) only; their own declarations stand in files still left out, and no other name in the tree holds them.
// Each goes when its own file comes in.
using IxroLio.Search.Engine;
using DataFeed;

namespace IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion
{
    // Its own class and SearchState are in CtlConversionStrategySearch.cs (left out); this file goes when that file comes in.
    public partial class CtlConversionStrategySearch
    {
        internal sealed class SearchState { }
    }
}

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class FormSimpleTemplateSelection
    {
        // Its own copy is in FormSimpleTemplateSelection.cs (left out), taking a Contexts.StrategyCreationContext that no
        // file holds; the form raises it (FormSimpleTemplateSelection.5.cs) and 033's three handlers take it in this form.
        public delegate void OnStartSearchDelegate(object sender, SearchStrategy strategy, SymbolSelection selection, bool pickBestExpiry, double deltaOfT, string targetCurrency);
    }
}
