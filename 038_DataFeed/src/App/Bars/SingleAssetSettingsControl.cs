/*
 * Edits the settings of a single-asset chart source: a primary and secondary symbol with a
 * time-of-day window, a periodicity with an interval, and a bar count. Initialize loads a
 * SingleAsset source into the controls and records the loaded values in the original* fields.
 * HasChanges compares the current control values against that snapshot, and ApplyTo builds a new
 * ChartSourceAssetElement and PeriodicityPair from the controls and passes them to ChangeSettings.
 * OnPeriodicityChanged keeps the interval input and the symbol panel's enabled state in step with
 * the chosen periodicity, and events from child controls are forwarded as the base class's cancel
 * and continue notifications.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

using DataFeed;
using DataFeed.ChartSources;

namespace App.Bars
{
	internal sealed class SingleAssetSettingsControl : IChartSourceAssetsSettingsControl
	{
		/// <summary>
		/// Snapshot of the values loaded by Initialize, compared one by one in HasChanges; a
		/// missing symbol is stored as an empty string so it compares equal to an empty selection.
		/// </summary>
		private string dataSymbolId;
		private string ordersSymbolId;
		private int originalInterval;
		private Periodicity originalPeriodicity;
		private TimeSpan originalFromTime;
		private TimeSpan originalToTime;
		private int originalBarsCount;

		/// <summary>
		/// Container disposed in Dispose when it is not null.
		/// </summary>
		private IContainer components = null;
		private beeUI.beeTableLayoutPanel mainTable;
		private OrderEditPanel symbolPanel;
		private GroupPanel settingsGroup;
		private beeUI.beeTableLayoutPanel settingsTable;
		private System.Windows.Forms.Label periodicityLabel;
		private System.Windows.Forms.Label intervalLabel;
		private System.Windows.Forms.Label barsCountLabel;
		private ComboBoxEx periodicityCombo;
		private IntegerInput intervalInput;
		private IntegerInput barsCountInput;

		public override int IdealHeight
		{
			get { return 534; }
		}

		public override int IdealWidth
		{
			get { return 350; }
		}

		/// <summary>
		/// Delegates to the symbol panel; cancelling is allowed only while it can still select a
		/// symbol.
		/// </summary>
		public override bool CanCancel
		{
			get { return symbolPanel.CanSelectSymbol(); }
		}

		/// <summary>
		/// ApplyTo checks this first, so settings are never applied without a primary symbol.
		/// </summary>
		public override bool CanSubmit
		{
			get { return symbolPanel.HasPrimarySymbol(); }
		}

		public override bool Changed
		{
			get { return HasChanges(); }
		}

		/// <summary>
		/// Interval 1 and 250 bars match the starting values that InitializeComponent gives the two
		/// inputs.
		/// </summary>
		public SingleAssetSettingsControl()
		{
			dataSymbolId = string.Empty;
			ordersSymbolId = string.Empty;
			originalFromTime = TimeSpan.Zero;
			originalToTime = TimeSpan.Zero;
			originalPeriodicity = Periodicity.Daily;
			originalInterval = 1;
			originalBarsCount = 250;

			InitializeComponent();

			// Forces the control and its window handle to exist before the combo is filled and the
			// handlers are attached.
			CreateControl();
			if (!IsHandleCreated)
				CreateHandle();
			_ = Handle;

			// Attached before the items are added, so the selection made during filling may
			// already raise it.
			periodicityCombo.SelectedIndexChanged += new EventHandler(OnPeriodicityChanged);

			settingsGroup.BackColor = DataFeed.ChartMarketOrderParameters.Ⴍ(281, 'ķ');
			settingsGroup.CanvasColor = DataFeed.ChartMarketOrderParameters.Ⴍ(332, 'Ţ');
			mainTable.BackColor = DataFeed.ChartMarketOrderParameters.Ⴍ(47, '\u0001');
			settingsTable.BackColor = DataFeed.ChartMarketOrderParameters.Ⴍ(604, 'ɲ');

			periodicityCombo.BeginUpdate();
			periodicityCombo.Items.Clear();
			// Items carry the integer values 0, -2, -3 and then 1 to 5, and SetComboItem selects
			// by that value, as Initialize does with a cast Periodicity.
			beeUI.ComboItem.AddComboItem(periodicityCombo, DataFeed.Resources.Forms.frmSelectChart.ႭႭႭ(), 0);
			beeUI.ComboItem.AddComboItem(periodicityCombo, DataFeed.Resources.Forms.frmSelectChart.ႭႭႨ(), -2);
			beeUI.ComboItem.AddComboItem(periodicityCombo, DataFeed.Resources.Forms.frmSelectChart.ႭႭႳ(), -3);
			beeUI.ComboItem.AddComboItem(periodicityCombo, DataFeed.Resources.Forms.frmSelectChart.ႭႥႼ(), 1);
			beeUI.ComboItem.AddComboItem(periodicityCombo, DataFeed.Resources.Forms.frmSelectChart.ႭႥႤ(), 2);
			beeUI.ComboItem.AddComboItem(periodicityCombo, DataFeed.Resources.Forms.frmSelectChart.ႭႥႣ(), 3);
			beeUI.ComboItem.AddComboItem(periodicityCombo, DataFeed.Resources.Forms.frmSelectChart.ႭႭႠ(), 4);
			beeUI.ComboItem.AddComboItem(periodicityCombo, DataFeed.Resources.Forms.frmSelectChart.ႭႭႥ(), 5);
			beeUI.ComboItem.SetComboItem(periodicityCombo, 3);
			periodicityCombo.EndUpdate();

			// Applies the enabled rules for the initial selection whether or not the event fired.
			OnPeriodicityChanged(null, null);

			// Cancel from the navigation keys on these four controls is routed to
			// OnNavigationCancel.
			beeUI.Globals.SetupNavigationKeys(new Control[] { periodicityCombo, intervalInput, barsCountInput, symbolPanel }, new EventHandler(OnNavigationCancel), null);

			symbolPanel.AddSelectionChanged(new EventHandler(OnSelectionChanged));
			symbolPanel.AddConfirmRequested(new EventHandler(OnConfirmRequested));
		}

		/// <summary>
		/// Returns early, leaving the snapshot untouched, when the source is not a SingleAsset or
		/// has no asset element.
		/// </summary>
		public override void Initialize(IChartSource source)
		{
			SingleAsset singleAsset = source as SingleAsset;
			if (singleAsset == null)
				return;

			ChartSourceAssetElement element = singleAsset.ႥႠ();
			if (element == null)
				return;

			TimeSpan fromTime = TimeSpan.Zero;
			TimeSpan toTime = TimeSpan.Zero;

			if (element.DataSymbol != null)
			{
				// Without FilterData the times stay at zero, so the panel and the snapshot both
				// get a zero window.
				if (element.FilterData)
				{
					fromTime = element.FromTime;
					toTime = element.ToTime;
				}
				symbolPanel.SetSymbolsAndTimes(element.DataSymbol, element.OrdersSymbol, fromTime, toTime);
			}
			else
			{
				symbolPanel.SetSymbols(null, null);
			}

			PeriodicityPair timeFrame = source.GetTimeFrame() as PeriodicityPair;
			if (timeFrame != null)
			{
				beeUI.ComboItem.SetComboItem(periodicityCombo, (int)timeFrame.Periodicity);
				intervalInput.Value = timeFrame.Interval;
				// Runs after the interval is set: for a periodicity of 3, 4 or 5 it overwrites the
				// interval input with 1 and disables it.
				OnPeriodicityChanged(null, null);
			}

			barsCountInput.Value = source.GetBarsCount();

			dataSymbolId = element.DataSymbol != null ? element.DataSymbol.Identifier : string.Empty;
			ordersSymbolId = element.OrdersSymbol != null ? element.OrdersSymbol.Identifier : string.Empty;

			originalFromTime = fromTime;
			originalToTime = toTime;
			originalPeriodicity = timeFrame != null ? timeFrame.Periodicity : Periodicity.Daily;
			originalInterval = timeFrame != null ? timeFrame.Interval : 1;
			// Read back from the input after assignment, so the snapshot holds the value the input
			// actually kept.
			originalBarsCount = barsCountInput.Value;
		}

		/// <summary>
		/// Returns false when submitting is not allowed, the source is not a SingleAsset, or an
		/// exception occurs; exceptions are logged. Otherwise the result of ChangeSettings is
		/// returned.
		/// </summary>
		public override bool ApplyTo(IChartSource source)
		{
			try
			{
				if (!CanSubmit)
					return false;

				SingleAsset singleAsset = source as SingleAsset;
				if (singleAsset == null)
					return false;

				ChartSourceAssetElement element = new ChartSourceAssetElement()
				{
					DataSymbol = symbolPanel.GetPrimarySymbol(),
					OrdersSymbol = symbolPanel.GetSecondarySymbol(),
					FromTime = symbolPanel.GetStartTimeOfDay(),
					ToTime = symbolPanel.GetEndTimeOfDay()
				};

				PeriodicityPair timeFrame = new PeriodicityPair((Periodicity)DataFeed.SerializationSupport.Ⴗ(periodicityCombo, 3, '\u0381', 899), intervalInput.Value);

				return singleAsset.ChangeSettings(element, timeFrame, barsCountInput.Value);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Periodicity values 3 to 5 force the interval to 1 and disable both the interval input
		/// and the symbol panel. Any other value, such as 0, 2 or -3, enables both.
		/// </summary>
		private void OnPeriodicityChanged(object sender, EventArgs e)
		{
			Periodicity periodicity = (Periodicity)DataFeed.SerializationSupport.Ⴗ(periodicityCombo, 3, 'z', 120);
			int value = (int)periodicity;

			if (value >= 3 && value <= 5)
			{
				intervalInput.Value = 1;
				intervalInput.Enabled = false;
				symbolPanel.ApplyEnabledState(false);
			}
			else
			{
				intervalInput.Enabled = true;
				symbolPanel.ApplyEnabledState(true);
			}
		}

		/// <summary>
		/// Returns true at the first field that differs from the snapshot. An exception is logged
		/// and reported as no change.
		/// </summary>
		private bool HasChanges()
		{
			try
			{
				SymbolSelection primarySymbol = symbolPanel.GetPrimarySymbol();
				string newDataSymbolId = primarySymbol != null ? primarySymbol.Identifier : string.Empty;

				SymbolSelection secondarySymbol = symbolPanel.GetSecondarySymbol();
				string newOrdersSymbolId = secondarySymbol != null ? secondarySymbol.Identifier : string.Empty;

				TimeSpan fromTime = symbolPanel.GetStartTimeOfDay();
				TimeSpan toTime = symbolPanel.GetEndTimeOfDay();
				Periodicity periodicity = (Periodicity)DataFeed.SerializationSupport.Ⴗ(periodicityCombo, 3, '»', 185);
				int interval = intervalInput.Value;
				int barsCount = barsCountInput.Value;

				if (dataSymbolId != newDataSymbolId)
					return true;
				if (ordersSymbolId != newOrdersSymbolId)
					return true;
				if (originalFromTime != fromTime)
					return true;
				if (originalToTime != toTime)
					return true;
				if (originalPeriodicity != periodicity)
					return true;
				if (originalInterval != interval)
					return true;
				if (originalBarsCount != barsCount)
					return true;

				return false;
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Releases the components container, then lets the base class dispose the child controls.
		/// </summary>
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SingleAssetSettingsControl));
			mainTable = new beeUI.beeTableLayoutPanel();
			symbolPanel = new OrderEditPanel();
			settingsGroup = new GroupPanel();
			settingsTable = new beeUI.beeTableLayoutPanel();
			periodicityLabel = new System.Windows.Forms.Label();
			intervalLabel = new System.Windows.Forms.Label();
			barsCountLabel = new System.Windows.Forms.Label();
			periodicityCombo = new ComboBoxEx();
			intervalInput = new IntegerInput();
			barsCountInput = new IntegerInput();
			mainTable.SuspendLayout();
			settingsGroup.SuspendLayout();
			settingsTable.SuspendLayout();
			((ISupportInitialize)intervalInput).BeginInit();
			((ISupportInitialize)barsCountInput).BeginInit();
			SuspendLayout();
			// 
			// mainTable
			// 
			resources.ApplyResources(mainTable, DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367309, 9L, 5));
			mainTable.Controls.Add(symbolPanel, 0, 1);
			mainTable.Controls.Add(settingsGroup, 0, 0);
			mainTable.Name = DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367305, 2L, 1);
			// 
			// symbolPanel
			// 
			symbolPanel.ApplyEnabledState(true);
			resources.ApplyResources(symbolPanel, DataFeed.Resources.ctlOrderManager.Ⴅ(0L, null, 634768152, 5));
			symbolPanel.Name = DataFeed.Resources.ctlOrderManager.Ⴅ(0L, null, 634768152, 5);
			// 
			// settingsGroup
			// 
			settingsGroup.CanvasColor = Color.Empty;
			settingsGroup.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			settingsGroup.Controls.Add(settingsTable);
			settingsGroup.DisabledBackColor = Color.Empty;
			resources.ApplyResources(settingsGroup, AssetsSettingsPanel.ResolveString(412780463, 3, 11L));
			settingsGroup.Name = AssetsSettingsPanel.ResolveString(412780456, 4, 8L);
			settingsGroup.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			settingsGroup.Style.BackColorGradientAngle = 90;
			settingsGroup.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			settingsGroup.Style.BorderBottom = eStyleBorderType.Solid;
			settingsGroup.Style.BorderBottomWidth = 1;
			settingsGroup.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			settingsGroup.Style.BorderLeft = eStyleBorderType.Solid;
			settingsGroup.Style.BorderLeftWidth = 1;
			settingsGroup.Style.BorderRight = eStyleBorderType.Solid;
			settingsGroup.Style.BorderRightWidth = 1;
			settingsGroup.Style.BorderTop = eStyleBorderType.Solid;
			settingsGroup.Style.BorderTopWidth = 1;
			settingsGroup.Style.CornerDiameter = 4;
			settingsGroup.Style.CornerType = eCornerType.Rounded;
			settingsGroup.Style.TextAlignment = eStyleTextAlignment.Center;
			settingsGroup.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			settingsGroup.Style.TextLineAlignment = eStyleTextAlignment.Near;
			settingsGroup.StyleMouseDown.CornerType = eCornerType.Square;
			settingsGroup.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// settingsTable
			// 
			resources.ApplyResources(settingsTable, DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367306, 1L, 6));
			settingsTable.Controls.Add(periodicityLabel, 0, 0);
			settingsTable.Controls.Add(intervalLabel, 0, 1);
			settingsTable.Controls.Add(barsCountLabel, 0, 2);
			settingsTable.Controls.Add(periodicityCombo, 1, 0);
			settingsTable.Controls.Add(intervalInput, 1, 1);
			settingsTable.Controls.Add(barsCountInput, 1, 2);
			settingsTable.Name = DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367308, 3L, 0);
			// 
			// periodicityLabel
			// 
			resources.ApplyResources(periodicityLabel, OrderBookForm.DecodeText(1059252102, 20, 5L, 6));
			periodicityLabel.Name = OrderBookForm.DecodeText(1059252097, 8, 4L, 1);
			// 
			// intervalLabel
			// 
			resources.ApplyResources(intervalLabel, DataFeed.FrmSelectDatafeedMultiple.Ⴈ(29, typeof(DataFeed.SymbolSelectionWindow.ႠႭႳႨ), 1411205785, 7));
			intervalLabel.Name = DataFeed.FrmSelectDatafeedMultiple.Ⴈ(15, typeof(DataFeed.ChartSources.CompositeAsset.CompositeAssetStyle), 1411205788, 2);
			// 
			// barsCountLabel
			// 
			resources.ApplyResources(barsCountLabel, DataFeed.ChartSourceAssetElement.Ⴀ(1216058643, 7, null));
			barsCountLabel.Name = DataFeed.ChartSourceAssetElement.Ⴀ(1216058644, 0, null);
			// 
			// periodicityCombo
			// 
			periodicityCombo.DisplayMember = DataFeed.IChartSourceSerializationSupport.Ⴐ(0, 862355529, null, null);
			resources.ApplyResources(periodicityCombo, OrderBookForm.DecodeText(1059252109, 4, 5L, 8));
			periodicityCombo.DrawMode = DrawMode.OwnerDrawFixed;
			periodicityCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			periodicityCombo.FormattingEnabled = true;
			periodicityCombo.Name = OrderBookForm.DecodeText(1059252098, 23, 15L, 7);
			periodicityCombo.Style = eDotNetBarStyle.StyleManagerControlled;
			// 
			// intervalInput
			// 
			intervalInput.AllowEmptyState = false;
			intervalInput.BackgroundStyle.Class = DataFeed.FrmSelectDatafeedMultiple.Ⴈ(8, typeof(DataFeed.MultiLegMarketDepth), 1411205874, 6);
			intervalInput.BackgroundStyle.CornerType = eCornerType.Square;
			intervalInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(intervalInput, DataFeed.OrderBracketsInfo.Ⴄ(null, 424839133, 7));
			intervalInput.MinValue = 1;
			intervalInput.Name = DataFeed.OrderBracketsInfo.Ⴄ(null, 424839135, 5);
			intervalInput.ShowUpDown = true;
			intervalInput.Value = 1;
			intervalInput.ValueChangedTrigger = eTriggerType.Immediate;
			// 
			// barsCountInput
			// 
			barsCountInput.AllowEmptyState = false;
			barsCountInput.BackgroundStyle.Class = DataFeed.FrmSelectDatafeedMultiple.Ⴈ(16, typeof(DataFeed.TradeLimitPrice), 1411205873, 5);
			barsCountInput.BackgroundStyle.CornerType = eCornerType.Square;
			barsCountInput.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(barsCountInput, AssetsSettingsPanel.ResolveString(412780462, 7, 0L));
			barsCountInput.MinValue = 1;
			barsCountInput.Name = AssetsSettingsPanel.ResolveString(412780461, 4, 9L);
			barsCountInput.ShowUpDown = true;
			barsCountInput.Value = 250;
			// 
			// SingleAssetSettingsControl
			// 
			resources.ApplyResources(this, DataFeed.QuantityAmountSelection.Ⴐ(null, 10, 286963728, 4));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(mainTable);
			Name = AssetsSettingsPanel.ResolveString(412780378, 8, 7L);
			mainTable.ResumeLayout(false);
			settingsGroup.ResumeLayout(false);
			settingsTable.ResumeLayout(false);
			settingsTable.PerformLayout();
			((ISupportInitialize)intervalInput).EndInit();
			((ISupportInitialize)barsCountInput).EndInit();
			ResumeLayout(false);
		}

		private void OnNavigationCancel(object sender, EventArgs e)
		{
			FireOnCancel();
		}

		/// <summary>
		/// A symbol selection change raises the cancel notification, the same one the navigation
		/// keys raise.
		/// </summary>
		private void OnSelectionChanged(object sender, EventArgs e)
		{
			FireOnCancel();
		}

		/// <summary>
		/// The symbol panel's confirm request becomes the continue notification.
		/// </summary>
		private void OnConfirmRequested(object sender, EventArgs e)
		{
			FireOnContinue();
		}

		internal sealed class ControlBag
		{
			internal int Flags;
			internal DataFeed.ComboRealMarketOrder OrderCombo;
			internal beeUI.beeTableLayoutPanel MainTable;
			internal System.Windows.Forms.Label TitleLabel;
			internal System.Windows.Forms.Timer RefreshTimer;
			internal System.Windows.Forms.Label HintLabel;
			internal System.Windows.Forms.Label CaptionLabel;
			internal LabelX InfoLabel;
			internal PanelEx ContentPanel;
			internal ButtonX OkButton;
			internal ButtonX CancelButton;
			internal System.Windows.Forms.Label DetailLabel;

			internal ControlBag()
			{
			}
		}
	}
}
