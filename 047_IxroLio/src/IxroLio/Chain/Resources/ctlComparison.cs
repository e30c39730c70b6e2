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
        /// <summary>
        /// The simple chain's controls: its pieces name the same control under several names (the
        /// designer's name first; the others read it).
        /// </summary>
        internal sealed class ViewControls
        {
            // The put grid (the designer creates it under this name).
            internal OptionChainGrid.ChainGridPanel Components;
            internal Panel GridsPanel;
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
            // No piece creates it (only hidden and shown by CtlSimpleChain.ChainUpdates).
            internal TextBox tbFilter;
            internal ProgressBarX Progress;
            internal System.Threading.Timer RedrawTimer;
            internal OptionChainTradingClassExpirySelection SingleExpiry;

            internal OptionChainGrid.ChainGridPanel ChainPanel => Components;
            internal OptionChainGrid.ChainGridPanel PutChain => Components;
            internal Panel ContentPanel => GridsPanel;
            internal Panel DownloadPanel => StatusPanel;
            internal ProgressBarX ProgressBar => Progress;
            // The option check boxes in the order CtlSimpleChain.ChainUpdates sets them (the designer's order).
            internal CheckBoxX checkBoxX7 => OptionOneBox;
            internal CheckBoxX checkBoxX2 => OptionFourBox;
            internal CheckBoxX checkBoxX5 => OptionSixBox;
            internal CheckBoxX checkBoxX1 => OptionSevenBox;
            internal CheckBoxX checkBoxX16 => OptionEightBox;
            internal CheckBoxX checkBoxX17 => OptionNineBox;
            internal CheckBoxX checkBoxX21 => OptionTenBox;
        }
    }
}
