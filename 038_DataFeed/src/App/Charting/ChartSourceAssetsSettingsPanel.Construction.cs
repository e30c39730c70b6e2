/*
 * Lets the user edit a multi-asset chart selection: a grid of assets with quantities, a
 * periodicity with an interval, a bar count and a name. Initialize fills the controls from a
 * CompositeAsset's selection and keeps a MultipleAssetsChartSelection built from it as the
 * baseline. Changed builds a fresh selection from the controls and compares it with that baseline.
 * ApplyTo writes a freshly built selection back to the asset. The constructor wires every button,
 * menu item and grid event, so it must run before any of this.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using DataFeed.ChartSources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.Charting
{
	internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
	{
		private double CellValue = double.NaN;
		/// <summary>
		/// Baseline for change detection; it stays null until Initialize receives a CompositeAsset
		/// whose Selection is non-null.
		/// </summary>
		private MultipleAssetsChartSelection chartSelection;
		private PeriodicityPair periodicity;
		private IContainer components;
		private ButtonX browseButton;
		private IntegerInput barsCountInput;
		private ToolStripMenuItem addMenuItem;
		private ToolStripMenuItem assetMenuItemEdit;
		private ToolStripMenuItem assetMenuItemRemove;
		private OrderEntryPanel.ViewControls gridHost = new OrderEntryPanel.ViewControls();

		public override int IdealWidth
		{
			get { return 534; }
		}

		public override int IdealHeight
		{
			get { return 534; }
		}

		public override bool CanCancel
		{
			get
			{
				return true;
			}
		}

		public override bool CanSubmit
		{
			// ApplyTo checks this first, so a panel with an empty grid can never be submitted.
			get { return gridHost.grid.PrimaryGrid.Rows.Count > 0; }
		}

		public override bool Changed
		{
			// No value is cached; each read builds a whole selection from the controls.
			get { return ComputeChanged(); }
		}

		public Dictionary<ChartSourceAssetElement, QuantityAmountSelection> GetQuantityAmounts()
		{
			// Returns the dictionary object held by gridHost, not a new one, so a caller that
			// changes it changes the panel's state.
			return gridHost.quantitySelections;
		}

		private void SetQuantityAmounts(Dictionary<ChartSourceAssetElement, QuantityAmountSelection> value)
		{
			gridHost.quantitySelections = value;
		}

		public PeriodicityPair GetPeriodicity()
		{
			return periodicity;
		}

		private void SetPeriodicity(PeriodicityPair value)
		{
			periodicity = value;
		}

		public void SetBarsCount(int value)
		{
			barsCountInput.Value = value;
		}

		public ChartSourceAssetsSettingsPanel()
		{
			InitializeComponent();
			Localize();

			// Reading Handle below also forces handle creation, so the controls have handles
			// before they are styled and filled.
			if (!this.DesignModeEx())
			{
				CreateHandle();
			}
			var h = Handle;

			gridGroupPanel.BackColor = ResolveStatusColor(376, 'Ė');
			gridGroupPanel.CanvasColor = ResolveStatusColor(359, 'ĉ');
			settingsGroupPanel.BackColor = ResolveStatusColor(105, '\u0007');
			settingsGroupPanel.CanvasColor = ResolveStatusColor(421, 'ǋ');
			tradingClassGroupPanel.BackColor = ResolveStatusColor(120, '\u0016');
			tradingClassGroupPanel.CanvasColor = ResolveStatusColor(10, 'd');
			gridHost.mainLayout.BackColor = ResolveStatusColor(883, '̝');
			gridHost.bottomLayout.BackColor = ResolveStatusColor(830, '͐');
			valueLabel.BackColor = ResolveStatusColor(430, 'ǀ');
			incrementLabel.BackColor = ResolveStatusColor(634, 'Ȕ');

			// The items carry the values 1 to 5, but LoadSelection selects by index, casting
			// Periodicity straight to SelectedIndex; index 3, the default, is the Weeks entry.
			intervalComboBox.BeginUpdate();
			intervalComboBox.Items.Clear();
			intervalComboBox.AddItem(DataFeed.Resources.Forms.frmSelectChart.Periodicity_Minutes, 1);
			intervalComboBox.AddItem(DataFeed.Resources.Forms.frmSelectChart.Periodicity_Hours, 2);
			intervalComboBox.AddItem(DataFeed.Resources.Forms.frmSelectChart.Periodicity_Days, 3);
			intervalComboBox.AddItem(DataFeed.Resources.Forms.frmSelectChart.Periodicity_Weeks, 4);
			intervalComboBox.AddItem(DataFeed.Resources.Forms.frmSelectChart.Periodicity_Months, 5);
			intervalComboBox.SelectedIndex = 3;
			intervalComboBox.EndUpdate();

			gridHost.grid.Font = Font;
			gridHost.grid.PrimaryGrid.ShowRowGridIndex = true;
			gridHost.grid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
			gridHost.grid.PrimaryGrid.MultiSelect = true;
			gridHost.grid.PrimaryGrid.ReadOnly = false;

			contractSizeInput.Value = 1;
			barsCountInput.Value = 250;

			// This is subscribed only after the defaults are set, so filling the list does not
			// raise it; the call further down applies the initial state once.
			intervalComboBox.SelectedIndexChanged += OnPeriodicityChanged;

			gridHost.grid.BeginEdit += OnGridBeginEdit;
			gridHost.grid.EndEdit += OnGridEndEdit;
			gridHost.grid.GetCellFormattedValue += FormatCellValue;
			gridHost.grid.GetCellStyle += StyleCell;
			gridHost.grid.CellMouseUp += OnGridCellMouseDown;

			browseButton.Click += OnAddAssetClicked;
			gridHost.applyButton.Click += OnSelectSymbolsClicked;
			deleteButton.Click += OnEditAssetClicked;
			gridHost.okButton.Click += OnRebuildGridRows;
			assignTradingClassButton.Click += ValidateAndLoadSelection;
			gridHost.closeButton.Click += OnSaveChartClicked;

			// The context menu items reuse the same handlers as the buttons, so both paths behave
			// the same.
			addMenuItem.Click += OnAddAssetClicked;
			assetMenuItemUp.Click += OnSelectSymbolsClicked;
			assetMenuItemDown.Click += OnEditAssetClicked;
			assetMenuItemEdit.Click += OnRebuildGridRows;
			assetMenuItemClear.Click += ValidateAndLoadSelection;
			assetMenuItemRemove.Click += OnSaveChartClicked;

			// The separator and these two items are shown only to admin users.
			gridHost.menuSeparator.Visible = calneVo.UserInfo.Admin;
			assetMenuItemClear.Visible = calneVo.UserInfo.Admin;
			assetMenuItemRemove.Visible = calneVo.UserInfo.Admin;

			OnPeriodicityChanged(null, null);

			// Sets the keyboard navigation order of these controls and the callbacks used to
			// cancel and to continue.
			beeUI.Globals.SetupNavigationKeys(new Control[]{
				gridHost.textBox,
				assignTradingClassButton,
				gridHost.closeButton,
				intervalComboBox,
				contractSizeInput,
				barsCountInput,
				gridHost.grid,
				browseButton,
				gridHost.applyButton,
				deleteButton,
				gridHost.okButton,
			}, OnCancelClicked, OnContinueClicked);
			gridHost.textBox.Focus();
		}

		/// <summary>
		/// A null selection leaves the panel unchanged. Otherwise the sort is cleared and all rows
		/// are removed, each asset is added back with its quantity, and the layout is invalidated
		/// once at the end. When Timeframe is null, the interval controls keep their current
		/// values.
		/// </summary>
		private void LoadSelection(MultipleAssetsChartSelection value)
		{
			if (value == null)
			{
				return;
			}

			gridHost.grid.PrimaryGrid.ClearSort();
			gridHost.grid.PrimaryGrid.Rows.Clear();

			foreach (var i in value.Assets)
			{
				AddAssetRowWithQuantity(i.Key, i.Value);
			}

			gridHost.grid.PrimaryGrid.InvalidateLayout();

			if (value.Timeframe != null)
			{
				intervalComboBox.SelectedIndex = (int)value.Timeframe.Periodicity;
				contractSizeInput.Value = value.Timeframe.Interval;
			}

			barsCountInput.Value = value.BarsCount;

			gridHost.textBox.Text = value.Name;
		}

		/// <summary>
		/// Any other source type, or a null Selection, leaves the defaults in place and
		/// chartSelection null.
		/// </summary>
		public override void Initialize(IChartSource source)
		{
			var asset = source as CompositeAsset;
			if (asset == null)
			{
				return;
			}
			if (asset.Selection == null)
			{
				return;
			}
			LoadSelection(asset.Selection);
			chartSelection = new MultipleAssetsChartSelection(asset.Selection);
		}

		/// <summary>
		/// Returns false, without assigning, when the grid is empty, the source is not a
		/// CompositeAsset, or BuildSelection returns null; exceptions are logged and also give
		/// false.
		/// </summary>
		public override bool ApplyTo(IChartSource source)
		{
			try
			{
				if (!CanSubmit)
				{
					return false;
				}

				var asset = source as CompositeAsset;
				if (asset == null)
				{
					return false;
				}

				var selection = BuildSelection();
				if (selection == null)
				{
					return false;
				}

				asset.Selection = selection;

				return true;
			}
			catch (Exception e)
			{
				Logger.Main.Error(e);
				return false;
			}
		}

		private bool ComputeChanged()
		{
			return IsSelectionChanged(BuildSelection());
		}

		/// <summary>
		/// Null built with a baseline counts as changed, and null with no baseline as unchanged.
		/// Non-null with no baseline counts as changed. Otherwise IsEqual decides, with false as
		/// its second argument; an exception is logged and reported as unchanged.
		/// </summary>
		private bool IsSelectionChanged(MultipleAssetsChartSelection value)
		{
			try
			{
				if (value == null)
				{
					return chartSelection != null;
				}

				if (chartSelection == null)
				{
					return true;
				}

				return !value.IsEqual(chartSelection, false);
			}
			catch (Exception e)
			{
				Logger.Main.Error(e);
				return false;
			}
		}
	}
}
