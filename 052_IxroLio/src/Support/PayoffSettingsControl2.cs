/*
 * Hosts three settings views, each inside its own rounded group panel, stacked as rows 0, 1 and 2
 * of one table layout: a template-settings view, a payoff settings panel and a template image
 * control. DisplaySettings passes the same strategy, template and chart settings to all three in
 * that order. ApplySettings applies them in the same order and stops at the first child that is
 * null or reports failure. It logs that case and returns false. A set of static helpers each wraps
 * one member access behind two key arguments, and a nested class holds chart values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using galdaLio;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Payoff.Controls;
using IxroLio.Payoff.Forms;
using GroupPanelState = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.InfoBarData.GroupPanelState;

namespace Support
{
	internal sealed partial class PayoffSettingsControl2 : UserControl, IPayoffSettingsView
	{
		private System.ComponentModel.IContainer components;
		private PayoffSettingsPanel2 payoffSettingsPanel;
		private beeUI.beeTableLayoutPanel tableLayoutPanel;
		private GroupPanel templateGroupPanel;
		private GroupPanel settingsGroupPanel;
		/// <summary>
		/// Created by the field initializer, which runs before the constructor body, so
		/// InitializeComponent can assign its Context, Panel and Images members directly.
		/// </summary>
		private GroupPanelState panelState = new GroupPanelState();

		/// <summary>
		/// Runs once, before the first instance is built, so this call always precedes the
		/// ComponentResourceManager use in InitializeComponent.
		/// </summary>
		static PayoffSettingsControl2()
		{
			PayoffSettingsControl.EnsureResourceResolver();
		}

		public PayoffSettingsControl2()
		{
			InitializeComponent();

			// These run after InitializeComponent and replace the back colors it assigned, so the
			// table's earlier ResolveSeriesColor value does not survive.
			tableLayoutPanel.BackColor = ColorSettingsControl.ResolveSeriesColor(507, 475);
			templateGroupPanel.BackColor = ColorSettingsControl.ResolveSeriesColor(398, 430);
			settingsGroupPanel.BackColor = ColorSettingsControl.ResolveSeriesColor(222, 254);

			// Overrides the Color.White and Color.Empty values set in InitializeComponent so the
			// group panels draw over their parent's background.
			panelState.Panel.BackColor = Color.Transparent;
			templateGroupPanel.CanvasColor = Color.Transparent;
			settingsGroupPanel.CanvasColor = Color.Transparent;
			panelState.Panel.CanvasColor = Color.Transparent;
		}

		#region IPayoffSettingsView Members
		/// <summary>
		/// Calls the three children in order: template settings first, then the payoff panel, then
		/// the image control. Context is cast to the interface before the call.
		/// </summary>
		public void DisplaySettings(StrategyContext strategy, PayoffChartTemplate settings, PortfolioViewHistoryDataSettings chartSettings)
		{
			((IPayoffSettingsView)panelState.Context).DisplaySettings(strategy, settings, chartSettings);
			payoffSettingsPanel.DisplaySettings(strategy, settings, chartSettings);
			panelState.Images.DisplaySettings(strategy, settings, chartSettings);
		}

		/// <summary>
		/// Builds a fresh list of the three children on each call and applies them in the same
		/// order as DisplaySettings. It returns true only when all three succeed. If the payoff
		/// panel returns false, the image control is never applied, while changes already made by
		/// the template-settings view stay in place.
		/// </summary>
		public bool ApplySettings(StrategyContext strategy, PayoffChartTemplate settings, PortfolioViewHistoryDataSettings chartSettings)
		{
			foreach (IPayoffSettingsView item in new List<IPayoffSettingsView> { panelState.Context, payoffSettingsPanel, panelState.Images })
			{
				if (item == null)
				{
					// A null child is logged and ends the loop at once, so no later child is
					// tried.
					IxroLio.Payoff.Resources.ctlXHistoryRiskReward.LogError<object, zalneBex.Logger>(ctlChartsCompound.GetLogger(336, '\u013F'), IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(10, 1, 1851093976), '\u01A7', 454);
					return false;
				}

				if (!item.ApplySettings(strategy, settings, chartSettings))
				{
					// Logs a child that rejected the settings, then returns false without applying
					// the remaining children.
					IxroLio.Payoff.Resources.ctlXHistoryRiskReward.LogError<object, zalneBex.Logger>(ctlChartsCompound.GetLogger(543, '\u0270'), ctlChartsCompound.DecodeStringTable(null, 1, 14L, 925477572), '\u021A', 635);
					return false;
				}
			}

			return true;
		}
		#endregion

	#region Dispose
		/// <summary>
		/// Only the components container is disposed here. Child controls in the Controls
		/// collection are disposed by the base Control.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
	#endregion

		#region InitializeComponent
		/// <summary>
		/// Creates every control first, then suspends layout on all containers so that adding and
		/// styling them triggers no intermediate layout passes. ResumeLayout(false) at the end
		/// resumes layout without forcing an immediate pass. Each ApplyResources call loads that
		/// control's resource entries under the given key.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayoffSettingsControl2));
			this.tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			this.templateGroupPanel = new GroupPanel();
			this.panelState.Context = new PayoffTemplateSettings();
			this.settingsGroupPanel = new GroupPanel();
			this.payoffSettingsPanel = new PayoffSettingsPanel2();
			this.panelState.Panel = new GroupPanel();
			this.panelState.Images = new PayoffTemplateControl();
			this.tableLayoutPanel.SuspendLayout();
			this.templateGroupPanel.SuspendLayout();
			this.settingsGroupPanel.SuspendLayout();
			this.panelState.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.BackColor = ColorSettingsControl.ResolveSeriesColor(924, 956);
			resources.ApplyResources(this.tableLayoutPanel, ctlChartsCompound.DecodeStringTable(null, 0, 12L, 925477669));
			this.tableLayoutPanel.Controls.Add(this.templateGroupPanel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.settingsGroupPanel, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.panelState.Panel, 0, 2);
			this.tableLayoutPanel.Name = ctlChartsCompound.DecodeStringTable(null, 3, 13L, 925477670);
			// 
			// templateGroupPanel
			// 
			this.templateGroupPanel.BackColor = ctlChartsCompound.GetLookupColor('N', '\0');
			this.templateGroupPanel.CanvasColor = Color.Empty;
			this.templateGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.templateGroupPanel.Controls.Add(this.panelState.Context);
			this.templateGroupPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.templateGroupPanel, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(14, 2, 1851093180));
			this.templateGroupPanel.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(4, 7, 1851093177);
			this.templateGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.templateGroupPanel.Style.BackColorGradientAngle = 90;
			this.templateGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.templateGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
			this.templateGroupPanel.Style.BorderBottomWidth = 1;
			this.templateGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.templateGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
			this.templateGroupPanel.Style.BorderLeftWidth = 1;
			this.templateGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
			this.templateGroupPanel.Style.BorderRightWidth = 1;
			this.templateGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
			this.templateGroupPanel.Style.BorderTopWidth = 1;
			this.templateGroupPanel.Style.CornerDiameter = 4;
			this.templateGroupPanel.Style.CornerType = eCornerType.Rounded;
			this.templateGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
			this.templateGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.templateGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.templateGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
			this.templateGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// panelState.Context
			// 
			this.panelState.Context.BackColor = ColorSettingsControl.ResolveSeriesColor(752, 720);
			resources.ApplyResources(this.panelState.Context, ctlChartsCompound.DecodeStringTable(null, 6, 14L, 925477687));
			this.panelState.Context.Name = ctlChartsCompound.DecodeStringTable(null, 2, 1L, 925477683);
			// 
			// settingsGroupPanel
			// 
			this.settingsGroupPanel.BackColor = ctlChartsCompound.GetLookupColor('\u0153', '\u011D');
			this.settingsGroupPanel.CanvasColor = Color.Empty;
			this.settingsGroupPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.settingsGroupPanel.Controls.Add(this.payoffSettingsPanel);
			this.settingsGroupPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.settingsGroupPanel, ctlChartsCompound.DecodeStringTable(null, 2, 12L, 925477785));
			this.settingsGroupPanel.Name = ctlChartsCompound.DecodeStringTable(null, 3, 7L, 925477784);
			this.settingsGroupPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.settingsGroupPanel.Style.BackColorGradientAngle = 90;
			this.settingsGroupPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.settingsGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
			this.settingsGroupPanel.Style.BorderBottomWidth = 1;
			this.settingsGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.settingsGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
			this.settingsGroupPanel.Style.BorderLeftWidth = 1;
			this.settingsGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
			this.settingsGroupPanel.Style.BorderRightWidth = 1;
			this.settingsGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
			this.settingsGroupPanel.Style.BorderTopWidth = 1;
			this.settingsGroupPanel.Style.CornerDiameter = 4;
			this.settingsGroupPanel.Style.CornerType = eCornerType.Rounded;
			this.settingsGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
			this.settingsGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.settingsGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.settingsGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
			this.settingsGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// payoffSettingsPanel
			// 
			this.payoffSettingsPanel.BackColor = Color.Transparent;
			resources.ApplyResources(this.payoffSettingsPanel, ctlChartsCompound.DecodeStringTable(null, 0, 15L, 925477689));
			this.payoffSettingsPanel.ForeColor = Color.White;
			this.payoffSettingsPanel.Name = ctlChartsCompound.DecodeStringTable(null, 7, 6L, 925477694);
			// 
			// panelState.Panel
			// 
			this.panelState.Panel.BackColor = Color.White;
			this.panelState.Panel.CanvasColor = Color.Empty;
			this.panelState.Panel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelState.Panel.Controls.Add(this.panelState.Images);
			this.panelState.Panel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(this.panelState.Panel, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(1, 6, 1851093180));
			this.panelState.Panel.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(1, 2, 1851093176);
			this.panelState.Panel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
			this.panelState.Panel.Style.BackColorGradientAngle = 90;
			this.panelState.Panel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelState.Panel.Style.BorderBottom = eStyleBorderType.Solid;
			this.panelState.Panel.Style.BorderBottomWidth = 1;
			this.panelState.Panel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelState.Panel.Style.BorderLeft = eStyleBorderType.Solid;
			this.panelState.Panel.Style.BorderLeftWidth = 1;
			this.panelState.Panel.Style.BorderRight = eStyleBorderType.Solid;
			this.panelState.Panel.Style.BorderRightWidth = 1;
			this.panelState.Panel.Style.BorderTop = eStyleBorderType.Solid;
			this.panelState.Panel.Style.BorderTopWidth = 1;
			this.panelState.Panel.Style.CornerDiameter = 4;
			this.panelState.Panel.Style.CornerType = eCornerType.Rounded;
			this.panelState.Panel.Style.TextAlignment = eStyleTextAlignment.Center;
			this.panelState.Panel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
			this.panelState.Panel.Style.TextLineAlignment = eStyleTextAlignment.Near;
			this.panelState.Panel.StyleMouseDown.CornerType = eCornerType.Square;
			this.panelState.Panel.StyleMouseOver.CornerType = eCornerType.Square;
			// 
			// panelState.Images
			// 
			this.panelState.Images.BackColor = Color.Transparent;
			resources.ApplyResources(this.panelState.Images, frmComparisonPayoffSettings.DecodeString(null, 1854200691, 5));
			this.panelState.Images.Name = frmComparisonPayoffSettings.DecodeString(null, 1854200702, 8);
			// 
			// PayoffSettingsControl2
			// 
			resources.ApplyResources(this, IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(12, 0, 1851094023));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel);
			this.DoubleBuffered = true;
			this.Name = IxroLio.Payoff.Controls.ctlXHistoryRiskReward.DecodeString(13, 7, 1851094059);
			this.tableLayoutPanel.ResumeLayout(false);
			this.templateGroupPanel.ResumeLayout(false);
			this.settingsGroupPanel.ResumeLayout(false);
			this.panelState.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Every helper below works the same way: it XORs its two key arguments and subtracts a
		/// constant, and it performs the wrapped access only for the expected result. For example,
		/// keyA 100 and keyB 12 give 104, then 0, so HasBasketTrades is returned. With keyB 13 the
		/// result is 1, so IsDisposed is returned. Any result outside 0 to 2 returns true.
		/// </summary>
		internal static bool IsContextRelevant<T0>(T0 context, int keyA, short keyB) where T0 : StrategyContext
		{
			switch ((keyB ^ keyA) - 104)
			{
				case 0:
					return context.HasBasketTrades;
				case 1:
					return context.IsDisposed;
				case 2:
					return context.IsCalendar;
				default:
					return true;
			}
		}

		/// <summary>
		/// Returns 5 unless keyA XOR keyB is exactly 61. For example, 60 and 1 give 61, so the real
		/// Interval is read.
		/// </summary>
		internal static int GetInterval<T0>(T0 periodicity, int keyA, short keyB) where T0 : DataFeed.PeriodicityPair
		{
			if ((keyB ^ keyA) - 61 != 0) return 5;

			return periodicity.Interval;
		}

		/// <summary>
		/// On a match, a format that is not a string becomes null through the as cast, and
		/// DateTime.ToString(null) then uses the general format.
		/// </summary>
		internal static string FormatDate<T0>(ref DateTime date, T0 format, char keyA, int keyB) where T0 : class
		{
			if ((keyA ^ keyB) - 83 != 0) return null;

			return date.ToString(format as string);
		}

		internal static int GetUnderlyingExcursionDays<T0>(T0 template, char keyA, short keyB) where T0 : PayoffChartTemplate
		{
			if ((keyA ^ keyB) - 52 != 0) return 1;

			return template.UnderlyingExcursionDays;
		}

		internal static int GetYear(ref DateTime date, short keyA, int keyB)
		{
			if ((keyA ^ keyB) - 89 != 0) return 5;

			return date.Year;
		}

		/// <summary>
		/// A mismatch returns 6 instead of the timer's interval, without touching the timer.
		/// </summary>
		internal static int GetTimerInterval<T0>(T0 timer, int keyA, int keyB) where T0 : System.Windows.Forms.Timer
		{
			if ((keyB ^ keyA) - 74 != 0) return 6;

			return timer.Interval;
		}

		/// <summary>
		/// Result 0 sets BorderWidth and result 1 sets MarkerSize. Any other result changes
		/// nothing.
		/// </summary>
		internal static void ApplyMarkerStyle<T0>(T0 properties, int value, int keyA, int keyB) where T0 : DataPointCustomProperties
		{
			switch ((keyB ^ keyA) - 10)
			{
				case 0:
					properties.BorderWidth = value;
					break;
				case 1:
					properties.MarkerSize = value;
					break;
			}
		}

		internal static ComboBox.ObjectCollection GetItems<T0>(T0 comboBox, char keyA, int keyB) where T0 : ComboBoxEx
		{
			if ((keyA ^ keyB) - 116 != 0) return null;

			return comboBox.Items;
		}

		internal static void SetRowHeight<T0>(T0 rowStyle, float height, int keyA, char keyB) where T0 : RowStyle
		{
			if ((keyB ^ keyA) - 81 == 0) rowStyle.Height = height;
		}

		/// <summary>
		/// A mismatch reports the text as empty. A non-string argument also counts as empty,
		/// because as yields null.
		/// </summary>
		internal static bool IsNullOrEmptyText<T0>(T0 text, char keyA, char keyB) where T0 : class
		{
			if ((keyA ^ keyB) - 78 != 0) return true;

			return string.IsNullOrEmpty(text as string);
		}

		internal static CultureInfo GetCulture(char keyA, int keyB)
		{
			if ((keyA ^ keyB) - 32 != 0) return null;

			return CultureInfo.InvariantCulture;
		}

		internal static void SetItemBorder<T0>(T0 style, eBorderType border, char keyA, char keyB) where T0 : ItemStyle
		{
			if ((keyA ^ keyB) - 68 == 0) style.Border = border;
		}

		/// <summary>
		/// Decrement on the wrapped value happens only on a match; otherwise the value is untouched
		/// and 2 is returned.
		/// </summary>
		internal static long DecrementValue<T0>(T0 value, short keyA, short keyB) where T0 : calneVo.ThreadSafeLong
		{
			if ((keyA ^ keyB) - 54 != 0) return 2L;

			return value.Decrement();
		}

		internal static int GetTickCount(char keyA, short keyB)
		{
			if ((keyB ^ keyA) - 46 != 0) return 6;

			return Environment.TickCount;
		}

		/// <summary>
		/// Results 0 to 4 pick one of five template flags. For example, keyA 80 and keyB 7 give 87,
		/// then 0, so SyncAtNow is returned. Out-of-range results return true.
		/// </summary>
		internal static bool GetPayoffFlag<T0>(T0 template, short keyA, char keyB) where T0 : PayoffChartTemplate
		{
			switch ((keyB ^ keyA) - 87)
			{
				case 0:
					return template.SyncAtNow;
				case 1:
					return template.ShowPaperTrading;
				case 2:
					return template.ShowCalendarEntryVolatility;
				case 3:
					return template.ShowProbabilityMap;
				case 4:
					return template.ShowTheoreticalExcursion;
				default:
					return true;
			}
		}

		internal static Guid GetSecurityId<T0>(T0 security, int keyA, int keyB) where T0 : galdaLio.Security
		{
			if ((keyA ^ keyB) - 101 != 0) return Guid.Empty;

			return security.ID;
		}

		/// <summary>
		/// A mismatch returns a fixed non-integer constant rather than a ceiling of the input.
		/// </summary>
		internal static double CeilingValue(double value, char keyA, char keyB)
		{
			if ((keyA ^ keyB) - 34 != 0) return 0.7268583955679844;

			return Math.Ceiling(value);
		}

		internal static void SetYValueType<T0>(T0 series, ChartValueType valueType, char keyA, short keyB) where T0 : Series
		{
			if ((keyB ^ keyA) - 27 == 0) series.YValueType = valueType;
		}

		internal static GammaScalpingPut GetPutOption<T0>(T0 scalping, short keyA, int keyB) where T0 : GammaScalping
		{
			if ((keyA ^ keyB) - 87 != 0) return null;

			return scalping.Put;
		}

		internal static HitTestResult HitTestChart<T0>(T0 chart, int x, int y, short keyA, char keyB) where T0 : Chart
		{
			if ((keyA ^ keyB) - 110 != 0) return null;

			return chart.HitTest(x, y);
		}

		/// <summary>
		/// On a match the text must be a string; otherwise the as cast gives null and PadLeft
		/// throws a NullReferenceException.
		/// </summary>
		internal static string PadLeftText<T0>(T0 text, int totalWidth, short keyA, char keyB) where T0 : class
		{
			if ((keyA ^ keyB) - 18 != 0) return null;

			return (text as string).PadLeft(totalWidth);
		}

		/// <summary>
		/// Set is called on the handle only on a match; a mismatch returns true without signalling.
		/// </summary>
		internal static bool SignalHandle<T0>(T0 handle, int keyA, int keyB) where T0 : System.Threading.EventWaitHandle
		{
			if ((keyB ^ keyA) - 23 != 0) return true;

			return handle.Set();
		}

		internal static string ScaleToText<T0>(double value, T0 format, int scale, int keyA, char keyB) where T0 : class
		{
			if ((keyB ^ keyA) - 74 != 0) return null;

			return calneVo.Extensions.ScaleString(value, format as string, scale);
		}

		/// <summary>
		/// The rectangle is passed by ref, so the height change reaches the caller's copy.
		/// </summary>
		internal static void SetRectangleHeight(ref Rectangle rectangle, int height, short keyA, char keyB)
		{
			if ((keyB ^ keyA) - 16 == 0) rectangle.Height = height;
		}

		internal static void SetHorizontalText<T0>(T0 tabControl, bool horizontal, int keyA, char keyB) where T0 : SuperTabControl
		{
			if ((keyB ^ keyA) - 14 == 0) tabControl.HorizontalText = horizontal;
		}

		internal static DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable GetControlBoxColorTable<T0>(T0 colorTable, short keyA, char keyB) where T0 : DevComponents.DotNetBar.Rendering.SuperTabColorTable
		{
			if ((keyB ^ keyA) - 106 != 0) return null;

			return colorTable.ControlBoxDefault;
		}

		internal static byte[] ToByteArray<T0>(T0 stream, char keyA, char keyB) where T0 : System.IO.MemoryStream
		{
			if ((keyB ^ keyA) - 103 != 0) return null;

			return stream.ToArray();
		}

		internal static SubItemsCollection GetTabItems<T0>(T0 tabControl, int keyA, short keyB) where T0 : SuperTabControl
		{
			if ((keyB ^ keyA) - 88 != 0) return null;

			return tabControl.Tabs;
		}

		internal static void SetGlobalItem<T0>(T0 item, bool globalItem, int keyA, char keyB) where T0 : BaseItem
		{
			if ((keyB ^ keyA) - 91 == 0) item.GlobalItem = globalItem;
		}

		internal static void SetAccessibleRole<T0>(T0 control, AccessibleRole role, int keyA, char keyB) where T0 : Control
		{
			if ((keyB ^ keyA) - 41 == 0) control.AccessibleRole = role;
		}

		internal static void SetColorSchemeStyle<T0>(T0 panel, eDotNetBarStyle style, int keyA, char keyB) where T0 : PanelControl
		{
			if ((keyB ^ keyA) - 70 == 0) panel.ColorSchemeStyle = style;
		}

		internal static Color GetForeColor<T0>(T0 control, char keyA, char keyB) where T0 : Control
		{
			if ((keyB ^ keyA) - 104 != 0) return Color.Empty;

			return control.ForeColor;
		}

		/// <summary>
		/// Result 0 sets only the bottom border and result 1 only the top. Other results leave the
		/// style unchanged.
		/// </summary>
		internal static void SetBorderSides<T0>(T0 style, eStyleBorderType border, int keyA, char keyB) where T0 : ElementStyle
		{
			switch ((keyB ^ keyA) - 2)
			{
				case 0:
					style.BorderBottom = border;
					break;
				case 1:
					style.BorderTop = border;
					break;
			}
		}

		internal static ElementStyle GetMouseDownStyle<T0>(T0 panel, int keyA, short keyB) where T0 : PanelControl
		{
			if ((keyA ^ keyB) - 121 != 0) return null;

			return panel.StyleMouseDown;
		}

		/// <summary>
		/// Results 0 to 3 set ShowAtExpiry, SyncAtNow, ShowBEPs or ShowLegs to the given value.
		/// Other results set nothing.
		/// </summary>
		internal static void ApplyChartFlags<T0>(T0 template, bool value, char keyA, int keyB) where T0 : PayoffChartTemplate
		{
			switch ((keyA ^ keyB) - 17)
			{
				case 0:
					template.ShowAtExpiry = value;
					break;
				case 1:
					template.SyncAtNow = value;
					break;
				case 2:
					template.ShowBEPs = value;
					break;
				case 3:
					template.ShowLegs = value;
					break;
			}
		}

		internal static PortfolioViewHistoryDataSettings GetHistorySettings<T0>(T0 settings, char keyA, int keyB) where T0 : StrategySettings
		{
			if ((keyA ^ keyB) - 22 != 0) return null;

			return settings.HistoryDataSettings;
		}

		/// <summary>
		/// The manager call is made only on a match, with the control and the settings passed
		/// through unchanged.
		/// </summary>
		internal static void ApplyAmbientSettings<T0, T1>(T1 manager, T0 control, eAmbientSettings settings, char keyA, short keyB) where T0 : Control where T1 : StyleManagerAmbient
		{
			if ((keyA ^ keyB) - 51 == 0) manager.SetEnableAmbientSettings(control, settings);
		}

		/// <summary>
		/// Results 0 to 2 return the top background, grid or disabled color. Anything else returns
		/// Color.Empty.
		/// </summary>
		internal static Color GetBackgroundColor<T0>(T0 settings, short keyA, char keyB) where T0 : PortfolioViewHistoryDataSettings
		{
			switch ((keyB ^ keyA) - 18)
			{
				case 0:
					return settings.BackgroundTopColor;
				case 1:
					return settings.GridColor;
				case 2:
					return settings.DisabledColor;
				default:
					return Color.Empty;
			}
		}

		internal static void SetImeMode<T0>(T0 label, ImeMode mode, char keyA, char keyB) where T0 : Label
		{
			if ((keyA ^ keyB) - 76 == 0) label.ImeMode = mode;
		}
		#endregion

		internal sealed partial class PayoffChartData
		{
			/// <summary>
			/// Plain assembly-visible fields with no validation. Arrays, lists, Range and Label
			/// start as null, and IsValid starts as false until a caller assigns them.
			/// </summary>
			internal double[] PriceValues;
			internal DateTime StartDate;
			internal double MinimumValue;
			internal IList<double> Levels;
			internal DateTime EndDate;
			internal double[] PayoffValues;
			internal bool IsValid;
			internal double MaximumValue;
			internal double StepValue;
			internal Tuple<double, double> Range;
			internal double CurrentPrice;
			internal IList<double> BreakEvens;
			internal double Offset;
			internal string Label;

			/// <summary>
			/// Leaves every field at its default value; callers fill the fields directly.
			/// </summary>
			internal PayoffChartData()
			{
			}
		}
	}
}
