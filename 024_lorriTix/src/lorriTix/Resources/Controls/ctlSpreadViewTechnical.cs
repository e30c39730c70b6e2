using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;


namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewTechnical
    {
        #region Nested Type: ViewControls

        /// <summary>
        /// Holds the controls of the spread view that the ribbon form reads and configures: the
        /// symbol grid, the pair count label and the period and tool buttons.
        /// </summary>
        internal partial class ViewControls
        {
            public SuperGridControl SymbolsGrid;
            /// <summary>
            /// Its text is set to the pair and symbol count whenever the count label is updated,
            /// and cleared when the grid is empty.
            /// </summary>
            public Control PairsCountText;

            public ButtonItem BackfillItem;
            public ButtonItem OneMinuteItem;
            public ButtonItem FiveMinuteItem;
            public ButtonItem FifteenMinuteItem;
            public ButtonItem ThirtyMinuteItem;
            public ButtonItem DayItem;
            public ButtonItem ToolItemOne;
            public ButtonItem ToolItemTwo;
        }

        #endregion
    }
}
