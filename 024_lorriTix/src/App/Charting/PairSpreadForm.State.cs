// The state PairSpreadForm keeps in its field `state` (ctlSpreadViewStatistical.ViewLayoutState), in no file: typed by the
// form's use. A value type: the form never creates it and sets its fields in place.
using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewStatistical
    {
        internal struct ViewLayoutState
        {
            public lorriTix.CointegrationPair currentPair;
            public PanelEx panel;
            public ButtonX button;
            public HashSet<long> visibleIds;
        }
    }
}
