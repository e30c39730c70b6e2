/*
 * Hosts a hedging-mode settings panel whose drop-down offers two hedge modes and pushes the chosen
 * one onto the strategy, plus a set of small static helpers. Listeners subscribe through the
 * add/remove methods and are notified whenever the selection changes. A full redraw selects the
 * entry matching the strategy's stored HedgeMode. ApplyAutoHedgeMode and SaveHedgeMode copy mode
 * values between strategy and bc, both returning early unless both objects and their Settings
 * exist.
 */
using System;
using System.Collections;
using System.ComponentModel;
using galdaLio.Resources;
using galdaLio;
using IxroLio.UI.Controls.Parts;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using zalneBex;
using System.Threading;

namespace Charting {
	internal sealed class HedgeSettingsPanel : GridViewBase {
		private EventHandler<EventArgs> settingsChanged;
		private Label lblHedgingMode;
		private ComboBoxEx cmbHedgingMode;

		/// <summary>
		/// Lock-free subscribe: combines the handler into a snapshot and publishes it only if the
		/// field still holds that snapshot, retrying when another thread changed it in between.
		/// </summary>
		public void AddSettingsChangedHandler(EventHandler<EventArgs> handler) {
			EventHandler<EventArgs> current = settingsChanged;
			EventHandler<EventArgs> original;
			do
			{
				original = current;
				EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(original, handler);
				current = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref settingsChanged, combined, original);
			}
			while (current != original);
		}

