/*
 * Edits the settings of a single-asset chart source: the data and orders symbols, time filter,
 * periodicity, interval and bar count. Initialize copies an asset's values into the controls and
 * records the same values as a baseline in private fields. HasChanged compares the current control
 * values with that baseline one field at a time. ApplyTo builds a new element and time frame from
 * the controls and passes them to the asset's ChangeSettings. Cancel and continue events from the
 * navigation keys and the embedded selection controller are raised again through FireOnCancel and
 * FireOnContinue.
 */
namespace AssetChartSettings
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using zalneBex;
	using beeUI;
	using DataFeed;
	using DataFeed.ChartSources;
	using DataFeed.Resources.Forms;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using DevComponents.Editors;

	internal sealed class SingleAssetSettingsControl : IChartSourceAssetsSettingsControl
	{
		/// <summary>
		/// m_selectedPeriodicity and the m_ fields below, except components, hold the baseline that
		/// HasChanged compares against; Initialize and the constructor are the only places they are
		/// set.
		/// </summary>
		private Periodicity m_selectedPeriodicity;
		private IContainer components;
		private string m_dataSymbol;
		private string m_ordersSymbol;
		private TimeSpan m_fromTime;
		private TimeSpan m_toTime;
		private int m_interval;
		private int m_barsCount;
		private beeTableLayoutPanel frmChartArgumentsLayout;
		private SymbolSelectionController pnlBottomControls;
		private GroupPanel pnlSelection;
		private beeTableLayoutPanel frmChartArgumentsLayout2;
		private Label frmChartArgumentsLabel4;
		private Label frmChartArgumentsLabel3;
		private Label frmChartArgumentsLabel2;
		private ComboBoxEx cbPeriodicity;
		private IntegerInput siInterval;
		private IntegerInput siBarsCount;

		/// <summary>
		/// The baseline defaults of interval 1 and bar count 250 are the same values the designer
		/// gives siInterval and siBarsCount.
		/// </summary>
		public SingleAssetSettingsControl() : base()
		{
			this.m_dataSymbol = string.Empty;
			this.m_ordersSymbol = string.Empty;
			this.m_fromTime = TimeSpan.Zero;
			this.m_toTime = TimeSpan.Zero;
			this.m_selectedPeriodicity = Periodicity.Daily;
			this.m_interval = 1;
			this.m_barsCount = 250;
			this.InitializeComponent();
			// Makes sure the window handle exists before the combo is filled and its handler runs;
			// reading Handle creates it if it does not exist yet.
			this.CreateControl();
			if (!this.IsHandleCreated)
			{
				this.CreateHandle();
			}

			_ = this.Handle;
			// The handler is attached before the items are added, and it is also called directly
			// after EndUpdate, so the interval and time-filter state matches the starting
			// selection whether or not adding items raised the event.
			this.cbPeriodicity.SelectedIndexChanged += this.cbPeriodicity_SelectedIndexChanged;

			this.pnlSelection.BackColor = Globals.BackColor;
			this.pnlSelection.CanvasColor = Globals.BackColor;
			this.frmChartArgumentsLayout.BackColor = Globals.BackColor;
			this.frmChartArgumentsLayout2.BackColor = Globals.BackColor;

			this.cbPeriodicity.BeginUpdate();
			this.cbPeriodicity.Items.Clear();
			// Each item's value is later cast to Periodicity, so every value added here must be a
			// Periodicity member; the order of these calls sets the order of the list.
			ComboItem.AddComboItem(this.cbPeriodicity, frmSelectChart.PeriodicityText1(), 0);
			ComboItem.AddComboItem(this.cbPeriodicity, frmSelectChart.PeriodicityText2(), -2);
			ComboItem.AddComboItem(this.cbPeriodicity, frmSelectChart.PeriodicityText3(), -3);
			ComboItem.AddComboItem(this.cbPeriodicity, frmSelectChart.PeriodicityText4(), 1);
			ComboItem.AddComboItem(this.cbPeriodicity, frmSelectChart.PeriodicityText5(), 2);
			ComboItem.AddComboItem(this.cbPeriodicity, frmSelectChart.PeriodicityText6(), 3);
			ComboItem.AddComboItem(this.cbPeriodicity, frmSelectChart.PeriodicityText7(), 4);
			ComboItem.AddComboItem(this.cbPeriodicity, frmSelectChart.PeriodicityText8(), 5);
			ComboItem.SetComboItem(this.cbPeriodicity, 3);
			this.cbPeriodicity.EndUpdate();
			this.cbPeriodicity_SelectedIndexChanged(null, null);

			// The navigation keys cover the three inputs and the selection controller, and their
			// cancel action goes to pnlBottomControls_Cancel.
			Globals.SetupNavigationKeys(new Control[] { this.cbPeriodicity, this.siInterval, this.siBarsCount, this.pnlBottomControls }, new EventHandler(this.pnlBottomControls_Cancel), (EventHandler)null);
			this.pnlBottomControls.AddCancelHandler(new EventHandler(this.frmChartArguments_Cancel));
			this.pnlBottomControls.AddContinueHandler(new EventHandler(this.frmChartArguments_Submit));
		}

		/// <summary>
		/// Fixed preferred height and width that the host can use to size this control.
		/// </summary>
		public override int IdealHeight
		{
			get
			{
				return 534;
			}
		}

		public override int IdealWidth
		{
			get
			{
				return 350;
			}
		}

		public override bool CanCancel
		{
			get
			{
				return this.pnlBottomControls.CanCancel();
			}
		}

		public override bool CanSubmit
		{
			get
			{
				return this.pnlBottomControls.CanSubmit();
			}
		}

		public override bool Changed
		{
			get
			{
				return this.HasChanged();
			}
		}

		/// <summary>
		/// Returns without touching the controls or the baseline if the source is not a SingleAsset
		/// or has no element.
		/// </summary>
		public override void Initialize(IChartSource asset)
		{
			var sourceAsset = asset as SingleAsset;
			if (sourceAsset == null)
			{
				return;
			}

			if (sourceAsset.GetElement() == null)
			{
				return;
			}

			TimeSpan fromTime = TimeSpan.Zero;
			TimeSpan toTime = TimeSpan.Zero;
			// The from and to times are copied only when FilterData is set; otherwise both stay
			// zero, and zero is what the baseline records.
			if (sourceAsset.GetElement().DataSymbol != null)
			{
				if (sourceAsset.GetElement().FilterData)
				{
					fromTime = sourceAsset.GetElement().FromTime;
					toTime = sourceAsset.GetElement().ToTime;
				}

				this.pnlBottomControls.SetSelection(sourceAsset.GetElement().DataSymbol, sourceAsset.GetElement().OrdersSymbol, fromTime, toTime);
			}
			else
			{
				this.pnlBottomControls.ClearSelection(null, null);
			}

			PeriodicityPair timeFrame = (PeriodicityPair)asset.GetTimeFrame();
			if (timeFrame != null)
			{
				ComboItem.SetComboItem(this.cbPeriodicity, (int)timeFrame.Periodicity);
				this.siInterval.Value = timeFrame.Interval;
			}

			// Runs the handler again so the interval and time filter are enabled or disabled to
			// match the periodicity just selected.
			this.cbPeriodicity_SelectedIndexChanged(null, null);

			this.siBarsCount.Value = asset.GetBarsCount();
			this.m_dataSymbol = sourceAsset.GetElement().DataSymbol != null ? sourceAsset.GetElement().DataSymbol.Identifier : string.Empty;
			this.m_ordersSymbol = sourceAsset.GetElement().OrdersSymbol != null ? sourceAsset.GetElement().OrdersSymbol.Identifier : string.Empty;
			this.m_fromTime = fromTime;
			this.m_toTime = toTime;

			// The baseline is recorded only after the controls are filled, and the bar count is
			// read back from siBarsCount, so it matches what the control accepted.
			this.m_selectedPeriodicity = timeFrame != null ? timeFrame.Periodicity : Periodicity.Daily;
			this.m_interval = timeFrame != null ? timeFrame.Interval : 1;
			this.m_barsCount = this.siBarsCount.Value;
		}

		/// <summary>
		/// Returns false if the selection cannot be submitted, if the source is not a SingleAsset,
		/// or if an exception is thrown, which is logged; otherwise it returns the result of
		/// ChangeSettings.
		/// </summary>
		public override bool ApplyTo(IChartSource asset)
		{
			try
			{
				if (!this.CanSubmit)
				{
					return false;
				}

				var sourceAsset = asset as SingleAsset;
				if (sourceAsset == null)
				{
					return false;
				}

				var e = new ChartSourceAssetElement()
				{
					DataSymbol = this.pnlBottomControls.GetDataSymbol(),
					OrdersSymbol = this.pnlBottomControls.GetOrdersSymbol(),
					FromTime = this.pnlBottomControls.GetFromTime(),
					ToTime = this.pnlBottomControls.GetToTime(),
				};

				var timeFrame = new PeriodicityPair((Periodicity)ComboItem.GetComboItem(this.cbPeriodicity, 3), this.siInterval.Value);
				return sourceAsset.ChangeSettings(e, timeFrame, this.siBarsCount.Value);
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Example: choosing Daily or either of the next two enum values sets the interval to 1 and
		/// disables both the interval and the time filter; choosing any other value enables both
		/// again.
		/// </summary>
		private void cbPeriodicity_SelectedIndexChanged(object sender, EventArgs e)
		{
			var p = (Periodicity)ComboItem.GetComboItem(this.cbPeriodicity, 3);
			if ((p >= Periodicity.Daily) &&
				(p <= Periodicity.Daily + 2))
			{
				this.siInterval.Value = 1;
				this.siInterval.Enabled = false;
				this.pnlBottomControls.SetTimeFilterEnabled(false);
				return;
			}

			this.siInterval.Enabled = true;
			this.pnlBottomControls.SetTimeFilterEnabled(true);
		}

		/// <summary>
		/// A null symbol counts as an empty identifier, so a missing symbol matches an empty
		/// baseline. The method returns true at the first difference it finds, and on an exception
		/// it logs it and reports no change.
		/// </summary>
		private bool HasChanged()
		{
			try
			{
				string dataSymbolsText = this.pnlBottomControls.GetDataSymbol() != null ? this.pnlBottomControls.GetDataSymbol().Identifier : string.Empty;
				string ordersSymbolsText = this.pnlBottomControls.GetOrdersSymbol() != null ? this.pnlBottomControls.GetOrdersSymbol().Identifier : string.Empty;
				TimeSpan fromTime = this.pnlBottomControls.GetFromTime();
				TimeSpan toTime = this.pnlBottomControls.GetToTime();
				Periodicity timeframe = (Periodicity)ComboItem.GetComboItem(this.cbPeriodicity, 3);
				int intervalValue = this.siInterval.Value;
				int barsCountValue = this.siBarsCount.Value;

				if (this.m_dataSymbol != dataSymbolsText)
				{
					return true;
				}

				if (this.m_ordersSymbol != ordersSymbolsText)
				{
					return true;
				}

				if (this.m_fromTime != fromTime)
				{
					return true;
				}

				if (this.m_toTime != toTime)
				{
					return true;
				}

				if (this.m_selectedPeriodicity != timeframe)
				{
					return true;
				}

				if (this.m_interval != intervalValue)
				{
					return true;
				}

				if (this.m_barsCount != barsCountValue)
				{
					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Disposes the designer components container before the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SingleAssetSettingsControl));
			this.frmChartArgumentsLayout = new beeTableLayoutPanel();
			this.pnlBottomControls = new SymbolSelectionController();
			this.pnlSelection = new GroupPanel();
			this.frmChartArgumentsLayout2 = new beeTableLayoutPanel();
			this.frmChartArgumentsLabel4 = new Label();
			this.frmChartArgumentsLabel3 = new Label();
			this.frmChartArgumentsLabel2 = new Label();
			this.cbPeriodicity = new ComboBoxEx();
			this.siInterval = new IntegerInput();
			this.siBarsCount = new IntegerInput();
			frmChartArgumentsLayout.SuspendLayout();
			pnlSelection.SuspendLayout();
			frmChartArgumentsLayout2.SuspendLayout();
			((ISupportInitialize)siInterval).BeginInit();
			((ISupportInitialize)siBarsCount).BeginInit();
			SuspendLayout();
			//
			// frmChartArgumentsLayout
			//
			resources.ApplyResources(frmChartArgumentsLayout, "frmChartArgumentsLayout");
			frmChartArgumentsLayout.Controls.Add(pnlBottomControls, 0, 1);
			frmChartArgumentsLayout.Controls.Add(pnlSelection, 0, 0);
			frmChartArgumentsLayout.Name = "frmChartArgumentsLayout";
			//
			// pnlBottomControls
			//
			pnlBottomControls.SetTimeFilterEnabled(true);
			resources.ApplyResources(pnlBottomControls, "pnlBottomControls");
			pnlBottomControls.Name = "pnlBottomControls";
			//
			// pnlSelection
			//
			pnlSelection.CanvasColor = Color.Empty;
			pnlSelection.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			pnlSelection.Controls.Add(frmChartArgumentsLayout2);
			pnlSelection.DisabledBackColor = Color.Empty;
			resources.ApplyResources(pnlSelection, "pnlSelection");
			pnlSelection.Name = "pnlSelection";
			pnlSelection.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			pnlSelection.Style.BackColorGradientAngle = 90;
			pnlSelection.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			pnlSelection.Style.BorderBottom = eStyleBorderType.Solid;
			pnlSelection.Style.BorderBottomWidth = 1;
			pnlSelection.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			pnlSelection.Style.BorderLeft = eStyleBorderType.Solid;
			pnlSelection.Style.BorderLeftWidth = 1;
			pnlSelection.Style.BorderRight = eStyleBorderType.Solid;
			pnlSelection.Style.BorderRightWidth = 1;
			pnlSelection.Style.BorderTop = eStyleBorderType.Solid;
			pnlSelection.Style.BorderTopWidth = 1;
			pnlSelection.Style.CornerDiameter = 4;
			pnlSelection.Style.CornerType = eCornerType.Rounded;
			pnlSelection.Style.TextAlignment = eStyleTextAlignment.Center;
			pnlSelection.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			pnlSelection.Style.TextLineAlignment = eStyleTextAlignment.Near;
			pnlSelection.StyleMouseDown.CornerType = eCornerType.Square;
			pnlSelection.StyleMouseOver.CornerType = eCornerType.Square;
			//
			// frmChartArgumentsLayout2
			//
			resources.ApplyResources(frmChartArgumentsLayout2, "frmChartArgumentsLayout2");
			frmChartArgumentsLayout2.Controls.Add(frmChartArgumentsLabel4, 0, 0);
			frmChartArgumentsLayout2.Controls.Add(frmChartArgumentsLabel3, 0, 1);
			frmChartArgumentsLayout2.Controls.Add(frmChartArgumentsLabel2, 0, 2);
			frmChartArgumentsLayout2.Controls.Add(cbPeriodicity, 1, 0);
			frmChartArgumentsLayout2.Controls.Add(siInterval, 1, 1);
			frmChartArgumentsLayout2.Controls.Add(siBarsCount, 1, 2);
			frmChartArgumentsLayout2.Name = "frmChartArgumentsLayout2";
			//
			// frmChartArgumentsLabel4
			//
			resources.ApplyResources(frmChartArgumentsLabel4, "frmChartArgumentsLabel4");
			frmChartArgumentsLabel4.Name = "frmChartArgumentsLabel4";
			//
			// frmChartArgumentsLabel3
			//
			resources.ApplyResources(frmChartArgumentsLabel3, "frmChartArgumentsLabel3");
			frmChartArgumentsLabel3.Name = "frmChartArgumentsLabel3";
			//
			// frmChartArgumentsLabel2
			//
			resources.ApplyResources(frmChartArgumentsLabel2, "frmChartArgumentsLabel2");
			frmChartArgumentsLabel2.Name = "frmChartArgumentsLabel2";
			//
			// cbPeriodicity
			//
			cbPeriodicity.DisplayMember = "Text";
			resources.ApplyResources(cbPeriodicity, "cbPeriodicity");
			cbPeriodicity.DrawMode = DrawMode.OwnerDrawFixed;
			cbPeriodicity.DropDownStyle = ComboBoxStyle.DropDownList;
			cbPeriodicity.FormattingEnabled = true;
			cbPeriodicity.Name = "cbPeriodicity";
			cbPeriodicity.Style = eDotNetBarStyle.StyleManagerControlled;
			//
			// siInterval
			//
			siInterval.AllowEmptyState = false;
			siInterval.BackgroundStyle.Class = "DateTimeInputBackground";
			siInterval.BackgroundStyle.CornerType = eCornerType.Square;
			siInterval.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(siInterval, "siInterval");
			siInterval.MinValue = 1;
			siInterval.Name = "siInterval";
			siInterval.ShowUpDown = true;
			siInterval.Value = 1;
			siInterval.ValueChangedTrigger = eTriggerType.KeyDown;
			//
			// siBarsCount
			//
			siBarsCount.AllowEmptyState = false;
			siBarsCount.BackgroundStyle.Class = "DateTimeInputBackground";
			siBarsCount.BackgroundStyle.CornerType = eCornerType.Square;
			siBarsCount.ButtonFreeText.Shortcut = eShortcut.F2;
			resources.ApplyResources(siBarsCount, "siBarsCount");
			siBarsCount.MinValue = 1;
			siBarsCount.Name = "siBarsCount";
			siBarsCount.ShowUpDown = true;
			siBarsCount.Value = 250;
			//
			// frmChartArguments
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(frmChartArgumentsLayout);
			Name = "frmChartArguments";
			frmChartArgumentsLayout.ResumeLayout(false);
			pnlSelection.ResumeLayout(false);
			frmChartArgumentsLayout2.ResumeLayout(false);
			frmChartArgumentsLayout2.PerformLayout();
			((ISupportInitialize)siInterval).EndInit();
			((ISupportInitialize)siBarsCount).EndInit();
			ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Handler for cancel from the navigation keys.
		/// </summary>
		private void pnlBottomControls_Cancel(object sender, EventArgs e)
		{
			FireOnCancel();
		}

		/// <summary>
		/// Handler for the selection controller's cancel, which raises the same event as the
		/// navigation keys.
		/// </summary>
		private void frmChartArguments_Cancel(object sender, EventArgs e)
		{
			FireOnCancel();
		}

		/// <summary>
		/// Handler for the selection controller's continue.
		/// </summary>
		private void frmChartArguments_Submit(object sender, EventArgs e)
		{
			FireOnContinue();
		}
	}
}
