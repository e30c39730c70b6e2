/*
 * Shows a read-only, two-column key/value grid in a small ribbon form that refreshes itself from a
 * shared static holder. A 100 ms timer takes whatever dictionary is waiting in pendingValues,
 * leaves null behind and rebuilds the rows sorted by key. A pin button switches the form's
 * always-on-top state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using beeChart.Resources;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace Charting
{
	internal sealed partial class SettingsForm : RibbonForm
	{
		[System.Security.SecuritySafeCritical]
		static SettingsForm()
		{
			frmOrderCancelOrder.EnsureInitialized();
			SettingsForm.instance = new ThreadSafeObject<SettingsForm>(null);
			SettingsForm.pendingValues = new ThreadSafeObject<Dictionary<string, string>>(null);
		}

		/// <summary>
		/// The constructor is private, so instances can only be created from inside this class.
		/// </summary>
		private SettingsForm()
		{
			InitializeComponent();
			DataManager.ApplyStyle(this, 785, 776);
			// The window handle is created here, before the form is shown.
			if (!IsHandleCreated) {
				CreateHandle();
			}
			_ = base.Handle;
			object obj = AppDomain.CurrentDomain.GetData(chartBacktest.GetText(832, 812));
			string src = beeChart.ctlStrategySettingsBrokerCosts.GetText(7, 376258880, 4, '\u0081');
			obj = ctlSidebarExpert.Combine<string, string, string>(obj as string, ReflectionHelper.GetText('p', 4, typeof(ExpertChartPanel), 1390857198), src, 347, 317);
			// The icon is set only if the resolved path exists, so a missing file keeps the
			// default icon.
			if (DataManager.FileExists(obj as string, 892, 868)) {
				this.Icon = new Icon(obj as string);
			}
			GridStyle.SetSuperGridStyle(this.valuesGrid, this.Font);
			// These grid settings come after the shared style call, so these values are the ones
			// that stay in place.
			this.valuesGrid.PrimaryGrid.ShowRowHeaders = false;
			this.valuesGrid.PrimaryGrid.AllowEdit = false;
			this.valuesGrid.PrimaryGrid.ReadOnly = true;
		}

		private void RefreshTimer_Tick(object sender, EventArgs e)
		{
			Dictionary<string, string> dictionary = SettingsForm.pendingValues.Set(null);
			// A null or empty batch returns early, so the grid keeps the rows it last showed.
			if (dictionary == null || dictionary.Count < 1) {
				return;
			}
			this.valuesGrid.PrimaryGrid.BeginDataUpdate();
			this.valuesGrid.PrimaryGrid.Rows.Clear();
			// The rows are rebuilt in key order. For example, keys "b" and "a" become rows "a"
			// then "b".
			foreach (KeyValuePair<string, string> keyValuePair in dictionary.OrderBy(c => c.Key))
			{
				GridRow item = new GridRow(new object[]
				{
					keyValuePair.Key,
					keyValuePair.Value
				});
				this.valuesGrid.PrimaryGrid.Rows.Add(item);
			}
			this.valuesGrid.PrimaryGrid.EndDataUpdate();
		}

		private void PinButton_Click(object sender, EventArgs e)
		{
			this.TopMost = !this.TopMost;
			ButtonItem buttonItem = this.pinButton;
			bool topMost = this.TopMost;
			// Image 5 means pinned and image 4 means unpinned, which matches the initial index of
			// 4 set in InitializeComponent.
			buttonItem.ImageIndex = (topMost ? 5 : 4);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
			this.contentPanel = new PanelEx();
			this.valuesGrid = new beeSuperGrid();
			this.keyColumn = new GridColumn();
			this.valueColumn = new GridColumn();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.ribbon = new RibbonControl();
			this.ribbonImages = new ImageList(this.components);
			this.pinButton = new ButtonItem();
			this.contentPanel.SuspendLayout();
			this.SuspendLayout();
			// contentPanel
			this.contentPanel.CanvasColor = Color.Empty;
			this.contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.contentPanel.Controls.Add(this.valuesGrid);
			this.contentPanel.DisabledBackColor = Color.Empty;
			this.contentPanel.Dock = DockStyle.Fill;
			this.contentPanel.Location = new Point(5, 27);
			this.contentPanel.Name = ParameterInputDialog.ResolveText(1857343699, typeof(OrderQuantityEditor), 0);
			this.contentPanel.Size = new Size(290, 271);
			this.contentPanel.Style.Alignment = StringAlignment.Center;
			this.contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.contentPanel.Style.Border = eBorderType.SingleLine;
			this.contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.contentPanel.Style.GradientAngle = 90;
			this.contentPanel.TabIndex = 0;
			// valuesGrid
			this.valuesGrid.Dock = DockStyle.Fill;
			ControlNameLookup.SetGridExpandButton(this.valuesGrid, default(ExpandButtonType), 'Ν', 'Ͽ');
			ctlSidebarExpert.SetGridString(this.valuesGrid, ReflectionHelper.GetText('&', 2, typeof(SettingsForm.ResourceHolder), 1390857184), 354, 304);
			this.valuesGrid.Location = new Point(0, 0);
			this.valuesGrid.Name = ResourceKeys.GetText('s', 2032217606, 2);
			beeChart.ctlStrategySettingsBrokerCosts.SetPanelOption(this.valuesGrid.PrimaryGrid, false, 'Î', 161);
			ParameterInputDialog.SetGridPanelFlags(this.valuesGrid.PrimaryGrid, true, 646, 'ʖ');
			chartSignal.SetPanelFlag(this.valuesGrid.PrimaryGrid, true, 872, 856);
			this.valuesGrid.PrimaryGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
			this.valuesGrid.PrimaryGrid.ColumnHeader.RowHeight = 40;
			this.valuesGrid.PrimaryGrid.Columns.Add(this.keyColumn);
			this.valuesGrid.PrimaryGrid.Columns.Add(this.valueColumn);
			SelectChartControl.SetExpandButtonType(this.valuesGrid.PrimaryGrid, ExpandButtonType.Circle, '̵', 839);
			AlignmentHelper.SetFilterLevel(this.valuesGrid.PrimaryGrid, default(FilterLevel), 't', 102);
			this.valuesGrid.PrimaryGrid.Footer.AllowSelection = false;
			this.valuesGrid.PrimaryGrid.Footer.RowHeight = 40;
			this.valuesGrid.PrimaryGrid.Footer.Visible = false;
			this.valuesGrid.PrimaryGrid.GroupByRow.WatermarkText = ParameterEditForm.DecodeString(6, 1473980038, null);
			chartSignal.SetPanelFlag(this.valuesGrid.PrimaryGrid, false, 333, 380);
			this.valuesGrid.PrimaryGrid.ReadOnly = true;
			this.valuesGrid.PrimaryGrid.RowHeaderIndexOffset = 1;
			this.valuesGrid.PrimaryGrid.RowHeaderWidth = 40;
			StrategySettingsForm.SetShowCheckBox(this.valuesGrid.PrimaryGrid, false, 'Ŕ', 361);
			ctlChart.SetPanelOption(this.valuesGrid.PrimaryGrid, false, 'Ɨ', 437);
			NumericBinder.SetPanelOption(this.valuesGrid.PrimaryGrid, true, 742, 'ʺ');
			DataManager.SetContainerOption(this.valuesGrid.PrimaryGrid, false, 716, 'ʔ');
			this.valuesGrid.Size = new Size(290, 271);
			this.valuesGrid.TabIndex = 0;
			this.valuesGrid.Text = ParameterInputDialog.ResolveText(1857343700, typeof(beeChart.ctlChart2.SeriesInfo), 3);
			// keyColumn
			this.keyColumn.AllowEdit = false;
			this.keyColumn.AutoSizeMode = ColumnAutoSizeMode.Fill;
			this.keyColumn.HeaderText = ResourceKeys.GetText('\u009D', 2032217602, 2);
			this.keyColumn.Name = ControlNameLookup.GetText(376839866, '\u0082', 3);
			this.keyColumn.ReadOnly = true;
			// valueColumn
			this.valueColumn.AllowEdit = false;
			this.valueColumn.AutoSizeMode = ColumnAutoSizeMode.ColumnHeader;
			this.valueColumn.HeaderText = ParameterEditForm.DecodeString(6, 1473980083, null);
			this.valueColumn.Name = ReflectionHelper.GetText('U', 1, typeof(beeChart.ctlChart2.PanelInfo), 1390857156);
			this.valueColumn.ReadOnly = true;
			// refreshTimer
			this.refreshTimer.Enabled = true;
			this.refreshTimer.Interval = 100;
			this.refreshTimer.Tick += new EventHandler(this.RefreshTimer_Tick);
			// ribbon
			this.ribbon.BackColor = TabbedBookView.PickStatusColor('ķ', 266);
			this.ribbon.BackgroundStyle.CornerType = eCornerType.Square;
			this.ribbon.CanCustomize = false;
			this.ribbon.CaptionVisible = true;
			this.ribbon.Dock = DockStyle.Top;
			this.ribbon.ForeColor = ctlSidebarAlerts.GetColor('ã', '\u0094');
			this.ribbon.Images = this.ribbonImages;
			this.ribbon.ImagesLarge = this.ribbonImages;
			this.ribbon.ImagesMedium = this.ribbonImages;
			this.ribbon.KeyTipsFont = new Font(ParameterInputDialog.ResolveText(1857343687, typeof(beeChart.ctlChart2.ChartItemView), 0), 7f);
			this.ribbon.Location = new Point(5, 1);
			this.ribbon.Name = ControlNameLookup.GetText(376839856, '´', 7);
			this.ribbon.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.ribbon.QuickToolbarItems.AddRange(new BaseItem[] { this.pinButton });
			this.ribbon.Size = new Size(290, 26);
			this.ribbon.Style = eDotNetBarStyle.StyleManagerControlled;
			this.ribbon.SystemText.MaximizeRibbonText = ColorSettingsPanel.ResolveString(null, typeof(beeChart.ctlChart2.OnGetTwitterStatusDelegate), 1102898283, 4);
			this.ribbon.SystemText.MinimizeRibbonText = beeChart.ctlStrategySettingsBrokerCosts.GetText(3, 376258898, 6, 'Á');
			this.ribbon.SystemText.QatAddItemText = ControlNameLookup.GetText(376839852, 'í', 7);
			this.ribbon.SystemText.QatCustomizeMenuLabel = ResourceKeys.GetText('\u0099', 2032217608, 7);
			this.ribbon.SystemText.QatCustomizeText = ReflectionHelper.GetText('þ', 3, typeof(ctlOptimizationEstimate), 1390857172);
			this.ribbon.SystemText.QatDialogAddButton = ParameterEditForm.DecodeString(1, 1473980092, null);
			this.ribbon.SystemText.QatDialogCancelButton = ParameterInputDialog.ResolveText(1857343692, typeof(ResourceKeys), 2);
			this.ribbon.SystemText.QatDialogCaption = ColorSettingsPanel.ResolveString(null, typeof(ChartPanelHost), 1102898300, 4);
			this.ribbon.SystemText.QatDialogCategoriesLabel = beeChart.ctlStrategySettingsBrokerCosts.GetText(14, 376258923, 8, '\u001E');
			this.ribbon.SystemText.QatDialogOkButton = ControlNameLookup.GetText(376839818, 'N', 2);
			this.ribbon.SystemText.QatDialogPlacementCheckbox = ResourceKeys.GetText('\u0088', 2032217653, 2);
			this.ribbon.SystemText.QatDialogRemoveButton = ReflectionHelper.GetText('U', 2, typeof(ControlNameLookup), 1390857098);
			this.ribbon.SystemText.QatPlaceAboveRibbonText = ParameterEditForm.DecodeString(5, 1473980098, null);
			this.ribbon.SystemText.QatPlaceBelowRibbonText = ResourceKeys.GetText('t', 2032217663, 8);
			this.ribbon.SystemText.QatRemoveItemText = ColorSettingsPanel.ResolveString(null, typeof(beeChart.ctlChart2.ObjectInfo), 1102898259, 4);
			this.ribbon.TabGroupHeight = 14;
			this.ribbon.TabIndex = 4;
			this.ribbon.Text = ParameterEditForm.DecodeString(6, 1473980144, null);
			// ribbonImages
			this.ribbonImages.ImageStream = (ImageListStreamer)resources.GetObject(ResourceKeys.GetText('7', 2032217699, 5));
			this.ribbonImages.TransparentColor = Color.Transparent;
			this.ribbonImages.Images.SetKeyName(0, ResourceKeys.GetText('\u0099', 2032217719, 1));
			this.ribbonImages.Images.SetKeyName(1, ResourceKeys.GetText('C', 2032217712, 8));
			this.ribbonImages.Images.SetKeyName(2, ResourceKeys.GetText('î', 2032217731, 2));
			this.ribbonImages.Images.SetKeyName(3, ResourceKeys.GetText('ê', 2032217750, 7));
			this.ribbonImages.Images.SetKeyName(4, ResourceKeys.GetText('¯', 2032217765, 5));
			this.ribbonImages.Images.SetKeyName(5, ResourceKeys.GetText('\u00AD', 2032217772, 6));
			// pinButton
			this.pinButton.ButtonStyle = eButtonStyle.ImageAndText;
			this.pinButton.CanCustomize = false;
			this.pinButton.ImageIndex = 4;
			this.pinButton.Name = ParameterInputDialog.ResolveText(1857343735, typeof(beeChart.ctlChart2.LayerInfo), 2);
			this.pinButton.SymbolColor = Color.OrangeRed;
			this.pinButton.SymbolSize = 14f;
			this.pinButton.Tooltip = ResourceKeys.GetText('.', 2032217791, 1);
			this.pinButton.Click += new EventHandler(this.PinButton_Click);
			// SettingsForm
			this.AutoScaleDimensions = new SizeF(7f, 14f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new Size(300, 300);
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.ribbon);
			this.Font = new Font(ParameterInputDialog.ResolveText(1857343683, typeof(BacktestRunner.DateAdjuster), 4), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.Name = ParameterEditForm.DecodeString(4, 1473979907, null);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = ParameterEditForm.DecodeString(5, 1473979912, null);
			this.contentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private static ThreadSafeObject<SettingsForm> instance;

		/// <summary>
		/// Starts as null and is swapped back to null on each tick.
		/// </summary>
		private static ThreadSafeObject<Dictionary<string, string>> pendingValues;

		private IContainer components;

		private PanelEx contentPanel;

		private beeSuperGrid valuesGrid;

		private GridColumn keyColumn;

		private GridColumn valueColumn;

		private System.Windows.Forms.Timer refreshTimer;

		private RibbonControl ribbon;

		private ImageList ribbonImages;

		private ButtonItem pinButton;

		private sealed class ResourceHolder
		{
			[System.Security.SecuritySafeCritical]
			static ResourceHolder()
			{
				frmOrderCancelOrder.EnsureInitialized();
			}
		}
	}
}
