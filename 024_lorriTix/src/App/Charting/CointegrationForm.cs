/*
 * A fixed-size dialog offers OK and Cancel buttons, a check box, several labels and a clickable
 * picture. The constructor sets the window icon when an icon file exists and picks a label color
 * that contrasts with the theme canvas. Clicking the picture starts a process whose target depends
 * on the current language. Callers read the check box through IsCheckBoxUnchecked, and the static
 * helpers at the end each wrap a single property or method call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using beeUI;

namespace App.Charting
{
	internal sealed partial class CointegrationForm : MetroForm
	{
		private IContainer components;

		private PanelEx panelEx1;

		private ButtonX bCancel;

		private System.Windows.Forms.Label lbDescription1;

		private System.Windows.Forms.Label lbError;

		private System.Windows.Forms.Label lbPair;

		private PictureBox pbLink;

		private beeTableLayoutPanel tableLayoutPanel1;

		private CheckBoxX checkBoxX1;

		private ButtonX bOkay;

		private System.Windows.Forms.Label lbDescription2;

		private System.Windows.Forms.Label lbShow;

		private StyleManagerAmbient styleManagerAmbient1;

		/// <summary>
		/// The static constructor runs this resolver setup once, before the first instance is
		/// created.
		/// </summary>
		static CointegrationForm()
		{
			lorriTix.Resources.Controls.ctlCointegrationMonitor.InitializeResolver();
		}

		public CointegrationForm()
		{
			InitializeComponent();
			object iconPath = lorriTix.ctlSpreadViewStategy.CombinePath<string, string, string>(lorriTix.JohansenCointegrationResults.GetBaseDirectory<AppDomain>(lorriTix.Resources.Forms.frmSpreadSymbols_it.GetCurrentAppDomain('V', 126), 199, '¸'), lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 2, null, 868755596), PairChartControl.DecodeString(0, 34843388, 14, typeof(BacktestRunner)), 'ͧ', 862);
			// The icon is set only when the file exists, so a missing file leaves the default icon
			// instead of throwing from the Icon constructor.
			if (lorriTix.ctlSpreadViewAssetsZScore.FileExists<string>((string)iconPath, 'B', 'Z'))
			{
				lorriTix.ZScoreBacktestResult.SetIcon<Icon, OfficeForm>(this, new Icon(iconPath as string), 443, 'Ɨ');
			}
			// Canvas luminance above 127 gives a navy label; otherwise it gets a pale yellow. For
			// example, 200 gives navy and 40 gives pale yellow.
			int luminance = calneVo.Extensions.Luminance(lorriTix.ctlSpreadViewStategy.GetMetroColorParameters(106, 60).CanvasColor);
			lbShow.ForeColor = ((luminance > 127) ? Color.Navy : Color.FromArgb(255, 255, 192));
		}

		/// <summary>
		/// Negates the helper's checked result, so it returns true when the box is left clear.
		/// </summary>
		public bool IsCheckBoxUnchecked()
		{
			return !PairSpreadForm.IsChecked<CheckBoxX>(checkBoxX1, 'ʴ', 698);
		}

		private void pbLink_Click(object sender, EventArgs e)
		{
			// Spanish goes through a helper with one string; every other language calls
			// Process.Start directly with a different string.
			if (MarketOrderGrid.GetCurrentLanguage(863, '̦') == calneVo.LanguageSettings.Language.Spanish)
			{
				CointegrationMonitorView2.StartProcess<string>(lorriTix.Resources.Forms.MainForm.Common.DecodeString(null, null, 1098415884, 7), 835, '̐');
			}
			else
			{
				Process.Start(lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(lorriTix.ctlSpreadViewAssetsZScore.RedrawClosure), 54064239, null, 0));
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The container is disposed only when disposing is true; it owns styleManagerAmbient1,
			// which was created with it.
			if (disposing)
			{
				IContainer container = components;
				if (container != null)
				{
					container.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places the controls with layout suspended, then resumes layout on each
		/// container and runs PerformLayout on the table so the placements take effect together.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CointegrationForm));
			panelEx1 = new PanelEx();
			tableLayoutPanel1 = new beeTableLayoutPanel();
			checkBoxX1 = new CheckBoxX();
			bOkay = new ButtonX();
			bCancel = new ButtonX();
			lbDescription1 = new System.Windows.Forms.Label();
			lbDescription2 = new System.Windows.Forms.Label();
			lbError = new System.Windows.Forms.Label();
			lbPair = new System.Windows.Forms.Label();
			lbShow = new System.Windows.Forms.Label();
			pbLink = new PictureBox();
			styleManagerAmbient1 = new StyleManagerAmbient(components);
			SpreadChartControl2.SuspendLayoutAndHide<Control>(panelEx1, 217, 156);
			SpreadChartControl2.SuspendLayoutAndHide<Control>(tableLayoutPanel1, 813, 872);
			((ISupportInitialize)pbLink).BeginInit();
			CointegrationMonitorView.SuspendLayoutOf<Control>(this, 579, 'ȶ');
			lorriTix.Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(componentResourceManager, panelEx1, lorriTix.Resources.Classes.Filters.DecodeString(3, '-', 1780460939, 0), 'ü', 235);
			lorriTix.Resources.Forms.MainForm.Common.SetCanvasColor<PanelEx>(panelEx1, Color.Empty, 360, 'Ő');
			lorriTix.Resources.Controls.ctlCointegrationResult.SetColorScheme<PanelEx>(panelEx1, eDotNetBarStyle.StyleManagerControlled, 684, 682);
			lorriTix.Resources.Forms.frmInvalidData_it.GetControlCollection<Control>(panelEx1, 'ʊ', 682).Add(tableLayoutPanel1);
			lorriTix.Resources.Classes.AssetInternalPosition.SetDisabledBackColor<PanelEx>(panelEx1, Color.Empty, 628, 550);
			lorriTix.SerializationSupport.SetControlName<string, Control>(panelEx1, lorriTix.Resources.Classes.Filters.DecodeString(2, 'Ë', 1780460938, 7), 110, 71);
			lorriTix.Resources.Controls.ctlCointegrationMonitor_it.SetAlignment<ItemStyle>(lorriTix.Resources.Controls.ctlCointegrationMonitor.ReadPanelItemStyle<PanelEx>(panelEx1, 679, 'ʄ'), StringAlignment.Center, 326, 'į');
			lorriTix.Resources.Forms.frmSpreadSymbols_it.ApplyColorSchemePart<ColorEx>(lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.GetBackColor<ItemStyle>(lorriTix.Resources.Controls.ctlCointegrationMonitor.ReadPanelItemStyle<PanelEx>(panelEx1, 110, 'M'), 99, 119), eColorSchemePart.PanelBackground, 340, 326);
			lorriTix.Resources.Forms.frmInvalidData_it.ApplyBorder<ItemStyle>(lorriTix.Resources.Controls.ctlCointegrationMonitor.ReadPanelItemStyle<PanelEx>(panelEx1, 959, 'Μ'), eBorderType.SingleLine, 578, 'ș');
			lorriTix.Resources.Forms.frmSpreadSymbols_it.ApplyColorSchemePart<ColorEx>(lorriTix.Resources.Controls.ctlCointegrationMonitor_it.GetColor<ItemStyle>(lorriTix.Resources.Controls.ctlCointegrationMonitor.ReadPanelItemStyle<PanelEx>(panelEx1, 384, 'ƣ'), 420, 'ǽ'), eColorSchemePart.PanelText, 525, 543);
			lorriTix.Resources.Forms.frmSpreadSymbols_it.ApplyColorSchemePart<ColorEx>(lorriTix.Resources.Controls.ctlCointegrationMonitor_it.GetColor<ItemStyle>(lorriTix.Resources.Controls.ctlCointegrationMonitor.ReadPanelItemStyle<PanelEx>(panelEx1, 619, 'Ɉ'), 696, 'ˢ'), eColorSchemePart.PanelBorder, 68, 86);
			lorriTix.Resources.Forms.FrmRealMarketSettingsHeaders.SetGradientAngle<ItemStyle>(lorriTix.Resources.Controls.ctlCointegrationMonitor.ReadPanelItemStyle<PanelEx>(panelEx1, 210, 'ñ'), 90, 'Ĩ', 'Ī');
			lorriTix.Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(componentResourceManager, tableLayoutPanel1, SpreadUtilities.GetCachedString(null, 1, 1529762866), 'λ', 940);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, 'ȩ', 562), checkBoxX1, 1, 13, 581, 556);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, '͈', 851), bOkay, 3, 13, 28, 117);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, 'ğ', 260), bCancel, 4, 13, 978, 955);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, 'ͤ', 895), lbDescription1, 1, 1, 578, 555);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, 'ć', 284), lbDescription2, 1, 3, 955, 978);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, '¯', 180), lbError, 1, 5, 168, 193);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, 'ǋ', 464), lbPair, 1, 7, 664, 753);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, '˦', 765), lbShow, 3, 11, 772, 877);
			lorriTix.JohansenCointegrationResults.AddControlToLayout<Control, TableLayoutControlCollection>(SpreadChartControl4.GetLayoutControls<TableLayoutPanel>(tableLayoutPanel1, '̸', 803), pbLink, 2, 12, 154, 243);
			lorriTix.SerializationSupport.SetControlName<string, Control>(tableLayoutPanel1, SpreadUtilities.GetCachedString(null, 4, 1529762871), 230, 207);
			lorriTix.Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(componentResourceManager, checkBoxX1, lorriTix.ctlSpreadViewTechnical.DecodeString(5, 1, 1381633347, null), '˂', 725);
			lorriTix.Resources.Controls.ctlSpreadViewControl.SetCornerType<ElementStyle>(lorriTix.Resources.Classes.CointegrationPair.GetBackgroundStyle<BaseItemControl>(checkBoxX1, 'Ⱥ', 'ɕ'), eCornerType.Square, ']', 113);
			lorriTix.SerializationSupport.SetControlName<string, Control>(checkBoxX1, lorriTix.ctlSpreadViewTechnical.DecodeString(4, 1, 1381633347, null), 874, 835);
			lorriTix.Resources.Forms.MainForm.Common.SetItemStyle<BaseItemControl>(checkBoxX1, eDotNetBarStyle.StyleManagerControlled, 216, 243);
			lorriTix.Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(componentResourceManager, bOkay, PairChartControl.DecodeString(0, 34843372, 7, typeof(lorriTix.ctlSpreadViewComplete.TGenericChartZoomIn)), '\u0378', 879);
			lorriTix.Resources.Forms.frmSpreadSymbols_it.ApplyAccessibleRole<Control>(bOkay, AccessibleRole.PushButton, 302, 345);
			lorriTix.Resources.Classes.CointegrationPair.SetDialogResult<ButtonX>(bOkay, DialogResult.OK, 892, 'ͪ');
			lorriTix.SerializationSupport.SetControlName<string, Control>(bOkay, PairChartControl.DecodeString(5, 34843369, 5, typeof(lorriTix.CointegrationPair.SecondSymbolListAdder)), 976, 1017);
			lorriTix.Resources.Forms.MainForm.Scanner_it.SetPopupStyle<PopupItemControl>(bOkay, eDotNetBarStyle.StyleManagerControlled, 'ǳ', 401);
			lorriTix.Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(componentResourceManager, bCancel, PairChartControl.DecodeString(7, 34843375, 2, typeof(lorriTix.ctlCointegrationResult.FilterState)), 'ù', 238);
			lorriTix.Resources.Forms.frmSpreadSymbols_it.ApplyAccessibleRole<Control>(bCancel, AccessibleRole.PushButton, 452, 435);
			lorriTix.Resources.Classes.CointegrationPair.SetDialogResult<ButtonX>(bCancel, DialogResult.Cancel, 635, 'ɭ');
			lorriTix.SerializationSupport.SetControlName<string, Control>(bCancel, PairChartControl.DecodeString(6, 34843374, 7, typeof(lorriTix.ctlCointegrationMonitor.PairCapture)), 723, 762);
			lorriTix.Resources.Forms.MainForm.Scanner_it.SetPopupStyle<PopupItemControl>(bCancel, eDotNetBarStyle.StyleManagerControlled, '\0', 98);
			lorriTix.Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(componentResourceManager, lbDescription1, lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 4, null, 542937350), 'ψ', 991);
			lorriTix.ZScoreBacktestResult.SetColumnSpan<Control, TableLayoutPanel>(tableLayoutPanel1, lbDescription1, 4, 'Ώ', 'Ϻ');
			lorriTix.SerializationSupport.SetControlName<string, Control>(lbDescription1, lorriTix.Resources.Controls.ctlSpreadViewComplete.DecodeString(null, 7, null, 542937349), 432, 409);
			lorriTix.Resources.Forms.MainForm.Common_it.ApplyLocalizedResources<string, ComponentResourceManager, object>(componentResourceManager, lbDescription2, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 4, null, 868755634), 'ƈ', 415);
			lorriTix.ZScoreBacktestResult.SetColumnSpan<Control, TableLayoutPanel>(tableLayoutPanel1, lbDescription2, 4, 'ʋ', '˾');
			lorriTix.SerializationSupport.SetControlName<string, Control>(lbDescription2, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKeyAlt(null, 2, null, 868755636), 928, 905);
			componentResourceManager.ApplyResources(lbError, PairChartControl.DecodeString(7, 34843363, 12, typeof(lorriTix.AssetsActionsClass)));
			tableLayoutPanel1.SetColumnSpan(lbError, 4);
			lbError.Name = PairChartControl.DecodeString(6, 34843362, 15, typeof(MarketOrderGrid.ColumnId));
			componentResourceManager.ApplyResources(lbPair, SpreadUtilities.GetCachedString(null, 8, 1529762879));
			tableLayoutPanel1.SetColumnSpan(lbPair, 4);
			lbPair.Name = SpreadUtilities.GetCachedString(null, 7, 1529762864);
			componentResourceManager.ApplyResources(lbShow, lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(3, null, 567993776));
			tableLayoutPanel1.SetColumnSpan(lbShow, 2);
			styleManagerAmbient1.SetEnableAmbientSettings(lbShow, eAmbientSettings.All);
			lbShow.Name = lorriTix.Resources.Classes.AssetInternalPosition.DecodeString(6, null, 567993781);
			componentResourceManager.ApplyResources(pbLink, lorriTix.Resources.Classes.Filters.DecodeCachedString(1, 13, null, 1323793301));
			pbLink.Cursor = Cursors.Hand;
			pbLink.Name = lorriTix.Resources.Classes.Filters.DecodeCachedString(0, 28, null, 1323793300);
			tableLayoutPanel1.SetRowSpan(pbLink, 3);
			pbLink.TabStop = false;
			pbLink.Click += pbLink_Click;
			componentResourceManager.ApplyResources(this, lorriTix.Resources.Forms.frmSpreadSymbols.DecodeSymbolKey(typeof(lorriTix.ctlCointegrationResult.OnCreateChartDelegate), 54064185, null, 6));
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(panelEx1);
			this.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = lorriTix.Resources.Classes.Filters.DecodeString(6, 'Æ', 1780460938, 1);
			panelEx1.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)pbLink).EndInit();
			base.ResumeLayout(false);
		}

		internal static MouseEventArgs GetMouseEventArgs<T0>(T0 args, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridCellClickEventArgs
		{
			return args.MouseEventArgs;
		}

		/// <summary>
		/// Text is cast through object to string, so a T1 value that isn't a string throws
		/// InvalidCastException.
		/// </summary>
		internal static void SetControlText<T0, T1>(T0 control, T1 text, char key1, short key2) where T0 : Control where T1 : class
		{
			control.Text = (string)(object)text;
		}

		internal static int ReadIntFrom<T0>(T0 reader, short key1, char key2) where T0 : System.IO.BinaryReader
		{
			return reader.ReadInt32();
		}

		internal static Guid GetOrderId<T0>(T0 order, char key1, short key2) where T0 : DataFeed.RealMarketOrder
		{
			return order.ID;
		}

		/// <summary>
		/// Returns -1, 0 or 1; a NaN value makes Math.Sign throw ArithmeticException.
		/// </summary>
		internal static int GetSign(double value, char key1, char key2)
		{
			return Math.Sign(value);
		}

		internal static ElementStyle GetBackgroundStyle<T0>(T0 ribbon, int key1, short key2) where T0 : RibbonControl
		{
			return ribbon.BackgroundStyle;
		}

		internal static void StopParallelLoop<T0>(T0 state, char key1, short key2) where T0 : System.Threading.Tasks.ParallelLoopState
		{
			state.Stop();
		}

		internal static void SetLegendTextAutoFit<T0>(T0 legend, bool value, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Legend
		{
			legend.IsTextAutoFit = value;
		}
	}
}
