/*
 * Edits the asset list, timeframe, bar count and name of a composite chart source in a grid-based
 * panel. The constructor fills the periodicity combo, sets default values and wires the grid,
 * button and menu events. Initialize loads an existing selection into the controls and keeps a
 * copy as a baseline. ApplyTo builds a new selection from the controls and assigns it to the
 * source. Changed compares a freshly built selection with that baseline.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DataFeed;
using ChartSources = DataFeed.ChartSources;

namespace App.Bars
{
    internal sealed partial class AssetsSettingsPanel : IChartSourceAssetsSettingsControl
    {

        //*******************************
        MultipleAssetsChartSelection chartSelection;
        //*******************************
        private PeriodicityPair periodicityPair;
        private beeUI.beeTableLayoutPanel layoutPanel;
        private beeUI.beeSuperGrid superGrid;
        private ButtonX actionButton;
        private beeUI.beeTableLayoutPanel buttonLayout;
        private Label timeframeLabel;
        private Label barsLabel;
        private IntegerInput countInput;
        private ToolStripMenuItem editMenuItem;
        private ToolStripMenuItem menuItem;
        private GridColumn nameColumn;
        private GridColumn gridColumn;
        private ToolStripMenuItem addMenuItem;
        private ToolStripMenuItem removeMenuItem;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem clearMenuItem;
        private Label statusLabel;
        private ButtonX removeButton;
        private DatafeedSelectionForm.ChartItem assetSelector;
        private static readonly object beginEditKey;
        private static readonly object endEditKey;
        private static readonly object cellFormatKey;

        /// <summary>
        /// Delegates to the asset selector, so the result is whatever dictionary it currently
        /// holds.
        /// </summary>
        public Dictionary<ChartSourceAssetElement, QuantityAmountSelection> GetAssetSelections()
        {
            return assetSelector.SelectedAssets;
        }

        private void SetAssetSelections(Dictionary<ChartSourceAssetElement, QuantityAmountSelection> value)
        {
            // The cast targets the parameter's own type, so the value reaches the selector
            // unchanged, including null.
            assetSelector.SelectedAssets = value as Dictionary<ChartSourceAssetElement, QuantityAmountSelection>;
        }

        public PeriodicityPair GetPeriodicity()
        {
            return periodicityPair;
        }

        private void SetPeriodicity(PeriodicityPair value)
        {
            periodicityPair = value;
        }

        public void SetBarsCount(int value)
        {
            // Writes straight to the bar-count input; the value is read back later when a
            // selection is built from the controls.
            barsCountInput.Value = value;
        }

        /// <summary>
        /// A null list returns at once and leaves every control as it was.
        /// </summary>
        private void LoadSelection(MultipleAssetsChartSelection list)
        {
            if (list == null)
                return;

            // Rows are cleared first so that loading replaces the grid contents instead of
            // appending to them.
            superGrid.PrimaryGrid.Rows.Clear();

            using (Dictionary<ChartSourceAssetElement, QuantityAmountSelection>.Enumerator assets = list.Assets.GetEnumerator())
            {
                while (assets.MoveNext())
                {
                    KeyValuePair<ChartSourceAssetElement, QuantityAmountSelection> asset = assets.Current;
                    object element = asset.Key;
                    object selection = asset.Value;

                    // Each key and value pair becomes one grid row, added in the dictionary's
                    // enumeration order.
                    this.SelectAsset(element as ChartSourceAssetElement, (QuantityAmountSelection)selection);
                }
            }

            // Only the false case exists, so this runs only when a timeframe is present. With a
            // null timeframe the combo and interval keep their previous values, while bar count
            // and name are still overwritten below.
            switch (list.Timeframe == null)
            {
                case false:
                    // The combo item is found by the periodicity's integer value, which matches
                    // the keys the constructor gives the combo items.
                    beeUI.ComboItem.SetComboItem(assetSelector.PeriodicityCombo, (int)list.Timeframe.Periodicity);
                    countInput.Value = list.Timeframe.Interval;
                    break;
            }
            barsCountInput.Value = list.BarsCount;

            nameTextBox.Text = list.Name;
        }

        public AssetsSettingsPanel()
        {
            assetSelector = new DatafeedSelectionForm.ChartItem();
            // The aspect ratio is set to NaN before InitializeComponent runs.
            base.AspectRatio = double.NaN;
            InitializeComponent();
            beeUI.ControlExtensions.AutoScaleUsingDpiMagic(this);
            // Forces the window handle to exist before the combo and grid are configured; the
            // handle value read below is not used again.
            if (!this.IsHandleCreated) 
                CreateHandle();
            IntPtr handle = this.Handle;

            // Clearing first leaves the combo with exactly the five periodicities added next, each
            // keyed by its enum's integer value.
            assetSelector.PeriodicityCombo.Items.Clear();

            assetSelector.PeriodicityCombo.Items.Add(new beeUI.ComboItem { Key = (int)Periodicity.Minute, Value = PeriodicityExtensions.ToDisplayString(Periodicity.Minute) });
            assetSelector.PeriodicityCombo.Items.Add(new beeUI.ComboItem { Key = (int)Periodicity.Hour, Value = PeriodicityExtensions.ToDisplayString(Periodicity.Hour) });
            assetSelector.PeriodicityCombo.Items.Add(new beeUI.ComboItem { Key = (int)Periodicity.Daily, Value = PeriodicityExtensions.ToDisplayString(Periodicity.Daily) });
            assetSelector.PeriodicityCombo.Items.Add(new beeUI.ComboItem { Key = (int)Periodicity.Weekly, Value = PeriodicityExtensions.ToDisplayString(Periodicity.Weekly) });
            assetSelector.PeriodicityCombo.Items.Add(new beeUI.ComboItem { Key = (int)Periodicity.Monthly, Value = PeriodicityExtensions.ToDisplayString(Periodicity.Monthly) });

            // Preselects the item whose key is 2, matched against the keys added above.
            beeUI.ComboItem.SetComboItem(assetSelector.PeriodicityCombo, 2);

            superGrid.Font = this.Font;
            superGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Row;

            // Defaults are interval 1 and 250 bars, and LoadSelection overwrites both when a
            // selection is loaded.
            countInput.Value = 1;
            barsCountInput.Value = 250;

            assetSelector.PeriodicityCombo.SelectedIndexChanged += new EventHandler(UpdatePeriodicityInputState);
            superGrid.BeginEdit += new EventHandler<GridEditEventArgs>(GridBeginEdit);
            superGrid.EndEdit += new EventHandler<GridEditEventArgs>(GridEndEdit);
            superGrid.GetCellFormattedValue += new EventHandler<GridGetCellFormattedValueEventArgs>(FormatCellValue);
            superGrid.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(StyleCell);
            superGrid.CellMouseUp += new EventHandler<GridCellMouseEventArgs>(GridCellMouseDown);
            actionButton.Click += new EventHandler(AddAsset);
            symbolsButton.Click += new EventHandler(SelectSymbols2);
            updateButton.Click += new EventHandler(UpdateRows);
            assetSelector.RemoveButton.Click += new EventHandler(RemoveSelectedRows);
            validateButton.Click += new EventHandler(HandleValidateAssets);
            removeButton.Click += new EventHandler(ExportChart);
            addAssetMenuItem.Click += new EventHandler(AddAsset);
            editMenuItem.Click += new EventHandler(SelectSymbols2);
            updateMenuItem.Click += new EventHandler(UpdateRows);
            menuItem.Click += new EventHandler(RemoveSelectedRows);
            assetSelector.ValidateMenuItem.Click += new EventHandler(HandleValidateAssets);
            assetSelector.ExportMenuItem.Click += new EventHandler(ExportChart);
            // The admin, validate and export menu items are shown only to admin users.
            assetSelector.AdminMenuItem.Visible = calneVo.UserInfo.Admin;
            assetSelector.ValidateMenuItem.Visible = calneVo.UserInfo.Admin;
            assetSelector.ExportMenuItem.Visible = calneVo.UserInfo.Admin;

            // Called once with null arguments so the interval input matches the preselected
            // periodicity before the user changes anything.
            UpdatePeriodicityInputState(null, null);

            // Sets up key navigation across these controls and routes cancel and continue to the
            // panel's handlers.
            beeUI.Globals.SetupNavigationKeys(new Control[] { nameTextBox, validateButton, removeButton, assetSelector.PeriodicityCombo, countInput, barsCountInput, superGrid, actionButton, symbolsButton, updateButton, assetSelector.RemoveButton }, new EventHandler(this.OnCancelClicked), new EventHandler(this.OnContinueClicked));
            nameTextBox.Focus();
        }

        #region IChartSourceAssetsSettingsControl members

        //*********************************************
        public override int IdealWidth
        {
            get
            {
                // Both the ideal width and height are fixed at 534.
                return 534;
            }
        }
        //*********************************************
        public override int IdealHeight
        {
            get
            {
                return 534;
            }
        }
        //*********************************************

        //*********************************************
        public override bool CanCancel
        {
            get
            {
                return true;
            }
        }
        //*********************************************
        //*********************************************
        public override bool CanSubmit
        {
            get
            {
                // At least one grid row is required, and ApplyTo checks this first.
                return this.superGrid.PrimaryGrid.Rows.Count > 0;
            }
        }
        //*********************************************

        //*********************************************
        public override bool Changed
        {
            get
            {
                // Each read builds a new selection from the current controls and compares it with
                // the baseline.
                return HasChanges();
            }
        }
        //*********************************************
        public override void Initialize(IChartSource chartSource)
        {
            // A source that is not a composite asset, or one with a null selection, leaves the
            // controls at their defaults and the baseline untouched.
            ChartSources.CompositeAsset compAsset = chartSource as ChartSources.CompositeAsset;
            if (compAsset == null)
                return;

            if (compAsset.Selection == null)
                return;

            LoadSelection(compAsset.Selection);

            // The baseline is built after loading, as a new selection constructed from the
            // source's selection.
            chartSelection = new MultipleAssetsChartSelection(compAsset.Selection);
        }
        //*********************************************
        public override bool ApplyTo(IChartSource chartSource)
        {
            // Returns false and leaves the source untouched when the grid is empty, the source is
            // not composite, or no selection can be built. Any exception is logged and also yields
            // false.
            try
            {
                if (!CanSubmit)
                    return false;

                ChartSources.CompositeAsset assets = chartSource as ChartSources.CompositeAsset;

                if (assets == null)
                    return false;

                MultipleAssetsChartSelection list = BuildSelection();
                if (list == null)
                    return false;

                // The whole selection is replaced, not merged with the existing one.
                assets.Selection = list;
                return true;
            }
            catch (Exception exc)
            {
                DataFeed.Resources.ChartSources.SingleAsset.logger.Error("Error when trying fetch the single attribute from the context", exc);
                return false;
            }
        }
        //*********************************************
        #endregion

        private bool HasChanges()
        {
            // The comparison uses a selection built from the current control state.
            return IsDifferentFrom(BuildSelection());
        }

        /// <summary>
        /// Both null means no change. A null built selection against an existing baseline means
        /// changed, and so does a missing baseline with a built selection. Otherwise IsEqual
        /// decides. An exception is logged and reported as unchanged.
        /// </summary>
        private bool IsDifferentFrom(MultipleAssetsChartSelection selection)
        {
            try
            {
                if (selection == null)
                    return chartSelection != null;

                if (chartSelection == null)
                    return true;

                // IsEqual is called with false as its second argument.
                return !selection.IsEqual(chartSelection, false);
            }
            catch (Exception exc)
            {
                DataFeed.Resources.ChartSources.SingleAsset.logger.Error("Error when comparing the chart selections", exc);
                return false;
            }
        }
    }
}