		/// <summary>
		/// Same compare-and-swap loop as subscribing, but with Delegate.Remove; removing an absent
		/// handler leaves the list unchanged.
		/// </summary>
		public void RemoveSettingsChangedHandler(EventHandler<EventArgs> handler) {
			EventHandler<EventArgs> current = settingsChanged;
			EventHandler<EventArgs> original;
			do
			{
				original = current;
				EventHandler<EventArgs> remaining = (EventHandler<EventArgs>)Delegate.Remove(original, handler);
				current = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref settingsChanged, remaining, original);
			}
			while (current != original);
		}

		private StrategySettingsView.ControlSet controlSet = new StrategySettingsView.ControlSet();
		/// <summary>
		/// The combo's ComboItem values are HedgeMode members, which INT_FullRedraw and the
		/// selection handler cast back from Value.
		/// </summary>
		public HedgeSettingsPanel() {
			InitializeComponent();
			cmbHedgingMode.Items.Clear();
			cmbHedgingMode.Items.Add(new ComboItem("Naked", HedgeMode.ContractsUnitsOnly));
			cmbHedgingMode.Items.Add(new ComboItem("Calculated", HedgeMode.ByDeltaVega_Obsolete));
		}

		protected override void Dispose(bool disposing) {
			if (disposing)
			{
				// Components is nulled after disposal so a second Dispose call skips it.
				if (controlSet.Components != null)
				{
					controlSet.Components.Dispose();
				}
				controlSet.Components = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns without touching the combo when there is no strategy or settings. If no item
		/// matches the stored mode, the previous selection stays.
		/// </summary>
		protected override void INT_FullRedraw() {
			if (strategy == null)
			{
				return;
			}
			StrategySettings settings = strategy.Settings;
			if (settings == null)
			{
				return;
			}
			// bb is cleared during the loop, so the programmatic selection below still updates
			// AutoHedgeMode and raises settingsChanged, but does not reach ႥႭ.
			bb = false;
			foreach (object item in cmbHedgingMode.Items)
			{
				ComboItem comboItem = (ComboItem)item;
				if (comboItem == null)
				{
					continue;
				}
				if ((HedgeMode)comboItem.Value != strategy.Settings.HedgeMode)
				{
					continue;
				}
				cmbHedgingMode.SelectedItem = comboItem;
				break;
			}
			bb = true;
		}

		/// <summary>
		/// Runs for user picks and for the selection set by INT_FullRedraw.
		/// </summary>
		private void cmbHedgingMode_SelectedIndexChanged(object sender, EventArgs e) {
			if (strategy == null)
			{
				return;
			}
			if (strategy.Settings == null)
			{
				return;
			}
			ComboItem item = cmbHedgingMode.SelectedItem as ComboItem;
			if (item != null)
			{
				HedgeMode mode = (HedgeMode)item.Value;
				strategy.AutoHedgeMode = mode;
			}
			EventHandler<EventArgs> handler = settingsChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
			if (bb)
			{
				ႥႭ(this, EventArgs.Empty);
			}
		}

		public override void ApplyAutoHedgeMode() {
			if (bc == null || strategy == null)
			{
				return;
			}
			if (bc.Settings == null || strategy.Settings == null)
			{
				return;
			}
			// Copies only AutoHedgeMode; Settings are checked for null yet not read.
			bc.AutoHedgeMode = strategy.AutoHedgeMode;
		}

		public override void SaveHedgeMode() {
			if (bc == null || strategy == null)
			{
				return;
			}
			if (bc.Settings == null || strategy.Settings == null)
			{
				return;
			}
			// Flows the other way from ApplyAutoHedgeMode: bc's stored HedgeMode overwrites the
			// strategy's.
			strategy.Settings.HedgeMode = bc.Settings.HedgeMode;
		}

		/// <summary>
		/// Layout is suspended while the label (column 1, row 1), the combo (column 2, row 1) and
		/// the title (row 3, spanning two columns) are placed, then resumed once. DropDownList
		/// restricts the combo to its listed items.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HedgeSettingsPanel));
			controlSet.LayoutPanel = new beeTableLayoutPanel();
			lblHedgingMode = new Label();
			cmbHedgingMode = new ComboBoxEx();
			controlSet.TitleLabel = new Label();
			controlSet.RootPanel = new PanelEx();
			controlSet.LayoutPanel.SuspendLayout();
			controlSet.RootPanel.SuspendLayout();
			SuspendLayout();
			controlSet.LayoutPanel.BackColor = IxroLio.Hedging.Resources.ctlSettingsWizardSecurities.Ⴈ(177, 204);
			resources.ApplyResources(controlSet.LayoutPanel, "tlpContent");
			controlSet.LayoutPanel.Controls.Add(lblHedgingMode, 1, 1);
			controlSet.LayoutPanel.Controls.Add(cmbHedgingMode, 2, 1);
			controlSet.LayoutPanel.Controls.Add(controlSet.TitleLabel, 1, 3);
			controlSet.LayoutPanel.Name = "tlpContent";
			resources.ApplyResources(lblHedgingMode, IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461609666, '¦', null, 5));
			lblHedgingMode.Name = IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461609664, 'Q', null, 7);
			cmbHedgingMode.DisplayMember = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(0, 935025432, '&', null);
			resources.ApplyResources(cmbHedgingMode, "cmbHedgingMode");
			cmbHedgingMode.DrawMode = DrawMode.OwnerDrawFixed;
			cmbHedgingMode.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbHedgingMode.FormattingEnabled = true;
			cmbHedgingMode.Name = "cmbHedgingMode";
			cmbHedgingMode.Style = eDotNetBarStyle.StyleManagerControlled;
			cmbHedgingMode.SelectedIndexChanged += cmbHedgingMode_SelectedIndexChanged;
			resources.ApplyResources(controlSet.TitleLabel, "lblDescription");
			controlSet.LayoutPanel.SetColumnSpan(controlSet.TitleLabel, 2);
			controlSet.TitleLabel.Name = "lblDescription";
			controlSet.RootPanel.CanvasColor = Color.Empty;
			controlSet.RootPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			controlSet.RootPanel.Controls.Add(controlSet.LayoutPanel);
			controlSet.RootPanel.DisabledBackColor = Color.Empty;
			resources.ApplyResources(controlSet.RootPanel, IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(7, 935024860, 'P', null));
			controlSet.RootPanel.Name = IxroLio.Hedging.Resources.ctlSettingsWizardOrders.Ⴅ(3, 935024856, '4', null);
			controlSet.RootPanel.Style.Alignment = StringAlignment.Center;
			controlSet.RootPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			controlSet.RootPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			controlSet.RootPanel.Style.Border = eBorderType.SingleLine;
			controlSet.RootPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			controlSet.RootPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			controlSet.RootPanel.Style.GradientAngle = 90;
			resources.ApplyResources(this, IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461609363, 'õ', null, 2));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(controlSet.RootPanel);
			Name = IxroLio.Hedging.SubViews.ctlSubviewCharts.ႣႭ(461610916, '&', null, 3);
			controlSet.LayoutPanel.ResumeLayout(false);
			controlSet.LayoutPanel.PerformLayout();
			controlSet.RootPanel.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Runs once, before the first instance or static member of this type is used.
		/// </summary>
		static HedgeSettingsPanel() {
			IxroLio.Hedging.SubViews.ctlSubviewSettings.Ⴍ();
		}

		internal static void SetPointX(ref PointF point, float x, char key, int seed) {
			point.X = x;
		}

		internal static Color MakeColor(int red, int green, int blue, short key, char seed) {
			return Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// A title that is not a string becomes null through the as-cast.
		/// </summary>
		internal static void SetAxisTitle<T0, T1>(T0 axis, T1 title, char key, char seed) where T0 : Axis where T1 : class {
			axis.Title = title as string;
		}

		internal static Color MakeArgbColor(int alpha, int red, int green, int blue, int key, int seed) {
			return Color.FromArgb(alpha, red, green, blue);
		}

		internal static void SetBackSecondaryColor<T0>(T0 properties, Color color, short key, short seed) where T0 : DataPointCustomProperties {
			properties.BackSecondaryColor = color;
		}

		internal static OrderSource GetOrderSource<T0>(T0 trade, char key, short seed) where T0 : galdaLio.Trade {
			return trade.OrderSource;
		}

		internal static string GetColumnName(char key, int seed) {
			// The selector is key XOR seed minus 120; for example an XOR result of 125 gives 5 and
			// returns ContractDelta. Results outside 0 to 10 return null.
			switch ((key ^ seed) - 120)
			{
			case 0:
				return ColumnsHelper.Name;
			case 1:
				return ColumnsHelper.ThresholdStatus;
			case 2:
				return ColumnsHelper.PortfolioDelta;
			case 3:
				return ColumnsHelper.PortfolioVega;
			case 4:
				return ColumnsHelper.UsedToHedge;
			case 5:
				return ColumnsHelper.ContractDelta;
			case 6:
				return ColumnsHelper.HedgeOrderDirection;
			case 7:
				return ColumnsHelper.HedgeUseSmartMove;
			case 8:
				return ColumnsHelper.HedgeSmartMoveAmount;
			case 9:
				return ColumnsHelper.HedgeMinQuantity;
			case 10:
				return Environment.NewLine;
			default:
				return null;
			}
		}

		internal static IEnumerator GetEnumeratorOf<T0>(T0 collection, short key, char seed) where T0 : CollectionBase {
			return collection.GetEnumerator();
		}

		internal static string TrimToString<T0>(T0 value, char key, int seed) where T0 : class {
			// A non-string argument throws InvalidCastException, and null throws
			// NullReferenceException at Trim.
			return ((string)(object)value).Trim();
		}

		internal static UnderlyingFuture CreateUnderlying<T0>(T0 selection, char key, char seed) where T0 : DataFeed.SymbolSelection {
			return UnderlyingFuture.CreateFuture(selection);
		}

		internal static int GetSelectedTabIndex<T0>(T0 tabControl, short key, char seed) where T0 : SuperTabControl {
			return tabControl.SelectedTabIndex;
		}

		internal static SuperTabLinearGradientColorTable GetBackgroundGradient<T0>(T0 colorTable, char key, char seed) where T0 : SuperTabColorTable {
			return colorTable.Background as SuperTabLinearGradientColorTable;
		}

		internal static DateTime GetTimestamp(short key, short seed) {
			return DateTime.Now;
		}

		internal static void LogError<T0, T1>(T1 logger, T0 message, int key, char seed) where T1 : Logger {
			logger.Error((object)message);
		}

		internal static void ConfigureTabs<T0>(T0 tabControl, bool value, short key, int seed) where T0 : SuperTabControl {
			// (seed XOR key) minus 29 picks the property: 0 sets HorizontalText, 1 sets
			// CloseButtonOnTabsAlwaysDisplayed, and any other value changes nothing.
			switch ((seed ^ key) - 29)
			{
			case 0:
				tabControl.HorizontalText = value;
				break;
			case 1:
				tabControl.CloseButtonOnTabsAlwaysDisplayed = value;
				break;
			}
		}

		internal static Color InvertColor(Color color, char key, int seed) {
			return calneVo.Extensions.InverseBW(color);
		}

		internal static void SetLayoutFolder<T0, T1>(T0 legs, T1 folder, char key, char seed) where T0 : ctlStrategyMixedLegs where T1 : class {
			legs.LayoutFolder = folder as string;
		}

		/// <summary>
		/// A format that is not a string becomes null, which double.ToString treats as the general
		/// format.
		/// </summary>
		internal static string FormatValue<T0>(ref double value, T0 format, short key, char seed) where T0 : class {
			return value.ToString(format as string);
		}

		internal static void SetBorder<T0>(T0 style, eStyleBorderType border, short key, char seed) where T0 : ElementStyle {
			// Only a computed value of 1 sets the top border; every other value falls to the left
			// border.
			if ((seed ^ key) - 112 == 1)
			{
				style.BorderTop = border;
			}
			else
			{
				style.BorderLeft = border;
			}
		}

		/// <summary>
		/// Holds a grid row, a container, a context menu and its menu items as internal fields; the
		/// parameterless constructor sets none of them.
		/// </summary>
		internal sealed class ControlSet {
			internal GridRow gridRow;
			internal IContainer container;
			internal ToolStripMenuItem primaryMenuItem;
			internal ToolStripMenuItem secondaryMenuItem;
			internal ToolStripMenuItem tertiaryMenuItem;
			internal ToolStripMenuItem quaternaryMenuItem;
			internal ToolStripMenuItem quinaryMenuItem;
			internal ContextMenuStrip contextMenu;
			internal ToolStripMenuItem senaryMenuItem;
			internal ToolStripMenuItem septenaryMenuItem;

			internal ControlSet() {
			}
		}
	}
}
