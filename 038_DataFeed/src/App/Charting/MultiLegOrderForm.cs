using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace App.Charting
{
	internal sealed class MultiLegOrderForm : MetroForm
	{
		private ChartSourceAssetElement selectedAsset;
		private IContainer components;
		private SymbolSelectionControl symbolPanel;
		private ButtonX cancelButton;
		private MultiLegOrderRequest.ChartControls chartControls;
		public ChartSourceAssetElement GetSelectedAsset()
		{
			return selectedAsset;
		}
		public MultiLegOrderForm()
		{
			chartControls = new MultiLegOrderRequest.ChartControls();
			InitializeComponent();
			DataFeed.Resources.CtlBaseBook.InitializeControl(this, 754, 640);
			if (!ChartSourceAssetElement.IsControlAvailable(this, 758, 'ʊ'))
			{
				CreateHandle();
			}
			// The posted message is handled in WndProc, so the window handle must exist before it
			// is taken here; the handle is created above when needed.
			chartControls.Handle = new HandleRef(this, base.Handle);
			object iconPath = ChartOrderParameters.CombinePaths(SecurityTypeConverter.GetBaseDirectory(FrmSelectDatafeedMultiple.GetCurrentDomain(777, 797), 'ʎ', '˛'), OpenInterestByExpiry.ChartDataItem.ResolveString(29, 1632378517, null, 5), OpenInterestExport.ChartDataItem.LookupString(1, 241597974, 13), 139, 'ä');
			if (FrmConfirmCancelOrders.FileExists(iconPath as string, 934, '\u03A2'))
			{
				DataFeed.Resources.Forms.Book.SetFormIcon(this, new Icon((string)iconPath), 100, 9);
			}
			SingleAssetChartSource.AddFormClosingHandler(this, new FormClosingEventHandler(MultiLegOrderForm_FormClosing), 724, '˸');
			symbolPanel.StatusChanged += new EventHandler(SymbolPanel_SymbolChanged);
			symbolPanel.SettingsChanged += new EventHandler(SymbolPanel_RefreshRequested);
			chartControls.ActionButton.KeyUp += new KeyEventHandler(ActionButton_KeyUp);
			cancelButton.KeyUp += new KeyEventHandler(CancelButton_KeyUp);
			// Message 1025 is posted rather than handled now, so focus moves to the symbol panel
			// only after construction finishes and the form is running its message loop.
			beeUI.UIExtensions.PostMessage(chartControls.Handle, 1025u, IntPtr.Zero, IntPtr.Zero);
		}
		protected override void WndProc(ref Message m)
		{
			// Message 1025 is consumed here and not passed to the base procedure.
			if (IChartSourceAssetsSettingsControl.GetMessageId(ref m, 'Ʉ', 597) == 1025)
			{
				IChartSourceSerializationSupport.IsControlFocusable(symbolPanel, 927, 909);
				return;
			}
			base.WndProc(ref m);
		}
		public void ApplySelection(SymbolSelection dataSymbol, SymbolSelection ordersSymbol, TimeSpan fromTime, TimeSpan toTime)
		{
			symbolPanel.LoadSelection(dataSymbol, ordersSymbol, fromTime, toTime);
		}
		private void MultiLegOrderForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is cancelled whenever the panel reports it cannot select, which also blocks
			// Cancel, Escape and the title bar close.
			IChartSource.SetCancelFlag(e, !symbolPanel.IsAvailable, 'Δ', 927);
		}
		private void CancelButton_Click(object sender, EventArgs e)
		{
			// While the panel is busy this returns without setting a result, so the dialog stays
			// open.
			if (!symbolPanel.IsAvailable)
			{
				return;
			}
			AccountsDetailsControl.SetDialogResult(this, DialogResult.Cancel, 941, 1021);
			Close();
		}
		private void OkButton_Click(object sender, EventArgs e)
		{
			// Without an active symbol OK does nothing and selectedAsset keeps its previous value,
			// which is null if OK never succeeded.
			if (!symbolPanel.HasSymbol)
			{
				return;
			}
			selectedAsset = new ChartSourceAssetElement
			{
				DataSymbol = symbolPanel.PendingSymbol,
				OrdersSymbol = symbolPanel.SelectedSymbol,
				FromTime = symbolPanel.StartTime,
				ToTime = symbolPanel.EndTime
			};
			AccountsDetailsControl.SetDialogResult(this, DialogResult.OK, 170, 250);
			Close();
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiLegOrderForm));
			chartControls.TableLayout = new beeTableLayoutPanel();
			symbolPanel = new SymbolSelectionControl();
			chartControls.ActionButton = new ButtonX();
			cancelButton = new ButtonX();
			chartControls.HostPanel = new PanelEx();
			OrderSideStringConverter.SuspendControlLayout(chartControls.TableLayout, 175, '\u009E');
			OrderSideStringConverter.SuspendControlLayout(chartControls.HostPanel, 594, 'ɣ');
			ChartTrailingStop.PrepareControlLayout(this, 'ʤ', 'ʷ');
			FrmSelectDatafeedMultiple.ApplyLocalizedText(resources, chartControls.TableLayout, SingleAssetChartSource.DecodeString(5, 495257750, null), 650, 722);
			FrmSymbolsCreation.AddToLayout(IChartSourceAssetsSettingsControl.GetLayoutControls(chartControls.TableLayout, '©', 190), symbolPanel, 0, 0, '\u0013', 4);
			FrmSymbolsCreation.AddToLayout(IChartSourceAssetsSettingsControl.GetLayoutControls(chartControls.TableLayout, 'Ȫ', 573), chartControls.ActionButton, 1, 1, 'Ż', 364);
			FrmSymbolsCreation.AddToLayout(IChartSourceAssetsSettingsControl.GetLayoutControls(chartControls.TableLayout, 'ǎ', 473), cancelButton, 2, 1, 'Ͽ', 1000);
			HistoryContextEvents.SetControlName(chartControls.TableLayout, SingleAssetChartSource.DecodeString(4, 495257751, null), 'ɐ', 'ȼ');
			symbolPanel.IsEnabled = true;
			FrmCancelOrderConfirmation.SetColumnSpanOf(chartControls.TableLayout, symbolPanel, 3, 722, 730);
			FrmSelectDatafeedMultiple.ApplyLocalizedText(resources, symbolPanel, OpenInterestExport.ChartDataItem.LookupString(8, 241598145, 29), 172, 244);
			HistoryContextEvents.SetControlName(symbolPanel, OpenInterestExport.ChartDataItem.LookupString(2, 241598155, 20), 'ɇ', 'ȫ');
			AssetChartSelectionForm.SetAccessibleRole(chartControls.ActionButton, AccessibleRole.PushButton, 501, 464);
			FrmSelectDatafeedMultiple.ApplyLocalizedText(resources, chartControls.ActionButton, ChartPriceEditor.ResolveResourceString(4, 989108555, 6), 855, 783);
			HistoryContextEvents.SetControlName(chartControls.ActionButton, ChartPriceEditor.ResolveResourceString(29, 989108556, 1), '˼', 'ʐ');
			DataFeed.Resources.ctlOrderManager.ApplyPopupStyle(chartControls.ActionButton, eDotNetBarStyle.StyleManagerControlled, 182, 186);
			DataFeed.Properties.Resources.AddClickHandler(chartControls.ActionButton, new EventHandler(OkButton_Click), 669, 735);
			AssetChartSelectionForm.SetAccessibleRole(cancelButton, AccessibleRole.PushButton, 828, 793);
			FrmSelectDatafeedMultiple.ApplyLocalizedText(resources, cancelButton, ChartPriceEditor.ResolveAssemblyString(1, null, null, 1947107591), 929, 1017);
			HistoryContextEvents.SetControlName(cancelButton, ChartPriceEditor.ResolveAssemblyString(3, null, null, 1947107589), 'ɒ', 'Ⱦ');
			DataFeed.Resources.ctlOrderManager.ApplyPopupStyle(cancelButton, eDotNetBarStyle.StyleManagerControlled, 679, 683);
			DataFeed.Properties.Resources.AddClickHandler(cancelButton, new EventHandler(CancelButton_Click), 970, 904);
			OpenInterestOptionPain.ChartDataItem.ApplyPanelColors(chartControls.HostPanel, Color.Empty, '̙', '́');
			OpenInterestByExpiry.ChartDataItem.SetColorScheme(chartControls.HostPanel, eDotNetBarStyle.StyleManagerControlled, 834, 'Ͳ');
			MultiLegOrderRequest.GetControls(chartControls.HostPanel, '9', 14).Add(chartControls.TableLayout);
			OpenInterestOptionPain.ChartDataItem.ApplyPanelColors(chartControls.HostPanel, Color.Empty, 'é', '°');
			FrmSelectDatafeedMultiple.ApplyLocalizedText(resources, chartControls.HostPanel, ChartPriceEditor.ResolveResourceString(29, 989108604, 8), 1012, 940);
			HistoryContextEvents.SetControlName(chartControls.HostPanel, ChartPriceEditor.ResolveResourceString(0, 989108599, 3), 'À', '¬');
			ctlInfoFutureBlock.GetPanelItemStyle(chartControls.HostPanel, '¨', 244).Alignment = StringAlignment.Center;
			chartControls.HostPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			chartControls.HostPanel.Style.Border = eBorderType.SingleLine;
			chartControls.HostPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			chartControls.HostPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			chartControls.HostPanel.Style.GradientAngle = 90;
			resources.ApplyResources(this, ChartPriceEditor.ResolveAssemblyString(5, null, null, 1947107643));
			this.AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(chartControls.HostPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			MinimizeBox = false;
			Name = ctlInfoFutureBlock.DecryptString(null, 8, 14L, 594685921);
			chartControls.TableLayout.ResumeLayout(false);
			chartControls.HostPanel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		/// <summary>
		/// A symbol change on the panel closes the dialog as a cancel, not as a confirmation.
		/// </summary>
		private void SymbolPanel_SymbolChanged(object sender, EventArgs e)
		{
			CancelButton_Click(this, EventArgs.Empty);
		}
		/// <summary>
		/// A refresh request from the panel is treated as pressing OK.
		/// </summary>
		private void SymbolPanel_RefreshRequested(object sender, EventArgs e)
		{
			OkButton_Click(this, EventArgs.Empty);
		}
		/// <summary>
		/// Escape is handled on KeyUp of both buttons, so it cancels only while one of them has
		/// focus.
		/// </summary>
		private void ActionButton_KeyUp(object sender, KeyEventArgs e)
		{
			if (OpenInterestOptionPain.ChartDataItem.GetKeyCode(e, 266, 'ā') == Keys.Escape)
			{
				CancelButton_Click(this, EventArgs.Empty);
			}
		}
		private void CancelButton_KeyUp(object sender, KeyEventArgs e)
		{
			if (OpenInterestOptionPain.ChartDataItem.GetKeyCode(e, 11, '\0') == Keys.Escape)
			{
				CancelButton_Click(this, EventArgs.Empty);
			}
		}
	}
}
