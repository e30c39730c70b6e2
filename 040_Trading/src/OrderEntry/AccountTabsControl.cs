/*
 * Shows one tab per account, each holding a DetailsGridPanel built from that account's data and
 * the shared measurements, and lets callers bring an account's tab forward from any thread. The
 * constructor styles the tab strip from the style manager's canvas color, adds tabs in account-key
 * order with cycling colors, and then selects the first tab. The internal static helpers each wrap
 * one property access or library call, and none of them reads its key parameters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;


namespace OrderEntry
{
	sealed class AccountTabsControl : AccountsDetailsControl
	{
		private PanelEx panelEx1;
		private SuperTabControl tabAccounts;
		private ColorHelpers.TabBusyLoader busyLoader = new ColorHelpers.TabBusyLoader();

		public AccountTabsControl(ConcurrentDictionary<string, SymbolSelectionHelper> details, Measurements measurements)
		{
			this.InitializeComponent();
			Color[] backgroundColors = new Color[1];
			MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
			backgroundColors[0] = metroParameters.CanvasColor;
			this.tabAccounts.TabStripColor.Background.Colors = backgroundColors;
			metroParameters = StyleManager.MetroColorGeneratorParameters;
			// The control box glyphs are black when the canvas luminance from GetColorLuminance is
			// above 127, and white otherwise, so they stay visible against the strip background.
			this.tabAccounts.TabStripColor.ControlBoxDefault.Image = SymbolSelectionHelper.GetColorLuminance(metroParameters.CanvasColor, 145, 'Ð') > 127 ? Color.Black : Color.White;

			if (details != null && details.Count > 0)
			{
				int colorIndex = 0;
				// Sorting by key keeps tab order and color assignment the same no matter how the
				// concurrent dictionary enumerates.
				foreach (KeyValuePair<string, SymbolSelectionHelper> account in details.OrderBy(pair => pair.Key))
				{
					SuperTabItem tabItem = this.tabAccounts.CreateTab(account.Key);
					if (tabItem != null)
					{
						// colorIndex only advances when a tab is actually created, so skipped tabs
						// don't leave gaps in the palette sequence.
						tabItem.PredefinedColor = TabColorPalette.GetColor(colorIndex++);
						tabItem.Tag = null;
						// Selecting the new tab makes SelectedPanel return its panel, which is
						// where the grid is then added.
						this.tabAccounts.SelectedTab = tabItem;
						SuperTabControlPanel panel = this.tabAccounts.SelectedPanel as SuperTabControlPanel;
						if (panel != null)
						{
							panel.Tag = null;
						}
						panel.Controls.Add(new DetailsGridPanel(account.Value, measurements) { Dock = DockStyle.Fill });
					}
				}
			}

			if (this.tabAccounts.Tabs.Count > 0)
			{
				// The loop leaves the last-created tab selected, so selection is reset to the
				// first tab. With no accounts, the index stays at the designer's -1.
				this.tabAccounts.SelectedTabIndex = 0;
			}
		}

		/// <summary>
		/// A null or empty account is ignored. When no tab's text matches, the current selection is
		/// left unchanged. Matching is exact, case-sensitive string equality against the tab text
		/// set from the dictionary key.
		/// </summary>
		public override void SelectAccount(BrokerOrderParameters parameters)
		{
			if (parameters == null || string.IsNullOrEmpty(parameters.Account))
			{
				return;
			}

			if (base.InvokeRequired)
			{
				// Invoke runs synchronously on the UI thread and re-enters this method there, so
				// the tab loop below only ever runs on the thread that owns the control.
				base.Invoke(new MethodInvoker(() => this.SelectAccount(parameters)));
				return;
			}

			foreach (SuperTabItem tabItem in this.tabAccounts.Tabs)
			{
				if (tabItem != null && tabItem.Text == parameters.Account)
				{
					this.tabAccounts.SelectedTab = tabItem;
					// Stops at the first match, so if two tabs share a name, the earlier one in
					// tab order wins.
					break;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The busy loader's components are released only on an explicit Dispose, not from
			// finalization.
			if (disposing && this.busyLoader.Components != null)
			{
				this.busyLoader.Components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a fill-docked panel holding the tab control. SelectedTabIndex starts at -1 so
		/// that nothing is selected until the constructor adds tabs.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelEx1 = new PanelEx();
			this.tabAccounts = new SuperTabControl();
			this.panelEx1.SuspendLayout();
			((ISupportInitialize)this.tabAccounts).BeginInit();
			base.SuspendLayout();
			this.panelEx1.CanvasColor = SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.tabAccounts);
			this.panelEx1.DisabledBackColor = Color.Empty;
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(576, 347);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 5;
			this.tabAccounts.BackColor = Color.White;
			this.tabAccounts.ControlBox.CloseBox.Name = "";
			this.tabAccounts.ControlBox.MenuBox.Name = "";
			this.tabAccounts.ControlBox.Name = "";
			this.tabAccounts.ControlBox.SubItems.AddRange(new BaseItem[] { this.tabAccounts.ControlBox.MenuBox, this.tabAccounts.ControlBox.CloseBox });
			this.tabAccounts.Dock = DockStyle.Fill;
			this.tabAccounts.ForeColor = Color.Black;
			this.tabAccounts.HorizontalText = false;
			this.tabAccounts.Location = new Point(0, 0);
			this.tabAccounts.Name = "tabAccounts";
			this.tabAccounts.ReorderTabsEnabled = true;
			this.tabAccounts.SelectedTabFont = new Font("Segoe UI", 9f, FontStyle.Bold);
			this.tabAccounts.SelectedTabIndex = -1;
			this.tabAccounts.Size = new Size(576, 347);
			this.tabAccounts.TabAlignment = eTabStripAlignment.Top;
			this.tabAccounts.TabFont = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.tabAccounts.TabIndex = 0;
			this.tabAccounts.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			this.tabAccounts.Text = "tabAccounts";
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.panelEx1);
			this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = "CtlAccountsDetails";
			base.Size = new Size(576, 347);
			this.panelEx1.ResumeLayout(false);
			((ISupportInitialize)this.tabAccounts).EndInit();
			base.ResumeLayout(false);
		}

		internal static bool IsControlShown<T0>(T0 control, short key1, short key2) where T0 : Control
		{
			return control.Visible;
		}

		internal static bool FileExists<T0>(T0 path, int key1, int key2) where T0 : class
		{
			return File.Exists((string)(object)path);
		}

		internal static string ConcatText<T0, T1>(T1 first, T0 second, char key1, short key2) where T0 : class where T1 : class
		{
			return string.Concat((string)(object)first, (string)(object)second);
		}

		internal static void SetControlSize<T0>(T0 control, Size size, char key1, short key2) where T0 : Control
		{
			control.Size = size;
		}

		internal static ItemStyle GetItemStyle<T0>(T0 panel, char key1, int key2) where T0 : PanelEx
		{
			return panel.Style;
		}

		internal static void SetBorderType<T0>(T0 style, eBorderType borderType, short key1, char key2) where T0 : ItemStyle
		{
			style.Border = borderType;
		}

		internal static void SetAutoEllipsis<T0>(T0 label, bool autoEllipsis, char key1, char key2) where T0 : Label
		{
			label.AutoEllipsis = autoEllipsis;
		}

		internal static void SetExpandButtonType<T0>(T0 grid, ExpandButtonType buttonType, int key1, short key2) where T0 : SuperGridControl
		{
			grid.ExpandButtonType = buttonType;
		}

		internal static void SetItemName<T0, T1>(T0 item, T1 name, short key1, char key2) where T0 : BaseItem where T1 : class
		{
			item.Name = (string)(object)name;
		}

		internal static DevComponents.DotNetBar.SuperGrid.SortDirection GetSortDirection<T0>(T0 column, char key1, int key2) where T0 : GridColumn
		{
			return column.SortDirection;
		}

		internal static void SetElementTag<T0, T1>(T1 element, T0 tag, int key1, int key2) where T1 : GridElement
		{
			element.Tag = tag;
		}

		/// <summary>
		/// Application.DoEvents pumps queued window messages on the calling thread, so event
		/// handlers can run re-entrantly before this returns.
		/// </summary>
		internal static void ProcessPendingEvents(char key1, int key2)
		{
			Application.DoEvents();
		}

		internal static void SetColumnEditable<T0>(T0 column, bool editable, int key1, int key2) where T0 : GridColumn
		{
			column.AllowEdit = editable;
		}

		internal static string DecodeBytes<T0>(T0 encoding, byte[] bytes, int index, int count, short key1, char key2) where T0 : Encoding
		{
			return encoding.GetString(bytes, index, count);
		}

		internal static void SetSymbolSelection<T0, T1>(T1 depth, T0 selection, int key1, int key2) where T0 : SymbolSelection where T1 : MarketDepth
		{
			depth.SymbolSelection = selection;
		}

		internal static bool IsOrderPending<T0>(T0 order, char key1, char key2) where T0 : RealMarketOrder
		{
			return order.IsPending;
		}

		internal static DateTime GetBarDate<T0>(T0 bar, short key1, short key2) where T0 : BarInterface
		{
			return bar.Date;
		}

		internal static void SetRequestSide<T0>(T0 order, Side side, short key1, int key2) where T0 : RealMarketOrder
		{
			order.RequestSide = side;
		}

		internal static double GetMinimumTick<T0>(T0 selection, double price, int key1, short key2) where T0 : SymbolSelection
		{
			return selection.GetMinTick(price);
		}

		/// <summary>
		/// Enum.HasFlag is true only when every bit set in flag is also set in value.
		/// </summary>
		internal static bool HasEnumFlag<T0, T1>(T0 value, T1 flag, int key1, short key2) where T0 : Enum where T1 : Enum
		{
			return value.HasFlag(flag);
		}

		private static class TabColorPalette
		{
			/// <summary>
			/// Eight colors in a fixed order. Tabs take them in sequence.
			/// </summary>
			private static readonly eTabItemColor[] colors = new eTabItemColor[]
			{
				(eTabItemColor)16, (eTabItemColor)17, (eTabItemColor)18, (eTabItemColor)19,
				(eTabItemColor)20, (eTabItemColor)21, (eTabItemColor)22, (eTabItemColor)23
			};

			public static eTabItemColor GetColor(int index)
			{
				// The modulo wraps the index around the palette, for example index 9 gives 9 % 8 =
				// 1, which is the second color. A negative index would give a negative position.
				int position = index % colors.Length;
				return colors[position];
			}
		}
	}
}
