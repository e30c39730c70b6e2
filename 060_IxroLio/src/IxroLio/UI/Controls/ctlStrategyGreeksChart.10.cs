/*
 * Declares, inside the partial ctlStrategyGreeksChart control, a holder that groups one chart's
 * labels, panels, button, timer, strike input, selected security and button style, along with an
 * enum of three chart kinds.
 */
using System;
using System.Windows.Forms;

using TabPage = System.Windows.Forms.TabPage;

using beeBook;
using calneVo;
using elbeRen;
using galdaLio;
using zalneBex;
using beeHistoricalData;
using beeTheoreticals;

using Math = System.Math;
using Timer = System.Windows.Forms.Timer;
using beeUI;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;


namespace IxroLio.UI.Controls
{
    public partial class ctlStrategyGreeksChart : AbstractPartControl
    {
        internal sealed class ChartControls
        {
            internal int Position;
            internal galdaLio.Security SelectedSecurity;
            internal beeBook.ButtonStyle ButtonTheme;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label SubtitleLabel;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal System.Windows.Forms.Label StatusLabel;
            /// <summary>
            /// Being a System.Windows.Forms.Timer, its Tick events run on the UI thread, so
            /// handlers can touch these controls directly.
            /// </summary>
            internal System.Windows.Forms.Timer RefreshTimer;
            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label HeaderLabel;
            internal System.Windows.Forms.Label FooterLabel;
            internal System.Windows.Forms.Panel LeftPanel;
            internal System.Windows.Forms.Panel RightPanel;
            internal DevComponents.DotNetBar.PanelEx HostPanel;
            internal beeUI.beeDoubleInput StrikeInput;

            /// <summary>
            /// The constructor assigns nothing, so every reference field starts null and Position
            /// starts at zero until set.
            /// </summary>
            internal ChartControls()
            {
            }
        }

        /// <summary>
        /// ATNOW is listed first, so it takes the value 0 and is the default for an unassigned
        /// ChartType field.
        /// </summary>
        public enum ChartType { ATNOW, REALIZED, TOTALS };
        
    }
}
