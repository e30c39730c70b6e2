using System;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        // OnRemoveOption's handler list (its add/remove accessors and RaiseRemoveOption use it; no piece declares it).
        [NonSerialized] private EventHandler<EventArgs> removeOptionHandler;
    }
}
