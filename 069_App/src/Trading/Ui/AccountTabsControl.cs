/*
 * Shows one tab per account, each holding a property grid for that account's summary. The
 * constructor builds the tabs in key order, colors them from a cycling palette and themes the tab
 * strip from the style manager's canvas color. SelectAccount later brings a named account's tab to
 * the front from any thread.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Trading.Ui
{
	internal sealed partial class AccountTabsControl : AccountsDetailsControl
	{
		private IContainer components;
		private PanelEx panelEx;
		private SuperTabControl superTabControl;

		public AccountTabsControl(ConcurrentDictionary<string, AccountSummary> settings)
		{
			InitializeComponent();
			// With no accounts, the control keeps an empty tab strip and its default colors.
			if (settings == null || settings.Count < 1)
			{
				return;
			}
			int num = 0;
			// Sorting by key gives a stable tab order, and so each account keeps the same color.
			foreach (KeyValuePair<string, AccountSummary> item in from x in settings
				orderby x.Key
				select x)
			{
				BaseItem baseItem = superTabControl.CreateTab(item.Key);
				if (baseItem is SuperTabItem)
				{
					SuperTabItem tab = (SuperTabItem)baseItem;
					tab.PredefinedColor = TabColorPalette.GetTabColor(num++);
					tab.Tag = null;
					// Selecting the new tab makes SelectedPanel return that tab's panel, which is
					// where the grid is placed.
					superTabControl.SelectedTab = tab;
					SuperTabControlPanel obj = superTabControl.SelectedPanel as SuperTabControlPanel;
					if (obj != null)
					{
						obj.Tag = null;
					}
					PropertyGridControl grid = new PropertyGridControl(item.Value);
					grid.Dock = DockStyle.Fill;
					obj.Controls.Add(grid);
				}
			}
			SuperTabLinearGradientColorTable superTabLinearGradientColorTable = superTabControl.TabStripColor.Background;
			Color[] array = new Color[1];
			Color[] array2 = array;
			int num2 = 0;
			MetroColorGeneratorParameters metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
			array2[num2] = metroColorGeneratorParameters.CanvasColor;
			superTabLinearGradientColorTable.Colors = array;
			SuperTabControlBoxStateColorTable controlBoxDefault = superTabControl.TabStripColor.ControlBoxDefault;
			metroColorGeneratorParameters = StyleManager.MetroColorGeneratorParameters;
			// Picks the control box glyph color for contrast with the canvas: a luminance of 200
			// gives black, and 100 gives white.
			controlBoxDefault.Image = calneVo.Extensions.Luminance(metroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;
			// Leaves the first tab selected instead of the last one created.
			if (superTabControl.Tabs.Count > 0)
			{
				superTabControl.SelectedTabIndex = 0;
			}
		}

		public override void SelectAccount(BrokerOrderParameters settings)
		{
			if (settings == null || string.IsNullOrEmpty(settings.Account))
			{
				return;
			}
			// Re-runs the call on the UI thread, since the tabs may only be changed there.
			if (base.InvokeRequired)
			{
				Invoke(new MethodInvoker(() => SelectAccount(settings)));
				return;
			}
			foreach (object item in superTabControl.Tabs)
			{
				SuperTabItem tab = item as SuperTabItem;
				// Tabs are matched by their text, which is the account key; an unknown account
				// leaves the selection unchanged.
				if (tab != null && tab.Text == settings.Account)
				{
					superTabControl.SelectedTab = tab;
					break;
				}
			}
		}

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
			panelEx = new PanelEx();
			superTabControl = new SuperTabControl();
			panelEx.SuspendLayout();
			((ISupportInitialize)superTabControl).BeginInit();
			SuspendLayout();
			panelEx.CanvasColor = SystemColors.Control;
			panelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			panelEx.Controls.Add(superTabControl);
			panelEx.DisabledBackColor = Color.Empty;
			panelEx.Dock = DockStyle.Fill;
			panelEx.Location = new Point(0, 0);
			panelEx.Name = SymbolDetailsPanel.DecodeString(1063057807, 6, 11);
			panelEx.Size = new Size(829, 542);
			panelEx.Style.Alignment = StringAlignment.Center;
			panelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			panelEx.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			panelEx.Style.Border = eBorderType.SingleLine;
			panelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			panelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			panelEx.Style.GradientAngle = 90;
			panelEx.TabIndex = 0;
			superTabControl.ControlBox.CloseBox.Name = QuoteRecord.DecodeString(7, 1849357032, '\u0014');
			superTabControl.ControlBox.MenuBox.Name = QuoteRecord.DecodeString(5, 1849357034, '1');
			superTabControl.ControlBox.Name = QuoteRecord.DecodeString(4, 1849357035, '\'');
			superTabControl.ControlBox.SubItems.AddRange(new BaseItem[] { superTabControl.ControlBox.MenuBox, superTabControl.ControlBox.CloseBox });
			superTabControl.Dock = DockStyle.Fill;
			superTabControl.HorizontalText = false;
			superTabControl.Location = new Point(0, 0);
			superTabControl.Name = LannoVia.Properties.Resources.DecryptString(864817607, 12L, null, 7);
			superTabControl.ReorderTabsEnabled = true;
			superTabControl.SelectedTabFont = new Font(OrderEntryPanel.DecodeString('¥', 2, 1955417611), 9f, FontStyle.Bold);
			superTabControl.SelectedTabIndex = -1;
			superTabControl.Size = new Size(829, 542);
			superTabControl.TabAlignment = eTabStripAlignment.Top;
			superTabControl.TabFont = new Font(OrderEntryPanel.DecodeString('A', 3, 1955417610), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			superTabControl.TabIndex = 0;
			superTabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			superTabControl.Text = QuoteRecord.DecodeString(3, 1849357735, '\u000F');
			AutoScaleDimensions = new SizeF(7f, 14f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panelEx);
			DoubleBuffered = true;
			Font = new Font(OrderEntryPanel.DecodeString('J', 5, 1955417612), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = LannoVia.Resources.ErrCodes.DecodeString(268000441, 7, 3, 8);
			Size = new Size(829, 542);
			panelEx.ResumeLayout(false);
			((ISupportInitialize)superTabControl).EndInit();
			ResumeLayout(false);
		}

		private static class TabColorPalette
		{
			private static readonly eTabItemColor[] colors = new eTabItemColor[]
			{
				(eTabItemColor)16,
				(eTabItemColor)17,
				(eTabItemColor)18,
				(eTabItemColor)19,
				(eTabItemColor)20,
				(eTabItemColor)21,
				(eTabItemColor)22,
				(eTabItemColor)23
			};

			public static eTabItemColor GetTabColor(int index)
			{
				// The modulo repeats the eight colors, so index 9 gets the second entry.
				return colors[index % colors.Length];
			}
		}
	}
}
