using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace SymbolGrid
{
    internal sealed partial class SymbolEditor
    {
        /// <summary>
        /// The symbol grid panel's controls and state (SymbolGridPanel.controlSet), which its pieces create
        /// and read; no file declares the holder: written from those uses.
        /// </summary>
        internal sealed class ViewControls
        {
            internal IContainer Components;
            internal beeUI.beeTableLayoutPanel MainLayout;
            internal beeUI.beeSuperGrid Grid;
            internal ButtonX ActionButton;
            internal Panel HeaderPanel;
            internal Label TitleLabel;
            internal PictureBox Logo;
            internal Label StatusLabel;
            internal System.Threading.Timer RefreshTimer;
            internal EventHandler Changed;
            /// <summary>The virtual mode flag (SetVirtualMode).</summary>
            internal bool Loaded;
            /// <summary>The categories the rows are filtered to (ApplyRowFilter).</summary>
            internal IList<int> ColumnIds;
        }
    }
}
