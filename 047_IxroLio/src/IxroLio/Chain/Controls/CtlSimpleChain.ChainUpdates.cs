/*
 * Part of CtlSimpleChain. It starts an option chain download for the strategy's main underlying,
 * runs RefreshAllOptions or Reset on both the main and the comparison chain grids, and ties column
 * checkboxes to column visibility. ApplyComparisonSelections sets checkboxes from a set of column
 * ids. OnCheckBoxCheckedChanged pushes a box's state to both grids through the column id in its
 * Tag. The comparison filter box is hidden when a chain panel loads and shown again once
 * selections are applied.
 */
using IxroLio.Chain.Forms;
using System;
using System.Linq;
using System.Windows.Forms;
using zalneBex;
using galdaLio.Underlyings;
using galdaLio.Options;
using IxroLio.UI;
using System.Collections.Generic;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Payoff;
using galdaLio.Strategies;
using IxroLio.Chain.Resources;
using OptionChainGrid;

namespace IxroLio.Chain.Controls
{
    /// <summary>
    /// The simple chain.
    /// </summary>
    public partial class CtlSimpleChain : AbstractPartControl
    {
        /// <summary>
        /// Updates the chain. Includes LEAPS flag, and a flag for action after loading complete.
        /// </summary>
        /// <param name="withLEAPS">Whether LEAPS are downloaded too.</param>
        /// <param name="notifyCompletion">Action run once the download completes.</param>
        public void ChainUpdate(bool withLEAPS = false, Action notifyCompletion = null)
        {
            // Runs only when a strategy exists and its main underlying is an Underlying; otherwise
            // nothing happens and the callback is never run.
            if (strategy?.MainUnderlying is Underlying u and (not null))
            {
                // A request made while a download is running is dropped, not queued, and its
                // callback is never called.
                if (u.IsDownloadingData)
                {
                    return;
                }

                // Wraps the optional callback so StartDownloadChain always gets a non-null action;
                // with a null callback the wrapper does nothing.
                Action notifyCompletion2 = () =>
                {
                    if (notifyCompletion != null)
                    {
                        notifyCompletion();
                    }
                };

                u.ClearAbortDownloadFlag();

                // withLEAPS replaces Default instead of adding to it, and DownloadNeeded is added
                // in both cases. With withLEAPS true the flags are INCLUDE_LEAPS | DownloadNeeded,
                // and with false they are Default | DownloadNeeded.
                var DRS = OptionsChainDownloadFlags.Default;
                if (withLEAPS) DRS = OptionsChainDownloadFlags.INCLUDE_LEAPS;
                DRS |= OptionsChainDownloadFlags.DownloadNeeded;

                u.StartDownloadChain(DRS, notifyCompletion2);
            }
        }


        /// <summary>
        /// Suspends the chain grids.
        /// </summary>
        public void SuspendChain()
        {
            // Each grid is skipped when its chain panel is null.
            this.chainPanel?.RefreshAllOptions();

            this.comparisonPanel.ChainPanel?.RefreshAllOptions();
        }

        /// <summary>
        /// Resumes the chain grids.
        /// </summary>
        public void ResumeChain()
        {
            this.chainPanel?.Reset();

            this.comparisonPanel.ChainPanel?.Reset();
        }

        /// <summary>
        /// Each box ends up checked exactly when the set contains its column id. A null set leaves
        /// every box as it was.
        /// </summary>
        private void ApplyComparisonSelections(HashSet<ChainGridPanel.ColumnId> disprinoTec)
        {
            try
            {
                if (disprinoTec != null)
                {
                    this.comparisonPanel.checkBoxX7.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.Stops);

                    this.firstCheckBox.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.Commissions);

                    this.optionThreeBox.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.ExtrinsicValueMinus);

                    this.comparisonPanel.checkBoxX2.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.Deltas);

                    this.optionFiveBox.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.IntrinsicValuePlus);
                    this.comparisonPanel.checkBoxX5.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.IntrinsicValueMinus);

                    this.comparisonPanel.checkBoxX1.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.ExtrinsicValuePlus);

                    this.comparisonPanel.checkBoxX16.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.RelatedOptionsOptionPriceRealized);

                    this.comparisonPanel.checkBoxX17.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.RelatedOptionsIntrinsicValueChangeRealized);
                    this.comparisonPanel.checkBoxX21.Checked = disprinoTec.Contains(ChainGridPanel.ColumnId.RelatedOptionsExtrinsicValueChangeRealized);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so boxes after the failing one keep
                // their previous state.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                // Runs even after a null set or an exception, undoing the hiding done in
                // OnChainPanelLoaded.
                this.comparisonPanel.tbFilter.Visible = true;
            }
        }

        private void OnChainPanelLoaded(object sender, EventArgs e)
        {
            this.comparisonPanel.tbFilter.Visible = false;
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // Senders that are not CheckBoxX, or whose Tag is not a ColumnId, are ignored.
            if (sender is CheckBoxX checkBoxX and (not null))
            {
                if (checkBoxX.Tag is ChainGridPanel.ColumnId cdo)
                {
                    try
                    {
                        // The checked state is passed as the hidden flag, so checking a box hides
                        // its column in both grids.
                        this.chainPanel?.SetColumnHidden(cdo, checkBoxX.Checked);

                        this.comparisonPanel.ChainPanel?.SetColumnHidden(cdo, checkBoxX.Checked);
                    }
                    catch (Exception ex)
                    {
                        Logger.Iceberg.Error(ex);
                    }
                }
            }
        }
    }
}
