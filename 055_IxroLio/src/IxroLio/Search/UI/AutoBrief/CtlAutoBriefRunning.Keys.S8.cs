// Stand-in for a nested type the AutoBrief run view's designer (CtlAutoBriefRunning.Designer.cs) names as a decoder key
// type (typeof) only; its own declaration stands in a file still left out, and no other name in the tree holds it.
// It goes when its own file comes in.
using IxroLio.Search.Engine;
using DataFeed;

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class FormSimpleTemplateSelection
    {
        // Its own declaration is in FormSimpleTemplateSelection.cs (left out), taking a Contexts.StrategyCreationContext that no
        // file holds; the form raises it (FormSimpleTemplateSelection.5.cs) and 033's three handlers take it in this form.
        public delegate void OnStartSearchDelegate(object sender, SearchStrategy strategy, SymbolSelection selection, bool pickBestExpiry, double deltaOfT, string targetCurrency);
    }
}
