/*
 * Holds, in one nested object, references to the preview's grid and its two columns, a check list,
 * two buttons, a tab control with two tabs, a layout panel, two labels and two panels, plus an
 * integer and a set of doubles; it has no behaviour of its own.
 */
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Options;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using IxroLio.UI.Controls;
using SymbolManagerConnector;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        internal sealed class PreviewControls
        {
            internal int Precision;
            /// <summary>
            /// A HashSet keeps each double once and compares by exact value, so numbers that differ
            /// only in their last digits are separate entries.
            /// </summary>
            internal HashSet<double> DistinctValues;
            internal GridColumn ChainColumn;
            internal GridColumn ValueColumn;
            internal beeCheckBoxList ChainCheckList;
            internal ButtonX ApplyButton;
            internal ButtonX CloseButton;
            internal SuperTabControl PreviewTabs;
            internal SuperTabItem PreviewTab;
            internal SuperTabItem SettingsTab;
            internal beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label StatusLabel;
            internal PanelEx HeaderPanel;
            internal PanelEx FooterPanel;
            internal beeSuperGrid PreviewGrid;

            /// <summary>
            /// The empty constructor leaves every reference field null and Precision at zero, so
            /// the members must be assigned before they are used.
            /// </summary>
            internal PreviewControls()
            {
            }
        }
    }
}
