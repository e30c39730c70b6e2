/*
 * Edits a multiple-asset chart selection: a grid of assets with their quantity or amount
 * selections, a periodicity combo, an interval, a bar count and a name. Initialize fills these
 * controls from a CompositeAsset's selection and keeps a new selection built from it as the
 * baseline. Changed compares that baseline with a selection rebuilt from the controls by
 * BuildChartSelection. ApplyTo writes such a rebuilt selection back to the source. Call Initialize
 * first, because until a baseline exists the panel always reports itself as changed.
 */
using calneVo;
using beeUI;
using DataFeed;
using DataFeed.ChartSources;
using DataFeed.Resources.Forms;
using DataFeed.Selections;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Charting
{
	internal sealed partial class ChartSourceAssetsSettingsPanel : IChartSourceAssetsSettingsControl
	{
		private double amount;
		private beeTableLayoutPanel layoutPanel;
		private ButtonX saveButton;
		private GroupPanel groupPanel;
		private Label titleLabel;
		private Label descriptionLabel;
		private IntegerInput intervalInput;
		private ButtonX removeButton;
		private ToolStripSeparator menuSeparator;
		private GridColumn amountColumn;
		private ToolStripMenuItem contextMenuItem;
		private beeTableLayoutPanel footerLayout;
		private Label footerLabel;
		/// <summary>
		/// Holds the per-asset selections, the periodicity, the symbol combo, the note text box and
		/// two context menu items that the constructor wires up.
		/// </summary>
		private FrmSplitAmount.SelectionControls splitAmountEditor;

		#region IChartSourceAssetsSettingsControl Members

		public override int IdealWidth => 534;

		public override int IdealHeight => 534;

		public override bool CanCancel => true;

		/// <summary>
		/// ApplyTo checks this first, so an empty grid can never be submitted.
		/// </summary>
		public override bool CanSubmit => assetGrid.PrimaryGrid.Rows.Count > 0;

		/// <summary>
		/// Builds a new selection from the controls on every read, and any error it raises is
		/// logged.
		/// </summary>
		public override bool Changed => IsChanged();

		#endregion
		#region Properties

		public Dictionary<ChartSourceAssetElement, QuantityAmountSelection> GetAssetSelections() => splitAmountEditor.SelectionsByAsset;

		private void SetAssetSelections(Dictionary<ChartSourceAssetElement, QuantityAmountSelection> value) => splitAmountEditor.SelectionsByAsset = value;

		public PeriodicityPair GetPeriodicity() => splitAmountEditor.Periodicity;

		private void SetPeriodicity(PeriodicityPair value) => splitAmountEditor.Periodicity = value as PeriodicityPair;

		/// <summary>
		/// Writes to the same input that ApplySelection fills from BarsCount; the constructor's
		/// default is 250.
		/// </summary>
		public void SetBarsCount(int value) => RowLimitInput.Value = value;

		#endregion

		public ChartSourceAssetsSettingsPanel()
		{
			splitAmountEditor = new FrmSplitAmount.SelectionControls();
			amount = double.NaN;
			InitializeComponent();
			this.SetupDefaultScrollFit();
			// Makes sure the native window handle exists before colours and controls are set up.
			if (!IsHandleCreated)
				CreateHandle();
			IntPtr handle = this.Handle;
			assetGroup.BackColor = OpenInterestExport.ChartDataItem.GetColor('\u0098', 205);
			assetGroup.CanvasColor = OpenInterestExport.ChartDataItem.GetColor('\u0005', 80);
			groupPanel.BackColor = OpenInterestExport.ChartDataItem.GetColor('ψ', 925);
			groupPanel.CanvasColor = OpenInterestExport.ChartDataItem.GetColor('ɼ', 553);
			optionsGroup.BackColor = OpenInterestExport.ChartDataItem.GetColor('¿', 234);
			optionsGroup.CanvasColor = OpenInterestExport.ChartDataItem.GetColor('Ġ', 373);
			mainLayout.BackColor = OpenInterestExport.ChartDataItem.GetColor('ʑ', 708);
			layoutPanel.BackColor = OpenInterestExport.ChartDataItem.GetColor('ʍ', 728);
			buttonLayout.BackColor = OpenInterestExport.ChartDataItem.GetColor('̶', 867);
			footerLayout.BackColor = OpenInterestExport.ChartDataItem.GetColor('Ę', 333);
			// BeginUpdate and EndUpdate batch the five inserts into one repaint. SelectedIndex
			// later doubles as the periodicity value: ApplySelection sets it straight from
			// (int)Periodicity, so a periodicity of 2 selects the third item.
			splitAmountEditor.SymbolComboBox.BeginUpdate();
			splitAmountEditor.SymbolComboBox.Items.Clear();
			FrmSelectMultiAssetChart.AddComboItem(splitAmountEditor.SymbolComboBox, frmSelectChart.ChartIntervalLabel(), 1, 'ȓ', 'ɞ');
			FrmSelectMultiAssetChart.AddComboItem(splitAmountEditor.SymbolComboBox, frmSelectChart.ChartPeriodLabel(), 2, 'ȭ', 'ɠ');
			FrmSelectMultiAssetChart.AddComboItem(splitAmountEditor.SymbolComboBox, frmSelectChart.ChartSymbolLabel(), 3, '\u009A', '×');
			FrmSelectMultiAssetChart.AddComboItem(splitAmountEditor.SymbolComboBox, frmSelectChart.ChartAxisLabel(), 4, '͡', '̬');
			FrmSelectMultiAssetChart.AddComboItem(splitAmountEditor.SymbolComboBox, frmSelectChart.ChartColorLabel(), 5, 'ɵ', 'ȸ');
			splitAmountEditor.SymbolComboBox.SelectedIndex = 3;
			splitAmountEditor.SymbolComboBox.EndUpdate();
			// Lets the user select several rows at once and edit cells in place.
			assetGrid.Font = Font;
			assetGrid.PrimaryGrid.MultiSelect = true;
			assetGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
			assetGrid.PrimaryGrid.AllowEdit = true;
			assetGrid.PrimaryGrid.ReadOnly = false;
			intervalInput.Value = 1;
			RowLimitInput.Value = 250;

			// Each of the six action handlers is attached to both a button and a context menu
			// item, so every action can be reached either way.
			splitAmountEditor.SymbolComboBox.SelectedIndexChanged += UpdateTimeframeEnabled;
			assetGrid.BeginEdit += OnGridBeginEdit;
			assetGrid.EndEdit += OnGridEndEdit;
			assetGrid.GetCellFormattedValue += FormatCellValue;
			assetGrid.GetCellStyle += ApplyCellStyle;
			assetGrid.CellMouseUp += OnGridCellMouseDown;
			ButtonAdd.Click += OnAddAssetClick;
			removeButton.Click += OnSelectSymbolsClick;
			ButtonRemove.Click += OnEditAssetClick;
			saveButton.Click += RebuildGridRows;
			buttonApply.Click += OnValidateConnectionsClick;
			buttonReset.Click += OnSaveAssetsToFile;
			menuItemRemove.Click += OnAddAssetClick;
			splitAmountEditor.FirstMenuItem.Click += OnSelectSymbolsClick;
			menuItemCopy.Click += OnEditAssetClick;
			menuItemSelectAll.Click += RebuildGridRows;
			splitAmountEditor.SecondMenuItem.Click += OnValidateConnectionsClick;
			menuItemExport.Click += OnSaveAssetsToFile;
			// The separator, the second editor menu item and the export item are shown only to
			// admin users.
			menuSeparator.Visible = UserInfo.Admin;
			splitAmountEditor.SecondMenuItem.Visible = UserInfo.Admin;
			menuItemExport.Visible = UserInfo.Admin;
			// Called once by hand with null arguments so the enabled state matches the combo's
			// starting index; the handler must therefore accept a null sender and null args.
			UpdateTimeframeEnabled(null, null);
			// The array order sets keyboard navigation order; the two handlers run on cancel and
			// continue.
			Globals.SetupNavigationKeys(new Control[]
			  { splitAmountEditor.NoteTextBox, buttonApply, buttonReset, splitAmountEditor.SymbolComboBox,
		intervalInput, RowLimitInput, assetGrid, ButtonAdd,
		removeButton, ButtonRemove,
		saveButton }
			, new EventHandler(HandleCancel), new EventHandler(HandleContinue));
			// The note text box holds the selection name, which ApplySelection fills in.
			splitAmountEditor.NoteTextBox.Focus();
		}

		/// <summary>
		/// A null value changes nothing. The BatchGridUpdate calls bracket the rebuild, in which
		/// all rows are cleared and one row is added per asset in the dictionary's order. Timeframe
		/// is optional: when it is null, the combo and the interval keep their current values. The
		/// bar count and the name are always overwritten.
		/// </summary>
		private void ApplySelection(MultipleAssetsChartSelection value)
		{
			if (value == null)
			{
				return;
			}
			AssetChartSelectionForm.BatchGridUpdate(assetGrid.PrimaryGrid, 430, 'ǡ');
			assetGrid.PrimaryGrid.Rows.Clear();
			foreach (KeyValuePair<ChartSourceAssetElement, QuantityAmountSelection> enumerator1 in value.Assets)
			{
				ChartSourceAssetElement key = enumerator1.Key;
				QuantityAmountSelection value1 = enumerator1.Value;
				AddSelectedAssetRow(key, value1);
			}
			AssetChartSelectionForm.BatchGridUpdate(assetGrid.PrimaryGrid, 765, 'ʭ');
			if (value.Timeframe != null)
			{
				splitAmountEditor.SymbolComboBox.SelectedIndex = (int)value.Timeframe.Periodicity;
				intervalInput.Value = value.Timeframe.Interval;
			}
			RowLimitInput.Value = value.BarsCount;
			splitAmountEditor.NoteTextBox.Text = value.Name;
		}

		#region IChartSourceAssetsSettingsControl.Initialize()
		/// <summary>
		/// For a source that is not a CompositeAsset, or one with no selection, this returns
		/// without touching the controls or the baseline.
		/// </summary>
		public override void Initialize(IChartSource chartSource)
		{
			CompositeAsset compositeAsset = chartSource as CompositeAsset;
			if (compositeAsset == null)
			{
				return;
			}
			if (null == compositeAsset.Selection)
			{
				return;
			}
			ApplySelection(compositeAsset.Selection);
			// Stored after the controls are filled, so HasChanges compares against what was
			// loaded.
			AssetChartSelection = new MultipleAssetsChartSelection(compositeAsset.Selection);
		}
		#endregion

		#region IChartSourceAssetsSettingsControl.ApplyTo()
		/// <summary>
		/// Returns false when the grid is empty, the source is not a CompositeAsset, or the built
		/// selection is not a MultipleAssetsChartSelection (a null result fails the is test too).
		/// An exception is logged and also yields false. Only a true result replaces the source's
		/// Selection.
		/// </summary>
		public override bool ApplyTo(IChartSource chartSource)
		{
			bool flag;

			try
			{
				if (!CanSubmit)
				{
					flag = false;
					return flag;
				}
				CompositeAsset compositeAsset = chartSource as CompositeAsset;
				if (compositeAsset == null)
				{
					flag = false;
					return flag;
				}
				var selection = BuildChartSelection();
				if (!(selection is MultipleAssetsChartSelection))
				{
					flag = false;
					return flag;
				}
				else
				{
					compositeAsset.Selection = (MultipleAssetsChartSelection)selection;
					flag = true;
					return flag;
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('˪', 755), exception, 'ę', 306);
				flag = false;
			}
			return flag;
		}
		#endregion

		private bool IsChanged()
		{
			return HasChanges(BuildChartSelection());
		}

		/// <summary>
		/// If either side is null the result is true, so before Initialize sets a baseline the
		/// panel always counts as changed. An exception is logged and reported as no change, so a
		/// failing comparison never blocks closing.
		/// </summary>
		private bool HasChanges(MultipleAssetsChartSelection selection)
		{
			bool flag;

			try
			{
				if (selection == null || AssetChartSelection == null)
				{
					return true;
				}
				if (selection.IsEqual(AssetChartSelection, false))
				{
					flag = false;
					return flag;
				}
				else
				{
					flag = true;
					return flag;
				}
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				OpenInterestExport.LogError(OrderBracketsInfo.GetMainLogger('ʬ', 693), exception, 'ɝ', 630);
				flag = false;
			}
			return flag;
		}
	}
}
