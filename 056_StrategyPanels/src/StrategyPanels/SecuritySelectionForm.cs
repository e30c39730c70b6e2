/*
 * Shows a dialog that lists securities in a grid, each row with a check box, a name and a signed
 * quantity. The user picks one of three flatten modes to apply to the checked rows. The
 * constructor adds one row per undisposed security, all starting checked, and wires the grid and
 * button events. The formatting and style handlers read the security stored in each row's Tag to
 * format and color its quantity cell, while the value-changed handler recounts checked rows to
 * enable the buttons. A button click runs Confirm, which stores the checked securities and the
 * mode and closes with OK, so callers read GetResult and GetSecurities afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using galdaLio;
using beeUI;
using DataFeed;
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
		/// Mode chosen by the user; Combo can only be picked when the constructor allowed it and
		/// more than one row is checked.
		/// </summary>
		public enum FlattenState
		{
			Separately,
			Simultaneously,
			Combo
		}

		private readonly bool allowCombo;
		private readonly Color zeroColor;
		private readonly Color negativeColor;
		private readonly Color positiveColor;
		/// <summary>
		/// When false, OnCellValueChanged ignores edits; it is cleared while the constructor adds
		/// rows so that the initial check values do not trigger a recount.
		/// </summary>
		private readonly bool handleChanges;
		private FlattenState result;
		/// <summary>
		/// Stays null until Confirm runs, then holds only the checked, undisposed securities, which
		/// may be fewer than were passed in.
		/// </summary>
		private HashSet<Security> securities;
		private IContainer components;
		private PanelEx panelMain;
		private beeTableLayoutPanel layoutPanel;
		private Label labelMessage;
		private beeSuperGrid superGrid;
		private ButtonX buttonSeparately;
		private ButtonX buttonSimultaneously;
		private ButtonX buttonCombo;
		private GridColumn checkColumn;
		private GridColumn nameColumn;
		private GridColumn quantityColumn;

		static SecuritySelectionForm()
		{
			IxroLio.Strategy.Properties.Resources.InitializeResources();
		}

		public SecuritySelectionForm(HashSet<Security> securities, bool allowCombo)
		{
			// Starting colors; lines further down overwrite all three once the canvas luminance is
			// known.
			zeroColor = IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(437, 413);
			negativeColor = StrategySummaryControl.GetStatusColor('ǐ', 420);
			positiveColor = StrategyEditorControl.PickColor();
			handleChanges = true;
			InitializeComponent();

			string iconPath = Path.Combine(
				AppDomain.CurrentDomain.BaseDirectory,
				StrategySettingsPanel.DecodeString(1232473921, 8, typeof(StrategyPanel), null),
				StrategySettingsPanel.DecodeString(1232473922, 3, typeof(IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla), null));
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}

			SuspendLayout();
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			_ = Handle;

			this.allowCombo = allowCombo;

			MetroColorGeneratorParameters parameters = IxroLio.Strategy.Resources.ctlStrategy.GetMetroColorParameters(789, 768);
			int luminance = StrategyEditorControl.GetLuminance(IxroLio.Strategy.Resources.Forms.frmPendingOrdersWarning.GetCanvasColor(ref parameters, 614, 520));
			// A luminance above 127 picks the first color of each pair, any other value picks the
			// second, so the quantity colors follow the canvas brightness.
			positiveColor = luminance > 127 ? StrategySettingsPanel.PickColor(310, 'ř') : StrategyEditorControl.PickColor();
			negativeColor = luminance > 127 ? StrategySettingsPanel.PickColor(329, 'Ĺ') : StrategySummaryControl.GetStatusColor('̑', 869);
			zeroColor = luminance > 127 ? StrategyEditorControl.PickColor() : IxroLio.Strategy.Controls.Basket.ctlBasket.GetStatusColor(829, 789);

			superGrid.Font = Font;
			PriceFilterDialog.ConfigureGridPanel(superGrid.PrimaryGrid, false, 976, 967);
			PriceFilterDialog.ConfigureGridPanel(superGrid.PrimaryGrid, true, 403, 390);
			IxroLio.Strategy.Resources.ctlGeneral.ApplyGridReadOnly(superGrid.PrimaryGrid, false, 'ș', 'Ȫ');
			FuturesOptionsWarningForm.SetGridOptions(superGrid.PrimaryGrid, false, 773, 'ͩ');
			IxroLio.Strategy.Controls.Views.ctlPayoff.SetEnabledState(superGrid, false, 264, 257);
			superGrid.PrimaryGrid.GroupByRow.Visible = false;
			superGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;

			superGrid.GetCellFormattedValue += OnGetCellFormattedValue;
			superGrid.GetCellStyle += OnGetCellStyle;
			superGrid.CellValueChanged += OnCellValueChanged;
			buttonSeparately.Click += OnSeparatelyClick;
			buttonSimultaneously.Click += OnSimultaneouslyClick;
			buttonCombo.Click += OnComboClick;

			handleChanges = false;
			// Null input leaves the grid empty and the buttons in their designer state.
			if (securities != null)
			{
				foreach (Security security in securities)
				{
					if (security != null && !security.IsDisposed)
					{
						// Cell values follow the column order check, name, quantity; the security
						// kept in Tag is what the handlers and CollectSelection read.
						GridRow row = new GridRow(true, security.Name, security.Quantity) { Tag = security };
						superGrid.PrimaryGrid.Rows.Add(row);
					}
				}

				int count = superGrid.PrimaryGrid.Rows.Count;
				buttonSeparately.Enabled = count > 0;
				buttonSimultaneously.Enabled = count > 0;
				// Example: with allowCombo true, three rows enable all three buttons, while one
				// row leaves Combo disabled.
				buttonCombo.Enabled = this.allowCombo && count > 1;
			}
			handleChanges = true;
			ResumeLayout();
		}

		public FlattenState GetResult()
		{
			return result;
		}

		private void SetResult(FlattenState value)
		{
			result = value;
		}

		/// <summary>
		/// Returns null if the dialog closed without a button click.
		/// </summary>
		public HashSet<Security> GetSecurities()
		{
			return securities;
		}

		private void SetSecurities(HashSet<Security> value)
		{
			securities = value;
		}

		private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
		{
			if (e == null || e.GridCell == null || e.GridCell.GridColumn != quantityColumn)
			{
				return;
			}

			GridRow row = e.GridCell.GridRow;
			Security security = row?.Tag as Security;
			if (security == null)
			{
				return;
			}

			SymbolSelection symbol = IxroLio.Strategy.Classes.ImportPosition.ResolveSymbol(security, 476, 387);
			if (symbol == null)
			{
				return;
			}

			// With 2 digits the format becomes the second prefix followed by "##"; with 0 or fewer
			// the first format is used unchanged.
			int decimals = symbol.OrdersQuantityDecimalDigits;
			string format = PriceFilterDialog.DecodeString(null, 652988135, 7, 11);
			if (decimals > 0)
			{
				format = PriceFilterDialog.DecodeString(null, 652988172, 5, 12) + new string('#', decimals);
			}

			// Formats the security's current Quantity, not the stored cell value, in invariant
			// culture.
			e.FormattedValue = security.Quantity.ToString(format, CultureInfo.InvariantCulture);
		}

		private void OnGetCellStyle(object sender, GridGetCellStyleEventArgs e)
		{
			if (e == null || e.GridCell == null || e.GridCell.GridColumn != quantityColumn || e.Style == null)
			{
				return;
			}

			GridRow row = e.GridCell.GridRow;
			Security security = row?.Tag as Security;
			if (security == null)
			{
				return;
			}

			// Selected states keep the grid's own selection text color.
			switch (e.StyleType)
			{
				case StyleType.Selected:
				case StyleType.SelectedMouseOver:
				case StyleType.ReadOnlySelected:
				case StyleType.ReadOnlySelectedMouseOver:
					return;
			}

			double quantity = security.Quantity;
			// double.Epsilon is the smallest positive double, so only an exact zero gets
			// zeroColor; -3 gets negativeColor and 0.5 gets positiveColor.
			if (Math.Abs(quantity) < double.Epsilon)
			{
				e.Style.TextColor = zeroColor;
				return;
			}

			e.Style.TextColor = quantity > double.Epsilon ? positiveColor : negativeColor;
		}

		private void OnCellValueChanged(object sender, GridCellValueChangedEventArgs e)
		{
			if (!handleChanges || e == null || e.GridCell == null || e.GridCell.GridColumn != checkColumn)
			{
				return;
			}

			// Recounts every row instead of adjusting by the changed cell, so the button state
			// matches the grid after any series of edits.
			int checkedCount = 0;
			foreach (GridElement element in superGrid.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
				{
					continue;
				}

				bool isChecked;
				try
				{
					// A null or non-bool value makes the cast throw, and such a row counts as
					// unchecked.
					isChecked = (bool)row.Cells[checkColumn].Value;
				}
				catch
				{
					continue;
				}

				if (isChecked)
				{
					checkedCount++;
				}
			}

			buttonSeparately.Enabled = checkedCount > 0;
			buttonSimultaneously.Enabled = checkedCount > 0;
			buttonCombo.Enabled = allowCombo && checkedCount > 1;
		}

		/// <summary>
		/// The selection is gathered before closing, and setting DialogResult to OK ends a modal
		/// ShowDialog call with that result.
		/// </summary>
		private void Confirm(FlattenState state)
		{
			CollectSelection();
			SetResult(state);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void CollectSelection()
		{
			HashSet<Security> selected = new HashSet<Security>();
			foreach (GridElement element in superGrid.PrimaryGrid.Rows)
			{
				GridRow row = element as GridRow;
				if (row == null)
				{
					continue;
				}

				// A security disposed after the dialog opened is dropped even if it is checked.
				Security security = row.Tag as Security;
				if (security == null || security.IsDisposed)
				{
					continue;
				}

				bool isChecked;
				try
				{
					isChecked = (bool)row.Cells[checkColumn].Value;
				}
				catch
				{
					continue;
				}

				if (isChecked)
				{
					selected.Add(security);
				}
			}

			SetSecurities(selected);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The label and the grid each span four table columns, and the three buttons sit in
		/// columns 1 to 3 of the third row; texts and sizes come from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SecuritySelectionForm));
			panelMain = new PanelEx();
			layoutPanel = new beeTableLayoutPanel();
			labelMessage = new Label();
			superGrid = new beeSuperGrid();
			buttonSeparately = new ButtonX();
			buttonSimultaneously = new ButtonX();
			buttonCombo = new ButtonX();
			checkColumn = new GridColumn();
			nameColumn = new GridColumn();
			quantityColumn = new GridColumn();
			panelMain.SuspendLayout();
			layoutPanel.SuspendLayout();
			SuspendLayout();

			panelMain.CanvasColor = Color.Empty;
			panelMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelMain.Controls.Add(layoutPanel);
			panelMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(panelMain, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, 'Ü', 9664085));
			panelMain.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(1, 'Ú', 9664085);
			panelMain.Style.Alignment = StringAlignment.Center;
			panelMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelMain.Style.Border = eBorderType.SingleLine;
			panelMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelMain.Style.GradientAngle = 90;

			resources.ApplyResources(layoutPanel, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735201, 7L, 1, 0));
			layoutPanel.Controls.Add(labelMessage, 0, 0);
			layoutPanel.Controls.Add(superGrid, 0, 1);
			layoutPanel.Controls.Add(buttonSeparately, 1, 2);
			layoutPanel.Controls.Add(buttonSimultaneously, 2, 2);
			layoutPanel.Controls.Add(buttonCombo, 3, 2);
			layoutPanel.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735200, 4L, 0, 1);

			resources.ApplyResources(labelMessage, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735402, 1L, 7, 3));
			layoutPanel.SetColumnSpan(labelMessage, 4);
			labelMessage.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735407, 10L, 4, 6);

			StrategyPanel.ApplyControlColors(superGrid, FuturesOptionsWarningForm.PickStatusColor(), 733, 686);
			layoutPanel.SetColumnSpan(superGrid, 4);
			resources.ApplyResources(superGrid, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735409, 14L, 7, 2));
			SecurityBasketControl.SetExpandButtonType(superGrid, ExpandButtonType.NotSet, 605, 616);
			superGrid.LicenseKey = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, '\0', 9663694);
			superGrid.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735419, 6L, 11, 8);
			PriceFilterDialog.ConfigureGridPanel(superGrid.PrimaryGrid, false, 269, 280);
			IxroLio.Strategy.Forms.Securities.FrmAddOTCVanilla.ApplyGridPanelFlags(superGrid.PrimaryGrid, true, 531, 554);
			PriceFilterDialog.ConfigureGridPanel(superGrid.PrimaryGrid, true, 460, 468);
			superGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			superGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			superGrid.PrimaryGrid.Columns.Add(checkColumn);
			superGrid.PrimaryGrid.Columns.Add(nameColumn);
			superGrid.PrimaryGrid.Columns.Add(quantityColumn);
			superGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Square;
			superGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
			superGrid.PrimaryGrid.Footer.AllowSelection = false;
			superGrid.PrimaryGrid.Footer.RowHeight = 40;
			superGrid.PrimaryGrid.Footer.Visible = false;
			superGrid.PrimaryGrid.GroupByRow.WatermarkText = StrategySettingsForm.DecodeString(11, 0, 274859173);
			FuturesOptionsWarningForm.SetGridOptions(superGrid.PrimaryGrid, false, 774, 'ͪ');
			IxroLio.Strategy.Resources.ctlGeneral.ApplyGridReadOnly(superGrid.PrimaryGrid, true, 'ä', '×');
			PriceFilterDialog.SetRowHeaderMetrics(superGrid.PrimaryGrid, 1, 625, 'Ɍ');
			superGrid.PrimaryGrid.RowHeaderWidth = 40;
			superGrid.PrimaryGrid.ShowCheckBox = false;
			superGrid.PrimaryGrid.ShowDropShadow = false;
			superGrid.PrimaryGrid.ShowRowGridIndex = true;
			superGrid.PrimaryGrid.ShowTreeButton = false;

			buttonSeparately.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(buttonSeparately, IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735198, 13L, 3, 4));
			buttonSeparately.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735198, 11L, 1, 4);
			buttonSeparately.Style = eDotNetBarStyle.StyleManagerControlled;

			buttonSimultaneously.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(buttonSimultaneously, StrategySettingsForm.DecodeString(1, 2, 274859949));
			buttonSimultaneously.Name = StrategySettingsForm.DecodeString(4, 2, 274859949);
			buttonSimultaneously.Style = eDotNetBarStyle.StyleManagerControlled;

			buttonCombo.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(buttonCombo, PriceFilterDialog.DecodeString(null, 652987700, 3, 14));
			buttonCombo.Name = PriceFilterDialog.DecodeString(null, 652987697, 6, 0);
			buttonCombo.Style = eDotNetBarStyle.StyleManagerControlled;

			checkColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			checkColumn.EditorType = typeof(GridCheckBoxXEditControl);
			resources.ApplyResources(checkColumn, IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(7, '±', 9664139));
			checkColumn.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(3, '¥', 9664414);

			nameColumn.AllowEdit = false;
			nameColumn.AutoSizeMode = ColumnAutoSizeMode.AllCells;
			resources.ApplyResources(nameColumn, StrategySettingsForm.DecodeString(5, 0, 274859915));
			nameColumn.Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(5, ';', 9664093);
			nameColumn.ReadOnly = true;

			quantityColumn.AllowEdit = false;
			quantityColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			resources.ApplyResources(quantityColumn, StrategySettingsPanel.DecodeString(1232473903, 0, typeof(IxroLio.Strategy.Properties.Resources), null));
			quantityColumn.Name = IxroLio.Strategy.Forms.Strategy.FrmAccountMismatch.DecodeString(997735234, 15L, 4, 1);
			quantityColumn.ReadOnly = true;

			resources.ApplyResources(this, PriceFilterDialog.DecodeString(null, 652988267, 8, 12));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelMain);
			DoubleBuffered = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = IxroLio.Strategy.Forms.Settings.ctlStrategySettingsCurrencySimple.DecodeString(2, 'w', 9664430);
			panelMain.ResumeLayout(false);
			layoutPanel.ResumeLayout(false);
			layoutPanel.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Each button handler passes its own mode to Confirm.
		/// </summary>
		private void OnSeparatelyClick(object sender, EventArgs e)
		{
			Confirm(FlattenState.Separately);
		}

		private void OnSimultaneouslyClick(object sender, EventArgs e)
		{
			Confirm(FlattenState.Simultaneously);
		}

		private void OnComboClick(object sender, EventArgs e)
		{
			Confirm(FlattenState.Combo);
		}
	}
}
