/*
 * A WinForms user control that shows five tabs in a DevComponents SuperTabControl and hosts one
 * panel in each tab's content area. Outside the designer, the constructor creates four of the
 * panels. The first tab's content is filled later by ApplySymbolSelection, which passes the
 * selection to ValueWriter.LoadSymbolBook, keeps the returned book in BookControl and raises
 * Completed. Dispose detaches and disposes every hosted control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DataFeed;
using static DataFeedUI.TextBoxPriceControl;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Color = System.Drawing.Color;
using FontStyle = System.Drawing.FontStyle;
namespace ChartDialogs
{
	internal sealed class ChartTabsControl : UserControl
	{
		public ChartTabsControl()
		{
			this.InitializeComponent();
			// The panels are created only at run time, so the designer shows empty tabs.
			if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				this.OverviewPanel = new BacktestSettingsPanel
				{
					Dock = DockStyle.Fill,
					AutoScroll = true,
					MinimumSize = new Size(0, 380)
				};
				this.overviewTabContent.Controls.Add(this.OverviewPanel);
				this.ChartPanel = new StrategySettingsPanel2
				{
					Dock = DockStyle.Fill,
					AutoScroll = true,
					MinimumSize = new Size(0, 380)
				};
				this.generalTabContent.Controls.Add(this.ChartPanel);
				this.ScalePanel = new AlertsPanel
				{
					Dock = DockStyle.Fill
				};
				this.gridTabContent.Controls.Add(this.ScalePanel);
				this.GridPanel = new ExpertSidebar
				{
					Dock = DockStyle.Fill
				};
				this.scaleTabContent.Controls.Add(this.GridPanel);
			}
			this.MainTabs.TabStripColor.Background.Colors = new Color[]
			{
				StyleManager.MetroColorGeneratorParameters.CanvasColor
			};
			// The control-box glyph contrasts with the canvas colour: black when the canvas
			// luminance is above 127 (for example 200), and white otherwise.
			this.MainTabs.TabStripColor.ControlBoxDefault.Image = (Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127) ? Color.Black : Color.White;
			// Index 0 is ChartTab, the first tab in the order added by InitializeComponent.
			this.MainTabs.SelectedTabIndex = 0;
		}

		/// <summary>
		/// Raised on the UI thread after each load that does not throw.
		/// </summary>
		public event EventHandler Completed;

		/// <summary>
		/// Each hosted control is removed from its content panel before it is disposed. The field
		/// is then set to null, so a repeated Dispose skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.BookControl != null)
				{
					this.chartTabContent.Controls.Remove(this.BookControl);
					this.BookControl.Dispose();
					this.BookControl = null;
				}
				if (this.OverviewPanel != null)
				{
					this.overviewTabContent.Controls.Remove(this.OverviewPanel);
					this.OverviewPanel.Dispose();
					this.OverviewPanel = null;
				}
				if (this.ChartPanel != null)
				{
					this.generalTabContent.Controls.Remove(this.ChartPanel);
					this.ChartPanel.Dispose();
					this.ChartPanel = null;
				}
				if (this.ScalePanel != null)
				{
					this.gridTabContent.Controls.Remove(this.ScalePanel);
					this.ScalePanel.Dispose();
					this.ScalePanel = null;
				}
				if (this.GridPanel != null)
				{
					this.scaleTabContent.Controls.Remove(this.GridPanel);
					this.GridPanel.Dispose();
					this.GridPanel = null;
				}
				if (this.components != null)
				{
					this.components.Dispose();
					this.components = null;
				}
			}
			base.Dispose(disposing);
		}

		public void ApplySymbolSelection(SymbolSelection selection)
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return;
			}
			if (base.IsDisposed || base.Disposing)
			{
				return;
			}
			// Invoke is synchronous, so a background caller blocks until the load has finished on
			// the UI thread.
			if (base.InvokeRequired)
			{
				base.Invoke(new MethodInvoker(() => this.ApplySymbolSelection(selection)));
				return;
			}
			try
			{
				// Painting stays suspended while the book is swapped, and the finally block turns
				// it back on even if the load throws.
				this.chartTabContent.SuspendPaint = true;
				// isVisible is true only when this control is visible and the ChartTab is
				// selected.
				bool isVisible = base.Visible && this.MainTabs.SelectedTab == this.ChartTab;
				CtlBaseBook book = null;
				// BookControl is passed by ref, so the loader may replace or clear it. A non-null
				// book replaces it below.
				ValueWriter.LoadSymbolBook(selection, this.chartTabContent, ref this.BookControl, ref book, isVisible);
				if (book != null)
				{
					this.BookControl = book;
					this.BookControl.PricePopupSide = PopupSide.Right;
				}
				EventHandler eventHandler = this.Completed;
				if (eventHandler != null)
				{
					eventHandler(this, EventArgs.Empty);
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged and not rethrown, and Completed is not raised.
				Logger.Main.Error(e);
			}
			finally
			{
				this.chartTabContent.SuspendPaint = false;
			}
		}

		private void InitializeComponent()
		{
			SuperTabColorTable superTabColorTable = new SuperTabColorTable();
			SuperTabLinearGradientColorTable superTabLinearGradientColorTable = new SuperTabLinearGradientColorTable();
			this.MainTabs = new SuperTabControl();
			this.chartTabPanel = new SuperTabControlPanel();
			this.chartTabContent = new PanelEx();
			this.ChartTab = new SuperTabItem();
			this.scaleTabPanel = new SuperTabControlPanel();
			this.scaleTabContent = new PanelEx();
			this.ScaleTab = new SuperTabItem();
			this.gridTabPanel = new SuperTabControlPanel();
			this.gridTabContent = new PanelEx();
			this.GridTab = new SuperTabItem();
			this.generalTabPanel = new SuperTabControlPanel();
			this.generalTabContent = new PanelEx();
			this.GeneralTab = new SuperTabItem();
			this.overviewTabPanel = new SuperTabControlPanel();
			this.overviewTabContent = new PanelEx();
			this.OverviewTab = new SuperTabItem();
			this.rootPanel = new PanelEx();
			((ISupportInitialize)this.MainTabs).BeginInit();
			this.MainTabs.SuspendLayout();
			this.chartTabPanel.SuspendLayout();
			this.scaleTabPanel.SuspendLayout();
			this.gridTabPanel.SuspendLayout();
			this.generalTabPanel.SuspendLayout();
			this.overviewTabPanel.SuspendLayout();
			this.rootPanel.SuspendLayout();
			base.SuspendLayout();
			this.MainTabs.BackColor = Color.White;
			this.MainTabs.CloseButtonOnTabsAlwaysDisplayed = false;
			this.MainTabs.ControlBox.CloseBox.Name = "";
			this.MainTabs.ControlBox.CloseBox.Visible = true;
			this.MainTabs.ControlBox.MenuBox.Name = "";
			this.MainTabs.ControlBox.Name = "";
			this.MainTabs.ControlBox.SubItems.AddRange(new BaseItem[]
			{
				this.MainTabs.ControlBox.MenuBox,
				this.MainTabs.ControlBox.CloseBox
			});
			this.MainTabs.Controls.Add(this.chartTabPanel);
			this.MainTabs.Controls.Add(this.overviewTabPanel);
			this.MainTabs.Controls.Add(this.generalTabPanel);
			this.MainTabs.Controls.Add(this.gridTabPanel);
			this.MainTabs.Controls.Add(this.scaleTabPanel);
			this.MainTabs.Dock = DockStyle.Fill;
			this.MainTabs.ForeColor = Color.Black;
			this.MainTabs.HorizontalText = false;
			this.MainTabs.Location = new Point(0, 0);
			this.MainTabs.Name = "superTabControl1";
			this.MainTabs.ReorderTabsEnabled = true;
			this.MainTabs.SelectedTabFont = new Font("Segoe UI", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.MainTabs.SelectedTabIndex = 0;
			this.MainTabs.Size = new Size(387, 453);
			this.MainTabs.TabAlignment = eTabStripAlignment.Top;
			this.MainTabs.TabFont = new Font("Segoe UI", 9f);
			this.MainTabs.TabIndex = 18;
			this.MainTabs.TabLayoutType = eSuperTabLayoutType.MultiLine;
			this.MainTabs.Tabs.AddRange(new BaseItem[]
			{
				this.ChartTab,
				this.OverviewTab,
				this.GeneralTab,
				this.GridTab,
				this.ScaleTab
			});
			superTabLinearGradientColorTable.Colors = new Color[]
			{
				Color.FromArgb(90, 90, 90)
			};
			superTabColorTable.Background = superTabLinearGradientColorTable;
			this.MainTabs.TabStripColor = superTabColorTable;
			this.MainTabs.TabStyle = eSuperTabStyle.VisualStudio2008Dock;
			this.MainTabs.Text = "";
			this.chartTabPanel.Controls.Add(this.chartTabContent);
			this.chartTabPanel.Dock = DockStyle.Fill;
			this.chartTabPanel.Location = new Point(24, 0);
			this.chartTabPanel.Name = "superTabControlPanel1";
			this.chartTabPanel.Size = new Size(363, 453);
			this.chartTabPanel.TabIndex = 0;
			this.chartTabPanel.TabItem = this.ChartTab;
			this.chartTabContent.AutoScroll = true;
			this.chartTabContent.AutoScrollMinSize = new Size(0, 600);
			this.chartTabContent.CanvasColor = SystemColors.Control;
			this.chartTabContent.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.chartTabContent.DisabledBackColor = Color.Empty;
			this.chartTabContent.Dock = DockStyle.Fill;
			this.chartTabContent.Location = new Point(0, 0);
			this.chartTabContent.Name = "sidebar";
			this.chartTabContent.Size = new Size(363, 453);
			this.chartTabContent.Style.Alignment = StringAlignment.Center;
			this.chartTabContent.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.chartTabContent.Style.Border = eBorderType.SingleLine;
			this.chartTabContent.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.chartTabContent.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.chartTabContent.Style.GradientAngle = 90;
			this.chartTabContent.TabIndex = 2;
			this.ChartTab.AttachedControl = this.chartTabPanel;
			this.ChartTab.GlobalItem = false;
			this.ChartTab.Name = "itemExpert";
			this.ChartTab.PredefinedColor = eTabItemColor.MagentaWithBackground;
			this.ChartTab.Text = "Expert";
			this.scaleTabPanel.Controls.Add(this.scaleTabContent);
			this.scaleTabPanel.Dock = DockStyle.Fill;
			this.scaleTabPanel.Location = new Point(24, 0);
			this.scaleTabPanel.Name = "superTabControlPanel2";
			this.scaleTabPanel.Size = new Size(363, 453);
			this.scaleTabPanel.TabIndex = 0;
			this.scaleTabPanel.TabItem = this.ScaleTab;
			this.scaleTabContent.AutoScroll = true;
			this.scaleTabContent.AutoScrollMinSize = new Size(0, 450);
			this.scaleTabContent.CanvasColor = SystemColors.Control;
			this.scaleTabContent.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.scaleTabContent.DisabledBackColor = Color.Empty;
			this.scaleTabContent.Dock = DockStyle.Fill;
			this.scaleTabContent.Location = new Point(0, 0);
			this.scaleTabContent.Name = "PanelEx1";
			this.scaleTabContent.Size = new Size(363, 453);
			this.scaleTabContent.Style.Alignment = StringAlignment.Center;
			this.scaleTabContent.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.scaleTabContent.Style.Border = eBorderType.SingleLine;
			this.scaleTabContent.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.scaleTabContent.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.scaleTabContent.Style.GradientAngle = 90;
			this.scaleTabContent.TabIndex = 0;
			this.ScaleTab.AttachedControl = this.scaleTabPanel;
			this.ScaleTab.GlobalItem = false;
			this.ScaleTab.Name = "itemCreate";
			this.ScaleTab.PredefinedColor = eTabItemColor.YellowWithBackground;
			this.ScaleTab.Text = "Signals";
			this.gridTabPanel.Controls.Add(this.gridTabContent);
			this.gridTabPanel.Dock = DockStyle.Fill;
			this.gridTabPanel.Location = new Point(24, 0);
			this.gridTabPanel.Name = "superTabControlPanel3";
			this.gridTabPanel.Size = new Size(363, 453);
			this.gridTabPanel.TabIndex = 0;
			this.gridTabPanel.TabItem = this.GridTab;
			this.gridTabContent.AutoScroll = true;
			this.gridTabContent.AutoScrollMinSize = new Size(0, 450);
			this.gridTabContent.CanvasColor = SystemColors.Control;
			this.gridTabContent.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.gridTabContent.DisabledBackColor = Color.Empty;
			this.gridTabContent.Dock = DockStyle.Fill;
			this.gridTabContent.Location = new Point(0, 0);
			this.gridTabContent.Name = "pxcSignal";
			this.gridTabContent.Size = new Size(363, 453);
			this.gridTabContent.Style.Alignment = StringAlignment.Center;
			this.gridTabContent.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.gridTabContent.Style.Border = eBorderType.SingleLine;
			this.gridTabContent.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.gridTabContent.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.gridTabContent.Style.GradientAngle = 90;
			this.gridTabContent.TabIndex = 0;
			this.GridTab.AttachedControl = this.gridTabPanel;
			this.GridTab.GlobalItem = false;
			this.GridTab.Name = "itemClose";
			this.GridTab.PredefinedColor = eTabItemColor.BlueWithBackground;
			this.GridTab.Text = "Its_Name";
			this.generalTabPanel.Controls.Add(this.generalTabContent);
			this.generalTabPanel.Dock = DockStyle.Fill;
			this.generalTabPanel.Location = new Point(24, 0);
			this.generalTabPanel.Name = "superTabControlPanel4";
			this.generalTabPanel.Size = new Size(363, 453);
			this.generalTabPanel.TabIndex = 0;
			this.generalTabPanel.TabItem = this.GeneralTab;
			this.generalTabContent.AutoScroll = true;
			this.generalTabContent.AutoScrollMinSize = new Size(0, 450);
			this.generalTabContent.CanvasColor = SystemColors.Control;
			this.generalTabContent.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.generalTabContent.DisabledBackColor = Color.Empty;
			this.generalTabContent.Dock = DockStyle.Fill;
			this.generalTabContent.Location = new Point(0, 0);
			this.generalTabContent.Name = "panelEx2";
			this.generalTabContent.Size = new Size(363, 453);
			this.generalTabContent.Style.Alignment = StringAlignment.Center;
			this.generalTabContent.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.generalTabContent.Style.Border = eBorderType.SingleLine;
			this.generalTabContent.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.generalTabContent.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.generalTabContent.Style.GradientAngle = 90;
			this.generalTabContent.TabIndex = 0;
			this.GeneralTab.AttachedControl = this.generalTabPanel;
			this.GeneralTab.GlobalItem = false;
			this.GeneralTab.Name = "itemSignal";
			this.GeneralTab.PredefinedColor = eTabItemColor.GreenWithBackground;
			this.GeneralTab.Text = "The_Signal";
			this.overviewTabPanel.Controls.Add(this.overviewTabContent);
			this.overviewTabPanel.Dock = DockStyle.Fill;
			this.overviewTabPanel.Location = new Point(24, 0);
			this.overviewTabPanel.Name = "superTabControlPanel5";
			this.overviewTabPanel.Size = new Size(363, 453);
			this.overviewTabPanel.TabIndex = 0;
			this.overviewTabPanel.TabItem = this.OverviewTab;
			this.overviewTabContent.AutoScroll = true;
			this.overviewTabContent.AutoScrollMinSize = new Size(0, 450);
			this.overviewTabContent.CanvasColor = SystemColors.Control;
			this.overviewTabContent.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.overviewTabContent.DisabledBackColor = Color.Empty;
			this.overviewTabContent.Dock = DockStyle.Fill;
			this.overviewTabContent.Location = new Point(0, 0);
			this.overviewTabContent.Name = "exlProp";
			this.overviewTabContent.Size = new Size(363, 453);
			this.overviewTabContent.Style.Alignment = StringAlignment.Center;
			this.overviewTabContent.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.overviewTabContent.Style.Border = eBorderType.SingleLine;
			this.overviewTabContent.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.overviewTabContent.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.overviewTabContent.Style.GradientAngle = 90;
			this.overviewTabContent.TabIndex = 0;
			this.OverviewTab.AttachedControl = this.overviewTabPanel;
			this.OverviewTab.GlobalItem = false;
			this.OverviewTab.Name = "itemObject";
			this.OverviewTab.PredefinedColor = eTabItemColor.PurpleWithBackground;
			this.OverviewTab.Text = "Object";
			this.rootPanel.CanvasColor = SystemColors.Control;
			this.rootPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.rootPanel.Controls.Add(this.MainTabs);
			this.rootPanel.DisabledBackColor = Color.Empty;
			this.rootPanel.Dock = DockStyle.Fill;
			this.rootPanel.Location = new Point(0, 0);
			this.rootPanel.Name = "PanelEx6";
			this.rootPanel.Size = new Size(387, 453);
			this.rootPanel.Style.Alignment = StringAlignment.Center;
			this.rootPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.rootPanel.Style.Border = eBorderType.SingleLine;
			this.rootPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.rootPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.rootPanel.Style.GradientAngle = 90;
			this.rootPanel.TabIndex = 0;
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.rootPanel);
			this.DoubleBuffered = true;
			this.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Name = "SidebarEx";
			base.Size = new Size(387, 453);
			((ISupportInitialize)this.MainTabs).EndInit();
			this.MainTabs.ResumeLayout(false);
			this.chartTabPanel.ResumeLayout(false);
			this.scaleTabPanel.ResumeLayout(false);
			this.gridTabPanel.ResumeLayout(false);
			this.generalTabPanel.ResumeLayout(false);
			this.overviewTabPanel.ResumeLayout(false);
			this.rootPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		public AlertsPanel ScalePanel;

		public BacktestSettingsPanel OverviewPanel;

		/// <summary>
		/// Owned by this control and disposed in Dispose.
		/// </summary>
		public CtlBaseBook BookControl;

		public ExpertSidebar GridPanel;

		public StrategySettingsPanel2 ChartPanel;

		private SuperTabControlPanel generalTabPanel;

		public SuperTabItem ChartTab;

		public SuperTabItem ScaleTab;

		public SuperTabItem GridTab;

		public SuperTabItem GeneralTab;

		public SuperTabItem OverviewTab;

		public SuperTabControl MainTabs;

		private PanelEx overviewTabContent;

		private PanelEx generalTabContent;

		private PanelEx gridTabContent;

		private PanelEx scaleTabContent;

		private IContainer components;

		private SuperTabControlPanel chartTabPanel;

		private PanelEx chartTabContent;

		private SuperTabControlPanel scaleTabPanel;

		private SuperTabControlPanel gridTabPanel;

		private SuperTabControlPanel overviewTabPanel;

		private PanelEx rootPanel;
	}
}
