/*
 * Shows a symbol selection's broker account data in read-only text boxes on a WinForms user
 * control. InitializeComponent builds a table of eight labels and eight text boxes inside a
 * DotNetBar panel; some of these controls sit in the sharedControls object rather than in fields
 * of this class. LoadBrokerAccounts then fills the boxes from a DataFeed.SymbolSelection and from
 * a cost record looked up by its id. Dispose releases one member of sharedControls before the base
 * disposal. The file also carries small static helpers, most of which read or set a single
 * property on grid, chart, list or editor controls, and a nested class that only holds fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;

namespace App.OptionInfo
{
	internal sealed class BrokerAccountsPanel : UserControl
	{
		public BrokerAccountsPanel()
		{
			// sharedControls is assigned by its field initializer, which runs before this
			// constructor body, so InitializeComponent can store controls into it.
			this.InitializeComponent();
		}

		/// <summary>
		/// Call this only after construction, since every box written here is created in
		/// InitializeComponent. When the check on d at the top returns true, the method returns at
		/// once and every box keeps its earlier text.
		/// </summary>
		public void LoadBrokerAccounts(DataFeed.SymbolSelection d)
		{
			if (IxroLio.UI.Controls.Parts.CtlStrategyMixedLegsSnapshot.ႤႣ<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(d, null, 223, '¯'))
			{
				return;
			}
			// The lookup by BrokerCostsID may return any object, and only a BrokerCosts instance
			// is used below.
			object obj = NameLookup.ႰႨ(d.BrokerCostsID, 106, 49);
			// The cash account box is filled when the lookup yields BrokerCosts and cleared
			// otherwise; the boxes below are always overwritten.
			if (obj as calneVo.BrokerCosts != null)
			{
				IxroLio.UI.Controls.ctlChainPreview.ႷႥ<string, Control>(this.txtZenvirelCashAccount, IxroLio.UI.Properties.Resources.ႰႣ<string>(IxroLio.UI.Resources.ctlStrategyMixedLegs.ႤႰ<calneVo.BrokerCosts>(obj as calneVo.BrokerCosts, 'c', 46), false, 'ʳ', '˼'), 740, 654);
			}
			else
			{
				this.txtZenvirelCashAccount.Text = string.Empty;
			}
			// The boxes named by their resource keys as the preexpiry, corporate and trading
			// accounts are filled from d.BrokerOrderParameters. The first two go through the same
			// setter helper used for the cash account, while the trading box has its Text set
			// directly.
			IxroLio.UI.Controls.ctlChainPreview.ႷႥ<string, Control>(this.sharedControls.Ⴗ, IxroLio.UI.Properties.Resources.ႰႣ<string>(IxroLio.UI.Controls.Parts.ctlStrategyPropertiesHorizontal.ႠႨ<DataFeed.BrokerOrderParameters>(d.BrokerOrderParameters, 961, 943), false, 'ƫ', 'Ǥ'), 450, 424);
			IxroLio.UI.Controls.ctlChainPreview.ႷႥ<string, Control>(this.sharedControls.Ⴓ, IxroLio.UI.Properties.Resources.ႰႣ<string>(IxroLio.UI.SerializationSupport.Ⴅ<DataFeed.BrokerOrderParameters>(d.BrokerOrderParameters, '̕', '̚'), false, '˄', 'ʋ'), 121, 19);
			this.sharedControls.Ⴜ.Text = IxroLio.UI.Properties.Resources.ႰႣ<string>(IxroLio.UI.Controls.Parts.ctlStrategyPropertiesHorizontal.ႠႨ<DataFeed.BrokerOrderParameters>(d.BrokerOrderParameters, 24, 119), false, 'ƛ', 'ǔ');
			// The four name boxes take trimmed strings straight from d.BrokerOrderParameters, so
			// it must be non-null here because it is dereferenced without a check.
			this.txtZenvirelCashAccountName.Text = d.BrokerOrderParameters.ZenvirelCashAccountName.TrimExt(false);
			this.txtZenvirelDerivateAccountName.Text = d.BrokerOrderParameters.ZenvirelDerivateAccountName.TrimExt(false);
			this.txtZenvirelBondAccountName.Text = d.BrokerOrderParameters.ZenvirelBondAccountName.TrimExt(false);
			this.sharedControls.ႥႭ.Text = d.BrokerOrderParameters.ZenvirelMifidServiceName.TrimExt(false);
		}

		/// <summary>
		/// The object in sharedControls.Ⴍ is disposed only when disposing is true and that member
		/// is set. The base call runs in every case and disposes the child controls added to this
		/// control.
		/// </summary>
		protected override void Dispose(bool d)
		{
			if (d && this.sharedControls.Ⴍ != null)
			{
				this.sharedControls.Ⴍ.Dispose();
			}
			base.Dispose(d);
		}

		/// <summary>
		/// Labels sit in column 1 and text boxes in column 3 of rows 1 to 8, so each label pairs
		/// with the box beside it. Layout is suspended on the table, the panel and this control
		/// while children are added, then resumed so layout runs once at the end. Each
		/// ApplyResources key selects the resource entries prefixed by that name, so keys must
		/// match the resource file for sizes and text to apply.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BrokerAccountsPanel));
			this.sharedControls.Ⴅ = new beeUI.beeTableLayoutPanel();
			this.label1 = new Label();
			this.sharedControls.Ⴀ = new Label();
			this.sharedControls.Ⴃ = new Label();
			this.label4 = new Label();
			this.sharedControls.Ⴐ = new Label();
			this.sharedControls.Ⴈ = new Label();
			this.sharedControls.Ⴄ = new Label();
			this.label8 = new Label();
			this.txtZenvirelCashAccount = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.sharedControls.Ⴗ = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.sharedControls.Ⴓ = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.sharedControls.Ⴜ = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.txtZenvirelCashAccountName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.txtZenvirelDerivateAccountName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.txtZenvirelBondAccountName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.sharedControls.ႥႭ = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.pnlZenvirelAccountBrokerData = new DevComponents.DotNetBar.PanelEx();
			this.sharedControls.Ⴅ.SuspendLayout();
			this.pnlZenvirelAccountBrokerData.SuspendLayout();
			base.SuspendLayout();
			ControlHelper.ႳႼ<Control>(this.sharedControls.Ⴅ, IxroLio.UI.Controls.ctlPortfolioHistoryDataChart.ႣႥ(624, 'ȗ'), '\u000F', '9');
			componentResourceManager.ApplyResources(this.sharedControls.Ⴅ, "tableLayoutPanel1");
			this.sharedControls.Ⴅ.Controls.Add(this.label1, 1, 1);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.Ⴀ, 1, 2);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.Ⴃ, 1, 3);
			this.sharedControls.Ⴅ.Controls.Add(this.label4, 1, 4);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.Ⴐ, 1, 5);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.Ⴈ, 1, 6);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.Ⴄ, 1, 7);
			this.sharedControls.Ⴅ.Controls.Add(this.label8, 1, 8);
			this.sharedControls.Ⴅ.Controls.Add(this.txtZenvirelCashAccount, 3, 1);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.Ⴗ, 3, 2);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.Ⴓ, 3, 3);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.Ⴜ, 3, 4);
			this.sharedControls.Ⴅ.Controls.Add(this.txtZenvirelCashAccountName, 3, 5);
			this.sharedControls.Ⴅ.Controls.Add(this.txtZenvirelDerivateAccountName, 3, 6);
			this.sharedControls.Ⴅ.Controls.Add(this.txtZenvirelBondAccountName, 3, 7);
			this.sharedControls.Ⴅ.Controls.Add(this.sharedControls.ႥႭ, 3, 8);
			((Control)this.sharedControls.Ⴅ).Name = "tableLayoutPanel1";
			componentResourceManager.ApplyResources(this.label1, "label1");
			((Control)this.label1).Name = "label1";
			componentResourceManager.ApplyResources(this.sharedControls.Ⴀ, "label2");
			((Control)this.sharedControls.Ⴀ).Name = "label2";
			componentResourceManager.ApplyResources(this.sharedControls.Ⴃ, "label3");
			((Control)this.sharedControls.Ⴃ).Name = "label3";
			componentResourceManager.ApplyResources(this.label4, "label4");
			((Control)this.label4).Name = "label4";
			componentResourceManager.ApplyResources(this.sharedControls.Ⴐ, "label5");
			((Control)this.sharedControls.Ⴐ).Name = "label5";
			componentResourceManager.ApplyResources(this.sharedControls.Ⴈ, "label6");
			((Control)this.sharedControls.Ⴈ).Name = "label6";
			componentResourceManager.ApplyResources(this.sharedControls.Ⴄ, "label7");
			((Control)this.sharedControls.Ⴄ).Name = "label7";
			componentResourceManager.ApplyResources(this.label8, "label8");
			((Control)this.label8).Name = "label8";
			componentResourceManager.ApplyResources(this.txtZenvirelCashAccount, "txtZenvirelCashAccount");
			this.txtZenvirelCashAccount.Border.Class = "TextBoxBorder";
			this.txtZenvirelCashAccount.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((Control)this.txtZenvirelCashAccount).Name = "txtZenvirelCashAccount";
			this.txtZenvirelCashAccount.PreventEnterBeep = true;
			((TextBoxBase)this.txtZenvirelCashAccount).ReadOnly = true;
			componentResourceManager.ApplyResources(this.sharedControls.Ⴗ, "txtZenvirelPreexpiryAccount");
			this.sharedControls.Ⴗ.Border.Class = "TextBoxBorder";
			this.sharedControls.Ⴗ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((Control)this.sharedControls.Ⴗ).Name = "txtZenvirelPreexpiryAccount";
			this.sharedControls.Ⴗ.PreventEnterBeep = true;
			((TextBoxBase)this.sharedControls.Ⴗ).ReadOnly = true;
			componentResourceManager.ApplyResources(this.sharedControls.Ⴓ, "txtZenvirelCorporateAccount");
			this.sharedControls.Ⴓ.Border.Class = "TextBoxBorder";
			this.sharedControls.Ⴓ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((Control)this.sharedControls.Ⴓ).Name = "txtZenvirelCorporateAccount";
			this.sharedControls.Ⴓ.PreventEnterBeep = true;
			((TextBoxBase)this.sharedControls.Ⴓ).ReadOnly = true;
			componentResourceManager.ApplyResources(this.sharedControls.Ⴜ, "txtZenvirelTradingAccount");
			this.sharedControls.Ⴜ.Border.Class = "TextBoxBorder";
			this.sharedControls.Ⴜ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((Control)this.sharedControls.Ⴜ).Name = "txtZenvirelTradingAccount";
			this.sharedControls.Ⴜ.PreventEnterBeep = true;
			((TextBoxBase)this.sharedControls.Ⴜ).ReadOnly = true;
			componentResourceManager.ApplyResources(this.txtZenvirelCashAccountName, "txtZenvirelCashAccountName");
			this.txtZenvirelCashAccountName.Border.Class = "TextBoxBorder";
			this.txtZenvirelCashAccountName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((Control)this.txtZenvirelCashAccountName).Name = "txtZenvirelCashAccountName";
			this.txtZenvirelCashAccountName.PreventEnterBeep = true;
			((TextBoxBase)this.txtZenvirelCashAccountName).ReadOnly = true;
			componentResourceManager.ApplyResources(this.txtZenvirelDerivateAccountName, "txtZenvirelDerivateAccountName");
			this.txtZenvirelDerivateAccountName.Border.Class = "TextBoxBorder";
			this.txtZenvirelDerivateAccountName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((Control)this.txtZenvirelDerivateAccountName).Name = "txtZenvirelDerivateAccountName";
			this.txtZenvirelDerivateAccountName.PreventEnterBeep = true;
			((TextBoxBase)this.txtZenvirelDerivateAccountName).ReadOnly = true;
			componentResourceManager.ApplyResources(this.txtZenvirelBondAccountName, "txtZenvirelBondAccountName");
			this.txtZenvirelBondAccountName.Border.Class = "TextBoxBorder";
			this.txtZenvirelBondAccountName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((Control)this.txtZenvirelBondAccountName).Name = "txtZenvirelBondAccountName";
			this.txtZenvirelBondAccountName.PreventEnterBeep = true;
			((TextBoxBase)this.txtZenvirelBondAccountName).ReadOnly = true;
			componentResourceManager.ApplyResources(this.sharedControls.ႥႭ, "txtZenvirelMifidServiceName");
			this.sharedControls.ႥႭ.Border.Class = "TextBoxBorder";
			this.sharedControls.ႥႭ.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((Control)this.sharedControls.ႥႭ).Name = "txtZenvirelMifidServiceName";
			this.sharedControls.ႥႭ.PreventEnterBeep = true;
			((TextBoxBase)this.sharedControls.ႥႭ).ReadOnly = true;
			this.pnlZenvirelAccountBrokerData.CanvasColor = Color.Empty;
			this.pnlZenvirelAccountBrokerData.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			((Control)this.pnlZenvirelAccountBrokerData).Controls.Add(this.sharedControls.Ⴅ);
			this.pnlZenvirelAccountBrokerData.DisabledBackColor = Color.Empty;
			componentResourceManager.ApplyResources(this.pnlZenvirelAccountBrokerData, "pnlZenvirelAccountBrokerData");
			this.pnlZenvirelAccountBrokerData.Name = "pnlZenvirelAccountBrokerData";
			this.pnlZenvirelAccountBrokerData.Style.Alignment = StringAlignment.Center;
			this.pnlZenvirelAccountBrokerData.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlZenvirelAccountBrokerData.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlZenvirelAccountBrokerData.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlZenvirelAccountBrokerData.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlZenvirelAccountBrokerData.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlZenvirelAccountBrokerData.Style.GradientAngle = 90;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.pnlZenvirelAccountBrokerData);
			this.DoubleBuffered = true;
			base.Name = "ctlBrokerAccountData";
			((Control)this.sharedControls.Ⴅ).ResumeLayout(false);
			((Control)this.sharedControls.Ⴅ).PerformLayout();
			((Control)this.pnlZenvirelAccountBrokerData).ResumeLayout(false);
			base.ResumeLayout(false);
		}

		internal static object ReadGridCellValue<T0>(T0 cell, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
		{
			return cell.Value;
		}

		/// <summary>
		/// Picks a color from the offset (key ^ code) - 112: offsets 0 to 3 map to four fixed
		/// colors, and any other value, including negatives, gives Color.Empty. For example, code 2
		/// with key 'p' (112) gives 112 ^ 2 = 114, minus 112 is 2, so IndianRed.
		/// </summary>
		internal static Color PickStatusColor(int code, char key)
		{
			switch ((key ^ code) - 112)
			{
			case 0:
				return Color.PaleGreen;
			case 1:
				return Color.LightSkyBlue;
			case 2:
				return Color.IndianRed;
			case 3:
				return Color.Purple;
			default:
				return Color.Empty;
			}
		}

		internal static Control GetParentControl<T0>(T0 control, char key1, int key2) where T0 : Control
		{
			return control.Parent;
		}

		internal static int GetDefaultRowHeight<T0>(T0 panel, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.DefaultRowHeight;
		}

		internal static void SetRowGridIndex<T0>(T0 panel, bool show, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			panel.ShowRowGridIndex = show;
		}

		internal static galdaLio.StrategyMoneynessMode GetMoneynessMode<T0>(T0 settings, char key1, char key2) where T0 : galdaLio.StrategySettings
		{
			return settings.MoneynessMode;
		}

		/// <summary>
		/// format must be a string or null at runtime. The cast through object throws
		/// InvalidCastException for any other class, and a null format makes string.Format throw
		/// ArgumentNullException.
		/// </summary>
		internal static string FormatLabel<T0, T1>(T0 format, T1 value, int key1, int key2) where T0 : class
		{
			return string.Format((string)(object)format, (object)value);
		}

		internal static System.Windows.Forms.DataVisualization.Charting.TitleCollection GetChartTitles<T0>(T0 chart, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
		{
			return chart.Titles;
		}

		/// <summary>
		/// name is cast to string the same way. GetObject returns null for a missing name, and a
		/// null culture means the current UI culture.
		/// </summary>
		internal static object GetResourceObject<T0, T1, T2>(T1 resources, T0 name, T2 culture, char key1, short key2) where T0 : class where T1 : System.Resources.ResourceManager where T2 : System.Globalization.CultureInfo
		{
			return resources.GetObject((string)(object)name, culture);
		}

		internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 input, int key1, int key2) where T0 : DevComponents.Editors.DateTimeAdv.DateTimeInput
		{
			return input.ButtonDropDown;
		}

		internal static Color GetForegroundColor<T0>(T0 template, int key1, short key2) where T0 : galdaLio.PayoffChartTemplate
		{
			return template.ForegroundColor;
		}

		internal static double GetAxisMinimum<T0>(T0 axis, char key1, char key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Axis
		{
			return axis.Minimum;
		}

		/// <summary>
		/// Returns the smaller argument, so (3, -5) gives -5.
		/// </summary>
		internal static int GetMinimumValue(int first, int second, char key1, int key2)
		{
			return Math.Min(first, second);
		}

		internal static DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<T0>(T0 panel, char key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			return panel.Columns;
		}

		/// <summary>
		/// Returns whatever the collection's Add call returns for item.
		/// </summary>
		internal static int AddItem<T0, T1>(T0 items, T1 item, short key1, int key2) where T0 : DevComponents.DotNetBar.SubItemsCollection where T1 : DevComponents.DotNetBar.BaseItem
		{
			return items.Add(item);
		}

		internal static int GetGenerationLimit(char key1, char key2)
		{
			return GC.MaxGeneration;
		}

		internal static void SetBorderLeft<T0>(T0 border, DevComponents.DotNetBar.SuperGrid.Style.LinePattern pattern, short key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.BorderPattern
		{
			border.Left = pattern;
		}

		internal static DevComponents.DotNetBar.SuperGrid.Style.CellVisualStyles GetCellStyles<T0>(T0 styles, int key1, short key2) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
		{
			return styles.CellStyles;
		}

		internal static ListView.ListViewItemCollection GetListItems<T0>(T0 list, short key1, char key2) where T0 : ListView
		{
			return list.Items;
		}

		internal static void SetCheckBoxes<T0>(T0 list, bool enabled, short key1, int key2) where T0 : ListView
		{
			list.CheckBoxes = enabled;
		}

		private Label label1;

		private Label label4;

		private Label label8;

		private DevComponents.DotNetBar.Controls.TextBoxX txtZenvirelCashAccount;

		private DevComponents.DotNetBar.Controls.TextBoxX txtZenvirelCashAccountName;

		private DevComponents.DotNetBar.Controls.TextBoxX txtZenvirelDerivateAccountName;

		private DevComponents.DotNetBar.Controls.TextBoxX txtZenvirelBondAccountName;

		private DevComponents.DotNetBar.PanelEx pnlZenvirelAccountBrokerData;

		/// <summary>
		/// Holds the controls kept outside this class's own fields. InitializeComponent creates the
		/// table, five labels and four text boxes in it, and Dispose releases its Ⴍ member.
		/// </summary>
		private IxroLio.UI.Properties.Resources.ႤႼ sharedControls = new IxroLio.UI.Properties.Resources.ႤႼ();

		/// <summary>
		/// Holds six chart series, four colors, two ints, three flags, two event handlers, a
		/// component container, a context menu with three items and a separator, and a save dialog.
		/// These are plain fields with no behavior, and each keeps its default until other code
		/// assigns it.
		/// </summary>
		internal sealed class ChartComponents
		{
			internal ChartComponents()
			{
			}

			internal System.Windows.Forms.DataVisualization.Charting.Series series1;

			internal System.Windows.Forms.DataVisualization.Charting.Series series2;

			internal System.Windows.Forms.DataVisualization.Charting.Series series3;

			internal System.Windows.Forms.DataVisualization.Charting.Series series4;

			internal System.Windows.Forms.DataVisualization.Charting.Series series5;

			internal System.Windows.Forms.DataVisualization.Charting.Series series6;

			internal int count;

			internal Color color1;

			internal Color color2;

			internal Color color3;

			internal Color color4;

			internal bool flag1;

			internal int value;

			internal bool flag2;

			internal bool flag3;

			internal EventHandler handler1;

			internal EventHandler handler2;

			internal IContainer components;

			internal ContextMenuStrip contextMenu;

			internal ToolStripMenuItem menuItem1;

			internal ToolStripMenuItem menuItem2;

			internal SaveFileDialog saveFileDialog;

			internal ToolStripSeparator separator;

			internal ToolStripMenuItem menuItem3;
		}
	}
}
