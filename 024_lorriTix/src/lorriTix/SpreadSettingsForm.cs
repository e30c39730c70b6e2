using System.Collections.Generic;
using System.Drawing;

namespace lorriTix
{
    // The pair's settings form as CointegrationPair names it: only the state record it keeps per pair
    // (column texts and colours, recalculation interval, statistical periods, actions, notification window).
    public partial class SpreadSettingsForm
    {
        public class ColumnState
        {
            public Dictionary<TGridColumns, string> ColumnTitles;
            public int RowIndex;
            public int ColumnIndex;
            public Dictionary<TGridColumns, Color> ColumnColors;
            public AssetsActionsClass Actions;
            public frmOverspreadNotification Notification;
        }
    }
}
