/*
 * Builds the order manager's grid columns and lets the user pick which ones show and in what
 * order. BuildColumns describes each column as a GenericColumnTag with a localized header, an
 * alignment and optional frozen or image rendering, then creates them on the login control's
 * primary grid. ChooseColumns opens a selection dialog seeded by GetSortedLayout. It then either
 * applies the chosen order through ApplyColumnOrder or restores the default layout, and saves the
 * layout to ColumnLayoutPath. ApplyColumnOrder assigns display positions in three passes: frozen
 * columns, then selected columns, then the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Charting;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using OrderManagerText = DataFeed.Resources.ctlOrderManager;

namespace DataFeed {
    public partial class ctlOrderManager : ctlBaseOrderManager {

        /// <summary>
        /// Declares the full column set in one list, and the list order is the order handed to
        /// CreateColumns. Only the first two entries are Frozen, and they render images from
        /// imageList stretched to the cell. Beta, TotalBeta, Delta and TotalDelta set ReadOnly to
        /// false and LastUpdate sets it to true, while every other column keeps GenericColumnTag's
        /// default.
        /// </summary>
        private void BuildColumns() {
            List<GenericColumnTag> cols = new List<GenericColumnTag> {
                    new GenericColumnTag {columnID = ColumnKey.OutcomingCount, HeaderText = OrderManagerText.GetLocalizedText07(), Nome = OpenInterestByExpiry.ChartDataItem.ResolveString(23, 1632378174, null, 0), AutoSize = true, Alignment = Alignment.MiddleCenter, Frozen = true, RenderParams = new object[] {imageList, ImageSizeMode.Stretch}, RenderType = typeof(ImageGridCell) },
                    new GenericColumnTag {columnID = ColumnKey.ConnectedImage, HeaderText = OrderManagerText.GetLocalizedText06(), Nome = OpenInterestByStrike.ChartDataItem.ResolveLookupString(8, 0, 2081051365, 14), AutoSize = true, Alignment = Alignment.MiddleCenter, Frozen = true, RenderParams = new object[] {imageList, ImageSizeMode.Stretch}, RenderType = typeof(ImageGridCell) },
                    new GenericColumnTag {columnID = ColumnKey.RemainingExpiration, HeaderText = OrderManagerText.GetLocalizedText16(), Nome = ChartPriceEditor.ResolveResourceString(17, 989108828, 3), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.ExpirationDate, HeaderText = OrderManagerText.GetLocalizedText22(), Nome = OpenInterestExport.ChartDataItem.LookupString(2, 241597212, 9), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.Quantity, HeaderText = OrderManagerText.GetLocalizedText21(), Nome = FrmSelectDatafeedMultiple.ResolveString(2139520184, typeof(OnUpdateHistoricalDataDelegate), 3, null), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.Position, HeaderText = OrderManagerText.GetLocalizedText10(), Nome = OpenInterestExport.ChartDataItem.LookupString(7, 241597192, 28), AutoSize = true, Alignment = Alignment.MiddleRight },
                    new GenericColumnTag {columnID = ColumnKey.PL, HeaderText = OrderManagerText.GetLocalizedText09(), Nome = FrmSelectDatafeedMultiple.ResolveString(2139520203, typeof(ChartSourceAssetsSettingsPanel.DelegateCache), 3, null), AutoSize = true, Alignment = Alignment.MiddleRight },
                    new GenericColumnTag {columnID = ColumnKey.Right, HeaderText = OrderManagerText.GetLocalizedText01(), Nome = ChartPriceEditor.ResolveResourceString(15, 989109624, 3), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.AssetGroup, HeaderText = OrderManagerText.GetLocalizedText05(), Nome = SingleAssetSettingsControl.DecodeString(1176216935, 6, '\u000F', 9), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.Asset, HeaderText = OrderManagerText.GetLocalizedText23(), Nome = SingleAssetChartSource.DecodeString(4, 495257600, null), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.PLAmount, HeaderText = OrderManagerText.GetLocalizedText08(), Nome = FrmSelectDatafeedMultiple.ResolveString(2139520218, typeof(DataManager.OptionChainCallback), 6, null), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.Strike, HeaderText = OrderManagerText.GetLocalizedText11(), Nome = ChartPriceEditor.ResolveResourceString(18, 989109578, 1), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.PLPercentual, HeaderText = OrderManagerText.GetLocalizedText12(), Nome = OpenInterestExport.ChartDataItem.LookupString(0, 241597236, 25), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.TotalCost, HeaderText = OrderManagerText.GetLocalizedText14(), Nome = ChartPriceEditor.ResolveResourceString(0, 989108884, 5), AutoSize = true, Alignment = Alignment.MiddleRight },
                    new GenericColumnTag {columnID = ColumnKey.AvgCost, HeaderText = OrderManagerText.GetLocalizedText13(), Nome = SingleAssetSettingsControl.DecodeString(1176216911, 1, '¯', 8), AutoSize = true, Alignment = Alignment.MiddleRight },
                    new GenericColumnTag {columnID = ColumnKey.SecurityType, HeaderText = OrderManagerText.GetLocalizedText15(), Nome = SingleAssetChartSource.DecodeString(4, 495258891, null), AutoSize = true, Alignment = Alignment.MiddleRight },
                    new GenericColumnTag {columnID = ColumnKey.PutCall, HeaderText = OrderManagerText.GetLocalizedText02(), Nome = SingleAssetSettingsControl.DecodeString(1176216944, 2, '\u0088', 14), AutoSize = true, Alignment = Alignment.MiddleRight },
                    new GenericColumnTag {columnID = ColumnKey.TotalCredit, HeaderText = OrderManagerText.GetLocalizedText24(), Nome = SingleAssetChartSource.DecodeString(4, 495258989, null), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.UnrealizedPL, HeaderText = OrderManagerText.GetLocalizedText17(), Nome = OpenInterestExport.ChartDataItem.LookupString(5, 241597223, 4), AutoSize = true, Alignment = Alignment.MiddleLeft },
                    new GenericColumnTag {columnID = ColumnKey.Beta, HeaderText = OrderManagerText.GetLocalizedText18(), Nome = FrmSelectDatafeedMultiple.ResolveString(2139520224, typeof(OpenInterest.DelegateCache), 3, null), AutoSize = true, Alignment = Alignment.MiddleLeft, ReadOnly = false},
                    new GenericColumnTag {columnID = ColumnKey.TotalBeta, HeaderText = OrderManagerText.GetLocalizedText04(), Nome = OrderSideStringConverter.LookupString(8, 1357626123, 4, typeof(global::DataFeed.Resources.DataFeed)), AutoSize = true, Alignment = Alignment.MiddleRight, ReadOnly = false},
                    new GenericColumnTag {columnID = ColumnKey.Delta, HeaderText = OrderManagerText.GetLocalizedText03(), Nome = FrmSelectDatafeedMultiple.ResolveString(2139520251, typeof(FrmSymbolsCreation.MessageState), 4, null), AutoSize = true, Alignment = Alignment.MiddleRight, ReadOnly = false},
                    new GenericColumnTag {columnID = ColumnKey.TotalDelta, HeaderText = OrderManagerText.GetLocalizedText19(), Nome = OrderSideStringConverter.LookupString(0, 1357626348, 4, typeof(OptionCalcMethod)), AutoSize = true, Alignment = Alignment.MiddleLeft, ReadOnly = false},
                    new GenericColumnTag { columnID = ColumnKey.LastUpdate, HeaderText = OrderManagerText.GetLocalizedText20(), Nome = FrmSelectDatafeedMultiple.ResolveString(2139520281, typeof(FrmSelectChart.RangeHolder), 1, null), AutoSize = true, Alignment = Alignment.MiddleLeft, ReadOnly = true }

            };

            // The control's own Font is passed along, the same font ApplyColumnOrder later uses
            // when it autosizes the columns.
            GenericColumnTag.CreateColumns(loginControl.Grid.PrimaryGrid, cols, this.Font);
        }

        /// <summary>
        /// The layout is saved after the dialog closes whatever its result, so a cancelled dialog
        /// still writes the current layout back to ColumnLayoutPath.
        /// </summary>
        public override void ChooseColumns() {
            var now = new List<Tuple<object, string>>();
            // GetSortedLayout fills "now" through the ref argument before the dialog is built, so
            // the dialog gets both the available choices and the current selection.
            using(frmChooseProperties selector = new frmChooseProperties(GetSortedLayout(ref now).Values.ToList(), now)) {
                // With defaults enabled, a Retry result from the dialog is handled below as a
                // request to go back to the default layout.
                selector.HasDefault = true;
                DialogResult choice = selector.ShowDialog();
                if(choice == DialogResult.OK) {
                    // selector.result holds the chosen columns in the order the user arranged
                    // them. That order becomes their display order after the frozen columns.
                    ApplyColumnOrder(loginControl.Grid.PrimaryGrid, selector.result);
                }
                else if(choice == DialogResult.Retry) {
                    RestoreDefaultLayout();
                }
            }
            // Runs after the using block, so the dialog is already disposed and only the grid's
            // current state is saved.
            SaveColumnLayout(ColumnLayoutPath);
        }

        private void ApplyColumnOrder(GridPanel panel, List<Tuple<object, string>> result) {
            // A null panel or result leaves the grid untouched.
            if (panel == null || result == null) return;
            // An empty selection also returns early. Without this check the first and third passes
            // would hide every non-frozen column and push it to the end.
            if (result.Count == 0) return;

            // newIndex is the next display position to hand out. After the first pass it equals
            // the number of frozen columns. With the two frozen image columns from BuildColumns,
            // it is 2, so the first selected column gets DisplayIndex 2.
            int newIndex = 0;

            // keep the frozen columns visible and hide all the others
            foreach (GridColumn column in panel.Columns)
            {
                // Frozen columns are only counted and made visible here. Their DisplayIndex is not
                // changed, and the count reserves the lowest positions for them.
                if (column.IsHFrozen)
                {
                    newIndex++;
                    column.Visible = true;
                }
                else
                {
                    column.Visible = false;
                }
            }

            // add all column from selected and setup the display index
            foreach (var column in result)
            {
                // Each selected entry is looked up in the grid by its Item1 key. An entry with no
                // matching column is skipped without using up a position, so positions stay
                // contiguous.
                GridColumn gc = loginControl.Grid[column.Item1, null] as GridColumn;
                if (gc == null) continue;
                // Frozen columns were already counted in the first pass. Skipping them keeps them
                // from being counted twice or moved behind non-frozen columns.
                if (gc.IsHFrozen) continue;
                gc.Visible = true;
                // Selected columns are numbered in the dialog's order. With 2 frozen columns and 3
                // selections, they get positions 2, 3 and 4.
                gc.DisplayIndex = newIndex++;
            }

            // add all hidden columns, not selected
            foreach (GridColumn column in panel.Columns)
            {
                // After the second pass the only invisible columns are the non-frozen ones the
                // user did not select. Each visible column already has a position.
                if (column.Visible) continue;
                // Hidden columns are numbered after all visible ones, in their current collection
                // order. Continuing the example above, they start at 5, so switching them on later
                // puts them at the end.
                column.DisplayIndex = newIndex++;
            }

            // autosize all
            GridStyle.AutoSizeColumns(panel, this.Font);
        }

    }
}
