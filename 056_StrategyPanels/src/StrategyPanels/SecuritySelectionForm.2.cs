/*
 * Shows a dialog that lists securities in a grid, one row per security, with a check box, a name
 * and a quantity, and lets the user close it with one of three buttons. The constructor fills the
 * rows, each ticked at the start, and sets which buttons are enabled. When a check box changes,
 * the ticked rows are counted again and the buttons are updated. The quantity column gets its
 * number format and text colour from the grid's formatting and style events. Any button calls
 * Finish, which gathers the ticked securities, records which button was pressed, sets DialogResult
 * to OK and closes, so callers read GetResult and GetSelectedSecurities after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace StrategyPanels
{
	internal sealed partial class SecuritySelectionForm : MetroForm
	{
		/// <summary>
		/// Tells which button closed the dialog; every button sets DialogResult to OK, so callers
		/// must use this value to tell them apart.
		/// </summary>
		public enum SelectionResult
		{
			Add,
			AddAll,
			Ok
		}

		private SelectionResult result;

		public SelectionResult GetResult()
		{
			return result;
		}

		private void SetResult(SelectionResult value)
		{
			result = value;
		}

		/// <summary>
		/// Stays null until Finish runs, and then holds a new set built from the ticked rows.
		/// </summary>
		private HashSet<Security> selectedSecurities;

		public HashSet<Security> GetSelectedSecurities()
		{
			return selectedSecurities;
		}

		private void SetSelectedSecurities(HashSet<Security> value)
		{
			selectedSecurities = value;
		}

		private Color neutralColor = StrategySettingsForm.GetStatusColor('Ȝ', 625);

		private readonly Color negativeColor = Color.FromArgb(255, 0, 0);

		private Color positiveColor = Color.FromArgb(0, 128, 0);

		private readonly bool raiseEvents = true;

		private bool allowMultipleSelection;

		public SecuritySelectionForm(HashSet<Security> securities, bool allowMultipleSelection)
		{
			InitializeComponent();
			StrategySettingsPanel3.UpdateVisibility(this, 'Ŷ', 'Ů');
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			IntPtr handle = Handle;
			this.allowMultipleSelection = allowMultipleSelection;
			MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
			Color canvasColor = metroColorGeneratorParameters.CanvasColor;
			// Averages the canvas RGB to choose colours for a light or dark theme; for example, a
			// canvas of (240,240,240) gives 240, which is above 127 and picks the light-theme
			// branch, while (30,30,30) gives 30 and picks LightGreen and Salmon.
			int brightness = (canvasColor.R + canvasColor.G + canvasColor.B) / 3;
			positiveColor = brightness > 127 ? StrategySettingsForm.GetStatusColor('{', 20) : Color.LightGreen;
			negativeColor = brightness > 127 ? BasketWarningForm.PickColor('λ', 'ε') : Color.Salmon;
			neutralColor = brightness > 127 ? Color.Black : StrategySettingsForm.GetStatusColor('\u0099', 244);
			grid.Font = Font;
			StrategySettingsPanel2.ApplyGridFlags(grid.PrimaryGrid, false, 406, 490);
			StrategySettingsPanel2.ApplyGridFlags(grid.PrimaryGrid, true, 319, 325);
			grid.PrimaryGrid.ReadOnly = false;
			grid.PrimaryGrid.MultiSelect = false;
			grid.PrimaryGrid.GroupByRow.Visible = false;
			grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			grid.GetCellFormattedValue += Grid_GetCellFormattedValue;
			grid.GetCellStyle += Grid_GetCellStyle;
			grid.CellValueChanged += Grid_CellValueChanged;
			addButton.Click += AddButton_Click;
			addAllButton.Click += AddAllButton_Click;
			okButton.Click += OkButton_Click;
			// Turned off while rows are added so Grid_CellValueChanged skips its recount for each
			// row; the button states are set once after the loop instead.
			raiseEvents = false;
			if (securities != null)
			{
				foreach (Security security in securities)
				{
					if (security != null && !security.IsDisposed)
					{
						// The true value ticks the check box cell, so every added row starts
						// selected, and Tag keeps the Security so the other handlers can find it
						// again.
						GridRow row = new GridRow(true, security.Name, security.Quantity) { Tag = security };
						grid.PrimaryGrid.Rows.Add(row);
					}
				}
				int count = grid.PrimaryGrid.Rows.Count;
				addButton.Enabled = count > 0;
				addAllButton.Enabled = count > 0;
				// If securities is null, this block is skipped and the buttons keep the state the
				// designer gave them.
				okButton.Enabled = allowMultipleSelection && count > 1;
			}
			raiseEvents = true;
		}

		private void Grid_GetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
		{
			int decimalDigits = 0;
			string format;
			if (e == null || e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridColumn != quantityColumn)
			{
				return;
			}
			Security security = e.GridCell.GridRow?.Tag as Security;
			if (security == null || security.Symbol == null)
			{
				return;
			}
			// Builds a pattern from the symbol's decimal digits; for example, 3 digits gives
			// "0.###", so a quantity of 1.5 is shown as "1.5", while 0 digits keeps the default
			// pattern.
			decimalDigits = security.Symbol.OrdersQuantityDecimalDigits;
			format = "0#.##########";
			if (decimalDigits > 0)
			{
				format = "0." + new string('#', decimalDigits);
			}
			e.FormattedValue = security.Quantity.ToString(format, CultureInfo.InvariantCulture);
		}

		private void Grid_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
		{
			if (e == null || e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridColumn != quantityColumn)
			{
				return;
			}
			if (e.Style == null)
			{
				return;
			}
			Security security = e.GridCell.GridRow?.Tag as Security;
			if (security == null)
			{
				return;
			}
			// Selected cell styles return early, so the grid's own selection colours are left
			// unchanged.
			switch (e.StyleType)
			{
			case StyleType.Selected:
			case StyleType.SelectedMouseOver:
			case StyleType.ReadOnlySelected:
			case StyleType.ReadOnlySelectedMouseOver:
				return;
			}
			double quantity = security.Quantity;
			// A quantity whose magnitude is below double.Epsilon counts as zero and gets the
			// neutral colour; other values get the positive or negative colour depending on their
			// sign.
			if (Math.Abs(quantity) < double.Epsilon)
			{
				e.Style.TextColor = neutralColor;
				return;
			}
			e.Style.TextColor = quantity > double.Epsilon ? positiveColor : negativeColor;
		}

		private void Grid_CellValueChanged(object sender, GridCellValueChangedEventArgs e)
		{
			if (!raiseEvents)
			{
				return;
			}
			if (e == null || e.GridCell == null)
			{
				return;
			}
			if (e.GridCell.GridColumn != addColumn)
			{
				return;
			}
			// Counts the ticked rows across the whole grid; a row whose cell value can't be cast
			// to bool is skipped and not counted.
			int count = 0;
			foreach (GridElement element in grid.PrimaryGrid.Rows)
			{
				GridRow gridRow = element as GridRow;
				if (gridRow == null)
				{
					continue;
				}
				bool selected = false;
				try
				{
					selected = (bool)gridRow.Cells[addColumn].Value;
				}
				catch
				{
					continue;
				}
				if (selected)
				{
					count++;
				}
			}
			addButton.Enabled = count > 0;
			addAllButton.Enabled = count > 0;
			okButton.Enabled = allowMultipleSelection && count > 1;
		}

		/// <summary>
		/// The selection is collected before Close, while the rows are still in the grid.
		/// </summary>
		private void Finish(SelectionResult selectionResult)
		{
			CollectSelectedSecurities();
			SetResult(selectionResult);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void CollectSelectedSecurities()
		{
			HashSet<Security> hashSet = new HashSet<Security>();
			foreach (GridElement item in grid.PrimaryGrid.Rows)
			{
				GridRow gridRow = item as GridRow;
				if (gridRow == null)
				{
					continue;
				}
				Security security = gridRow.Tag as Security;
				if (security == null)
				{
					continue;
				}
				// A disposed security is left out even if its row is ticked, and the HashSet drops
				// any duplicate references.
				if (security.IsDisposed)
				{
					continue;
				}
				bool flag = false;
				try
				{
					flag = (bool)gridRow.Cells[addColumn].Value;
				}
				catch
				{
					continue;
				}
				if (flag)
				{
					hashSet.Add(security);
				}
			}
			SetSelectedSecurities(hashSet);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SecuritySelectionForm));
			mainPanel = new PanelEx();
			tableLayoutPanel = new beeTableLayoutPanel();
			messageLabel = new Label();
			grid = new beeSuperGrid();
			addButton = new ButtonX();
			addAllButton = new ButtonX();
			okButton = new ButtonX();
			addColumn = new GridColumn();
			symbolColumn = new GridColumn();
			quantityColumn = new GridColumn();
			mainPanel.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			SuspendLayout();
			mainPanel.CanvasColor = Color.Empty;
			mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			mainPanel.Controls.Add(tableLayoutPanel);
			mainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(mainPanel, "mainPanel");
			mainPanel.Name = "mainPanel";
			mainPanel.Style.Alignment = StringAlignment.Center;
			mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			mainPanel.Style.Border = eBorderType.SingleLine;
			mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			mainPanel.Style.GradientAngle = 90;
			resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
			tableLayoutPanel.Controls.Add(messageLabel, 0, 0);
			tableLayoutPanel.Controls.Add(grid, 0, 1);
			tableLayoutPanel.Controls.Add(addButton, 1, 2);
			tableLayoutPanel.Controls.Add(addAllButton, 2, 2);
			tableLayoutPanel.Controls.Add(okButton, 3, 2);
			tableLayoutPanel.Name = "tableLayoutPanel";
			resources.ApplyResources(messageLabel, "messageLabel");
			tableLayoutPanel.SetColumnSpan(messageLabel, 4);
			messageLabel.Name = "messageLabel";
			grid.BackColor = BasketWarningForm.PickColor('ȑ', 'ȝ');
			tableLayoutPanel.SetColumnSpan(grid, 4);
			resources.ApplyResources(grid, "grid");
			grid.Name = "grid";
			StrategySettingsPanel2.ApplyGridFlags(grid.PrimaryGrid, false, 106, 16);
			grid.PrimaryGrid.AllowRowHeaderResize = true;
			grid.PrimaryGrid.AllowRowResize = true;
			grid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			grid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			grid.PrimaryGrid.Columns.Add(addColumn);
			grid.PrimaryGrid.Columns.Add(symbolColumn);
			grid.PrimaryGrid.Columns.Add(quantityColumn);
			grid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			grid.PrimaryGrid.FilterLevel = FilterLevel.None;
			grid.PrimaryGrid.Footer.RowHeight = 40;
			grid.PrimaryGrid.Footer.Visible = false;
			grid.PrimaryGrid.MultiSelect = false;
			grid.PrimaryGrid.ReadOnly = true;
			grid.PrimaryGrid.RowHeaderIndexOffset = 1;
			grid.PrimaryGrid.RowHeaderWidth = 40;
			grid.PrimaryGrid.ShowCheckBox = false;
			grid.PrimaryGrid.ShowDropShadow = false;
			grid.PrimaryGrid.ShowRowGridIndex = true;
			grid.PrimaryGrid.ShowTreeButton = false;
			addButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(addButton, "addButton");
			addButton.Name = "addButton";
			addButton.Style = eDotNetBarStyle.StyleManagerControlled;
			addAllButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(addAllButton, "addAllButton");
			addAllButton.Name = "addAllButton";
			addAllButton.Style = eDotNetBarStyle.StyleManagerControlled;
			okButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(okButton, "okButton");
			okButton.Name = "okButton";
			okButton.Style = eDotNetBarStyle.StyleManagerControlled;
			addColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			addColumn.EditorType = typeof(GridCheckBoxXEditControl);
			resources.ApplyResources(addColumn, "GridOrdersSelectedColumn");
			addColumn.Name = "addColumn";
			symbolColumn.AllowEdit = false;
			symbolColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
			resources.ApplyResources(symbolColumn, "gridColumn3");
			symbolColumn.Name = "symbolColumn";
			symbolColumn.ReadOnly = true;
			quantityColumn.AllowEdit = false;
			quantityColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			resources.ApplyResources(quantityColumn, "quantityColumn");
			quantityColumn.Name = "quantityColumn";
			quantityColumn.ReadOnly = true;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(mainPanel);
			DoubleBuffered = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "closingsForm";
			mainPanel.ResumeLayout(false);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// All three button handlers differ only in the SelectionResult they pass to Finish.
		/// </summary>
		private void AddButton_Click(object sender, EventArgs e)
		{
			Finish(SelectionResult.Add);
		}

		private void AddAllButton_Click(object sender, EventArgs e)
		{
			Finish(SelectionResult.AddAll);
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			Finish(SelectionResult.Ok);
		}
	}
}
