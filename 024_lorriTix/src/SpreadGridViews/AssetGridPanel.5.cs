/*
 * Builds a bordered panel holding a three-row table (grid, two labels) and five context menus
 * wired to click handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace SpreadGridViews
{
	internal sealed partial class AssetGridPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Layout is suspended during setup and resumed at the end, so controls lay out once.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetGridPanel));
			this.viewState.Ⴀ = new DevComponents.DotNetBar.PanelEx();
			this.viewState.Ⴄ = new beeUI.beeTableLayoutPanel();
			this.superGrid = new beeUI.beeSuperGrid();
			this.infoLabel = new System.Windows.Forms.Label();
			this.viewState.Ⴜ = new System.Windows.Forms.Label();
			this.viewState.Ⴓ = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewState.Ⴅ = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewState.Ⴃ = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cellContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rowContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.viewState.Ⴐ = new System.Windows.Forms.ToolStripMenuItem();
			this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewState.Ⴗ = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewState.Ⴍ = new System.Windows.Forms.ToolStripMenuItem();
			this.viewState.Ⴈ = new System.Windows.Forms.ToolStripMenuItem();
			this.viewState.ႳႠ = new DevComponents.DotNetBar.StyleManagerAmbient(this.components);
			this.columnContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewState.ႳႳ = new System.Windows.Forms.ToolStripMenuItem();
			this.viewState.Ⴀ.SuspendLayout();
			this.viewState.Ⴄ.SuspendLayout();
			this.viewState.Ⴓ.SuspendLayout();
			this.viewState.Ⴃ.SuspendLayout();
			this.cellContextMenu.SuspendLayout();
			this.rowContextMenu.SuspendLayout();
			this.viewState.Ⴗ.SuspendLayout();
			this.columnContextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.viewState.Ⴀ.CanvasColor = System.Drawing.Color.Empty;
			this.viewState.Ⴀ.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.viewState.Ⴀ.Controls.Add(this.viewState.Ⴄ);
			this.viewState.Ⴀ.DisabledBackColor = System.Drawing.Color.Empty;
			resources.ApplyResources(this.viewState.Ⴀ, lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996901, 0));
			this.viewState.Ⴀ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996899, 6);
			this.viewState.Ⴀ.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.viewState.Ⴀ.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.viewState.Ⴀ.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.viewState.Ⴀ.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.viewState.Ⴀ.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.viewState.Ⴀ.Style.GradientAngle = 90;
			// 
			// layout
			// 
			resources.ApplyResources(this.viewState.Ⴄ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906803, 6));
			this.viewState.Ⴄ.Controls.Add(this.superGrid, 0, 0);
			this.viewState.Ⴄ.Controls.Add(this.infoLabel, 0, 1);
			this.viewState.Ⴄ.Controls.Add(this.viewState.Ⴜ, 0, 2);
			this.viewState.Ⴄ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906801, 4);
			// 
			// superGrid
			// 
			resources.ApplyResources(this.superGrid, ResourceKeyFactory.ႨႣ(0, 'ù', typeof(lorriTix.CointegrationPair.OnRedrawDelegate), 2017122620));
			lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.ႳႳ<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(this.superGrid, DevComponents.DotNetBar.SuperGrid.ExpandButtonType.None, 593, 621);
			lorriTix.Resources.Controls.CtlPairsPortfolio_it.ႥႣ<DevComponents.DotNetBar.SuperGrid.SuperGridControl, string>(this.superGrid, lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618136, null, 5), 864, '̆');
			this.superGrid.Name = ResourceKeyFactory.ႨႣ(1, 'ß', typeof(lorriTix.Resources.Controls.ctlCointegrationResult_it.Ⴈ), 2017122621);
			lorriTix.Resources.Classes.Filters_it.ConfigureGridPanel<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, false, 788, 865);
			this.superGrid.PrimaryGrid.AllowRowHeaderResize = true;
			DateConverter.Ⴐ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, true, 676, '˦');
			this.superGrid.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;
			lorriTix.ctlSpreadViewStategy.ႷႷ<DevComponents.DotNetBar.SuperGrid.GridColumnHeader>(this.superGrid.PrimaryGrid.ColumnHeader, 40, 'Ƣ', 'ƛ');
			this.superGrid.PrimaryGrid.ExpandButtonType = DevComponents.DotNetBar.SuperGrid.ExpandButtonType.Square;
			this.superGrid.PrimaryGrid.FilterLevel = DevComponents.DotNetBar.SuperGrid.FilterLevel.None;
			this.superGrid.PrimaryGrid.GroupByRow.WatermarkText = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618310, null, 2);
			GridHelper.ႭႭ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, false, 700, 750);
			lorriTix.CointegrationParams.Ⴃ<DevComponents.DotNetBar.SuperGrid.GridContainer>(this.superGrid.PrimaryGrid, true, 6, '\u007F');
			PairOrderPosition.ႨႨ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, 1, 849, 802);
			lorriTix.Resources.Forms.frmInvalidData.Ⴅ<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, 40, 'ĉ', 'Ā');
			lorriTix.Resources.Classes.Filters_it.ConfigureGridContainer<DevComponents.DotNetBar.SuperGrid.GridContainer>(this.superGrid.PrimaryGrid, false, 1009, 929);
			lorriTix.Resources.Classes.Filters_it.ConfigureGridPanel<DevComponents.DotNetBar.SuperGrid.GridPanel>(this.superGrid.PrimaryGrid, false, 726, 672);
			this.superGrid.PrimaryGrid.ShowRowGridIndex = true;
			this.superGrid.PrimaryGrid.ShowTreeButtons = false;
			// 
			// infoLabel
			// 
			resources.ApplyResources(this.infoLabel, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906570, 2));
			this.infoLabel.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906560, 8);
			// 
			// status label
			// 
			resources.ApplyResources(this.viewState.Ⴜ, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955608, 8, 6));
			this.viewState.ႳႠ.SetEnableAmbientSettings(this.viewState.Ⴜ, DevComponents.DotNetBar.eAmbientSettings.All);
			this.viewState.Ⴜ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955611, 16, 5);
			// 
			// grid menu
			// 
			this.viewState.Ⴓ.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.viewState.Ⴅ,
				this.menuItem});
			this.viewState.Ⴓ.Name = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('S', null, 427993352, 3);
			resources.ApplyResources(this.viewState.Ⴓ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906697, 4));
			// 
			// split amount item
			// 
			this.viewState.Ⴅ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807220, null, 7);
			resources.ApplyResources(this.viewState.Ⴅ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906700, 5));
			this.viewState.Ⴅ.Click += new System.EventHandler(this.ApplySplitAmount);
			// 
			// menuItem
			// 
			this.menuItem.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955618, 15, 7);
			resources.ApplyResources(this.menuItem, lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807165, null, 2));
			this.menuItem.Click += new System.EventHandler(this.ApplyToSelectedRows);
			// 
			// export menu
			// 
			this.viewState.Ⴃ.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.exportMenuItem,
				this.clearMenuItem});
			this.viewState.Ⴃ.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(1, null, 413882229);
			resources.ApplyResources(this.viewState.Ⴃ, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(8, null, 413882236));
			// 
			// exportMenuItem
			// 
			this.exportMenuItem.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906574, 1);
			resources.ApplyResources(this.exportMenuItem, MainRibbonForm.ReadTableString('u', 1958736216, 2));
			this.exportMenuItem.Click += new System.EventHandler(this.OnRefreshClick);
			// 
			// clearMenuItem
			// 
			this.clearMenuItem.Name = lorriTix.Resources.Controls.ctlSpreadViewStrategy_it.Ⴃ('ß', null, 427993588, 1);
			resources.ApplyResources(this.clearMenuItem, lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618359, null, 6));
			this.clearMenuItem.Click += new System.EventHandler(this.OnReloadClick);
			// 
			// cellContextMenu
			// 
			this.cellContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.refreshMenuItem,
				this.removeMenuItem});
			this.cellContextMenu.Name = MainRibbonForm.ReadTableString('Û', 1958736209, 4);
			resources.ApplyResources(this.cellContextMenu, MainRibbonForm.ReadTableString('$', 1958736214, 3));
			// 
			// refreshMenuItem
			// 
			this.refreshMenuItem.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807201, null, 3);
			resources.ApplyResources(this.refreshMenuItem, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955633, 4, 4));
			this.refreshMenuItem.Click += new System.EventHandler(this.OnClearClick);
			// 
			// removeMenuItem
			// 
			this.removeMenuItem.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677997004, 6);
			resources.ApplyResources(this.removeMenuItem, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(3, null, 413882341));
			this.removeMenuItem.Click += new System.EventHandler(this.OnExportClick);
			// 
			// rowContextMenu
			// 
			this.rowContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.copyMenuItem,
				this.pasteMenuItem,
				this.menuSeparator,
				this.viewState.Ⴐ,
				this.filterMenuItem});
			this.rowContextMenu.Name = ResourceKeyFactory.ႨႣ(4, '{', typeof(lorriTix.ctlCointegrationResult.ႥႥႥ), 2017122805);
			resources.ApplyResources(this.rowContextMenu, ResourceKeyFactory.ႨႣ(8, '\u001E', typeof(lorriTix.CointegrationCalculation), 2017122809));
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Name = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618362, null, 4);
			resources.ApplyResources(this.copyMenuItem, lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(5, null, 1851837637, 'Ø'));
			this.copyMenuItem.Click += new System.EventHandler(this.RenderRows);
			// 
			// pasteMenuItem
			// 
			this.pasteMenuItem.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807198, null, 3);
			resources.ApplyResources(this.pasteMenuItem, lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955645, 12, 5));
			this.pasteMenuItem.Click += new System.EventHandler(this.RefreshGridRows);
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996966, 1);
			resources.ApplyResources(this.menuSeparator, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(1, null, 413882338));
			// 
			// load item
			// 
			this.viewState.Ⴐ.Name = lorriTix.Resources.Controls.ctlSpreadViewControl.Ⴐ(1438618261, null, 7);
			resources.ApplyResources(this.viewState.Ⴐ, MainRibbonForm.ReadTableString('´', 1958736216, 8));
			this.viewState.Ⴐ.Click += new System.EventHandler(this.LoadPairRows);
			// 
			// filterMenuItem
			// 
			this.filterMenuItem.Name = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(6, null, 1851837693, '0');
			resources.ApplyResources(this.filterMenuItem, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906591, 3));
			this.filterMenuItem.Click += new System.EventHandler(this.ReloadPairRows);
			// 
			// view menu
			// 
			this.viewState.Ⴗ.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.viewState.Ⴍ,
				this.viewState.Ⴈ});
			this.viewState.Ⴗ.Name = MainRibbonForm.ReadTableString('i', 1958736227, 8);
			resources.ApplyResources(this.viewState.Ⴗ, MainRibbonForm.ReadTableString('i', 1958736238, 5));
			// 
			// refresh view item
			// 
			this.viewState.Ⴍ.Name = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(5, null, 1851837670, '}');
			resources.ApplyResources(this.viewState.Ⴍ, lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996949, 7));
			this.viewState.Ⴍ.Click += new System.EventHandler(this.RefreshView);
			// 
			// reload item
			// 
			this.viewState.Ⴈ.Name = lorriTix.Resources.Classes.CointegrationPair_it.GetResourceText(null, 1677996945, 8);
			resources.ApplyResources(this.viewState.Ⴈ, lorriTix.Resources.Classes.CointegrationPair_it.GetString(1842807284, null, 4));
			this.viewState.Ⴈ.Click += new System.EventHandler(this.ReloadData);
			// 
			// columnContextMenu
			// 
			this.columnContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.viewState.ႳႳ});
			this.columnContextMenu.Name = lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906578, 1);
			resources.ApplyResources(this.columnContextMenu, lorriTix.Resources.Controls.ctlSpreadViewTechnical.ႭႥ(null, 379906580, 7));
			// 
			// pair values item
			// 
			this.viewState.ႳႳ.Name = lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.Ⴅ(null, 648955646, 25, 1);
			resources.ApplyResources(this.viewState.ႳႳ, lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(3, null, 1851837716, '"'));
			this.viewState.ႳႳ.Click += new System.EventHandler(this.ApplyPairValues);
			// 
			// AssetGridPanel
			// 
			resources.ApplyResources(this, lorriTix.Resources.Controls.ctlSpreadViewTechnical.Ⴅ(3, null, 413882227));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.viewState.Ⴀ);
			this.Name = lorriTix.Resources.Controls.CtlPairsPortfolio_it.Ⴈ(1, null, 1851837707, 'a');
			this.viewState.Ⴀ.ResumeLayout(false);
			this.viewState.Ⴄ.ResumeLayout(false);
			this.viewState.Ⴄ.PerformLayout();
			this.viewState.Ⴓ.ResumeLayout(false);
			this.viewState.Ⴃ.ResumeLayout(false);
			this.cellContextMenu.ResumeLayout(false);
			this.rowContextMenu.ResumeLayout(false);
			this.viewState.Ⴗ.ResumeLayout(false);
			this.columnContextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
