/*
 * A Windows Forms part control for the gamma scalping view. After the designer builds its
 * controls, the constructor picks one of two color sets based on a level read from the Metro color
 * parameters, fills the multiplier combo, attaches event handlers, and sets up the grid as a
 * read-only, single-row view. Most shared UI state, including colors, selection indices, the grid,
 * several controls and a threading timer, lives in one viewState object. Setting Strategy asks for
 * a full redraw, and Dispose stops and releases that timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IxroLio.UI;
using calneVo;
using galdaLio;
using beeUI;
using IxroLio.GammaScalping.Resources;
using CtlGammaScalpingView = IxroLio.GammaScalping.Views.CtlGammaScalpingView;
using ViewHelpers = IxroLio.GammaScalping.Views.CtlGammaScalpingView.ViewHelpers;
using ComboHelpers = IxroLio.GammaScalping.Views.CtlGammaScalpingView.ComboHelpers;
using ControlHelpers = IxroLio.GammaScalping.Views.CtlGammaScalpingView.ControlHelpers;

namespace GammaScalping.Views
{
	internal sealed partial class FuturesPartControl : AbstractPartControl
	{
		private IAsyncResult pendingInvoke;
		private Color defaultColor;
		private Color highlightColor;
		private Color textColor;
		private IContainer components;
		private Label titleLabel;
		private Label titleLabel2;
		private Label intervalLabel2;
		private IntegerInput intervalInput;
		private Label intervalLabel;
		private Label multiplierLabel;
		private Label limitLabel;
		private Label notesLabel;
		private Label gridLabel;
		private Label statusLabel;
		private Label symbolLabel;
		private ButtonX applyButton2;
		private Label summaryLabel;
		private Label detailLabel;
		private ComboBoxEx levelComboBox;
		private ToolTip toolTip;
		private Label expiryLabel;
		private Label strikeLabel;
		private Label underlyingLabel;
		private Label deltaLabel;
		private Label gammaLabel;
		private Label thetaLabel;
		private Label vegaLabel;
		private Label hedgeLabel;
		private Label alertSoundLabel;
		private Label balanceLabel;
		private ButtonX resetButton;
		private ButtonX closeButton;
		private ButtonX applyButton;
		private Label feeLabel;
		private System.Windows.Forms.Timer refreshTimer;
		private Label marginLabel;
		private Label alertSoundTextLabel;
		private Label footerLabel;
		/// <summary>
		/// Shared holder for the colors, selection indices, grid, extra controls, timer and redraw
		/// counters that the other members read and write.
		/// </summary>
		private ViewHelpers.ViewState viewState;

		public override StrategyContext Strategy
		{
			get
			{
				return base.Strategy;
			}
			set
			{
				base.Strategy = value;
				// A null strategy gives a null gammaScalping, which skips the block below.
				galdaLio.Strategies.GammaScalping gammaScalping = (value != null) ? CtlSettingsAndStatus.GetGammaScalping<StrategyContext>(value, 255, 245) : null;
				if ((gammaScalping != null) && CtlSettingsAndStatus.IsMovingTimeNow<galdaLio.Strategies.GammaScalping>(gammaScalping, 531, 'ɋ'))
				{
					// When the check above is true, the flag is set back to false and
					// redrawCountdown is set to 10 before the full redraw is requested.
					CtlSettingsAndStatus.SetMovingTimeNow<galdaLio.Strategies.GammaScalping>(CtlSettingsAndStatus.GetGammaScalping<StrategyContext>(value, 941, 934), false, 'Ɯ', 460);
					this.viewState.redrawCountdown = 10;
				}
				// This is set for every assignment, null included, so any strategy change repaints
				// the whole control.
				FullRedrawRequired = true;
			}
		}
		
		/// <summary>
		/// Hidden from the property grid and left out of designer serialization, so only code sets
		/// this value. The value is kept in viewState.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataFeed.OptionChainTradingClassExpirySelection ExpirySelection
		{
			get
			{
				return this.viewState.expirySelection;
			}
			set
			{
				this.viewState.expirySelection = value;
			}
		}

		public FuturesPartControl()
		{
			// viewState must exist before InitializeComponent runs, because the rest of the
			// constructor and the handlers read it.
			this.viewState = new ViewHelpers.ViewState();
			this.viewState.firstUpdate = true;
			this.defaultColor = ComboHelpers.GetColor(739, 736);
			Color col_max_neg = ComboHelpers.GetColor(817, 821);
			this.viewState.negativeColor = col_max_neg;
			this.highlightColor = ComboHelpers.GetColor(162, 167);
			Color col_max_pos = ComboHelpers.GetColor(207, 201);
			this.viewState.positiveColor = col_max_pos;
			this.viewState.selectedColor = Color.Empty;
			Color color2 = ComboHelpers.GetColor(135, 129);
			this.viewState.accentColor = color2;
			this.textColor = ComboHelpers.GetColor(359, 353);
			// Both selection indices start at -1. selectedColor starts as Color.Empty and is not
			// given a themed value below.
			int num = -1;
			this.viewState.selectedRow = num;
			int num2 = -1;
			this.viewState.selectedColumn = num2;
			// The colors assigned above are provisional. After the designer builds the controls,
			// most of them are replaced by the values chosen from num3.
			this.InitializeComponent();
			MetroColorGeneratorParameters parameters = ViewHelpers.GetColorParameters('ǎ', 450);
			// The level decides every palette choice below. With a value such as 200, the first
			// branch of each ternary is used; with 127 or less, the second branch is used.
			// highlightColor is assigned the same value in both cases.
			int num3 = CtlSettingsAndStatus.GetColorLevel(CtlGammaScalpingView.GetParameterColor(ref parameters, 679, 'ʐ'), 'Ƽ', 411);
			this.defaultColor = ((num3 > 127) ? ComboHelpers.GetColor(894, 893) : ComboHelpers.GetColor(218, 221));
			Color col_max_neg2 = ((num3 > 127) ? ComboHelpers.GetColor(240, 244) : ComboHelpers.GetColor(463, 455));
			this.viewState.negativeColor = col_max_neg2;
			this.highlightColor = ComboHelpers.GetColor(1016, 1021);
			Color col_max_pos2 = ((num3 > 127) ? ComboHelpers.GetColor(1017, 1023) : ComboHelpers.GetColor(986, 979));
			this.viewState.positiveColor = col_max_pos2;
			Color color4 = ((num3 > 127) ? ComboHelpers.GetColor(501, 498) : CtlSettingsAndStatus.ColorFromRgb(0, 96, 0, 372, 362));
			this.viewState.accentColor = color4;
			this.textColor = ((num3 > 127) ? ComboHelpers.GetColor(466, 474) : CtlSettingsAndStatus.ColorFromRgb(96, 0, 0, 708, 730));
			
			ControlHelpers.SetColor<Control>(this.summaryLabel, this.viewState.negativeColor, 'Ń', 351);
			ControlHelpers.SetColor<Control>(this.footerLabel, (num3 > 127) ? ComboHelpers.GetColor(24, 18) : CtlSettingsAndStatus.ColorFromRgb(255, 223, 127, 653, 659), 'ǿ', 483);
			parameters = ViewHelpers.GetColorParameters('ς', 974);
			ControlHelpers.SetColor<Control>(this.titleLabel, CtlGammaScalpingView.GetParameterColor(ref parameters, 794, '̢'), '̒', 782);
			parameters = ViewHelpers.GetColorParameters('Ⱦ', 562);
			ControlHelpers.SetColor<Control>(this.intervalLabel, CtlGammaScalpingView.GetParameterColor(ref parameters, 789, '̭'), 'ɯ', 627);
			parameters = ViewHelpers.GetColorParameters('˔', 728);
			ControlHelpers.SetColor<Control>(this.viewState.headerLabel, CtlGammaScalpingView.GetParameterColor(ref parameters, 105, 'Q'), 'Τ', 952);
			parameters = ViewHelpers.GetColorParameters(' ', 44);
			ControlHelpers.SetColor<Control>(this.viewState.subHeaderLabel, CtlGammaScalpingView.GetParameterColor(ref parameters, 836, 'ͼ'), 'ͽ', 865);
			// The items are cleared before each enum value is added, so every multiplier appears
			// exactly once. Each item shows the enum's string form and holds the enum value
			// itself.
			CtlSettingsAndStatus.GetItems<ComboBoxEx>(this.viewState.multiplierComboBox, 997, 980).Clear();
			foreach (GammaScalpingLevelsMultiplier enumValue in calneVo.Extensions.GetEnumValues<GammaScalpingLevelsMultiplier>())
			{
				CtlSettingsAndStatus.GetItems<ComboBoxEx>(this.viewState.multiplierComboBox, 941, 924).Add(new beeUI.ComboItem(calneVo.Extensions.EnumToString(enumValue), enumValue));
			}
			// Passing Timeout.Infinite as both the due time and the period creates the timer
			// stopped. It does nothing until its schedule is changed.
			this.viewState.updateTimer = new System.Threading.Timer(this.OnUpdateTimerElapsed, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
			// Handlers are attached only after the combo has been filled and the controls exist,
			// so building the form does not raise them.
			ViewHelpers.AddValueChangedHandler<EventHandler, NumericInputBase>(this.intervalInput, this.OnNumLevelsChanged, 224, '±');
			ComboHelpers.AddSelectedIndexChangedHandler<ComboBox, EventHandler>(this.viewState.multiplierComboBox, this.OnMultiplierChanged, 'Ã', 229);
			this.levelComboBox.SelectedIndexChanged += this.OnUnderlyingSelectionChanged;
			this.viewState.alertSoundTextBox.TextChanged += this.OnAlertSoundChanged;
			this.viewState.notifyEmailCheckBox.CheckedChanged += this.OnNotifyEmailToggled;
			this.resetButton.Click += this.LoadAlertSoundText;
			this.applyButton.Click += this.ClearAlertSound;
			this.closeButton.Click += this.PlayAlertSound;
			this.applyButton2.Click += this.OnStartStopClicked;
			this.BuildGridColumns();
			// The shared grid style is applied first, then the specific grid settings below are
			// layered on top of it.
			beeUI.GridStyle.SetSuperGridStyle(this.viewState.grid, this.Font);
			// Selection is one whole row at a time, with the current cell highlighted. Users
			// cannot edit cells or select several rows.
			this.viewState.grid.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.RowWithCellHighlight;
			this.viewState.grid.PrimaryGrid.GroupByRow.FilterImageVisibility = default(DevComponents.DotNetBar.SuperGrid.ImageVisibility);
			this.viewState.grid.PrimaryGrid.GroupByRow.Visible = false;
			this.viewState.grid.PrimaryGrid.ReadOnly = true;
			this.viewState.grid.PrimaryGrid.MultiSelect = false;
			this.viewState.grid.PrimaryGrid.ShowRowDirtyMarker = false;
			// Values shown in the grid's cells pass through FormatCellValue.
			this.viewState.grid.GetCellFormattedValue += this.FormatCellValue;
			// The control starts disabled.
			base.Enabled = false;
			this.Resize += this.OnControlResize;
			this.refreshTimer.Tick += this.OnRefreshTimerTick;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is given -1 for both its due time and period, the same value as
				// Timeout.Infinite, before it is disposed. The field is then set to null, so a
				// second Dispose call skips this block.
				if (this.viewState.updateTimer != null)
				{
					ComboHelpers.ChangeTimer<System.Threading.Timer>(this.viewState.updateTimer, -1, -1, 'ʍ', 641);
					CtlSettingsAndStatus.DisposeTimer<System.Threading.Timer>(this.viewState.updateTimer, 565, 579);
					this.viewState.updateTimer = null;
				}

				// The designer's components container is disposed once and then set to null.
				if (this.components != null)
				{
					this.components.Dispose();
					this.components = null;
				}
			}
			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// Message 1025 is handled here and is not passed to the base procedure. Every other
			// message goes through base.WndProc.
			if (CtlGammaScalpingView.GetMessageId(ref m, 756, 721) == 1025)
			{
				Size clientSize = ControlHelpers.GetClientSize<Control>(this, 965, 942);
				// The width comes from the current client size. A maximum height of 0 leaves
				// height unlimited, so the summary label can only grow downward within that width.
				this.summaryLabel.MaximumSize = new Size(ComboHelpers.GetWidth(ref clientSize, 'ʄ', 720), 0);
			}
			else
			{
				base.WndProc(ref m);
			}
		}
	}
}
