/*
 * Pairs a strategy context with its suspended data under a display name, and reads both back
 * through accessor methods over the inherited tuple items. It also nests a holder for control
 * panel widget references and a struct holding one grid container. Nothing here fills in their
 * fields, so whoever creates them must assign each one before use.
 */
using System;

namespace PortfolioCharts
{
    sealed class SuspendedStrategyPair : Tuple<galdaLio.Strategies.StrategyContext, galdaLio.Strategies.SuspendedStrategyData>

    {
        /// <summary>
        /// Returns Item1, the context passed first to the constructor.
        /// </summary>
        public galdaLio.Strategies.StrategyContext GetContext() {
                return Item1;
        }
        /// <summary>
        /// Returns Item2, the suspended data passed second.
        /// </summary>
        public galdaLio.Strategies.SuspendedStrategyData GetSuspendedData()
        => Item2;



        /// <summary>
        /// The initializer runs before the constructor body, which always overwrites it, so a null
        /// name passed in stays null.
        /// </summary>
        public string Name = string.Empty;



        /// <summary>
        /// Context and data go to the base tuple and are fixed from then on; only Name can change
        /// later.
        /// </summary>
        public SuspendedStrategyPair(string name, galdaLio.Strategies.StrategyContext context, galdaLio.Strategies.SuspendedStrategyData data)
          : base(context, data)
        {

            Name = name;


        }

        internal sealed class ControlPanelWidgets
        {
            internal global::beeUI.beeTableLayoutPanel LayoutPanel;
            internal System.Windows.Forms.Label TitleLabel;

            internal System.Windows.Forms.Label SubtitleLabel;
            internal global::DevComponents.DotNetBar.ButtonX CloseButton;

            internal System.Windows.Forms.Timer RefreshTimer;

            internal System.Windows.Forms.Label ValueLabel;
            internal System.Windows.Forms.Label DateLabel;

            internal System.Windows.Forms.Label StatusLabel;

            internal System.Windows.Forms.Label CountLabel;
            internal System.Windows.Forms.Label TotalLabel;

            internal System.Windows.Forms.Label FirstLabel;
            internal System.Windows.Forms.Label SecondLabel;


            internal System.Windows.Forms.Label ThirdLabel;
            internal System.Windows.Forms.Label FourthLabel;
            internal global::beeUI.beeTableLayoutPanel FooterLayout;

            internal global::DevComponents.DotNetBar.PanelEx ContentPanel;
            internal global::DevComponents.DotNetBar.SuperGrid.GridColumn NameColumn;
            internal global::DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;

            internal ControlPanelWidgets()
            {
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order fields, so this struct cannot be marshalled to
        /// unmanaged code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct GridContainerHolder
        {

            internal DevComponents.DotNetBar.SuperGrid.GridContainer Container;
        }
    }
}
