/*
 * A dialog that lists one chart panel's colored areas by name and edits the selected one in an
 * embedded settings control. The constructor fills the list with LoadAreas and selects the first
 * item, which triggers OnAreaSelectionChanged to hand that area to the settings control. If the
 * panel has no areas, it posts message 1026 to itself, and WndProc answers by running the add path
 * after construction. Add reloads the list, delete removes the selected areas from the chart and
 * raises Completed, and renames reported by the settings control are copied into the list text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using miraFen;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using StockChartDX;

namespace App.Charting
{
	internal sealed partial class SelectChartGroupForm2 : MetroForm
	{
		/// <summary>
		/// Editor for the selected area, placed at column 2, row 0 and spanning two columns; it is
		/// disabled whenever no list item is selected.
		/// </summary>
		private readonly ChartSettingsControl2 settingsControl;
		/// <summary>
		/// Wraps the form's window handle so PostMessage can address this form; it is built only
		/// after the handle is forced to exist.
		/// </summary>
		private readonly HandleRef handleRef;
		/// <summary>
		/// Panel whose areas are listed, passed unchanged to every chart call in this form.
		/// </summary>
		private readonly int panelIndex;
		private IContainer components;
		private ColumnHeader nameColumn;
		private PanelEx mainPanel;
		private beeTableLayoutPanel tableLayout;
		private ButtonX deleteButton;
		private ButtonX closeButton;
		/// <summary>
		/// Holds the chart, the list view, the add button and the delegate behind Completed.
		/// </summary>
		private miraFen.Resources.frmSelectChartGroup.ChartListControls controls;

		public SelectChartGroupForm2(ctlChart chart = null, int panelIndex = -1)
		{
			controls = new miraFen.Resources.frmSelectChartGroup.ChartListControls();
			this.panelIndex = -1;
			InitializeComponent();
			SuspendLayout();
			// Forces handle creation so the HandleRef below wraps a real window before any message
			// is posted to it.
			if (!IsHandleCreated)
			{
				CreateHandle();
			}
			handleRef = new HandleRef(this, Handle);
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
				miraFen.Resources.ctlChartRibbon.DecodeString(3, 1405175209, typeof(OptimizationEstimateControl.EstimateTimeState)),
				VolumeOverlayPanel.DecodeString(1340935923, '\u008C', 8));
			// The icon is set only when the file exists; otherwise the form keeps its default
			// icon.
			if (File.Exists(iconPath))
			{
				Icon = new Icon(iconPath);
			}
			controls.chart = chart;
			this.panelIndex = panelIndex;
			ChartSettingsControl2 chartSettings = new ChartSettingsControl2();
			chartSettings.Dock = DockStyle.Fill;
			chartSettings.ActiveChart = chart;
			chartSettings.PanelIndex = panelIndex;
			settingsControl = chartSettings;
			settingsControl.ItemChanged += new ChartSettingsControl2.AreaChangedHandler(OnAreaItemChanged);
			tableLayout.Controls.Add(settingsControl, 2, 0);
			tableLayout.SetColumnSpan(settingsControl, 2);
			controls.listView.SelectedIndexChanged += OnAreaSelectionChanged;
			// Posting rather than calling OnAddClick here defers the add until the message loop
			// delivers 1026, after the constructor has returned.
			if (LoadAreas(controls.chart, this.panelIndex, default(Guid?)) == 0)
			{
				beeUI.UIExtensions.PostMessage(handleRef, 1026u, IntPtr.Zero, IntPtr.Zero); // called as an extension; UIExtensions.PostMessage is a plain static
			}
			else if (controls.listView.Items[0] is ListViewItem listViewItem)
			{
				listViewItem.Selected = true;
			}
			controls.listView.Resize += OnListResize;
			ResumeLayout();
		}

		/// <summary>
		/// Raised only by a delete that removed at least one area. The add and remove accessors
		/// retry a compare-exchange on controls.clickHandler, so a concurrent subscription can't
		/// overwrite another.
		/// </summary>
		public event EventHandler Completed
		{
			add
			{
				EventHandler eventHandler = controls.clickHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref controls.clickHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler eventHandler = controls.clickHandler;
				EventHandler eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref controls.clickHandler, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}

		/// <summary>
		/// Message 1026 is consumed here and never reaches the base handler.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			if (message.Msg == 1026)
			{
				OnAddClick(this, EventArgs.Empty);
			}
			else
			{
				base.WndProc(ref message);
			}
		}

		/// <summary>
		/// Rebuilds the list and returns the number of items added. It returns 0 when the chart or
		/// its area list is null, and it skips areas that are null or whose identifier lookups
		/// return null. For example, areas named B and A are listed as A, B.
		/// </summary>
		private int LoadAreas(ctlChart chart, int areaPanelIndex, Guid? selectedId = default(Guid?))
		{
			controls.listView.BeginUpdate();
			controls.listView.Items.Clear();
			if (chart == null)
			{
				controls.listView.EndUpdate();
				return 0;
			}
			List<ColoredAreaData> list = chart.StockChartX1.GetColoredAreas(areaPanelIndex);
			if (list == null)
			{
				controls.listView.EndUpdate();
				return 0;
			}
			int num = 0;
			ListViewItem selectedItem = null;
			foreach (ColoredAreaData area in from item in list
				orderby item.Name
				select item)
			{
				if (area == null
					|| ChartSelectionDialog.GetSeriesIdentifier(area, 255, 133) == null
					|| ChartOptionsPanel.GetSeriesIdentifier(area, 'ś', 350) == null)
				{
					continue;
				}
				ListViewItem listViewItem = new ListViewItem();
				listViewItem.Text = area.Name;
				listViewItem.Tag = area;
				controls.listView.Items.Add(listViewItem);
				// Only a zone whose Id matches selectedId is reselected; without a match nothing
				// is selected and the settings control is disabled below.
				// Id: ColoredAreaData holds the area's id as ID (here and below).
				if (selectedId.HasValue && selectedId.Value == area.ID)
				{
					selectedItem = listViewItem;
				}
				num++;
			}
			if (selectedItem != null)
			{
				selectedItem.Selected = true;
			}
			// A selection made above has already enabled the control through
			// OnAreaSelectionChanged, so this check only disables it.
			if (controls.listView.SelectedItems.Count < 1)
			{
				settingsControl.Enabled = false;
			}
			controls.listView.EndUpdate();
			return num;
		}

		private void OnCloseClick(object sender, EventArgs e)
		{
			Close();
		}

		private void OnAddClick(object sender, EventArgs e)
		{
			// Reloads the list, reselecting the area whose id the settings control reports.
			Guid value = settingsControl.GetSelectedAreaId();
			LoadAreas(controls.chart, panelIndex, value);
		}

		private void OnDeleteClick(object sender, EventArgs e)
		{
			if (controls.chart == null)
			{
				return;
			}
			// Items are gathered first and removed after the loop, because removing from Items
			// while enumerating it would break the enumeration. An item is gathered only if the
			// chart removal succeeded, so failed items stay listed.
			List<ListViewItem> removed = new List<ListViewItem>();
			foreach (ListViewItem item in controls.listView.Items)
			{
				if (item == null || !item.Selected)
				{
					continue;
				}
				ColoredAreaData coloredAreaData = item.Tag as ColoredAreaData;
				if (coloredAreaData != null && miraFen.Resources.Common.TryRemoveColoredArea(controls.chart.StockChartX1, panelIndex, coloredAreaData.ID, 486, 'ǝ'))
				{
					removed.Add(item);
				}
			}
			if (removed.Count < 1)
			{
				return;
			}
			controls.listView.BeginUpdate();
			foreach (ListViewItem item in removed)
			{
				controls.listView.Items.Remove(item);
			}
			controls.listView.EndUpdate();
			if (controls.listView.Items.Count > 0)
			{
				controls.listView.Items[0].Selected = true;
			}
			else
			{
				settingsControl.Enabled = false;
			}
			// Copied to a local before invoking so the null check and the call see the same
			// delegate.
			EventHandler handler = controls.clickHandler;
			handler?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Uses the first selected item with an area tag. When nothing is selected, the settings
		/// control is left as it is.
		/// </summary>
		private void OnAreaSelectionChanged(object sender, EventArgs e)
		{
			foreach (ListViewItem item in controls.listView.Items)
			{
				if (item == null || !item.Selected)
				{
					continue;
				}
				ColoredAreaData selectedArea = item.Tag as ColoredAreaData;
				if (selectedArea != null)
				{
					settingsControl.SelectedArea = selectedArea;
					settingsControl.Enabled = true;
					return;
				}
			}
		}

		/// <summary>
		/// Renames only the first item whose area id matches; the list is not re-sorted afterward.
		/// </summary>
		private void OnAreaItemChanged(object sender, Guid areaId, string areaName)
		{
			foreach (ListViewItem item in controls.listView.Items)
			{
				if (!(item is ListViewItem))
				{
					continue;
				}
				ColoredAreaData selectedArea = item.Tag as ColoredAreaData;
				if (selectedArea != null && selectedArea.ID == areaId)
				{
					item.Text = areaName;
					break;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectChartGroupForm2));
			mainPanel = new PanelEx();
			tableLayout = new beeTableLayoutPanel();
			controls.button = new ButtonX();
			deleteButton = new ButtonX();
			closeButton = new ButtonX();
			controls.listView = new ListViewEx();
			nameColumn = new ColumnHeader();
			mainPanel.SuspendLayout();
			tableLayout.SuspendLayout();
			SuspendLayout();
			mainPanel.CanvasColor = Color.Empty;
			mainPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			mainPanel.Controls.Add(tableLayout);
			mainPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(mainPanel, AreaStyleEditor.DecodeString(608904259, 4, 'ø'));
			mainPanel.Name = AreaStyleEditor.DecodeString(608904260, 3, '\u0089');
			mainPanel.Style.Alignment = StringAlignment.Center;
			mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			mainPanel.Style.Border = eBorderType.SingleLine;
			mainPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			mainPanel.Style.GradientAngle = 90;
			resources.ApplyResources(tableLayout, VolumeOverlayPanel.DecodeString(1340935591, 'a', 6));
			tableLayout.Controls.Add(controls.button, 0, 1);
			tableLayout.Controls.Add(deleteButton, 1, 1);
			tableLayout.Controls.Add(closeButton, 3, 1);
			tableLayout.Controls.Add(controls.listView, 0, 0);
			tableLayout.Name = VolumeOverlayPanel.DecodeString(1340935585, '\u000C', 0);
			controls.button.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(controls.button, StrategySettingsDialog.DecodeString(null, 223099299, 7));
			controls.button.Name = StrategySettingsDialog.DecodeString(null, 223099302, 2);
			controls.button.Style = eDotNetBarStyle.StyleManagerControlled;
			controls.button.Click += new EventHandler(OnAddClick);
			deleteButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(deleteButton, miraFen.Resources.chartSignal.DecodeString('\u0001', 4L, 1604655867, 4));
			deleteButton.Name = miraFen.Resources.chartSignal.DecodeString('â', 6L, 1604655870, 1);
			deleteButton.Style = eDotNetBarStyle.StyleManagerControlled;
			deleteButton.Click += new EventHandler(OnDeleteClick);
			closeButton.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(closeButton, StrategySettingsDialog.DecodeString(null, 223099331, 8));
			closeButton.Name = StrategySettingsDialog.DecodeString(null, 223099331, 8);
			closeButton.Style = eDotNetBarStyle.StyleManagerControlled;
			closeButton.Click += new EventHandler(OnCloseClick);
			controls.listView.Border.Class = miraFen.Resources.chartSignal.DecodeStringFromTable(4, 132091249, 'é');
			controls.listView.Border.CornerType = eCornerType.Square;
			controls.listView.Columns.AddRange(new ColumnHeader[] { nameColumn });
			tableLayout.SetColumnSpan(controls.listView, 2);
			resources.ApplyResources(controls.listView, AreaStyleEditor.DecodeString(608904385, 1, 'R'));
			controls.listView.FullRowSelect = true;
			controls.listView.GridLines = false;
			controls.listView.HeaderStyle = ColumnHeaderStyle.None;
			controls.listView.HideSelection = false;
			controls.listView.Name = AreaStyleEditor.DecodeString(608904388, 4, '/');
			controls.listView.UseCompatibleStateImageBehavior = false;
			controls.listView.View = View.Details;
			resources.ApplyResources(nameColumn, VolumeOverlayPanel.DecodeString(1340935599, '\u001E', 6));
			resources.ApplyResources(this, miraFen.Resources.ctlChartRibbon.DecodeString(7, 1405175787, typeof(ChartDialogs.PriceStyleSettingsForm))); // App.Charting holds no PriceStyleSettingsForm: the key type is ChartDialogs' (the decoder does not read it)
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(mainPanel);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = miraFen.Resources.chartSignal.DecodeStringFromTable(2, 132090972, 'Ò');
			mainPanel.ResumeLayout(false);
			tableLayout.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void OnListResize(object sender, EventArgs e)
		{
			// Fills the client width less room for a vertical scrollbar and an 8-pixel margin, so
			// with a 300-pixel client and a 17-pixel scrollbar the column is 275 pixels wide.
			int width = controls.listView.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 8;
			nameColumn.Width = width;
		}

		// Puts a symbol's bars into the chart as its historical series; the trailing key arguments are obfuscation and are ignored.
		internal static void AddHistoricalBars<T0, T1, T2, T3>(T1 chart, Guid id, Guid secondaryId, T3 bars, T0 chartSelection, T2 ordersSymbol, int panelIndex, ref string seriesName, int key1, char key2) where T0 : DataFeed.ChartSelection where T1 : StockChartControl where T2 : DataFeed.SymbolSelection where T3 : DataFeed.BarSerie
		{
			// seriesName receives the name that the chart reports for the added series.
			chart.AddHistoricalSeries(id, secondaryId, bars, chartSelection, ordersSymbol, panelIndex, out seriesName);
		}
	}
}
