/*
 * Builds a tabbed view with one tab per account, ordered by account key, each tab filling with an
 * order-details panel for that account's metrics and the shared orders object. The tab control
 * lives in a component holder: InitializeComponent creates and lays it out, the constructor themes
 * it and adds the tabs, and Dispose releases the holder's components. SelectAccount can be called
 * from any thread and moves the selection to the tab whose text equals the requested account id.
 * The class also carries static one-line helpers that read or set a property or forward to a
 * library call.
 */
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AccountTabs
{
	internal sealed class AccountTabsControl : AccountsDetailsControl
	{
		/// <summary>
		/// Gives each tab a color by its position, wrapping around the eight entries.
		/// </summary>
		private static class TabColorCycle
		{
			private static readonly eTabItemColor[] Colors = new[]
			{
				eTabItemColor.Green,
				eTabItemColor.Lime,
				eTabItemColor.Yellow,
				eTabItemColor.Orange,
				eTabItemColor.Red,
				eTabItemColor.Pink,
				eTabItemColor.Purple,
				eTabItemColor.Blue
			};

			public static eTabItemColor PickColor(int index)
			{
				// Wraps the index with a remainder, so index 9 gives 9 % 8 = 1, Lime; a negative
				// index gives a negative remainder and throws.
				var i = index % Colors.Length;
				return Colors[i];
			}
		}

		private PanelEx panel;
		/// <summary>
		/// Holds the tab control; Dispose releases this holder's Components.
		/// </summary>
		private BarFeedSession.ComponentHolder components = new BarFeedSession.ComponentHolder();

		public AccountTabsControl(ConcurrentDictionary<string, ViewMetrics> accounts, PropertyHelpers orders)
		{
			// Must run first, since it creates the tab control that every later line reads.
			InitializeComponent();

			MetroColorGeneratorParameters colorParameters = ThemeHelper.GetMetroColorParameters(992, 908);
			this.components.TabControl.TabStripColor.Background.Colors = new Color[] { colorParameters.CanvasColor };

			colorParameters = ThemeHelper.GetMetroColorParameters(4, 104);
			// Chooses between two images by whether the luminance bucket of the canvas color is
			// above 127.
			BarFeedSession.GetControlBoxState(this.components.TabControl.TabStripColor, 587, 619).Image =
				Point3D.GetLuminanceBucket(colorParameters.CanvasColor, 13, 40) > 127
					? Evdalor.Resources.ErrorMessages.GetColor(83, 211)
					: Evdalor.Resources.ErrorMessages.GetColor(802, 860);

			// With a null or empty dictionary no tabs are made, and the check below then skips
			// selecting one.
			if (accounts != null && accounts.Count > 0)
			{
				int index = 0;
				// Sorting by key fixes the tab order and so the color each account gets, whatever
				// order the dictionary enumerates in.
				foreach (var account in accounts.OrderBy(x => x.Key))
				{
					SuperTabItem tabItem = this.components.TabControl.CreateTab(account.Key);

					if (tabItem != null)
					{
						// The index only advances for tabs that were created, so a null tab does
						// not skip a color.
						tabItem.PredefinedColor = TabColorCycle.PickColor(index++);
						tabItem.Tag = null;

						// Selecting the new tab first is how SelectedPanel comes to refer to this
						// tab's panel.
						this.components.TabControl.SelectedTab = tabItem;

						PanelControl tabPanel = this.components.TabControl.SelectedPanel;

						if (tabPanel is SuperTabControlPanel)
						{
							(tabPanel as SuperTabControlPanel).Tag = null;

						}

						UserControl accountDetails = new OrderDetailsPanel(account.Value, orders) { Dock = DockStyle.Fill };
						tabPanel.Controls.Add(accountDetails as OrderDetailsPanel);
					}

				}
			}

			// The loop leaves the last created tab selected; this moves the selection back to the
			// first.
			if (this.components.TabControl.Tabs.Count > 0)
				this.components.TabControl.SelectedTabIndex = 0;
		}

		public override void SelectAccount(BrokerOrderParameters parameters)
		{
			if (parameters == null)
				return;
			if (Point3D.IsBlankText(parameters.AccountId, 876, 852))
				return;
			// Posts the same call to the UI thread and returns at once without waiting for it to
			// run.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(() => this.SelectAccount(parameters)));
				return;
			}

			// Compares the tab text with the account id; the first match is selected, and with no
			// match the selection stays as it was.
			foreach (BaseItem item in this.components.TabControl.Tabs)
			{
				if ((item as SuperTabItem) == null)
				{
					continue;
				}
				else
				{
					if ((item as SuperTabItem).Text == parameters.AccountId)
					{
						this.components.TabControl.SelectedTab = (item as SuperTabItem);
						break;
					}
				}
			}
		}	

		#region IDisposabile members

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only managed components are released, and only on an explicit dispose.
				if (components.Components != null)
					components.Components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion		

		/// <summary>
		/// Layout is suspended while properties are set and resumed at the end, and the tab
		/// control's BeginInit and EndInit bracket its setup.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel = new PanelEx();
			this.components.TabControl = new SuperTabControl();
			this.panel.SuspendLayout();
			((ISupportInitialize)this.components.TabControl).BeginInit();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.CanvasColor = ThemeHelper.GetDefaultColor(908, 'ϖ');
			this.panel.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
			this.panel.Controls.Add(this.components.TabControl);
			this.panel.DisabledBackColor = Color.Empty;
			this.panel.Dock = DockStyle.Fill;
			this.panel.Location = new Point(0, 0);
			this.panel.Name = EmbeddedResources.DecodeStringEntry(7, null, 1020556454);
			this.panel.Size = new System.Drawing.Size(576, 347);
			this.panel.Style.Alignment = StringAlignment.Center;
			this.panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panel.Style.Border = eBorderType.SingleLine;
			this.panel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panel.Style.GradientAngle = 90;
			this.panel.TabIndex = 5;
			// 
			// tab control
			// 
			this.components.TabControl.BackColor = Evdalor.Resources.ErrorMessages.GetColor(139, 245);
			this.components.TabControl.ControlBox.CloseBox.Name = EmbeddedResources.DecodeStringEntry(5, null, 1020556400);
			this.components.TabControl.ControlBox.MenuBox.Name = EmbeddedResources.DecodeStringEntry(7, null, 1020556402);
			this.components.TabControl.ControlBox.Name = EmbeddedResources.DecodeStringEntry(0, null, 1020556405);
			this.components.TabControl.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				this.components.TabControl.ControlBox.MenuBox,
				this.components.TabControl.ControlBox.CloseBox
			});
			this.components.TabControl.Dock = DockStyle.Fill;
			this.components.TabControl.ForeColor = Evdalor.Resources.ErrorMessages.GetColor(265, 393);
			this.components.TabControl.HorizontalText = false;
			this.components.TabControl.Location = new Point(0, 0);
			this.components.TabControl.Name = EmbeddedResources.DecodeStringEntry(0, null, 1020556453);
			this.components.TabControl.ReorderTabsEnabled = true;
			this.components.TabControl.SelectedTabFont = new System.Drawing.Font(EmbeddedResources.DecodeStringEntry(0, null, 1020556292), 9F, FontStyle.Bold);
			this.components.TabControl.SelectedTabIndex = -1;
			this.components.TabControl.Size = new System.Drawing.Size(576, 347);
			this.components.TabControl.TabAlignment = eTabStripAlignment.Top;
			this.components.TabControl.TabFont = new System.Drawing.Font(EmbeddedResources.DecodeStringEntry(3, null, 1020556295), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.components.TabControl.TabIndex = 0;
			this.components.TabControl.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			this.components.TabControl.Text = EmbeddedResources.DecodeStringEntry(1, null, 1020556407);
			// 
			// control
			// 
			this.AutoScaleDimensions = new SizeF(7F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.panel);
			this.Font = new System.Drawing.Font(EmbeddedResources.DecodeStringEntry(4, null, 1020556288), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.Name = EmbeddedResources.DecodeStringEntry(2, null, 1020556377);
			this.Size = new System.Drawing.Size(576, 347);
			this.panel.ResumeLayout(false);
			((ISupportInitialize)this.components.TabControl).EndInit();
			this.ResumeLayout(false);
		}

		internal static Color GetCanvasColor(ref MetroColorGeneratorParameters parameters, char check1, short check2)
		{
			return parameters.CanvasColor;
		}

		internal static TableLayoutControlCollection GetTableControls<T0>(T0 tablePanel, int check1, short check2) where T0 : TableLayoutPanel
		{
			return tablePanel.Controls;
		}

		internal static void SetCornerType<T0>(T0 style, eCornerType cornerType, char check1, char check2) where T0 : ElementStyle
		{
			style.CornerType = cornerType;
		}

		internal static void SetSelectedIndex<T0>(T0 list, int index, char check1, char check2) where T0 : ListControl
		{
			list.SelectedIndex = index;
		}

		internal static bool HasValidPrice(double price, char check1, int check2)
		{
			return calneVo.Extensions.IsValidPrice(price);
		}

		/// <summary>
		/// Casts both arguments to string, so any other reference type throws an
		/// InvalidCastException.
		/// </summary>
		internal static string CombinePaths<T0, T1>(T0 first, T1 second, int check1, char check2) where T0 : class where T1 : class
		{
			return Path.Combine((string)(object)first, (string)(object)second);
		}

		internal static string GetCurrencyCode<T0>(T0 symbol, short check1, int check2) where T0 : SymbolSelection
		{
			return symbol.CurrencyCode;
		}

		internal static void SetHotTrackingStyle<T0>(T0 button, eHotTrackingStyle style, int check1, short check2) where T0 : ButtonX
		{
			button.HotTrackingStyle = style;
		}

		internal static void SetDisabledBackColor<T0>(T0 panelEx, Color color, int check1, int check2) where T0 : PanelEx
		{
			panelEx.DisabledBackColor = color;
		}

		internal static void SetGradientAngle<T0>(T0 style, int angle, char check1, short check2) where T0 : ItemStyle
		{
			style.GradientAngle = angle;
		}

		internal static double GetRoundedTick(double price, double tickSize, int check1, char check2)
		{
			return calneVo.Extensions.RoundTick(price, tickSize);
		}

		internal static SubItemsCollection GetTabItems<T0>(T0 tabControl, int check1, char check2) where T0 : SuperTabControl
		{
			return tabControl.Tabs;
		}

		internal static System.Drawing.Font GetControlFont<T0>(T0 control, short check1, int check2) where T0 : Control
		{
			return control.Font;
		}

		internal static GridFilter GetGridFilter<T0>(T0 gridPanel, char check1, short check2) where T0 : GridPanel
		{
			return gridPanel.Filter;
		}

		internal static int GetAvailableBytes<T0>(T0 socket, int check1, short check2) where T0 : Socket
		{
			return socket.Available;
		}

		/// <summary>
		/// The format is cast to string and the argument boxed before being handed to DebugFormat.
		/// </summary>
		internal static void LogDebug<T0, T1, T2>(T2 logger, T1 format, T0 argument, short check1, short check2) where T1 : class where T2 : zalneBex.Logger
		{
			logger.DebugFormat((string)(object)format, (object)argument);
		}

		internal static string GetExceptionMessage<T0>(T0 exception, int check1, char check2) where T0 : Exception
		{
			return exception.Message;
		}

		internal static Task CreateDelay(int milliseconds, int check1, int check2)
		{
			return Task.Delay(milliseconds);
		}

		internal static SymbolSelection GetHistoricalSymbol<T0>(T0 symbol, char check1, int check2) where T0 : SymbolSelection
		{
			return symbol.HistoricalDataSymbol;
		}

		internal static DateTime AddHoursToDate(ref DateTime date, double hours, int check1, short check2)
		{
			return date.AddHours(hours);
		}

		internal static void SetBarHigh<T0>(T0 bar, double high, short check1, int check2) where T0 : BarInterface
		{
			bar.High = high;
		}

		internal static int GetLength<T0>(T0 text, int check1, char check2) where T0 : class
		{
			// Casts to string before reading Length; a null text throws and a non-string throws an
			// InvalidCastException.
			return ((string)(object)text).Length;
		}
	}
}
