/*
 * Edits the settings of a single-asset chart source. Initialize copies the source's symbols, time
 * filter, periodicity pair and bar count into the child controls and snapshots the same values
 * into private fields. ApplyTo builds a new asset element and periodicity pair from the controls
 * and hands them to the source. Changed compares the live controls against that snapshot. The
 * periodicity combo decides whether the interval input and the symbol binding control are enabled,
 * and events from the binding control are raised again as cancel or continue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DataFeed;
using DataFeed.ChartSources;


namespace App.Charting
{
	#region Class(es)
	internal sealed partial class SingleAssetSettingsControl : IChartSourceAssetsSettingsControl
	{
		#region Construction and Initialization
		/// <summary>
		/// Seeds the snapshot with the same defaults the designer gives the inputs, such as 250
		/// bars, so Changed has values to compare against before Initialize runs.
		/// </summary>
		public SingleAssetSettingsControl() : base()
		{
			_layout.Title = String.Empty;
			_layout.Subtitle = String.Empty;
			RefreshInterval = TimeSpan.Zero;
			_layout.Duration = TimeSpan.Zero;

			_periodicity = Periodicity.Daily;
			_interval = 1;
			_layout.Position = 250;

			InitializeComponent();

			// Forces the control and its window handle to exist before the combo is filled;
			// reading Handle creates the handle if it is still missing.
			CreateControl();
			if (!IsHandleCreated)
				CreateHandle();
			_ = Handle;

			// This is subscribed before the combo is filled, so filling and selecting may already
			// raise it; the direct call after EndUpdate covers the case where no event fires.
			ExpiryComboBox.SelectedIndexChanged += new EventHandler(_cbPeriodicity_SelectedIndexChanged);
			_filterRules.BackColor = Color.Transparent;
			_filterRules.CanvasColor = Color.Transparent;
			_layout.LeftPanel.BackColor = Color.Transparent;
			_layout.RightPanel.BackColor = Color.Transparent;

			#region Fill in Periodicity combobox and select Daily

			ExpiryComboBox.BeginUpdate();
			ExpiryComboBox.Items.Clear();
			// Wherever the combo is read, each entry's integer value is cast to Periodicity, so
			// these values must match that enum's members.
			beeUI.ComboItem.AddComboItem(ExpiryComboBox, DataFeed.Resources.Forms.frmSelectChart.ChartStyleLabel, 0);
			beeUI.ComboItem.AddComboItem(ExpiryComboBox, DataFeed.Resources.Forms.frmSelectChart.ChartDataLabel, -2);
			beeUI.ComboItem.AddComboItem(ExpiryComboBox, DataFeed.Resources.Forms.frmSelectChart.ChartSeriesLabel, -3);
			beeUI.ComboItem.AddComboItem(ExpiryComboBox, DataFeed.Resources.Forms.frmSelectChart.ChartIntervalLabel, 1);
			beeUI.ComboItem.AddComboItem(ExpiryComboBox, DataFeed.Resources.Forms.frmSelectChart.ChartPeriodLabel, 2);
			beeUI.ComboItem.AddComboItem(ExpiryComboBox, DataFeed.Resources.Forms.frmSelectChart.ChartSymbolLabel, 3);
			beeUI.ComboItem.AddComboItem(ExpiryComboBox, DataFeed.Resources.Forms.frmSelectChart.ChartAxisLabel, 4);
			beeUI.ComboItem.AddComboItem(ExpiryComboBox, DataFeed.Resources.Forms.frmSelectChart.ChartColorLabel, 5);
			beeUI.ComboItem.SetComboItem(ExpiryComboBox, 3);
			ExpiryComboBox.EndUpdate();
			_cbPeriodicity_SelectedIndexChanged(null, null);
			#endregion

			// The handler passed here raises cancel when one of the navigation keys fires on these
			// four controls.
			beeUI.Globals.SetupNavigationKeys(new Control[] { ExpiryComboBox, MaxRowsInput, PageSizeInput, ChartSourceBinding }, GenericCancelEventHandler, null);
			// A status change in the binding control counts as cancel, and a settings change
			// counts as continue.
			ChartSourceBinding.StatusChanged += new EventHandler(OnCancelClicked);
			ChartSourceBinding.SettingsChanged += new EventHandler(OnSubmitClicked);
		}

		public override void Initialize(IChartSource source)
		{
			// If the source is not a SingleAsset or has no asset element, the controls and the
			// snapshot are left as they were.
			SingleAsset _asset = source as SingleAsset;
			if (_asset == null)
				return;

			ChartSourceAssetElement _assetElement = _asset.GetAssetElement();
			if (_assetElement == null)
				return;

			TimeSpan _startTime, _endTime;
			_startTime = _endTime = TimeSpan.Zero;

			// Start and end stay zero unless the element filters data; with no data symbol, the
			// binding is cleared instead of loaded.
			if (_assetElement.DataSymbol != null)
			{
				if (_assetElement.FilterData)
				{
					_startTime = _assetElement.FromTime;
					_endTime = _assetElement.ToTime;
				}
				ChartSourceBinding.LoadSelection(_assetElement.DataSymbol, _assetElement.OrdersSymbol, _startTime, _endTime);
			}
			else
			{
				ChartSourceBinding.SetSymbols(null, null);
			}

			IComparable _assetTimeFrame = source.GetTimeFrame();
			// Only a PeriodicityPair time frame updates the combo and the interval. The handler
			// runs after the interval is set, so for Daily, Weekly or Monthly it overwrites the
			// interval with 1.
			if (_assetTimeFrame is PeriodicityPair)
			{
				beeUI.ComboItem.SetComboItem(ExpiryComboBox, (int)(_assetTimeFrame as PeriodicityPair).Periodicity);
				MaxRowsInput.Value = (_assetTimeFrame as PeriodicityPair).Interval;
				_cbPeriodicity_SelectedIndexChanged(null, null);
			}

			// The snapshot uses the same rule HasSettingsChanged applies to the live controls: a
			// missing symbol becomes an empty string. A source with no data symbol and a binding
			// with no pending symbol therefore compare equal.
			PageSizeInput.Value = source.GetBarsCount();
			_layout.Title = _assetElement.DataSymbol != null ? _assetElement.DataSymbol.Identifier : String.Empty;
			_layout.Subtitle = _assetElement.OrdersSymbol != null ? _assetElement.OrdersSymbol.Identifier : String.Empty;
			RefreshInterval = _startTime;
			_layout.Duration = _endTime;

			// A time frame that is not a pair is snapshotted as Daily with interval 1.
			_periodicity = (_assetTimeFrame is PeriodicityPair) ? (_assetTimeFrame as PeriodicityPair).Periodicity : Periodicity.Daily;
			_interval = (_assetTimeFrame is PeriodicityPair) ? ((_assetTimeFrame as PeriodicityPair).Interval) : 1;
			_layout.Position = PageSizeInput.Value;
		}

		public override bool ApplyTo(IChartSource source)
		{
			try
			{
				// Returns false without touching the source when no symbol is chosen, when the
				// source is not a SingleAsset, or when building the settings throws, which is
				// logged.
				if (!CanSubmit) return false;

				SingleAsset _asset = source as SingleAsset;
				if (_asset == null)
					return false;

				ChartSourceAssetElement _newRule = new ChartSourceAssetElement()
				{
					DataSymbol = ChartSourceBinding.PendingSymbol,
					OrdersSymbol = ChartSourceBinding.SelectedSymbol,
					FromTime = ChartSourceBinding.StartTime,
					ToTime = ChartSourceBinding.EndTime
				};

				PeriodicityPair _periodicityPair = new PeriodicityPair
					(
						(Periodicity)beeUI.ComboItem.GetComboValue(ExpiryComboBox, 3),
						MaxRowsInput.Value
					);

				// The result comes from the source's own ChangeSettings.
				return _asset.ChangeSettings(_newRule, _periodicityPair, PageSizeInput.Value);
			}
			catch (Exception e)
			{
				Logger.Main.Error(e);
			}
			return false;
		}

		// event handler for cbPeriodicity. Enables/disables Interval input box, loads it with proper values
		void _cbPeriodicity_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Daily, Weekly and Monthly pin the interval to 1 and disable both the interval input
			// and the binding control. Any other value enables them and keeps the current
			// interval.
			switch ((Periodicity)beeUI.ComboItem.GetComboValue(ExpiryComboBox, 3))
			{
				case Periodicity.Daily:
				case Periodicity.Weekly:
				case Periodicity.Monthly:
					MaxRowsInput.Value = 1;
					MaxRowsInput.Enabled = false;
					ChartSourceBinding.IsEnabled = false;
					break;
				default:
					MaxRowsInput.Enabled = true;
					ChartSourceBinding.IsEnabled = true;
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Local Event Handlers

		private void GenericCancelEventHandler (object sender, EventArgs args)
		{
			FireOnCancel();
		}

		private void OnCancelClicked (object sender, EventArgs args)
		{
			FireOnCancel();
		}

		private void OnSubmitClicked (object sender, EventArgs args)
		{
			FireOnContinue();
		}

		#endregion
		#region Get/Set properties

		/// <summary>
		/// Fixed preferred size in pixels.
		/// </summary>
		public override int IdealHeight
		{
			get { return 534; }
		}

		public override int IdealWidth
		{
			get { return 350; }
		}

		public override bool CanCancel
		{
			get { return ChartSourceBinding.IsAvailable; }
		}

		public override bool CanSubmit
		{
			get{ return ChartSourceBinding.HasSymbol; }
		}

		public override bool Changed
		{
			get{ return this.HasSettingsChanged(); }
		}

		#endregion


		#region Check if settings have been changed
		/// <summary>
		/// Checks each field in a fixed order and returns true at the first difference. For
		/// example, with unchanged symbols and times but bars moved from 250 to 300, only the last
		/// check hits. An exception is logged and reported as unchanged.
		/// </summary>
		private bool HasSettingsChanged ()
		{
			try
			{
				string _newSymbol = (ChartSourceBinding.PendingSymbol != null) 
					? ChartSourceBinding.PendingSymbol.Identifier
					: string.Empty;

				string _newSecondarySymbol = (ChartSourceBinding.SelectedSymbol != null)
					? ChartSourceBinding.SelectedSymbol.Identifier
					: string.Empty;

				TimeSpan _newStartTime = ChartSourceBinding.StartTime;
				TimeSpan _newEndTime = ChartSourceBinding.EndTime;

				Periodicity _newBarInterval = (Periodicity)beeUI.ComboItem.GetComboValue(ExpiryComboBox, 3);

				int _newBarIntervalFrequency = MaxRowsInput.Value;

				int _newNumBars = PageSizeInput.Value;


				if (_layout.Title != _newSymbol)
					return true;

				if (_layout.Subtitle != _newSecondarySymbol)
					return true;

				if (RefreshInterval != _newStartTime)
					return true;

				if (_layout.Duration != _newEndTime)
					return true;

				if (_periodicity != _newBarInterval)
					return true;

				if (_interval != _newBarIntervalFrequency)
					return true;

				if (_layout.Position != _newNumBars)
					return true;

				return false;
			}
			catch(Exception e)
			{
				Logger.Main.Error(e);
			}
			return false;
		}
		#endregion
	}
	#endregion
    partial class SingleAssetSettingsControl
    {
        #region Construction and Initialization

        /// <summary>
        /// LeftPanel holds the group panel in row 0 and the binding control in row 1. The group
        /// panel holds RightPanel, a grid with three labels in column 0 and the combo and both
        /// integer inputs in column 1. Both inputs have a minimum of 1 and allow no empty state,
        /// and the bar count starts at 250.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleAssetSettingsControl));
            this._layout.LeftPanel = new beeUI.beeTableLayoutPanel();
            this.ChartSourceBinding = new SymbolSelectionControl();
            this._filterRules = new DevComponents.DotNetBar.Controls.GroupPanel();
            this._layout.RightPanel = new beeUI.beeTableLayoutPanel();
            this.LabelAssetName = new System.Windows.Forms.Label();
            this.LabelAssetType = new System.Windows.Forms.Label();
            this.LabelExpiry = new System.Windows.Forms.Label();
            this.ExpiryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.MaxRowsInput = new DevComponents.Editors.IntegerInput();
            this.PageSizeInput = new DevComponents.Editors.IntegerInput();
            this._layout.LeftPanel.SuspendLayout();
            this._filterRules.SuspendLayout();
            this._layout.RightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRowsInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageSizeInput)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this._layout.LeftPanel, "tlpMain");
            this._layout.LeftPanel.Controls.Add(this.ChartSourceBinding, 0, 1);
            this._layout.LeftPanel.Controls.Add(this._filterRules, 0, 0);
            this._layout.LeftPanel.Name = "tlpMain";
            // 
            // fo
            // 
            this.ChartSourceBinding.IsEnabled = true;
            resources.ApplyResources(this.ChartSourceBinding, "fo");
            this.ChartSourceBinding.Name = "fo";
            // 
            // _filterRules
            // 
            this._filterRules.CanvasColor = System.Drawing.Color.Empty;
            this._filterRules.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._filterRules.Controls.Add(this._layout.RightPanel);
            this._filterRules.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this._filterRules, "_filterRules");
            this._filterRules.Name = "_filterRules";
            this._filterRules.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this._filterRules.Style.BackColorGradientAngle = 90;
            this._filterRules.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this._filterRules.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._filterRules.Style.BorderBottomWidth = 1;
            this._filterRules.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._filterRules.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._filterRules.Style.BorderLeftWidth = 1;
            this._filterRules.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._filterRules.Style.BorderRightWidth = 1;
            this._filterRules.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this._filterRules.Style.BorderTopWidth = 1;
            this._filterRules.Style.CornerDiameter = 4;
            this._filterRules.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this._filterRules.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this._filterRules.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._filterRules.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this._filterRules.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._filterRules.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this._layout.RightPanel, "tableLayoutPanel1");
            this._layout.RightPanel.Controls.Add(this.LabelAssetName, 0, 0);
            this._layout.RightPanel.Controls.Add(this.LabelAssetType, 0, 1);
            this._layout.RightPanel.Controls.Add(this.LabelExpiry, 0, 2);
            this._layout.RightPanel.Controls.Add(this.ExpiryComboBox, 1, 0);
            this._layout.RightPanel.Controls.Add(this.MaxRowsInput, 1, 1);
            this._layout.RightPanel.Controls.Add(this.PageSizeInput, 1, 2);
            this._layout.RightPanel.Name = "tableLayoutPanel1";
            // 
            // labelX3
            // 
            resources.ApplyResources(this.LabelAssetName, "labelX3");
            this.LabelAssetName.Name = "labelX3";
            // 
            // labelX4
            // 
            resources.ApplyResources(this.LabelAssetType, "labelX4");
            this.LabelAssetType.Name = "labelX4";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.LabelExpiry, "labelX6");
            this.LabelExpiry.Name = "labelX6";
            // 
            // _cbPeriodicity
            // 
            this.ExpiryComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.ExpiryComboBox, "_cbPeriodicity");
            this.ExpiryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ExpiryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExpiryComboBox.FormattingEnabled = true;
            this.ExpiryComboBox.Name = "_cbPeriodicity";
            this.ExpiryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // _numInterval
            // 
            this.MaxRowsInput.AllowEmptyState = false;
            this.MaxRowsInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.MaxRowsInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MaxRowsInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.MaxRowsInput, "_numInterval");
            this.MaxRowsInput.MinValue = 1;
            this.MaxRowsInput.Name = "_numInterval";
            this.MaxRowsInput.ShowUpDown = true;
            this.MaxRowsInput.Value = 1;
            this.MaxRowsInput.ValueChangedTrigger = DevComponents.Editors.eTriggerType.Immediate;
            // 
            // _numBars
            // 
            this.PageSizeInput.AllowEmptyState = false;
            this.PageSizeInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this.PageSizeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.PageSizeInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            resources.ApplyResources(this.PageSizeInput, "_numBars");
            this.PageSizeInput.MinValue = 1;
            this.PageSizeInput.Name = "_numBars";
            this.PageSizeInput.ShowUpDown = true;
            this.PageSizeInput.Value = 250;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._layout.LeftPanel);
            this.Name = "frmSelectSingleAssetChart";
            this._layout.LeftPanel.ResumeLayout(false);
            this._filterRules.ResumeLayout(false);
            this._layout.RightPanel.ResumeLayout(false);
            this._layout.RightPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxRowsInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PageSizeInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
