/*
 * A Windows Forms panel that holds gamma scalping settings and a suggestion grid. The constructor
 * sets a default color palette, then replaces it with colors chosen by the luminance of a metro
 * theme color, fills a combo with the GammaScalpingLevelsMultiplier values, wires editors and
 * buttons to handlers, and configures a read-only grid. The shared gridState bundle carries the
 * grid, combo, buttons, labels and a thread timer that the constructor, the Strategy setter and
 * Dispose all use. Setting Strategy reads a flag from the context's GammaScalping object and
 * always requests a full redraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.GammaScalping.Properties;
using IxroLio.UI;

namespace GammaScalpingControls
{
	internal sealed partial class GammaScalpingPanel : AbstractPartControl
	{
		private IAsyncResult asyncResult;
		private bool isInitialized;
		private OptionChainTradingClassExpirySelection expirySelection;

		/// <summary>
		/// Each of these colors gets a default first, then is overwritten after InitializeComponent
		/// according to the theme luminance.
		/// </summary>
		private Color activeColor;
		private Color headerBackColor;
		private Color normalForeColor;
		private Color accentColor;
		private Color unsetColor;
		private Color borderColor;

		/// <summary>
		/// A value of -1 here and in selectedRowIndex means nothing is selected; the constructor
		/// sets both to -1.
		/// </summary>
		private int selectedGroupIndex;

		private int selectedRowIndex;

		private IContainer components;
		private beeTableLayoutPanel settingsLayout;
		private Label titleLabel;
		private Label refreshLabel;
		private Label gridLabel;
		private DevComponents.Editors.IntegerInput levelsInput;
		private Label levelsLabel;
		private Label priceLabel;
		private Label expiryLabel;
		private Label optionsLabel;
		private ButtonX applyButton;
		private Label hintLabel;
		private StyleManagerAmbient styleManager;
		private Label volatilityLabel;
		private Label hintLabel2;
		private ComboBoxEx multiplierCombo;
		private System.Windows.Forms.ToolTip toolTip;
		private Label multiplierLabel;
		private Label dividendLabel;
		private Label unitLabel;
		private Label deltaLabel;
		private Label strikeLabel;
		private Label thetaLabel;
		private Label vegaLabel;
		private Label captionLabel;
		private beeTableLayoutPanel detailsLayout;
		private TextBoxX alertSoundTextBox;
		private Label filterLabel;
		private Timer refreshTimer;
		private Label checkLabel;
		private CheckBoxX emailCheckBox;
		private Label gammaLabel;
		private Label lblCount;
		private Label ivLabel;
		private Label footerLabel;

		private static bool hasCachedSettings;

		/// <summary>
		/// The constructor creates this bundle first, because the color and timer steps write into
		/// it.
		/// </summary>
		private AssemblyResolver.ControlBundle gridState;

		public override StrategyContext Strategy
		{
			get
			{
				return base.Strategy;
			}
			set
			{
				base.Strategy = value;
				// The flag is null when value is null or has no GammaScalping object.
				// GetValueOrDefault turns null into false, so only a true flag runs the highlight
				// branch.
				bool? isFlagged;
				if (value == null)
				{
					isFlagged = null;
				}
				else
				{
					GammaScalping gammaScalping = Resources.GetGammaScalping<StrategyContext>(value, 268, 335);
					if (gammaScalping == null)
					{
						isFlagged = null;
					}
					else
					{
						isFlagged = Calculations.ReadStrategyFlag<GammaScalping>(gammaScalping, 'Ȅ', 559);
					}
				}

				if (isFlagged.GetValueOrDefault())
				{
					// Highlight status is applied with false, and then the bundle counter is set
					// to 10.
					SetHighlightStatus<GammaScalping>(Resources.GetGammaScalping<StrategyContext>(value, 796, 856), false, 490, 402);
					gridState.Counter = 10;
				}

				// The full redraw is requested on every set, including a null strategy.
				FullRedrawRequired = true;
			}
		}

		/// <summary>
		/// These attributes keep the property out of the property grid and out of
		/// designer-generated code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public OptionChainTradingClassExpirySelection ExpirySelection
		{
			get
			{
				return expirySelection;
			}
			set
			{
				expirySelection = value;
			}
		}

		public GammaScalpingPanel()
		{
			gridState = new AssemblyResolver.ControlBundle();
			isInitialized = true;
			activeColor = Calculations.ControlHelpers.GetColor(840, 'ͅ');
			headerBackColor = Calculations.ControlHelpers.GetColor(1020, 'ϲ');
			normalForeColor = Calculations.ControlHelpers.GetColor(844, '̓');
			accentColor = Calculations.ControlHelpers.GetColor(806, '̶');
			unsetColor = Color.Empty;
			Color bundleColor = Calculations.ControlHelpers.GetColor(707, '˓');
			gridState.AccentColor = bundleColor;
			borderColor = Calculations.ControlHelpers.GetColor(150, '\u0086');
			selectedGroupIndex = -1;
			selectedRowIndex = -1;
			// The lines below color and wire controls such as hintLabel, applyButton and
			// multiplierCombo, so they must run after InitializeComponent.
			InitializeComponent();
			MetroColorGeneratorParameters parameters = AssemblyResolver.GetMetroColorParameters(819, '͵');
			// A luminance above 127 picks the first color of each pair below. For example, 200
			// takes the first branch and 100 takes the second.
			int luminance = Calculations.GetLuminanceValue(Calculations.GetMetroColor(ref parameters, 'ò', '\u0094'), 934, 923);
			activeColor = luminance > 127 ? Calculations.ControlHelpers.GetColor(221, 'Ð') : Calculations.ControlHelpers.GetColor(158, '\u008F');
			headerBackColor = luminance > 127 ? Calculations.ControlHelpers.GetColor(315, 'ĵ') : Calculations.ControlHelpers.GetColor(595, 'Ɂ');
			// normalForeColor is the only palette color that does not depend on luminance.
			normalForeColor = Calculations.ControlHelpers.GetColor(502, 'ǹ');
			accentColor = luminance > 127 ? Calculations.ControlHelpers.GetColor(78, '^') : Calculations.ControlHelpers.GetColor(937, 'κ');
			Color hedgeColor = luminance > 127 ? Calculations.ControlHelpers.GetColor(312, 'ĩ') : Calculations.MakeColorFromArgb(0, 96, 0, 543, 573);
			gridState.AccentColor = hedgeColor;
			borderColor = luminance > 127 ? Calculations.ControlHelpers.GetColor(196, 'Ö') : Calculations.MakeColorFromArgb(96, 0, 0, 630, 596);
			Calculations.ControlHelpers.ApplyColor<Control>(hintLabel, headerBackColor, 643, 727);
			Calculations.ControlHelpers.ApplyColor<Control>(footerLabel, luminance > 127 ? Calculations.ControlHelpers.GetColor(920, 'Ό') : Calculations.MakeColorFromArgb(255, 223, 127, 340, 374), 135, 211);
			Label label = titleLabel;
			parameters = AssemblyResolver.GetMetroColorParameters(496, 'ƶ');
			Calculations.ControlHelpers.ApplyColor<Control>(label, Calculations.GetMetroColor(ref parameters, '̇', '͠'), 656, 708);
			Label label2 = gridState.TitleLabel;
			parameters = AssemblyResolver.GetMetroColorParameters(161, 'ç');
			Calculations.ControlHelpers.ApplyColor<Control>(label2, Calculations.GetMetroColor(ref parameters, 'ǯ', 'ƈ'), 714, 670);
			Label label3 = strikeLabel;
			parameters = AssemblyResolver.GetMetroColorParameters(234, '¬');
			Calculations.ControlHelpers.ApplyColor<Control>(label3, Calculations.GetMetroColor(ref parameters, '\u00AD', 'Ê'), 612, 560);
			Label label4 = gridState.VegaLabel;
			parameters = AssemblyResolver.GetMetroColorParameters(866, '̤');
			Calculations.ControlHelpers.ApplyColor<Control>(label4, Calculations.GetMetroColor(ref parameters, 'Ų', 'ĕ'), 67, 23);
			// The items are cleared before the loop so each enum value appears once. Each item
			// carries its display string and the enum value itself.
			GetComboItems<ComboBoxEx>(gridState.SymbolComboBox, 560, 'ɿ').Clear();
			foreach (GammaScalpingLevelsMultiplier current in calneVo.Extensions.GetEnumValues<GammaScalpingLevelsMultiplier>())
			{
				GetComboItems<ComboBoxEx>(gridState.SymbolComboBox, 557, 'ɢ').Add(new beeUI.ComboItem(calneVo.Extensions.EnumToString(current), current));
			}

			// Due time and period of -1 create the timer without starting it. StopRefreshTimer
			// runs only after something changes the timer.
			IDisposable state = new System.Threading.Timer(new System.Threading.TimerCallback(StopRefreshTimer), null, -1, -1);
			gridState.RefreshTimer = state as System.Threading.Timer;
			AddValueChangedHandler<DevComponents.Editors.NumericInputBase, EventHandler>(levelsInput, OnLevelsChanged, 864, 781);
			AddSelectedIndexChangedHandler<EventHandler, ComboBox>(gridState.SymbolComboBox, OnMultiplierChanged, 773, 883);
			multiplierCombo.SelectedIndexChanged += OnUnderlyingSelected;
			alertSoundTextBox.TextChanged += OnAlertSoundChanged;
			emailCheckBox.CheckedChanged += OnEmailToggled;
			gridState.ApplyButton.Click += LoadAlertSoundText;
			gridState.CloseButton.Click += ClearAlertSound;
			gridState.ResetButton.Click += PlayAlertSound;
			applyButton.Click += OnStartStopClicked;
			// The columns are built before the style and selection options are applied to the
			// grid.
			BuildGridColumns();
			beeUI.GridStyle.SetSuperGridStyle(gridState.SuggestionGrid, Font);
			// These options make the grid a single-row, read-only selector with no group-by row
			// and no dirty markers.
			gridState.SuggestionGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.RowWithCellHighlight;
			gridState.SuggestionGrid.PrimaryGrid.GroupByRow.FilterImageVisibility = ImageVisibility.Never;
			gridState.SuggestionGrid.PrimaryGrid.GroupByRow.Visible = false;
			gridState.SuggestionGrid.PrimaryGrid.ReadOnly = true;
			gridState.SuggestionGrid.PrimaryGrid.MultiSelect = false;
			gridState.SuggestionGrid.PrimaryGrid.ShowRowDirtyMarker = false;
			gridState.SuggestionGrid.GetCellFormattedValue += OnGridCellFormatting;
			// The panel starts disabled.
			Enabled = false;
			// Resize and the form timer's Tick are hooked to the handlers named here as they
			// stand.
			Resize += OnRefreshTimerTick;
			refreshTimer.Tick += UpdateControlVisibility;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is stopped before it is disposed. Setting the field to null makes a
				// second Dispose skip this block.
				if (gridState.RefreshTimer != null)
				{
					ChangeTimer<System.Threading.Timer>(gridState.RefreshTimer, -1, -1, 79, 'b');
					Resources.DisposeTimer<System.Threading.Timer>(gridState.RefreshTimer, 'ʛ', 765);
					gridState.RefreshTimer = null;
				}

				// The components container is disposed once and set to null, so a repeated Dispose
				// does nothing with it.
				if (components != null)
				{
					components.Dispose();
					components = null;
				}
			}

			base.Dispose(disposing);
		}

		protected override void WndProc(ref Message m)
		{
			// For message id 1025, the hint label's maximum width is set to the client width. A
			// height of 0 leaves its height unlimited, so the text wraps to the panel. The message
			// is not passed on to the base.
			if (Resources.GetMessageId(ref m, '̤', 839) == 1025)
			{
				Label label = hintLabel;
				Size clientSize = Calculations.ControlHelpers.GetClientSize<Control>(this, 'ν', 1018);
				label.MaximumSize = new Size(Calculations.ControlHelpers.GetWidth(ref clientSize, 733, 658), 0);
				return;
			}

			// Every other message goes to the base handling.
			base.WndProc(ref m);
		}
	}
}
