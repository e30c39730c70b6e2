/*
 * Sets up a Metro-style dialog that edits the parameters of a scripted indicator in an editable
 * SuperGrid. Either constructor can be used: one takes an indicator, which may be null, and the
 * other takes only a name. Both first create the shared indicatorState holder and its arrays, then
 * run InitializeComponent, style the grid and fill two eight-slot colour-picker arrays plus an
 * eight-slot label array. They then choose black or white from the canvas luminance, reset every
 * picker and build the parameter grid only when a name is available. Subscribers to OnSubmit are
 * stored through lock-free compare-and-swap accessors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using lorreRia;
using beeUI;

namespace dalmeRel
{
	public partial class frmDataManagerIndicatorParameters2 : MetroForm
	{
		/// <summary>
		/// Name passed to BuildParameterGrid. It stays an empty string unless an indicator with a
		/// script or a name argument is supplied.
		/// </summary>
		private string lookupChars;

		/// <summary>
		/// Eight pickers that the constructors reset to Color.Empty, unlike the eight in
		/// indicatorState.ColorButtons, which receive the contrast colour.
		/// </summary>
		private ColorPickerButton[] colorButtons;

		private Color DefaultBackColor;

		/// <summary>
		/// Holds the black-or-white contrast colour chosen from the canvas luminance in each
		/// constructor.
		/// </summary>
		private Color selectedColor;

		/// <summary>
		/// Backing delegate for OnSubmit, changed only through the add and remove accessors below.
		/// </summary>
		private OnSubmitEvent SubmitHandler;

		private IContainer Components;

		private ButtonX cancelButton;

		private ButtonX OkButton;

		private Label valueLabel;

		private Label nameLabel;

		private DataGridViewTextBoxColumn NameColumn;

		private beeTableLayoutPanel layoutPanel;

		private SuperTabControl tabControl;

		private SuperTabItem generalTab;

		private SuperTabItem settingsTab;

		private PanelEx colorsPanel;

		private CheckBoxX ShowTitlesCheckBox;

		private ColorPickerButton backColorPicker;

		private ColorPickerButton borderColorPicker;

		private ColorPickerButton textColorPicker;

		private ColorPickerButton gridColorPicker;

		private ColorPickerButton headerColorPicker;

		private ColorPickerButton selectionColorPicker;

		private ColorPickerButton hoverColorPicker;

		private PanelEx ContentPanel;

		/// <summary>
		/// Holder for the grid, labels, extra pickers and indicator references. Each constructor
		/// creates it first because every later step reads from or writes into it.
		/// </summary>
		private global::Support.ProgressForm.FormControls indicatorState;

		/// <summary>
		/// Returns PrimaryIndicator, which is null after the name constructor or when the other
		/// constructor receives null.
		/// </summary>
		public DataManagerScriptedIndicator IndicatorItem
		{
			get
			{
				return this.indicatorState.PrimaryIndicator;
			}
		}

		public event OnSubmitEvent OnSubmit
		{
			add
			{
				OnSubmitEvent onSubmitEvent = this.SubmitHandler;
				// Reads a snapshot, combines it with the new handler and swaps only if the field
				// still equals the snapshot. If another thread changed it meanwhile,
				// CompareExchange returns the newer value and the loop retries with it, so no
				// subscription is lost.
				while (true)
				{
					OnSubmitEvent value2 = onSubmitEvent;
					OnSubmitEvent value3 = (OnSubmitEvent)Delegate.Combine(value2, value);
					onSubmitEvent = Interlocked.CompareExchange(ref this.SubmitHandler, value3, value2);
					if ((object)onSubmitEvent == value2)
					{
						break;
					}
				}
			}
			remove
			{
				OnSubmitEvent onSubmitEvent = this.SubmitHandler;
				// Same retry loop as add, using Delegate.Remove. Removing a handler that was never
				// added leaves the list unchanged, and the loop still ends after one successful
				// exchange.
				while (true)
				{
					OnSubmitEvent value2 = onSubmitEvent;
					OnSubmitEvent value3 = (OnSubmitEvent)Delegate.Remove(value2, value);
					onSubmitEvent = Interlocked.CompareExchange(ref this.SubmitHandler, value3, value2);
					if ((object)onSubmitEvent == value2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// A null argument is allowed: it leaves lookupChars empty, skips building the grid and
		/// leaves the titles checkbox unchecked.
		/// </summary>
		public frmDataManagerIndicatorParameters2(DataManagerScriptedIndicator Indicator = null)
		{
			this.indicatorState = new global::Support.ProgressForm.FormControls();
			this.lookupChars = string.Empty;
			this.indicatorState.ColorLabels = new Label[8];
			this.colorButtons = new ColorPickerButton[8];
			this.indicatorState.ColorButtons = new ColorPickerButton[8];
			this.DefaultBackColor = Color.Empty;
			this.selectedColor = Color.Empty;
			this.InitializeComponent();
			// Builds an icon path under the application base directory. The icon is applied only
			// if that file exists, so a missing file leaves the default icon instead of throwing.
			string resource = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DecryptString(5, 1661188884, 7), global::Support.SettingsForm.DecodeString(124039273, 12L, 7));
			bool flag = File.Exists(resource);
			if (flag)
			{
				this.Icon = new Icon(resource);
			}
			// The grid takes the form's font and 22-pixel header rows. It is set editable with
			// per-cell selection before any rows are built below.
			this.indicatorState.ParameterGrid.Font = this.Font;
			this.indicatorState.ParameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
			dalmeRel.Resources.DataManagerUI2.ConfigureGridPanel(this.indicatorState.ParameterGrid.PrimaryGrid, true, '\u0095', 148);
			this.indicatorState.ParameterGrid.PrimaryGrid.ReadOnly = false;
			dalmeRel.Properties.Resources.ApplyGridPanelOptions(this.indicatorState.ParameterGrid.PrimaryGrid, false, 'Ϋ', 933);
			global::Support.ChartSelectionForm.ApplyGridPanelFlags(this.indicatorState.ParameterGrid.PrimaryGrid, false, '@', 92);
			global::Support.ChartSelectionForm.ApplyGridPanelFlags(this.indicatorState.ParameterGrid.PrimaryGrid, false, 'e', 120);
			this.indicatorState.ParameterGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			// Both indicator slots receive the same argument, so after this point they refer to
			// the same object.
			this.indicatorState.SecondaryIndicator = Indicator;
			this.indicatorState.PrimaryIndicator = Indicator;
			if (this.indicatorState.PrimaryIndicator != null)
			{
				// Reads the script name only when an indicator was given, so a null argument never
				// reaches Script.
				this.lookupChars = this.indicatorState.PrimaryIndicator.Script.Name;
			}
			// Slots 0 to 7 must all be filled. Slots 3 and 5 hold this form's own labels and the
			// rest come from indicatorState.
			this.indicatorState.ColorLabels[0] = this.indicatorState.UnitLabel;
			this.indicatorState.ColorLabels[1] = this.indicatorState.HintLabel;
			this.indicatorState.ColorLabels[2] = this.indicatorState.PeriodLabel;
			this.indicatorState.ColorLabels[3] = this.nameLabel;
			this.indicatorState.ColorLabels[4] = this.indicatorState.ValueLabel;
			this.indicatorState.ColorLabels[5] = this.valueLabel;
			this.indicatorState.ColorLabels[6] = this.indicatorState.DescriptionLabel;
			this.indicatorState.ColorLabels[7] = this.indicatorState.NameLabel;
			// Fills all eight slots because the loop below dereferences every index from 0 to 7,
			// and a null slot would throw there.
			this.colorButtons[0] = this.backColorPicker;
			this.colorButtons[1] = this.borderColorPicker;
			this.colorButtons[2] = this.textColorPicker;
			this.colorButtons[3] = this.indicatorState.BorderColorButton;
			this.colorButtons[4] = this.indicatorState.HeaderColorButton;
			this.colorButtons[5] = this.indicatorState.AlternateColorButton;
			this.colorButtons[6] = this.indicatorState.HighlightColorButton;
			this.colorButtons[7] = this.indicatorState.ShadowColorButton;
			this.indicatorState.ColorButtons[0] = this.indicatorState.ForeColorButton;
			this.indicatorState.ColorButtons[1] = this.indicatorState.BackColorButton;
			this.indicatorState.ColorButtons[2] = this.gridColorPicker;
			this.indicatorState.ColorButtons[3] = this.indicatorState.GridLineColorButton;
			this.indicatorState.ColorButtons[4] = this.indicatorState.SelectionColorButton;
			this.indicatorState.ColorButtons[5] = this.headerColorPicker;
			this.indicatorState.ColorButtons[6] = this.selectionColorPicker;
			this.indicatorState.ColorButtons[7] = this.hoverColorPicker;
			MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
			// Threshold test on the canvas luminance: 200 gives Color.Black, while 127 and below
			// give Color.White, because the comparison is strictly greater than 127.
			Color foreColor = calneVo.Extensions.Luminance(colorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
			this.DefaultBackColor = Color.Empty;
			this.selectedColor = foreColor;
			// Runs from 0 to 7 to match the array length of 8. The form's own pickers are cleared,
			// and the indicatorState pickers start at the contrast colour.
			for (int i = 0; i < 8; i++)
			{
				this.colorButtons[i].SelectedColor = Color.Empty;
				this.indicatorState.ColorButtons[i].SelectedColor = foreColor;
			}
			SuperTabLinearGradientColorTable superTabLinearGradientColorTable = default(SuperTabLinearGradientColorTable);
			superTabLinearGradientColorTable = this.tabControl.TabStripColor.Background;
			// A one-element colour array gives the tab strip a flat background in the current
			// canvas colour.
			Color[] colors = new Color[1]
			{
				StyleManager.MetroColorGeneratorParameters.CanvasColor
			};
			superTabLinearGradientColorTable.Colors = colors;
			this.tabControl.TabStripColor.ControlBoxDefault.Image = foreColor;
			// Always opens on the first tab, whichever constructor is used.
			this.tabControl.SelectedTabIndex = 0;
			// Skips grid construction for an empty name, so an indicator without a script name
			// shows an empty grid.
			if (!string.IsNullOrEmpty(this.lookupChars))
			{
				this.BuildParameterGrid(this.lookupChars);
			}
			// The checkbox mirrors the indicator's ShowParametersInTitles flag and falls back to
			// unchecked when there is no indicator.
			if (this.indicatorState.PrimaryIndicator != null)
			{
				this.ShowTitlesCheckBox.Checked = this.indicatorState.PrimaryIndicator.ShowParametersInTitles;
			}
			else
			{
				this.ShowTitlesCheckBox.Checked = false;
			}
		}

		/// <summary>
		/// Builds the dialog from a name alone. PrimaryIndicator is set to null, so IndicatorItem
		/// returns null, and SecondaryIndicator is never assigned here.
		/// </summary>
		public frmDataManagerIndicatorParameters2(string name)
		{
			this.indicatorState = new global::Support.ProgressForm.FormControls();
			this.lookupChars = string.Empty;
			this.indicatorState.ColorLabels = new Label[8];
			this.colorButtons = new ColorPickerButton[8];
			this.indicatorState.ColorButtons = new ColorPickerButton[8];
			this.DefaultBackColor = Color.Empty;
			this.selectedColor = Color.Empty;
			this.InitializeComponent();
			// Same existence-checked icon lookup as the other constructor, built from different
			// arguments.
			string value2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DecryptString(5, 1661188881, 2), global::Support.SettingsForm.DecodeString(124039279, 6L, 1));
			bool flag = File.Exists(value2);
			if (flag)
			{
				this.Icon = new Icon(value2);
			}
			this.indicatorState.ParameterGrid.Font = this.Font;
			this.indicatorState.ParameterGrid.PrimaryGrid.ColumnHeader.RowHeight = 22;
			dalmeRel.Resources.DataManagerUI2.ConfigureGridPanel(this.indicatorState.ParameterGrid.PrimaryGrid, true, '˂', 707);
			this.indicatorState.ParameterGrid.PrimaryGrid.ReadOnly = false;
			dalmeRel.Properties.Resources.ApplyGridPanelOptions(this.indicatorState.ParameterGrid.PrimaryGrid, false, 'Î', 192);
			global::Support.ChartSelectionForm.ApplyGridPanelFlags(this.indicatorState.ParameterGrid.PrimaryGrid, false, 'ώ', 978);
			global::Support.ChartSelectionForm.ApplyGridPanelFlags(this.indicatorState.ParameterGrid.PrimaryGrid, false, 'ņ', 347);
			this.indicatorState.ParameterGrid.PrimaryGrid.SelectionGranularity = SelectionGranularity.Cell;
			this.indicatorState.PrimaryIndicator = null;
			// Stores the name as given. The grid build below uses the parameter directly, and a
			// null or empty name skips it.
			this.lookupChars = name;
			this.indicatorState.ColorLabels[0] = this.indicatorState.UnitLabel;
			this.indicatorState.ColorLabels[1] = this.indicatorState.HintLabel;
			this.indicatorState.ColorLabels[2] = this.indicatorState.PeriodLabel;
			this.indicatorState.ColorLabels[3] = this.nameLabel;
			this.indicatorState.ColorLabels[4] = this.indicatorState.ValueLabel;
			this.indicatorState.ColorLabels[5] = this.valueLabel;
			this.indicatorState.ColorLabels[6] = this.indicatorState.DescriptionLabel;
			this.indicatorState.ColorLabels[7] = this.indicatorState.NameLabel;
			this.colorButtons[0] = this.backColorPicker;
			this.colorButtons[1] = this.borderColorPicker;
			this.colorButtons[2] = this.textColorPicker;
			this.colorButtons[3] = this.indicatorState.BorderColorButton;
			this.colorButtons[4] = this.indicatorState.HeaderColorButton;
			this.colorButtons[5] = this.indicatorState.AlternateColorButton;
			this.colorButtons[6] = this.indicatorState.HighlightColorButton;
			this.colorButtons[7] = this.indicatorState.ShadowColorButton;
			this.indicatorState.ColorButtons[0] = this.indicatorState.ForeColorButton;
			this.indicatorState.ColorButtons[1] = this.indicatorState.BackColorButton;
			this.indicatorState.ColorButtons[2] = this.gridColorPicker;
			this.indicatorState.ColorButtons[3] = this.indicatorState.GridLineColorButton;
			this.indicatorState.ColorButtons[4] = this.indicatorState.SelectionColorButton;
			this.indicatorState.ColorButtons[5] = this.headerColorPicker;
			this.indicatorState.ColorButtons[6] = this.selectionColorPicker;
			this.indicatorState.ColorButtons[7] = this.hoverColorPicker;
			MetroColorGeneratorParameters colorParameters = StyleManager.MetroColorGeneratorParameters;
			Color foreColor = calneVo.Extensions.Luminance(colorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
			this.DefaultBackColor = Color.Empty;
			this.selectedColor = foreColor;
			// Same eight-slot reset as the other constructor, so the arrays must be fully filled
			// beforehand.
			for (int i = 0; i < 8; i++)
			{
				this.colorButtons[i].SelectedColor = Color.Empty;
				this.indicatorState.ColorButtons[i].SelectedColor = foreColor;
			}
			SuperTabLinearGradientColorTable superTabLinearGradientColorTable = default(SuperTabLinearGradientColorTable);
			superTabLinearGradientColorTable = this.tabControl.TabStripColor.Background;
			Color[] colors = new Color[1]
			{
				StyleManager.MetroColorGeneratorParameters.CanvasColor
			};
			superTabLinearGradientColorTable.Colors = colors;
			this.tabControl.TabStripColor.ControlBoxDefault.Image = foreColor;
			this.tabControl.SelectedTabIndex = 0;
			if (!string.IsNullOrEmpty(name))
			{
				this.BuildParameterGrid(name);
			}
			// Always unchecked, because without an indicator there is no stored titles flag to
			// restore.
			this.ShowTitlesCheckBox.Checked = false;
		}
	}
}
