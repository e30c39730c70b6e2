using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Strategies;

namespace App.OptionStrategyEditors
{
    internal partial class UnderlyingEditorControl
    {
        /// <summary>
        /// The grid holder CtlDailyRealizedGeneric keeps its grid, menu and state in (in no file; written from its
        /// pieces). The designer sets Grid, MenuStrip and the constructor Context, which other pieces read as
        /// SuperGrid, ContextMenu and StrategyContext.
        /// </summary>
        internal sealed class SuperGridState
        {
            internal IContainer Components;
            internal beeUI.beeSuperGrid Grid;
            internal ContextMenuStrip MenuStrip;
            internal StrategyContext Context;
            internal GridRow Row;
            internal List<object> Entries;

            internal beeUI.beeSuperGrid SuperGrid => Grid;
            internal ContextMenuStrip ContextMenu => MenuStrip;
            internal StrategyContext StrategyContext => Context;
        }
    }
}
