/*
 * Builds and themes the main window and fills it with sample controls. The constructor takes an
 * optional theme name and window bounds. It makes sure the window handle exists, then sets the
 * window to Normal. It applies position and size only when both values of each pair are given, and
 * assigns a predefined Metro theme to the global StyleManager when its name matches. It then
 * writes the name on the host tab and runs a callback from a resolve context on the UI thread.
 * BuildPreviewControls places labels, a button, a numeric input, a check-box list and a read-only
 * grid into the layout panels of the host object created first in the constructor. It then colours
 * the tab strip from the current global canvas colour.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Windows.Forms;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using System.Drawing;
using System;
using System.Collections.Generic;

namespace App.Forms
{
	internal sealed partial class MainForm : MetroForm
	{
		/// <summary>
		/// Each numeric parameter defaults to int.MinValue, which means "not given", so a caller
		/// can pass any real coordinate, including negative ones on multi-monitor desktops. The
		/// name defaults to "Default" and is used both as the theme to look for and as the tab
		/// caption.
		/// </summary>
		public MainForm(string append = "Default", int posX = -2147483648, int posY = -2147483648, int width = -2147483648, int height = -2147483648)
		{
			// The host is created before InitializeComponent and before anything else that might
			// touch it, so every later step, including BuildPreviewControls, can read its TabItem,
			// TabControl and LayoutPanel.
			this.host = new MainForm.ComponentHost();
			// The context carries the requested name and a back reference to this form; its
			// methods serve as the theme-match predicate and as the callback invoked at the end.
			MainForm.ResolveContext context = new MainForm.ResolveContext();
			context.AssemblyName = append;
			context.ParentForm = this;
			this.InitializeComponent();
			InitializeControl<Control>(this, 145, 147);
			// Control.Invoke at the end of the constructor needs a window handle, so one is
			// created here if the form does not have one yet.
			if (!MainForm.ControlStyler2.HasHandle<Control>(this, 114, 'q'))
			{
				this.CreateHandle();
			}
			IntPtr handle = base.Handle;
			MainForm.DictionaryHelpers.SetWindowState<RibbonForm>(this, FormWindowState.Normal, 504, 489);
			// Position is applied only when both coordinates were supplied. For example, posX =
			// 100 with posY left at int.MinValue leaves the location untouched.
			bool flag = posX != int.MinValue && posY != int.MinValue;
			if (flag)
			{
				MainForm.ControlStyler.SetFormLocation<Form>(this, new Point(posX, posY), 882, 877);
			}
			// Size follows the same both-or-nothing rule as position. Width 800 with height
			// omitted keeps the designer size.
			bool flag2 = width != int.MinValue && height != int.MinValue;
			if (flag2)
			{
				CommonHelpers.SetFormSize<Form>(this, new Size(width, height), 9, 76);
			}
			// With a null or empty name the theme lookup is skipped entirely, but the tab caption
			// below is still set to that value.
			bool flag3 = !MainForm.ControlStyler2.IsNullOrEmpty<string>(context.AssemblyName, 165, 217);
			if (flag3)
			{
				// Searches the predefined themes for the first one accepted by the context's name
				// predicate; FirstOrDefault yields a default value when none is accepted.
				MetroColorGeneratorParameters metroColorGeneratorParameters = MainForm.ControlStyler2.GetPredefinedThemes(587, 580).FirstOrDefault(new Func<MetroColorGeneratorParameters, bool>(context.MatchesAssemblyName));
				// Only a result whose ThemeName equals the requested name is assigned, so an
				// unmatched name leaves the current global theme in place. The global assignment
				// affects every control driven by the StyleManager, not just this form.
				bool flag4 = metroColorGeneratorParameters.ThemeName == context.AssemblyName;
				if (flag4)
				{
					StyleManager.MetroColorGeneratorParameters = metroColorGeneratorParameters;
				}
			}
			this.host.TabItem.Text = context.AssemblyName;
			// Runs the context's callback synchronously on the UI thread as the constructor's last
			// step, after bounds, theme and caption are already set.
			base.Invoke(new MethodInvoker(context.CloseParentForm));
		}

		/// <summary>
		/// Fills column 0 of the host table with five controls at rows 0, 1, 2, 5 and 7, puts the
		/// grid into containerPanel and then recolours the tab strip. It reads host, themeComboBox,
		/// containerPanel and optionsPanel, so it can only run after the constructor has created
		/// them.
		/// </summary>
		private void BuildPreviewControls()
		{
			Label control = new Label();
			MainForm.DictionaryHelpers.SetAutoSize<Control>(control, true, 'Ǔ', 460);
			ApplyDock<Control>(control, DockStyle.Fill, 'Ů', 294);
			MainForm.ControlStyler2.SetControlLocation<Control>(control, new Point(3, 0), 'ɍ', 612);
			// Each label goes through this helper twice with different strings, once before its
			// size and once after its tab index. Both calls have to stay, in this order.
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(control, MainForm.ControlStyler2.GetString(null, 7, 227641436), 545, 'ɽ');
			MainForm.ControlStyler2.SetControlSize<Control>(control, new Size(188, 26), 800, '͜');
			MainForm.ControlStyler.SetControlTabIndex<Control>(control, 0, 369, 324);
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(control, MainForm.ControlStyler2.GetString(null, 5, 227641428), 264, 'ŕ');
			CommonHelpers.SetTextAlign<Label>(control, ContentAlignment.MiddleLeft, '\u00AD', 240);
			// The two trailing coordinates before the helper arguments give the table cell: column
			// 0, row 0 here, then rows 1, 2, 5 and 7 for the later controls.
			MainForm.DictionaryHelpers.AddTableControl<Control, TableLayoutControlCollection>(MainForm.DictionaryHelpers.GetTableControls<TableLayoutPanel>(this.host.LayoutPanel, 509, 'ƨ'), control, 0, 0, 896, 990);
			Label control2 = new Label();
			MainForm.DictionaryHelpers.SetAutoSize<Control>(control2, true, '6', 41);
			ApplyDock<Control>(control2, DockStyle.Fill, 'ɴ', 572);
			MainForm.ControlStyler2.SetControlLocation<Control>(control2, new Point(3, 26), '\u0016', 63);
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(control2, MainForm.ControlStyler2.GetString(null, 4, 227641426), 721, 'ʍ');
			MainForm.ControlStyler2.SetControlSize<Control>(control2, new Size(188, 26), 180, 'È');
			MainForm.ControlStyler.SetControlTabIndex<Control>(control2, 1, 590, 635);
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(control2, MainForm.ControlStyler2.GetString(null, 8, 227641448), 995, 'ξ');
			CommonHelpers.SetTextAlign<Label>(control2, ContentAlignment.MiddleLeft, 'Τ', 1017);
			MainForm.DictionaryHelpers.ApplyAmbientSettings<StyleManagerAmbient, Control>(this.styleManagerAmbient, control2, eAmbientSettings.None, 393, 393);
			MetroColorGeneratorParameters parameters = CommonHelpers.GetMetroParameters('͵', 878);
			// The text colour is chosen by how bright the current theme canvas is. Above 127 it
			// takes PickColor, which suits light canvases; otherwise it takes the explicit colour
			// from CreateColor, so the label stays readable on either kind of theme.
			ApplyColors<Control>(control2, (MainForm.ControlStyler2.GetColorLuminance(MainForm.ControlStyler.GetCanvasColor(ref parameters, '/', 'y'), 'Á', '\u0096') > 127) ? PickColor(940, 'Ϟ') : MainForm.ControlStyler2.CreateColor(255, 255, 192, 84, '|'), 631, 'Ȯ');
			MainForm.DictionaryHelpers.AddTableControl<Control, TableLayoutControlCollection>(MainForm.DictionaryHelpers.GetTableControls<TableLayoutPanel>(this.host.LayoutPanel, 491, 'ƾ'), control2, 0, 1, 105, 55);
			ButtonX buttonX = new ButtonX();
			SetAccessibleRole<Control>(buttonX, AccessibleRole.PushButton, 395, 'Ɨ');
			ApplyDock<Control>(buttonX, DockStyle.Fill, '˒', 666);
			MainForm.ControlStyler2.SetControlLocation<Control>(buttonX, new Point(3, 55), '³', 154);
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(buttonX, MainForm.ControlStyler2.GetString(null, 5, 227641468), 140, 'Ð');
			MainForm.ControlStyler2.SetControlSize<Control>(buttonX, new Size(188, 22), 170, 'Ö');
			SetPopupStyle<PopupItemControl>(buttonX, eDotNetBarStyle.StyleManagerControlled, 25, 96);
			MainForm.ControlStyler.SetControlTabIndex<Control>(buttonX, 2, 144, 165);
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(buttonX, MainForm.ControlStyler2.GetString(null, 5, 227641463), 371, 'Į');
			MainForm.DictionaryHelpers.AddTableControl<Control, TableLayoutControlCollection>(MainForm.DictionaryHelpers.GetTableControls<TableLayoutPanel>(this.host.LayoutPanel, 720, 'ʅ'), buttonX, 0, 2, 716, 658);
			// Selects the first entry in the theme list so the combo box never starts blank.
			CommonHelpers.SetSelectedIndex<ListControl>(this.themeComboBox, 0, 289, 320);
			beeUI.beeDoubleInput beeDoubleInput = new beeUI.beeDoubleInput();
			CommonHelpers.SetInputFlag<beeUI.beeDoubleInput>(beeDoubleInput, true, 263, 305);
			CommonHelpers.SetInputFlag<beeUI.beeDoubleInput>(beeDoubleInput, false, 958, 905);
			CommonHelpers.SetInputName<NumericInputBase, string>(beeDoubleInput, MainForm.ControlStyler2.GetString(null, 1, 227641356), 726, 651);
			ApplyDock<Control>(beeDoubleInput, DockStyle.Fill, '\u0380', 968);
			// The numeric input does not accept values below 1.0; F2 is bound to its button
			// settings a few lines further down.
			CommonHelpers.SetMinValue<DoubleInput>(beeDoubleInput, 1.0, '̑', 856);
			MainForm.ControlStyler2.SetControlLocation<Control>(beeDoubleInput, new Point(3, 135), 'ō', 356);
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(beeDoubleInput, MainForm.ControlStyler2.GetString(null, 2, 227641370), 996, 'θ');
			MainForm.DictionaryHelpers.SetShowUpDown<NumericInputBase>(beeDoubleInput, true, 732, 687);
			MainForm.ControlStyler2.SetControlSize<Control>(beeDoubleInput, new Size(188, 22), 445, 'ǁ');
			MainForm.ControlStyler.SetControlTabIndex<Control>(beeDoubleInput, 5, 107, 94);
			SetElementClass<DevComponents.DotNetBar.ElementStyle, string>(MainForm.ControlStyler2.GetBackgroundStyle<VisualControlBase>(beeDoubleInput, 'ȁ', 583), MainForm.ControlStyler2.GetString(null, 4, 227641390), 377, 304);
			MainForm.DictionaryHelpers.SetCornerType<DevComponents.DotNetBar.ElementStyle>(MainForm.ControlStyler2.GetBackgroundStyle<VisualControlBase>(beeDoubleInput, 'ʼ', 762), eCornerType.Square, 211, '²');
			MainForm.DictionaryHelpers.SetShortcut<InputButtonSettings>(GetButtonSettings<NumericInputBase>(beeDoubleInput, 200, 184), eShortcut.F2, 'ϗ', 989);
			MainForm.DictionaryHelpers.AddTableControl<Control, TableLayoutControlCollection>(MainForm.DictionaryHelpers.GetTableControls<TableLayoutPanel>(this.host.LayoutPanel, 887, '̢'), beeDoubleInput, 0, 5, 222, 128);
			ListViewItem listViewItem = new ListViewItem(MainForm.ControlStyler2.GetString(null, 7, 227641395));
			ListViewItem listViewItem2 = new ListViewItem(MainForm.ControlStyler2.GetString(null, 0, 227641551));
			ListViewItem listViewItem3 = new ListViewItem(MainForm.ControlStyler2.GetString(null, 2, 227641540));
			beeUI.beeCheckBoxList beeCheckBoxList = new beeUI.beeCheckBoxList();
			SetElementClass<DevComponents.DotNetBar.ElementStyle, string>(CommonHelpers.GetBorderStyle<ListViewEx>(beeCheckBoxList, 'x', '\u0018'), MainForm.ControlStyler2.GetString(null, 6, 227641559), 235, 162);
			MainForm.DictionaryHelpers.SetCornerType<DevComponents.DotNetBar.ElementStyle>(CommonHelpers.GetBorderStyle<ListViewEx>(beeCheckBoxList, 'Ʉ', 'Ȥ'), eCornerType.Square, 416, 'ǁ');
			CommonHelpers.SetListViewFlag<ListView>(beeCheckBoxList, true, 395, 'Ɩ');
			ApplyDock<Control>(beeCheckBoxList, DockStyle.Fill, 'ɂ', 522);
			MainForm.DictionaryHelpers.SetHeaderStyle<ListView>(beeCheckBoxList, ColumnHeaderStyle.None, 400, 'Ƿ');
			// All three items get state image index 0 before they are added, so every check box
			// starts in the same state.
			MainForm.ControlStyler.SetStateImageIndex<ListViewItem>(listViewItem, 0, 'è', 161);
			MainForm.ControlStyler.SetStateImageIndex<ListViewItem>(listViewItem2, 0, 'ϐ', 921);
			MainForm.ControlStyler.SetStateImageIndex<ListViewItem>(listViewItem3, 0, 'ç', 174);
			MainForm.ControlStyler2.GetListViewItems<ListView>(beeCheckBoxList, 'ˀ', 746).AddRange(new ListViewItem[]
			{
				listViewItem,
				listViewItem2,
				listViewItem3
			});
			MainForm.ControlStyler2.SetControlLocation<Control>(beeCheckBoxList, new Point(3, 187), '˚', 755);
			CommonHelpers.SetListViewFlag<ListView>(beeCheckBoxList, false, 190, '\u00A0');
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(beeCheckBoxList, MainForm.ControlStyler2.GetString(null, 0, 227641568), 281, 'Ņ');
			MainForm.ControlStyler2.SetControlSize<Control>(beeCheckBoxList, new Size(188, 247), 463, 'Ƴ');
			MainForm.ControlStyler.SetControlTabIndex<Control>(beeCheckBoxList, 7, 654, 699);
			CommonHelpers.SetListViewFlag<ListView>(beeCheckBoxList, false, 824, '̧');
			// Details view is combined with the hidden column header set above, so the items show
			// as a plain list.
			MainForm.ControlStyler.ApplyListViewMode<ListView>(beeCheckBoxList, View.Details, '͟', 794);
			MainForm.DictionaryHelpers.AddTableControl<Control, TableLayoutControlCollection>(MainForm.DictionaryHelpers.GetTableControls<TableLayoutPanel>(this.host.LayoutPanel, 241, '¤'), beeCheckBoxList, 0, 7, 969, 919);
			beeUI.beeSuperGrid beeSuperGrid = new beeUI.beeSuperGrid();
			GridColumn gridColumn = new GridColumn();
			GridColumn gridColumn2 = new GridColumn();
			GridColumn gridColumn3 = new GridColumn();
			ApplyDock<Control>(beeSuperGrid, DockStyle.Fill, 'ϧ', 943);
			MainForm.ControlStyler2.SetExpandButtonType<SuperGridControl>(beeSuperGrid, ExpandButtonType.NotSet, 'ư', 'ǖ');
			MainForm.ControlStyler.ApplySuperGridLicense<SuperGridControl, string>(beeSuperGrid, MainForm.ControlStyler2.GetString(null, 6, 227641587), 'ƨ', 'ƻ');
			MainForm.ControlStyler2.SetControlLocation<Control>(beeSuperGrid, new Point(206, 0), 'ź', 339);
			MainForm.ControlStyler2.SetControlNameAndText<Control, string>(beeSuperGrid, MainForm.ControlStyler2.GetString(null, 7, 227641517), 644, '˘');
			// Editing is turned off and row header resizing on; ReadOnly on the next lines also
			// keeps cells from being edited.
			MainForm.DictionaryHelpers.SetAllowEdit<GridPanel>(MainForm.ControlStyler.GetPrimaryGridPanel<SuperGridControl>(beeSuperGrid, 850, 775), false, '̝', 803);
			MainForm.DictionaryHelpers.SetAllowEdit<GridPanel>(MainForm.ControlStyler.GetPrimaryGridPanel<SuperGridControl>(beeSuperGrid, 506, 431), true, 'ʰ', 655);
			// Row resizing is enabled, while MultiSelect below limits the grid to one selected row
			// at a time.
			MainForm.ControlStyler.GetPrimaryGridPanel<SuperGridControl>(beeSuperGrid, 9, 92).AllowRowResize = true;
			// Fill mode splits the grid width, minus the 40-pixel row header, across the three
			// columns.
			beeSuperGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			beeSuperGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			beeSuperGrid.PrimaryGrid.Columns.Add(gridColumn);
			beeSuperGrid.PrimaryGrid.Columns.Add(gridColumn2);
			beeSuperGrid.PrimaryGrid.Columns.Add(gridColumn3);
			beeSuperGrid.PrimaryGrid.ExpandButtonType = ExpandButtonType.Circle;
			beeSuperGrid.PrimaryGrid.FilterLevel = FilterLevel.None;
			beeSuperGrid.PrimaryGrid.GroupByRow.WatermarkText = MainForm.ControlStyler2.GetString(null, 1, 227641531);
			beeSuperGrid.PrimaryGrid.MultiSelect = false;
			beeSuperGrid.PrimaryGrid.ReadOnly = true;
			// With ShowRowGridIndex on, this offset makes the row headers start counting at 1
			// instead of 0.
			beeSuperGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			beeSuperGrid.PrimaryGrid.RowHeaderWidth = 40;
			beeSuperGrid.PrimaryGrid.ShowCheckBox = false;
			beeSuperGrid.PrimaryGrid.ShowDropShadow = false;
			beeSuperGrid.PrimaryGrid.ShowRowGridIndex = true;
			beeSuperGrid.PrimaryGrid.ShowTreeButton = false;
			beeSuperGrid.Size = new Size(434, 460);
			beeSuperGrid.TabIndex = 2;
			beeSuperGrid.Text = MainForm.ControlStyler2.GetString(null, 0, 227641514);
			gridColumn.HeaderText = MainForm.ControlStyler2.GetString(null, 1, 227641696);
			gridColumn.Name = MainForm.ControlStyler2.GetString(null, 0, 227641722);
			gridColumn2.HeaderText = MainForm.ControlStyler2.GetString(null, 2, 227641610);
			gridColumn2.Name = MainForm.ControlStyler2.GetString(null, 1, 227641604);
			gridColumn3.HeaderText = MainForm.ControlStyler2.GetString(null, 4, 227641623);
			gridColumn3.Name = MainForm.ControlStyler2.GetString(null, 4, 227641640);
			this.containerPanel.Controls.Add(beeSuperGrid);
			// Index 0 puts the grid at the front of the z-order. WinForms docks controls in
			// reverse z-order, so this Fill-docked grid is laid out last and takes whatever space
			// the other docked controls leave.
			this.containerPanel.Controls.SetChildIndex(beeSuperGrid, 0);
			// The shared grid style is applied after the columns exist and before the rows are
			// added.
			beeUI.GridStyle.SetSuperGridStyle(beeSuperGrid, this.Font);
			int num = 0;
			int num2 = 0;
			// Adds three sample rows. The shared counter num is incremented twice per row, so the
			// numeric cells read 0 and 1, then 2 and 3, then 4 and 5, next to the text with the
			// row number 0, 1 or 2 appended.
			while (num2 < 3)
			{
				GridRow gridRow = new GridRow(new object[]
				{
					MainForm.ControlStyler2.GetString(null, 1, 227641659) + num2.ToString(),
					num++,
					num++
				});
				beeSuperGrid.PrimaryGrid.Rows.Add(gridRow);
				num2++;
			}
			this.Text = MainForm.ControlStyler2.GetString(null, 8, 227641659);
			// Transparent backgrounds let the themed form colour show through the options and
			// layout panels.
			this.optionsPanel.BackColor = Color.Transparent;
			this.host.LayoutPanel.BackColor = Color.Transparent;
			// The tab strip takes the global canvas colour as read at this moment, so it reflects
			// whatever theme the StyleManager currently holds.
			this.host.TabControl.TabStripColor.Background.Colors = new Color[]
			{
				StyleManager.MetroColorGeneratorParameters.CanvasColor
			};
			// A black control-box glyph is used on a canvas brighter than 127 and a white one
			// otherwise, using the same threshold as the label colour above.
			this.host.TabControl.TabStripColor.ControlBoxDefault.Image = ((calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127) ? Color.Black : Color.White);
			// Opens the first tab after all controls have been added.
			this.host.TabControl.SelectedTabIndex = 0;
		}

		private StyleManager styleManager;

		private PanelEx previewPanel;

		private ExpandableSplitter expandableSplitter;

		private GroupPanel optionsPanel;

		private StyleManagerAmbient styleManagerAmbient;

		/// <summary>
		/// The combo box that lists the three theme items declared below; BuildPreviewControls
		/// selects its first entry.
		/// </summary>
		private ComboBoxEx themeComboBox;

		private ComboItem themeItemFirst;

		private ComboItem themeItemSecond;

		private ComboItem themeItemThird;

		private TextBoxX titleTextBox;

		/// <summary>
		/// Holds the sample grid, which BuildPreviewControls adds and moves to the front.
		/// </summary>
		private PanelEx containerPanel;

		/// <summary>
		/// Created in the constructor before InitializeComponent; supplies the tab item, tab
		/// control and table layout panel that the other methods write to.
		/// </summary>
		private MainForm.ComponentHost host;
	}
}
