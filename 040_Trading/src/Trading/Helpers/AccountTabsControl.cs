/*
 * Builds a tabbed view with one tab for each account snapshot in the dictionary, each tab holding
 * a SummaryPanel that fills it. InitializeComponent must run first because it creates the panel
 * and tab control held in layout, which the constructor then styles and fills. SelectAccount later
 * switches to the tab whose text matches an order's account, moving the call onto the UI thread
 * when needed.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using Evdalor.Controls;
using Evdalor.Resources;

namespace Trading.Helpers
{
	internal sealed partial class AccountTabsControl : AccountsDetailsControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Holds the container panel and tab control created in InitializeComponent; neither exists
		/// before that call.
		/// </summary>
		private ControlUtilities.TabPanelContext layout = new ControlUtilities.TabPanelContext();

		public AccountTabsControl(ConcurrentDictionary<string, QuoteSnapshot> accounts, ControlUtilities utilities)
		{
			InitializeComponent();
			SuperTabLinearGradientColorTable background = layout.SuperTabControl.TabStripColor.Background;
			MetroColorGeneratorParameters metroParameters = StyleManager.MetroColorGeneratorParameters;
			background.Colors = new Color[] { metroParameters.CanvasColor };
			SuperTabControlBoxStateColorTable controlBoxColors = layout.SuperTabControl.TabStripColor.ControlBoxDefault;
			metroParameters = StyleManager.MetroColorGeneratorParameters;
			// Picks one of two control-box images depending on whether the canvas color's
			// luminance is above 127.
			controlBoxColors.Image = CtlLogin.GetColorLuminance(metroParameters.CanvasColor, 'D', 10) > 127 ? ErrorMessages.ChooseStatusColor('ɯ', 557) : ErrorMessages.ChooseBackColor(645, 641);
			if (accounts != null && accounts.Count > 0)
			{
				int colorIndex = 0;
				// Sorting by key fixes both tab order and color: the first key gets Blue and the
				// ninth wraps back to Blue.
				foreach (KeyValuePair<string, QuoteSnapshot> account in accounts.OrderBy(pair => pair.Key))
				{
					SuperTabItem tab = layout.SuperTabControl.CreateTab(account.Key);
					if (tab != null)
					{
						tab.PredefinedColor = TabItemColors.ColorAt(colorIndex++);
						tab.Tag = null;
						// Selecting the new tab makes SelectedPanel return that tab's panel, so
						// the summary is added to the right panel.
						layout.SuperTabControl.SelectedTab = tab;
						SuperTabControlPanel panel = layout.SuperTabControl.SelectedPanel as SuperTabControlPanel;
						if (panel != null)
						{
							panel.Tag = null;
						}
						UserControl content = new SummaryPanel(account.Value, utilities)
						{
							Dock = DockStyle.Fill
						};
						panel.Controls.Add(content);
					}
				}
			}
			// The loop leaves the last tab selected, so the first one is reselected here.
			if (layout.SuperTabControl.Tabs.Count > 0)
			{
				layout.SuperTabControl.SelectedTabIndex = 0;
			}
		}

		public override void SelectAccount(BrokerOrderParameters b)
		{
			if (b == null || string.IsNullOrEmpty(b.Account))
			{
				return;
			}
			if (InvokeRequired)
			{
				// Invoke blocks the caller until the selection finishes on the UI thread.
				Invoke(new MethodInvoker(() => SelectAccount(b)));
				return;
			}
			foreach (SuperTabItem tab in layout.SuperTabControl.Tabs)
			{
				// Uses an exact, case-sensitive match and stops at the first hit; if nothing
				// matches, the selection stays as it was.
				if (tab != null && tab.Text == b.Account)
				{
					layout.SuperTabControl.SelectedTab = tab;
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
			layout.PanelEx = new PanelEx();
			layout.SuperTabControl = new SuperTabControl();
			layout.PanelEx.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)layout.SuperTabControl).BeginInit();
			SuspendLayout();
			layout.PanelEx.CanvasColor = ErrorMessages.ChooseBackColor(567, 562);
			layout.PanelEx.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			layout.PanelEx.Controls.Add(layout.SuperTabControl);
			layout.PanelEx.DisabledBackColor = Color.Empty;
			layout.PanelEx.Dock = DockStyle.Fill;
			layout.PanelEx.Location = new Point(0, 0);
			layout.PanelEx.Name = ConfigLoader.DecodeString(null, 14, 2, 939903881);
			layout.PanelEx.Size = new Size(576, 347);
			layout.PanelEx.Style.Alignment = StringAlignment.Center;
			layout.PanelEx.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			layout.PanelEx.Style.Border = eBorderType.SingleLine;
			layout.PanelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			layout.PanelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			layout.PanelEx.Style.GradientAngle = 90;
			layout.PanelEx.TabIndex = 5;
			layout.SuperTabControl.BackColor = ErrorMessages.ChooseBackColor(864, 868);
			layout.SuperTabControl.ControlBox.CloseBox.Name = ConfigLoader.DecodeString(null, 4, 7, 939903888);
			layout.SuperTabControl.ControlBox.MenuBox.Name = ConfigLoader.DecodeString(null, 3, 2, 939903893);
			layout.SuperTabControl.ControlBox.Name = ConfigLoader.DecodeString(null, 5, 5, 939903890);
			layout.SuperTabControl.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				layout.SuperTabControl.ControlBox.MenuBox,
				layout.SuperTabControl.ControlBox.CloseBox
			});
			layout.SuperTabControl.Dock = DockStyle.Fill;
			layout.SuperTabControl.ForeColor = ErrorMessages.ChooseStatusColor('Ǉ', 389);
			layout.SuperTabControl.HorizontalText = false;
			layout.SuperTabControl.Location = new Point(0, 0);
			layout.SuperTabControl.Name = MarketDataFeed.LookupString(325513905, '¦', 2);
			layout.SuperTabControl.ReorderTabsEnabled = true;
			layout.SuperTabControl.SelectedTabFont = new Font(MarketDataFeed.LookupString(325513926, 'õ', 6), 9f, FontStyle.Bold);
			layout.SuperTabControl.SelectedTabIndex = -1;
			layout.SuperTabControl.Size = new Size(576, 347);
			layout.SuperTabControl.TabAlignment = eTabStripAlignment.Top;
			layout.SuperTabControl.TabFont = new Font(MarketDataFeed.LookupString(325513921, '\u009E', 1), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			layout.SuperTabControl.TabIndex = 0;
			layout.SuperTabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			layout.SuperTabControl.Text = ConfigLoader.DecodeString(null, 11, 4, 939903894);
			AutoScaleDimensions = new SizeF(7f, 14f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(layout.PanelEx);
			Font = new Font(MarketDataFeed.LookupString(325513928, 'Ó', 8), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = ConfigLoader.DecodeString(null, 15, 7, 939903846);
			Size = new Size(576, 347);
			layout.PanelEx.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)layout.SuperTabControl).EndInit();
			ResumeLayout(false);
		}

		private static class TabItemColors
		{
			private static readonly eTabItemColor[] colors = new eTabItemColor[]
			{
				eTabItemColor.BlueWithBackground,
				eTabItemColor.YellowWithBackground,
				eTabItemColor.GreenWithBackground,
				eTabItemColor.OrangeWithBackground,
				eTabItemColor.RedWithBackground,
				eTabItemColor.PurpleWithBackground,
				eTabItemColor.CyanWithBackground,
				eTabItemColor.MagentaWithBackground
			};

			public static eTabItemColor ColorAt(int index)
			{
				// The modulo wraps the index around the eight colors: index 9 gives 9 % 8 = 1,
				// which is Yellow.
				return colors[index % colors.Length];
			}
		}

		internal sealed class SafeFlagHolder
		{
			public calneVo.ThreadSafeBool flag;
		}
	}
}
