/*
 * Lets the user list, edit and remove the colored areas of one chart panel, with a list on the
 * left and an area editor beside it. The constructor builds the editor, fills the list through
 * LoadAreas and selects the first entry. Selecting an entry pushes its ColoredAreaData into the
 * editor, and renames made in the editor flow back to the list text through OnSystemSelectChange.
 * If nothing is loaded at first, a posted window message later triggers a reload keyed on the
 * editor's own area id.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using StockChartDX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using unvell.D2DLib;

namespace App.ChartSettings
{
	internal sealed class ColoredAreasForm : MetroForm
	{
		private readonly StrategyAreaEditor ctlStrategySettings1;

		/// <summary>
		/// Keeps the form reachable together with its window handle so the handle stays usable when
		/// PostMessage is called on it.
		/// </summary>
		private readonly HandleRef hr;

		private readonly miraFen.ctlChart chart;

		/// <summary>
		/// Panel whose areas are listed; -1 is the default when no panel is given, and it is passed
		/// unchanged to GetColoredAreas and the removal call.
		/// </summary>
		private readonly int panelIndex = -1;

		private IContainer components = null;

		private beeTableLayoutPanel tlpMain;

		private ButtonX bxOk;

		private ButtonX bxCancel;

		private DevComponents.DotNetBar.Controls.ListViewEx lvStrategies;

		private PanelEx panelEx1;

		private ButtonX button1;

		private ColumnHeader chStrategy;

		public event EventHandler DataChanged;

		/// <summary>
		/// Runs once, before the first instance is built, so the resolver is registered before
		/// InitializeComponent applies any resources.
		/// </summary>
		static ColoredAreasForm()
		{
			EditDataDialog.RegisterResourceResolver();
		}

		public ColoredAreasForm(miraFen.ctlChart chart = null, int panelIndex = -1)
		{
			this.InitializeComponent();
			ChartSettings2.RedrawControl(this, 'Υ', 990);
			// The handle must exist before HandleRef is built and before a message is posted to
			// this window further down.
			if (!base.IsHandleCreated)
			{
				this.CreateHandle();
			}
			this.hr = new HandleRef(this, base.Handle);
			// The icon is set only when the resolved file exists; otherwise the form keeps its
			// default icon.
			string text = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ThreeLineBreakStyleForm.DecodeString(7, 1420114966, 7), OptimizationTimeControl.ResolveString(6, null, 5, 1715413358));
			if (System.IO.File.Exists(text))
			{
				this.Icon = new Icon(text);
			}
			this.chart = chart;
			this.panelIndex = panelIndex;
			StrategyAreaEditor editor = new StrategyAreaEditor();
			editor.Dock = DockStyle.Fill;
			editor.SetChart(chart);
			editor.SetSelectedIndex(panelIndex);
			this.ctlStrategySettings1 = editor;
			this.ctlStrategySettings1.AddSelectionHandler(new StrategyAreaEditor.AreaSelectionHandler(this.OnSystemSelectChange));
			this.tlpMain.Controls.Add(this.ctlStrategySettings1, 2, 0);
			EditDataForm.ApplyCellSpan<TableLayoutPanel, Control>(this.tlpMain, this.ctlStrategySettings1, 2, 317, 296);
			// This handler is attached before LoadAreas runs, so the selection made just below
			// already fills and enables the editor.
			this.lvStrategies.SelectedIndexChanged += new EventHandler(this.lvStrategies_SelectedIndexChanged);
			// A zero count means there was no chart, no area list or no valid area. The posted
			// 1026 (WM_USER + 2) is handled after construction, once the message loop runs, and
			// triggers a reload.
			if (this.LoadAreas(this.chart, this.panelIndex, null) == 0)
			{
				beeUI.UIExtensions.PostMessage(this.hr, 1026u, IntPtr.Zero, IntPtr.Zero);
			}
			else
			{
				// A nonzero count means at least one item was added after the list was cleared, so
				// index 0 exists.
				object obj = this.lvStrategies.Items[0];
				if (obj is ListViewItem)
				{
					(obj as ListViewItem).Selected = true;
				}
			}
			this.lvStrategies.Resize += new EventHandler(this.OnResizeApply);
		}

		/// <summary>
		/// Message 1026 is consumed here and is not passed to the base handler; every other message
		/// goes through unchanged.
		/// </summary>
		protected override void WndProc(ref Message msg)
		{
			Message message = msg;
			if (message.Msg == 1026u)
			{
				this.button1_Click(this, EventArgs.Empty);
				return;
			}
			base.WndProc(ref msg);
		}

		/// <summary>
		/// Rebuilds the list from the chart's areas for the panel and returns how many were added.
		/// Areas that are null, or for which either of the two accessors returns null, are skipped.
		/// The list ends up with no items and the method returns 0 when the chart is null or the
		/// result is not a List of ColoredAreaData. When selectedId matches an area's id, that item
		/// is selected. If nothing ends up selected, the editor is disabled.
		/// </summary>
		private int LoadAreas(miraFen.ctlChart chart, int panelIndex, Guid? selectedId = null)
		{
			this.lvStrategies.BeginUpdate();
			this.lvStrategies.Items.Clear();
			if (chart == null)
			{
				this.lvStrategies.EndUpdate();
				return 0;
			}
			List<ColoredAreaData> areas = chart.StockChartX1.GetColoredAreas(panelIndex) as List<ColoredAreaData>;
			if (areas == null)
			{
				this.lvStrategies.EndUpdate();
				return 0;
			}
			int count = 0;
			ListViewItem selectedItem = null;
			foreach (ColoredAreaData ca in areas.OrderBy(x => miraFen.Resources.frmOptimizeParameter.ႤႭ<ColoredAreaData>(x, '\u008F', 166)))
			{
				if (ca == null || miraFen.Resources.frmEditData_it.Ⴗ<ColoredAreaData>(ca, 389, 'Ƙ') == null || miraFen.Resources.frmStrategySettings.ႰႰ<ColoredAreaData>(ca, 317, 280) == null)
				{
					continue;
				}
				ListViewItem listViewItem = new ListViewItem();
				listViewItem.Text = miraFen.Resources.frmOptimizeParameter.ႤႭ<ColoredAreaData>(ca, 'ϰ', 985);
				listViewItem.Tag = ca;
				this.lvStrategies.Items.Add(listViewItem);
				if (selectedId.HasValue && selectedId.Value == NumericSettingsPanel.GetId(ca, 503, 'Ƙ'))
				{
					selectedItem = listViewItem;
				}
				count++;
			}
			if (selectedItem != null)
			{
				selectedItem.Selected = true;
			}
			if (this.lvStrategies.SelectedItems.Count < 1)
			{
				this.ctlStrategySettings1.Enabled = false;
			}
			this.lvStrategies.EndUpdate();
			return count;
		}

		private void bxCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reloads the list and tries to reselect the area whose id the editor reports, so its
		/// entry stays selected after refresh.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			Guid areaId = this.ctlStrategySettings1.ResolveAreaId();
			this.LoadAreas(this.chart, this.panelIndex, new Guid?(areaId));
		}

		/// <summary>
		/// Collects the selected items first and removes them afterwards, because the Items
		/// collection cannot change during the foreach. An item is dropped only when the chart-side
		/// call returns true for its id. DataChanged fires only when at least one item was dropped.
		/// The first remaining item is then selected, or the editor is disabled if none is left.
		/// </summary>
		private void bxOk_Click(object sender, EventArgs e)
		{
			if (this.chart == null)
			{
				return;
			}
			List<ListViewItem> list = new List<ListViewItem>();
			foreach (ListViewItem listViewItem in this.lvStrategies.Items)
			{
				if (!listViewItem.Selected)
				{
					continue;
				}
				ColoredAreaData ca = listViewItem.Tag as ColoredAreaData;
				if (ca != null && miraFen.Resources.beeAnalyzerDialogManager.ႣႥ<StockChartControl>(this.chart.StockChartX1, this.panelIndex, NumericSettingsPanel.GetId(ca, 942, 'ρ'), 9, 110))
				{
					list.Add(listViewItem);
				}
			}
			if (list.Count < 1)
			{
				return;
			}
			this.lvStrategies.BeginUpdate();
			foreach (ListViewItem listViewItem in list)
			{
				this.lvStrategies.Items.Remove(listViewItem);
			}
			this.lvStrategies.EndUpdate();
			if (this.lvStrategies.Items.Count > 0)
			{
				this.lvStrategies.Items[0].Selected = true;
			}
			else
			{
				this.ctlStrategySettings1.Enabled = false;
			}
			this.DataChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Only the first selected item with a ColoredAreaData tag is used. If no item is selected,
		/// the editor keeps its current area and enabled state.
		/// </summary>
		private void lvStrategies_SelectedIndexChanged(object sender, EventArgs e)
		{
			foreach (ListViewItem listViewItem in this.lvStrategies.Items)
			{
				if (!listViewItem.Selected)
				{
					continue;
				}
				ColoredAreaData ca = listViewItem.Tag as ColoredAreaData;
				if (ca != null)
				{
					this.ctlStrategySettings1.SetSelectedArea(ca);
					this.ctlStrategySettings1.Enabled = true;
					return;
				}
			}
		}

		/// <summary>
		/// Renames only the first list item whose area id matches the id reported by the editor.
		/// </summary>
		private void OnSystemSelectChange(object sender, Guid areaId, string name)
		{
			foreach (ListViewItem listViewItem in this.lvStrategies.Items)
			{
				ColoredAreaData ca = listViewItem.Tag as ColoredAreaData;
				if (ca != null && NumericSettingsPanel.GetId(ca, 117, '\u001A') == areaId)
				{
					listViewItem.Text = name;
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The list sits in cell (0,0) and spans two columns. button1, bxOk and bxCancel sit in row
		/// 1 at columns 0, 1 and 3, and the constructor later adds the editor at column 2, row 0.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ColoredAreasForm));
			this.panelEx1 = new PanelEx();
			this.tlpMain = new beeTableLayoutPanel();
			this.button1 = new ButtonX();
			this.bxOk = new ButtonX();
			this.bxCancel = new ButtonX();
			this.lvStrategies = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.chStrategy = new ColumnHeader();
			this.panelEx1.SuspendLayout();
			this.tlpMain.SuspendLayout();
			base.SuspendLayout();
			this.panelEx1.CanvasColor = Color.Empty;
			this.panelEx1.ColorSchemeStyle = (eDotNetBarStyle)9;
			this.panelEx1.Controls.Add(this.tlpMain);
			this.panelEx1.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = (eColorSchemePart)51;
			this.panelEx1.Style.Border = (eBorderType)1;
			this.panelEx1.Style.BorderColor.ColorSchemePart = (eColorSchemePart)53;
			this.panelEx1.Style.ForeColor.ColorSchemePart = (eColorSchemePart)54;
			this.panelEx1.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this.tlpMain, "tlpMain");
			this.tlpMain.Controls.Add(this.button1, 0, 1);
			this.tlpMain.Controls.Add(this.bxOk, 1, 1);
			this.tlpMain.Controls.Add(this.bxCancel, 3, 1);
			this.tlpMain.Controls.Add(this.lvStrategies, 0, 0);
			this.tlpMain.Name = "tlpMain";
			this.button1.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.button1, "bxOk37");
			this.button1.Name = "button1";
			this.button1.Style = (eDotNetBarStyle)9;
			this.button1.Click += new EventHandler(this.button1_Click);
			this.bxOk.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.bxOk, "bxOk");
			this.bxOk.Name = "bxOk";
			this.bxOk.Style = (eDotNetBarStyle)9;
			this.bxOk.Click += new EventHandler(this.bxOk_Click);
			this.bxCancel.AccessibleRole = AccessibleRole.PushButton;
			componentResourceManager.ApplyResources(this.bxCancel, "btnCancel37");
			this.bxCancel.Name = "bxCancel";
			this.bxCancel.Style = (eDotNetBarStyle)9;
			this.bxCancel.Click += new EventHandler(this.bxCancel_Click);
			this.lvStrategies.Border.Class = miraFen.Resources.FrmColoredAreas.Ⴃ(14362254, null, 1, 8);
			this.lvStrategies.Border.CornerType = (eCornerType)1;
			this.lvStrategies.Columns.AddRange(new ColumnHeader[]
			{
				this.chStrategy
			});
			this.tlpMain.SetColumnSpan(this.lvStrategies, 2);
			componentResourceManager.ApplyResources(this.lvStrategies, "lvStrategies");
			this.lvStrategies.FullRowSelect = true;
			this.lvStrategies.GridLines = false;
			this.lvStrategies.HeaderStyle = ColumnHeaderStyle.None;
			this.lvStrategies.HideSelection = false;
			this.lvStrategies.Name = "lvStrategies";
			this.lvStrategies.UseCompatibleStateImageBehavior = false;
			this.lvStrategies.View = View.Details;
			componentResourceManager.ApplyResources(this.chStrategy, "Strategy");
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panelEx1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmBuySellAreasEntryTgt";
			this.panelEx1.ResumeLayout(false);
			this.tlpMain.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Fits the only column to the list width, leaving room for a vertical scrollbar plus 8
		/// pixels. For example, a width of 300 and a scrollbar of 17 give a column width of 275.
		/// </summary>
		private void OnResizeApply(object sender, EventArgs e)
		{
			int num = this.lvStrategies.Width - SystemInformation.VerticalScrollBarWidth - 8;
			this.chStrategy.Width = num;
		}

		internal static void SetPocLineVisible<T0>(T0 parameters, bool visible, char e, short m) where T0 : TPOParameters
		{
			parameters.IsPOCLineVisible = visible;
		}

		internal static bool GetRenkoLastPriceFlag<T0>(T0 parameters, int c, int e) where T0 : RenkoParameters
		{
			return parameters.DrawLastPriceLine;
		}

		internal static D2DColor GetDownColor<T0>(T0 parameters, int c, short e) where T0 : OHLCParameters
		{
			return parameters.DownColor;
		}

		internal static D2DColor GetShadowColor<T0>(T0 parameters, int c, int e) where T0 : CandlesVolumeParameters
		{
			return parameters.ShadowColor;
		}

		internal static int GetPanelCount<T0>(T0 chart, short c, int e) where T0 : StockChartControl
		{
			return chart.PanelCount;
		}

		/// <summary>
		/// Chooses the option from (m ^ e) - 125. For example, e = 0 and m = 127 give 2, which sets
		/// ExtraTimePrecision. Results other than 0 to 3 change nothing.
		/// </summary>
		internal static void ApplyChartOptions<T0>(T0 chart, bool value, short e, short m) where T0 : StockChartControl
		{
			switch ((m ^ e) - 125)
			{
				case 0:
					chart.HorizontalSeparators = value;
					break;
				case 1:
					chart.AlwaysShowLastTick = value;
					break;
				case 2:
					chart.ExtraTimePrecision = value;
					break;
				case 3:
					chart.UseVolumeUpDownColors = value;
					break;
			}
		}

		internal static DateTime SpecifyDateKind(DateTime value, DateTimeKind kind, char e, short m)
		{
			return DateTime.SpecifyKind(value, kind);
		}

		internal static float GetAvailablePanelsHeight<T0>(T0 chart, short c, char e) where T0 : StockChartControl
		{
			return chart.AvailablePanelsHeight;
		}

		/// <summary>
		/// Casts name to string before passing it on, so a T1 that is not a string throws
		/// InvalidCastException.
		/// </summary>
		internal static void ApplyObjectWeight<T0, T1>(T0 chart, T1 name, int weight, char m, int p) where T0 : StockChartControl where T1 : class
		{
			chart.SetObjectWeight((string)(object)name, weight);
		}

		internal static Point GetCursorPosition(int a, short c)
		{
			return Cursor.Position;
		}

		internal static double GetMaxValue(double a, double c, int e, int m)
		{
			return Math.Max(a, c);
		}

		internal static void ApplyHeaderStyle<T0>(T0 listView, ColumnHeaderStyle style, int e, char m) where T0 : ListView
		{
			listView.HeaderStyle = style;
		}

		/// <summary>
		/// Holds references to labels, color pickers and a panel as plain fields, with no setup
		/// logic of its own.
		/// </summary>
		internal sealed class ColorPanelControls
		{
			internal IContainer components;
			internal Label label1;
			internal Label label2;
			internal Label label3;
			internal Label label4;
			internal Label label5;
			internal Label label6;
			internal Label label7;
			internal PanelEx panel;
			internal ColorPickerButton colorPicker1;
			internal ColorPickerButton colorPicker2;
			internal ColorPickerButton colorPicker3;
			internal ColorPickerButton colorPicker4;
			internal ColorPickerButton colorPicker5;

			internal ColorPanelControls()
			{
			}
		}

		/// <summary>
		/// LayoutKind.Auto lets the runtime reorder these fields, so the struct has no fixed memory
		/// layout for interop.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct ViewControls
		{
			internal miraFen.ctlChart chart;
			internal Color color1;
			internal Color color2;
			internal IContainer components;
			internal SuperTabControlPanel panel1;
			internal SuperTabItem tabItem1;
			internal SuperTabItem tabItem2;
			internal SuperTabControlPanel panel2;
			internal SuperTabControlPanel panel3;
			internal ChartSelectionPanel chartSelection;
			internal ColorPickerPanel colorPicker;
			internal SuperTabControlPanel panel4;
			internal ButtonX button1;
			internal ButtonX button2;
			internal ctlFontSelection fontSelection;
			internal SuperTabControlPanel panel5;
		}
	}
}
