/*
 * Shows open portfolio positions in a grid with a checkbox on each row, lets the user filter rows
 * by account, and returns the checked symbols. The constructor builds the columns and adds one
 * checked row per complete position, storing the PortfolioItem in the row's Tag. It also collects
 * the distinct account strings into the combo box, after an entry at index 0 that clears the
 * filter. Choosing an entry in the combo box calls ApplyAccountFilter, which only shows or hides
 * rows. OkButton_Click reads the visible, checked rows into SelectedSymbols and sets DialogResult
 * only when at least one row was picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace Support {
    internal sealed class PortfolioLoadForm : DevComponents.DotNetBar.Metro.MetroForm {
        /// <summary>
        /// Distinct account strings found while filling the grid. They are sorted and then added to
        /// the combo box after the index-0 entry.
        /// </summary>
        private List<string> accounts;
        /// <summary>
        /// Result read by the caller once DialogResult is OK. It is cleared and rebuilt on every OK
        /// click.
        /// </summary>
        public List<DataFeed.SymbolSelection> SelectedSymbols;
        private DevComponents.DotNetBar.ButtonX selectAllButton;
        private DevComponents.DotNetBar.ButtonX deselectAllButton;
        private Label accountLabel;
        private DevComponents.DotNetBar.PanelEx mainPanel;
        private DevComponents.DotNetBar.Controls.ComboBoxEx accountComboBox;
        private dalmeRel.Resources.frmWatchlistLoadFromPortfolio.LoadFromPortfolioControls controls;

        public PortfolioLoadForm(List<PortfolioItem> positions) {
            // Must be created before InitializeComponent, which assigns the grid, layout panel and
            // OK/Cancel buttons into this object's fields.
            controls = new dalmeRel.Resources.frmWatchlistLoadFromPortfolio.LoadFromPortfolioControls();
            accounts = new List<string>();
            SelectedSymbols = new List<DataFeed.SymbolSelection>();
            InitializeComponent();
            // The icon is loaded only when the file exists under the application base directory;
            // otherwise the form keeps its default icon.
            string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(14, 1661188891, 8), SettingsForm.DecodeString(124039272, 10L, 6));
            if (File.Exists(iconPath)) {
                Icon = new Icon(iconPath);
            }
            InitializeColumns();
            controls.SuperGrid.Font = Font;
            ControlHelpers.SetReadOnly(controls.SuperGrid.PrimaryGrid, false, 746, 754);
            dalmeRel.Resources.DataManagerUI2.ConfigureGridPanel(controls.SuperGrid.PrimaryGrid, true, 'ĳ', 306);
            ChartSelectionForm.ApplyGridPanelFlags(controls.SuperGrid.PrimaryGrid, false, '˅', 729);
            ((SuperGridControl)controls.SuperGrid).GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(SuperGrid_GetCellFormattedValue);
            // Both update scopes are ended in the finally block, so the grid and combo box resume
            // even if filling throws.
            controls.SuperGrid.PrimaryGrid.BeginDataUpdate();
            accountComboBox.BeginUpdate();
            try {
                accounts.Clear();
                if (positions != null) {
                    // Rows are ordered by the same helper call that fills the Symbol cell. A null
                    // list gives an empty grid, but the combo box still gets its index-0 entry.
                    foreach (PortfolioItem item in positions.OrderBy(p => ChartSelectionForm.GetSymbolNameOrSector(p.Symbol, 452, 'Ɗ'))) {
                        // Incomplete entries get no row, and their account is not collected.
                        if (item == null || item.Feed == null || item.Symbol == null || item.Position == null) {
                            continue;
                        }
                        // Each account string is added once, however many positions share it.
                        string account = item.Feed.GetAccountString(item.Position.BrokerParameters);
                        if (!accounts.Contains(account)) {
                            accounts.Add(account);
                        }
                        GridRow row = new GridRow();
                        // The Tag is read back by OkButton_Click and
                        // SuperGrid_GetCellFormattedValue.
                        row.Tag = item;
                        dalmeRel.Resources.DataManager.CreateGridRowCells(row, controls.SuperGrid.PrimaryGrid, 219, 128);
                        controls.SuperGrid.PrimaryGrid.Rows.Add(row);
                        // Cells are filled by matching each column's ColumnId. Columns without a
                        // GenericColumnTag, and cells the helper cannot find, stay unset.
                        foreach (GridColumn column in controls.SuperGrid.PrimaryGrid.Columns) {
                            GridCell cell = (GridCell)ChartSelectionForm.GetCellAtColumn(row.Cells, column, 'Ƥ', 433);
                            if (cell == null) {
                                continue;
                            }
                            // For amount-based symbols the Quantity cell holds the quantity times
                            // the average price. For example, 10 units at 25.5 gives 255.
                            double quantity = item.Position.Quantity;
                            if (item.Symbol.UseAmountAsQuantity) {
                                quantity = item.Position.Quantity * item.Position.AveragePrice;
                            }
                            beeUI.GenericColumnTag tag = column.Tag as beeUI.GenericColumnTag;
                            if (tag == null) {
                                continue;
                            }
                            switch ((ColumnId)tag.columnID) {
                            case ColumnId.Selected:
                                // Every row starts checked.
                                cell.Value = true;
                                break;
                            case ColumnId.Symbol:
                                cell.Value = ChartSelectionForm.GetSymbolNameOrSector(item.Symbol, 22, 'X');
                                break;
                            case ColumnId.AveragePrice:
                                cell.Value = item.Position.AveragePrice;
                                break;
                            case ColumnId.Quantity:
                                cell.Value = quantity;
                                break;
                            case ColumnId.Account:
                                cell.Value = account;
                                break;
                            }
                        }
                    }
                }
                // Sorting after collection makes the combo box order independent of the row order.
                accounts.Sort();
                accountComboBox.Items.Clear();
                accountComboBox.Items.Add(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetTitleText());
                foreach (string account in accounts) {
                    accountComboBox.Items.Add(account);
                }
                // Index 0 means no filter. The explicit call below shows all rows whether or not
                // this assignment raised SelectedIndexChanged.
                accountComboBox.SelectedIndex = 0;
                ApplyAccountFilter(string.Empty);
            } finally {
                accountComboBox.EndUpdate();
                controls.SuperGrid.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Builds five column descriptors in display order. Only the Selected column is editable,
        /// as a checkbox. Each columnID links a column to the switch in the constructor and to the
        /// lookups by ColumnId.
        /// </summary>
        private void InitializeColumns() {
            List<beeUI.GenericColumnTag> columns = new List<beeUI.GenericColumnTag> {
                new beeUI.GenericColumnTag { AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter, columnID = ColumnId.Selected, HeaderText = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetMessageText(), Nome = SettingsForm.DecodeString(124039435, 6L, 4), ReadOnly = false, RenderType = typeof(GridCheckBoxXEditControl), EditorType = typeof(GridCheckBoxXEditControl) },
                new beeUI.GenericColumnTag { AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = ColumnId.Symbol, HeaderText = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetLabelText(), Nome = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.DataManagerUI2), 0, 1935499253), ReadOnly = true },
                new beeUI.GenericColumnTag { AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = ColumnId.Quantity, HeaderText = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetTooltipText(), Nome = SettingsForm.DecodeString(124039455, 7L, 2), ReadOnly = true, CellType = typeof(beeUI.QuantityGridCell) },
                new beeUI.GenericColumnTag { AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight, columnID = ColumnId.AveragePrice, HeaderText = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetButtonText(), Nome = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.Properties.Settings), 2, 1935499236), ReadOnly = true },
                new beeUI.GenericColumnTag { AutoSize = true, Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft, columnID = ColumnId.Account, HeaderText = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetHeaderText(), Nome = SettingsForm.DecodeString(124039469, 3L, 1), ReadOnly = true }
            };
            beeUI.GenericColumnTag.CreateColumns(controls.SuperGrid.PrimaryGrid, columns, Font);
        }

        /// <summary>
        /// Skips hidden rows, so the account filter limits the result even for rows that are still
        /// checked.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e) {
            SelectedSymbols.Clear();
            foreach (GridRow row in controls.SuperGrid.PrimaryGrid.Rows) {
                if (row == null || !row.Visible) {
                    continue;
                }
                // The Selected checkbox value decides whether the row is taken. Rows without that
                // cell, or with a null or false value, are skipped.
                GridCell cell = (GridCell)dalmeRel.Resources.DataManagerUI2.GetGridCellAt<object, GridRow, beeUI.beeSuperGrid>(controls.SuperGrid, row, ColumnId.Selected, 760, 735);
                if (cell == null || cell.Value == null || !(bool)cell.Value) {
                    continue;
                }
                PortfolioItem item = row.Tag as PortfolioItem;
                if (item != null) {
                    if (item.Symbol == null) {
                        continue;
                    }
                    if (item.Position != null && item.Position.BrokerParameters != null) {
                        // Writes the position's broker parameters onto the item's own Symbol
                        // object before CopySelection, so the added entry carries them.
                        item.Symbol.BrokerOrderParameters = item.Position.BrokerParameters;
                    }
                    SelectedSymbols.Add(ControlHelpers.CopySelection(item.Symbol, 799, 865));
                } else {
                    // A row tagged with a tuple instead of a PortfolioItem adds its first item as
                    // it is, without CopySelection.
                    Tuple<DataFeed.SymbolSelection, int, double> selection = row.Tag as Tuple<DataFeed.SymbolSelection, int, double>;
                    if (selection != null && selection.Item1 != null) {
                        SelectedSymbols.Add(selection.Item1);
                    }
                }
            }
            // With nothing selected, a message is shown and the method returns without setting
            // DialogResult, so the form stays open.
            if (SelectedSymbols.Count < 1) {
                beeUI.beeDialogs.ShowTaskMessage(dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetMenuText(), dalmeRel.Resources.frmWatchlistLoadFromPortfolio.GetColumnText(), true, null);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Also checks hidden rows. OkButton_Click still excludes those because they are not
        /// visible.
        /// </summary>
        private void SelectAllButton_Click(object sender, EventArgs e) {
            foreach (GridRow row in controls.SuperGrid.PrimaryGrid.Rows) {
                if (row == null) {
                    continue;
                }
                GridCell cell = (GridCell)dalmeRel.Resources.DataManagerUI2.GetGridCellAt<object, GridRow, beeUI.beeSuperGrid>(controls.SuperGrid, row, ColumnId.Selected, 162, 133);
                if (cell != null) {
                    cell.Value = true;
                }
            }
        }

        private void DeselectAllButton_Click(object sender, EventArgs e) {
            foreach (GridRow row in controls.SuperGrid.PrimaryGrid.Rows) {
                if (row == null) {
                    continue;
                }
                GridCell cell = (GridCell)dalmeRel.Resources.DataManagerUI2.GetGridCellAt<object, GridRow, beeUI.beeSuperGrid>(controls.SuperGrid, row, ColumnId.Selected, 48, 23);
                if (cell != null) {
                    cell.Value = false;
                }
            }
        }

        /// <summary>
        /// A null or empty account shows every row. Otherwise a row is visible only when its
        /// Account cell text equals the account exactly. For example, "A" shows only rows whose
        /// Account cell is "A".
        /// </summary>
        private void ApplyAccountFilter(string account) {
            if (string.IsNullOrEmpty(account)) {
                foreach (GridRow row in controls.SuperGrid.PrimaryGrid.Rows) {
                    if (row != null) {
                        row.Visible = true;
                    }
                }
                return;
            }
            foreach (GridRow row in controls.SuperGrid.PrimaryGrid.Rows) {
                if (row != null) {
                    row.Visible = controls.SuperGrid.GetStringCell(row, ColumnId.Account) == account;
                }
            }
        }

        private void AccountComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            // Index 0 is the first entry added in the constructor, so it clears the filter.
            if (accountComboBox.SelectedIndex == 0) {
                ApplyAccountFilter(string.Empty);
                return;
            }
            // Every other entry is an account string, so ToString gives the value to match.
            ApplyAccountFilter(accountComboBox.SelectedItem.ToString());
        }

        /// <summary>
        /// Acts only on Quantity cells of rows whose symbol uses amount as quantity; every other
        /// cell keeps its default text. It recomputes the amount from the position and formats it
        /// with the invariant culture, followed by the symbol's currency code.
        /// </summary>
        private void SuperGrid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e) {
            if (e == null || e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null) {
                return;
            }
            PortfolioItem item = e.GridCell.GridRow.Tag as PortfolioItem;
            if (item == null || item.Symbol == null || item.Position == null) {
                return;
            }
            beeUI.GenericColumnTag tag = e.GridCell.GridColumn.Tag as beeUI.GenericColumnTag;
            if (tag == null) {
                return;
            }
            if ((ColumnId)tag.columnID != ColumnId.Quantity || !item.Symbol.UseAmountAsQuantity) {
                return;
            }
            double amount = item.Position.Quantity * item.Position.AveragePrice;
            e.FormattedValue = string.Format(dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.DataManagerUIVirtual), 1, 1935499158), amount.ToString(dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(0, 1661188749, 4), CultureInfo.InvariantCulture), item.Symbol.CurrencyCode);
        }

        /// <summary>
        /// Disposes the component container held in controls before the base form disposes its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && controls.Components != null) {
                controls.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and places them in the table layout. The grid spans five columns on
        /// row 3, the buttons sit on row 4, and the account label and combo box sit on row 1.
        /// Cancel carries DialogResult.Cancel and closes the form without a handler, while OK only
        /// sets its result in code. The combo box is a DropDownList, so only listed entries can be
        /// chosen.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PortfolioLoadForm));
            controls.MainLayoutPanel = new beeUI.beeTableLayoutPanel();
            controls.SuperGrid = new beeUI.beeSuperGrid();
            controls.OkButton = new DevComponents.DotNetBar.ButtonX();
            controls.CancelButton = new DevComponents.DotNetBar.ButtonX();
            selectAllButton = new DevComponents.DotNetBar.ButtonX();
            deselectAllButton = new DevComponents.DotNetBar.ButtonX();
            accountLabel = new Label();
            accountComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            mainPanel = new DevComponents.DotNetBar.PanelEx();
            controls.MainLayoutPanel.SuspendLayout();
            mainPanel.SuspendLayout();
            SuspendLayout();
            controls.MainLayoutPanel.BackColor = dalmeRel.Resources.frmWatchlistLoadFromPortfolio.PickStatusColor('ù', 224);
            resources.ApplyResources(controls.MainLayoutPanel, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.DataManagerUIVirtual), 4, 1935498819));
            controls.MainLayoutPanel.Controls.Add(controls.SuperGrid, 1, 3);
            controls.MainLayoutPanel.Controls.Add(controls.OkButton, 4, 4);
            controls.MainLayoutPanel.Controls.Add(controls.CancelButton, 5, 4);
            controls.MainLayoutPanel.Controls.Add(selectAllButton, 1, 4);
            controls.MainLayoutPanel.Controls.Add(deselectAllButton, 2, 4);
            controls.MainLayoutPanel.Controls.Add(accountLabel, 1, 1);
            controls.MainLayoutPanel.Controls.Add(accountComboBox, 2, 1);
            controls.MainLayoutPanel.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(MenuSettings), 7, 1935498816);
            controls.MainLayoutPanel.SetColumnSpan(controls.SuperGrid, 5);
            resources.ApplyResources(controls.SuperGrid, dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(9, 1661188865, 1));
            controls.SuperGrid.ExpandButtonType = ExpandButtonType.NotSet;
            controls.SuperGrid.LicenseKey = dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(2, 1661188647, 5);
            controls.SuperGrid.Name = dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(4, 1661188869, 5);
            controls.OkButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(controls.OkButton, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.DataManagerUIVirtual), 3, 1935498872));
            controls.OkButton.Name = dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.DataManagerUIVirtual), 6, 1935498877);
            controls.OkButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            controls.OkButton.Click += new EventHandler(OkButton_Click);
            controls.CancelButton.AccessibleRole = AccessibleRole.PushButton;
            controls.CancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(controls.CancelButton, SettingsForm.DecodeString(124039484, 12L, 0));
            controls.CancelButton.Name = SettingsForm.DecodeString(124039483, 2L, 7);
            controls.CancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            selectAllButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(selectAllButton, dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(13, 1661188921, 3));
            selectAllButton.Name = dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(5, 1661188924, 6);
            selectAllButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            selectAllButton.Click += new EventHandler(SelectAllButton_Click);
            deselectAllButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(deselectAllButton, SettingsForm.DecodeString(124039181, 13L, 3));
            deselectAllButton.Name = SettingsForm.DecodeString(124039180, 12L, 2);
            deselectAllButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            deselectAllButton.Click += new EventHandler(DeselectAllButton_Click);
            resources.ApplyResources(accountLabel, SettingsForm.DecodeString(124039280, 8L, 2));
            accountLabel.Name = SettingsForm.DecodeString(124039280, 15L, 2);
            accountComboBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            accountComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            controls.MainLayoutPanel.SetColumnSpan(accountComboBox, 4);
            accountComboBox.DisplayMember = SettingsForm.DecodeString(124039288, 8L, 6);
            resources.ApplyResources(accountComboBox, SettingsForm.DecodeString(124039484, 12L, 4));
            accountComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            accountComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            accountComboBox.FormattingEnabled = true;
            accountComboBox.Name = SettingsForm.DecodeString(124039483, 5L, 3);
            accountComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            accountComboBox.SelectedIndexChanged += new EventHandler(AccountComboBox_SelectedIndexChanged);
            mainPanel.CanvasColor = SystemColors.Control;
            mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            mainPanel.Controls.Add(controls.MainLayoutPanel);
            mainPanel.DisabledBackColor = Color.Empty;
            resources.ApplyResources(mainPanel, dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(14, 1661188762, 8));
            mainPanel.Name = dalmeRel.frmDataManagerIndicatorParameters2.DecryptString(2, 1661188757, 7);
            mainPanel.Style.Alignment = StringAlignment.Center;
            mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            mainPanel.Style.GradientAngle = 90;
            resources.ApplyResources(this, dalmeRel.Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(dalmeRel.DataManagerUIVirtual), 0, 1935498851));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainPanel);
            DoubleBuffered = true;
            Name = SettingsForm.DecodeString(124039473, 12L, 6);
            controls.MainLayoutPanel.ResumeLayout(false);
            controls.MainLayoutPanel.PerformLayout();
            mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Stored in GenericColumnTag.columnID and matched by casting. The enum order is not the
        /// display order, which InitializeColumns sets.
        /// </summary>
        internal enum ColumnId {
            Selected,
            Symbol,
            Quantity,
            AveragePrice,
            Account
        }

        /// <summary>
        /// Input record for one grid row. The constructor gives no row to an item whose Feed,
        /// Symbol or Position is null.
        /// </summary>
        public sealed class PortfolioItem {
            public DataFeed.IDataFeed Feed;
            public DataFeed.SymbolSelection Symbol;
            public DataFeed.OpenPosition Position;
        }
    }
}
