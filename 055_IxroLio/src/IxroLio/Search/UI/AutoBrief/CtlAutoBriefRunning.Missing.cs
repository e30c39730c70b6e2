// Used by the AutoBrief run view (CtlAutoBriefRunning.Designer.cs): the proxy wrappers and decoder key types it
// calls and no file holds, each in the class the call names; only the members called. The trailing key arguments of the
// wrappers are obfuscation and are ignored.
using IxroLio.Search.Engine.AutoBrief;

namespace SearchPanels
{
    internal partial class ControlBinder
    {
        // The run view shows the state (CtlPayoffResultPreview.GetRunnerState) in one label and this in the other: the
        // event's other text, the underlying being worked on.
        internal static string GetUnderlyingName(OnRunnerStateChangedEventArgs args, int key1, int key2) => args.UnderlyingName;
    }

    // Classes the decoders take as key types (typeof) only.
    internal partial class SearchResultsGrid
    {
        internal sealed class ႣႰႠႳ { }
    }

    internal partial class StrategyEditorControl2
    {
        internal sealed class ColumnTagSource { }
    }

    internal sealed partial class SearchResultSortControl
    {
        internal sealed class AddItemClosure { }
    }
}

namespace IxroLio.Search.UI.DesignControls
{
    public partial class CtlPayoffResultPreview
    {
        internal static string GetRunnerState(OnRunnerStateChangedEventArgs args, int key1, char key2) => args.State;
    }
}
