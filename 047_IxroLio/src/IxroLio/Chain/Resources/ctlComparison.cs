using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace IxroLio.Chain.Resources
{
    /// <summary>
    /// Holder the comparison controls name for their proxies and their view's controls.
    /// </summary>
    internal sealed partial class ctlComparison
    {
        internal sealed class ViewControls
        {
            internal IContainer Components;
            internal Panel GridsPanel;
            internal Panel ContentPanel;
            internal Panel DownloadPanel;
            internal PanelEx Images;
            internal PanelEx StatusPanel;
            internal beeTableLayoutPanel LayoutPanel;
            internal beeTableLayoutPanel OptionsLayout;
            internal CheckBoxX OptionOneBox;
            internal CheckBoxX OptionFourBox;
            internal CheckBoxX OptionSixBox;
            internal CheckBoxX OptionSevenBox;
            internal CheckBoxX OptionEightBox;
            internal CheckBoxX OptionNineBox;
            internal CheckBoxX OptionTenBox;
            internal CheckBoxX checkBoxX1;
            internal CheckBoxX checkBoxX2;
            internal CheckBoxX checkBoxX5;
            internal CheckBoxX checkBoxX7;
            internal CheckBoxX checkBoxX16;
            internal CheckBoxX checkBoxX17;
            internal CheckBoxX checkBoxX21;
            internal TextBox tbFilter;
            internal ProgressBarX Progress;
            internal ProgressBarX ProgressBar;
            internal System.Threading.Timer RedrawTimer;
            internal OptionChainTradingClassExpirySelection SingleExpiry;
            internal OptionChainGrid.ChainGridPanel ChainPanel;
            internal OptionChainGrid.ChainGridPanel PutChain;
        }
    }
}
