/*
 * Loads the stored watcher interval into a numeric input, raising it to at least the input's
 * minimum, and ApplyActionInterval writes the input's value back to the portfolio data. The grid
 * places a label, the input (500 to 300000) and a unit label side by side.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;

namespace App.Ribbon
{
	internal sealed class IntervalSettingsPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.PanelEx panel;

		private beeUI.beeTableLayoutPanel layoutPanel;

		private DevComponents.Editors.IntegerInput intervalInput;

		private System.Windows.Forms.Label unitLabel;

		internal static byte[] encodedBytes;

		private brameDor.Resources.Forms.Ribbon.RibbonOverSpreadScanner.ScannerLabelHolder labelHolder;

		public IntervalSettingsPanel()
		{
			InitializeComponent();
			int p = brameDor.Resources.Forms.Ribbon.RibbonNew.GetWatcherInterval(879, 855);
			// The Max with MinValue means a stored 100 shows as 500.
			p = System.Math.Max(LanguageSettingsPanel.MinimumOf(p, brameDor.Resources.Forms.frmUIPreview.GetIntegerMaxValue<DevComponents.Editors.IntegerInput>(intervalInput, 'ʸ', '˴'), 36, 'H'), intervalInput.MinValue);
			intervalInput.Value = p;
		}

		public void ApplyActionInterval()
		{
			// The caller decides when the value takes effect.
			galdaLio.Portfolio.PortfolioData.SetFileSystemWatchersActionInterval(brameDor.Resources.Forms.frmMainImages.GetIntegerInputValue<DevComponents.Editors.IntegerInput>(intervalInput, 654, 762));
		}

		protected override void Dispose(bool p)
		{
			if (p && components != null)
			{
				components.Dispose();
			}
			base.Dispose(p);
		}

		private void InitializeComponent()
		{
			panel = new DevComponents.DotNetBar.PanelEx();
			layoutPanel = new beeUI.beeTableLayoutPanel();
			labelHolder.Label = new System.Windows.Forms.Label();
			intervalInput = new DevComponents.Editors.IntegerInput();
			unitLabel = new System.Windows.Forms.Label();
			brameDor.frmAbout.PrepareControl<System.Windows.Forms.Control>(panel, 711, 765);
			brameDor.frmAbout.PrepareControl<System.Windows.Forms.Control>(layoutPanel, 564, 526);
			((System.ComponentModel.ISupportInitialize)intervalInput).BeginInit();
			brameDor.MainWindowWorkspace.HideControl<System.Windows.Forms.Control>(this, 993, 'Χ');

			ComboBoxHelper.SetCanvasColor<DevComponents.DotNetBar.PanelEx>(panel, System.Drawing.Color.Empty, 118, 'd');
			brameDor.Resources.Forms.frmAbout.SetPanelColorScheme<DevComponents.DotNetBar.PanelEx>(panel, DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled, 114, 12);
			brameDor.Resources.UserControls.Sidebar.ctlSidebarBacktest.GetControls<System.Windows.Forms.Control>(panel, 65, 117).Add(layoutPanel);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVegaInOut.SetDisabledBackColor<DevComponents.DotNetBar.PanelEx>(panel, System.Drawing.Color.Empty, 894, '̫');
			ThemeSelectorControl.SetDock<System.Windows.Forms.Control>(panel, System.Windows.Forms.DockStyle.Fill, 905, 'ϲ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.PlaceControl<System.Windows.Forms.Control>(panel, new System.Drawing.Point(0, 0), 130, 128);
			TradingSettingsPanel.SetControlName<System.Windows.Forms.Control, string>(panel, ThemeSelectorControl.ResolveText('ñ', 19, 387665514, 4), 450, 'Ʀ');
			brameDor.Resources.Forms.Ribbon.RibbonTools.ApplySize<System.Windows.Forms.Control>(panel, new System.Drawing.Size(784, 522), 'ͧ', '̊');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyComparison.SetItemAlignment<DevComponents.DotNetBar.ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(panel, 612, 566), System.Drawing.StringAlignment.Center, 'ɔ', 621);
			brameDor.Resources.Forms.frmMain.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(brameDor.Resources.Forms.frmMain.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(panel, 147, 193), '͘', 772), DevComponents.DotNetBar.eColorSchemePart.PanelBackground, 338, 364);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergOptionsEvaluator2D.SetItemBorder<DevComponents.DotNetBar.ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(panel, 408, 458), DevComponents.DotNetBar.eBorderType.SingleLine, 604, 570);
			brameDor.Resources.Forms.frmMain.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(brameDor.Resources.Forms.frmMain.GetItemStyleColor<DevComponents.DotNetBar.ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(panel, 794, 840), 'ǵ', 424), DevComponents.DotNetBar.eColorSchemePart.PanelBorder, 75, 117);
			brameDor.Resources.Forms.frmMain.ApplyColorSchemePart<DevComponents.DotNetBar.ColorEx>(brameDor.Resources.Forms.Ribbon.RibbonIcebergSearchSpecificStrategyConversion.GetForeColor<DevComponents.DotNetBar.ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(panel, 747, 697), 257, 330), DevComponents.DotNetBar.eColorSchemePart.PanelText, 692, 650);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyTrades.SetGradientAngle<DevComponents.DotNetBar.ItemStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetPanelStyle<DevComponents.DotNetBar.PanelEx>(panel, 20, 70), 90, 638, 'ɰ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<System.Windows.Forms.Control>(panel, 0, 154, '\u0083');

			SplashForm.ApplyColumnCount<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 3, 388, 492);
			brameDor.Resources.Forms.Ribbon.RibbonBroker.AddColumnStyle<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(layoutPanel, '͊', 832), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f), 'ļ', 307);
			brameDor.Resources.Forms.Ribbon.RibbonBroker.AddColumnStyle<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 'Ė', 284), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120f), 'm', 98);
			brameDor.Resources.Forms.Ribbon.RibbonBroker.AddColumnStyle<System.Windows.Forms.TableLayoutColumnStyleCollection, System.Windows.Forms.ColumnStyle>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetColumnStyles<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 'Ȉ', 514), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50f), 'ϔ', 987);
			BinaryStreamExtensions.AddToTableLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 'Ɉ', 586), labelHolder.Label, 0, 1, 115, 4);
			BinaryStreamExtensions.AddToTableLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 'Ń', 321), intervalInput, 1, 1, 989, 938);
			BinaryStreamExtensions.AddToTableLayout<System.Windows.Forms.Control, System.Windows.Forms.TableLayoutControlCollection>(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.GetControls<System.Windows.Forms.TableLayoutPanel>(layoutPanel, '÷', 245), unitLabel, 2, 1, 763, 652);
			ThemeSelectorControl.SetDock<System.Windows.Forms.Control>(layoutPanel, System.Windows.Forms.DockStyle.Fill, 933, 'Ϟ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.PlaceControl<System.Windows.Forms.Control>(layoutPanel, new System.Drawing.Point(0, 0), 399, 397);
			TradingSettingsPanel.SetControlName<System.Windows.Forms.Control, string>(layoutPanel, DataFeedGridForm.DecryptString(18, 470646547, 6, '8'), 468, 'ư');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.SetRowCount<System.Windows.Forms.TableLayoutPanel>(layoutPanel, 3, 842, 778);
			brameDor.frmCalcoliRapidi.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(brameDor.GlobalWorkspace.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(layoutPanel, '̬', '̨'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8f), 676, '˩');
			brameDor.frmCalcoliRapidi.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(brameDor.GlobalWorkspace.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(layoutPanel, '̺', '̾'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28f), 548, 'ɩ');
			brameDor.frmCalcoliRapidi.AddRowStyle<System.Windows.Forms.RowStyle, System.Windows.Forms.TableLayoutRowStyleCollection>(brameDor.GlobalWorkspace.GetRowStyles<System.Windows.Forms.TableLayoutPanel>(layoutPanel, '͚', '͞'), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f), 839, '̊');
			brameDor.Resources.Forms.Ribbon.RibbonTools.ApplySize<System.Windows.Forms.Control>(layoutPanel, new System.Drawing.Size(784, 522), 'Ǯ', 'ƃ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<System.Windows.Forms.Control>(layoutPanel, 0, 964, 'ϝ');

			TradingSettingsPanel.SetControlAutoSize<System.Windows.Forms.Control>(labelHolder.Label, true, 870, ';');
			ThemeSelectorControl.SetDock<System.Windows.Forms.Control>(labelHolder.Label, System.Windows.Forms.DockStyle.Fill, 88, '#');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.PlaceControl<System.Windows.Forms.Control>(labelHolder.Label, new System.Drawing.Point(3, 8), 777, 779);
			TradingSettingsPanel.SetControlName<System.Windows.Forms.Control, string>(labelHolder.Label, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.DecodeResourceKey(2, 7, 1925660883, 7), 698, '˞');
			brameDor.Resources.Forms.Ribbon.RibbonTools.ApplySize<System.Windows.Forms.Control>(labelHolder.Label, new System.Drawing.Size(608, 28), 'Ư', 'ǂ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.ApplyControlLayout<System.Windows.Forms.Control>(labelHolder.Label, 0, 1006, 'Ϸ');
			brameDor.frmAbout.SetControlText<System.Windows.Forms.Control, string>(labelHolder.Label, brameDor.Resources.Forms.frmUIPreview.DecodeString(19, 13, 4, 1081817803), 544, 'ɧ');
			labelHolder.Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			((DevComponents.Editors.NumericInputBase)intervalInput).AllowEmptyState = false;
			((DevComponents.Editors.VisualControlBase)intervalInput).BackgroundStyle.Class = brameDor.Resources.Forms.Ribbon.RibbonNew.DecodeString(12, null, 1, 1391152004);
			((DevComponents.Editors.VisualControlBase)intervalInput).BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			((DevComponents.Editors.NumericInputBase)intervalInput).ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			((System.Windows.Forms.Control)intervalInput).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)intervalInput).Location = new System.Drawing.Point(617, 11);
			intervalInput.MaxValue = 300000;
			intervalInput.MinValue = 500;
			((System.Windows.Forms.Control)intervalInput).Name = brameDor.Resources.Forms.frmUIPreview.DecodeString(13, 6, 5, 1081817731);
			((DevComponents.Editors.NumericInputBase)intervalInput).ShowUpDown = true;
			((System.Windows.Forms.Control)intervalInput).Size = new System.Drawing.Size(114, 22);
			((System.Windows.Forms.Control)intervalInput).TabIndex = 1;
			intervalInput.Value = 500;

			unitLabel.AutoSize = true;
			unitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			unitLabel.Location = new System.Drawing.Point(737, 8);
			unitLabel.Name = ThemeSelectorControl.ResolveText('¿', 10, 387665517, 7);
			unitLabel.Size = new System.Drawing.Size(44, 28);
			unitLabel.TabIndex = 2;
			unitLabel.Text = brameDor.Resources.Forms.frmUIPreview.DecodeString(28, 5, 2, 1081817853);
			unitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add((System.Windows.Forms.Control)panel);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font(SplashForm.DecodeString(14L, '<', 4, 727892892), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.Name = brameDor.frmCalcoliRapidi.DecodeString(7, 1569610286, 6);
			base.Size = new System.Drawing.Size(784, 522);
			((System.Windows.Forms.Control)panel).ResumeLayout(false);
			((System.Windows.Forms.Control)layoutPanel).ResumeLayout(false);
			((System.Windows.Forms.Control)layoutPanel).PerformLayout();
			((System.ComponentModel.ISupportInitialize)intervalInput).EndInit();
			base.ResumeLayout(false);
		}
	}
}
