/*
 * A Windows Forms panel that shows a symbol selection's broker settings as read-only text in a
 * grid of labels and text boxes. InitializeComponent builds the layout and has to run before
 * LoadSymbolSelection, which fills the boxes. The static helpers below all follow one pattern:
 * they XOR two key arguments, subtract a constant, and make one library call only when the result
 * selects a case. Otherwise they return a fixed fallback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using calneVo;
using galdaLio;

using DataFeed;
using galdaLio.Underlyings;

namespace App.MarketSessions
{
	internal sealed partial class BrokerAccountsPanel : UserControl
	{
		/// <summary>
		/// Container for designer components; Dispose releases it when disposing is true.
		/// </summary>
		private IContainer components = null;
		private beeUI.beeTableLayoutPanel tableLayoutPanel;
		private Label lblBrokerCosts;
		private Label lblOrderParameter1;
		private Label lblOrderParameter2;
		private Label lblOrderParameter3;
		private Label lblCashAccount;
		private Label lblDerivativeAccount;
		private Label lblBondAccount;
		private Label lblMifidService;
		private TextBoxX txtBrokerCosts;
		private TextBoxX txtOrderParameter1;
		private TextBoxX txtOrderParameter2;
		private TextBoxX txtOrderParameter3;
		private TextBoxX txtCashAccount;
		private TextBoxX txtDerivativeAccount;
		private TextBoxX txtBondAccount;
		private TextBoxX txtMifidService;
		private PanelEx pnlMain;

		/// <summary>
		/// The child controls exist only after InitializeComponent runs, so LoadSymbolSelection
		/// must not be called before construction finishes.
		/// </summary>
		public BrokerAccountsPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A null selection leaves every box as it was. Otherwise all eight boxes are overwritten
		/// in table order.
		/// </summary>
		public void LoadSymbolSelection(SymbolSelection selection)
		{
			if (selection == null)
				return;

			object brokerCosts = IxroLio.UI.SerializationSupport.ႷႷ(selection.BrokerCostsID, '\u0091', 143);
			// The costs box is filled when the lookup yields BrokerCosts; otherwise it is cleared.
			if (brokerCosts is BrokerCosts costs)
				txtBrokerCosts.Text = IxroLio.UI.Resources.ctlStrategyMixedLegs.Ⴀ(IxroLio.UI.SerializationSupport.ႷႰ(costs, 278, '\u0127'), '\u03DA', '\u03D4');
			else
				txtBrokerCosts.Text = string.Empty;

			txtOrderParameter1.Text = IxroLio.UI.Resources.ctlStrategyMixedLegs.Ⴀ(IxroLio.UI.Resources.frmCustomFilterExpiries.Ⴓ(selection.BrokerOrderParameters, 360, 284), '\u0344', '\u034A');
			txtOrderParameter2.Text = IxroLio.UI.Resources.ctlStrategyMixedLegs.Ⴀ(IxroLio.UI.Resources.frmCustomFilterExpiries.Ⴓ(selection.BrokerOrderParameters, 172, 223), '\u02BC', '\u02B2');
			txtOrderParameter3.Text = IxroLio.UI.Controls.ctlPortfolioHistoryDataInfoPanel.ႭႥ(selection.BrokerOrderParameters, 696, 714).TrimExt();
			txtCashAccount.Text = selection.BrokerOrderParameters.ZenvirelCashAccountName.TrimExt();
			txtDerivativeAccount.Text = selection.BrokerOrderParameters.ZenvirelDerivateAccountName.TrimExt();
			txtBondAccount.Text = selection.BrokerOrderParameters.ZenvirelBondAccountName.TrimExt();
			txtMifidService.Text = selection.BrokerOrderParameters.ZenvirelMifidServiceName.TrimExt();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended on the table, the panel and the control itself before configuring,
		/// then resumed in reverse order. Labels go in column 1 and text boxes in column 3, rows 1
		/// to 8. ApplyResources reads size and text from the resource file under each computed key.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BrokerAccountsPanel));
			tableLayoutPanel = new beeUI.beeTableLayoutPanel();
			lblBrokerCosts = new Label();
			lblOrderParameter1 = new Label();
			lblOrderParameter2 = new Label();
			lblOrderParameter3 = new Label();
			lblCashAccount = new Label();
			lblDerivativeAccount = new Label();
			lblBondAccount = new Label();
			lblMifidService = new Label();
			txtBrokerCosts = new TextBoxX();
			txtOrderParameter1 = new TextBoxX();
			txtOrderParameter2 = new TextBoxX();
			txtOrderParameter3 = new TextBoxX();
			txtCashAccount = new TextBoxX();
			txtDerivativeAccount = new TextBoxX();
			txtBondAccount = new TextBoxX();
			txtMifidService = new TextBoxX();
			pnlMain = new PanelEx();
			tableLayoutPanel.SuspendLayout();
			pnlMain.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			tableLayoutPanel.BackColor = Color.Transparent;
			resources.ApplyResources(tableLayoutPanel, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133822, 1, 4));
			tableLayoutPanel.Controls.Add(lblBrokerCosts, 1, 1);
			tableLayoutPanel.Controls.Add(lblOrderParameter1, 1, 2);
			tableLayoutPanel.Controls.Add(lblOrderParameter2, 1, 3);
			tableLayoutPanel.Controls.Add(lblOrderParameter3, 1, 4);
			tableLayoutPanel.Controls.Add(lblCashAccount, 1, 5);
			tableLayoutPanel.Controls.Add(lblDerivativeAccount, 1, 6);
			tableLayoutPanel.Controls.Add(lblBondAccount, 1, 7);
			tableLayoutPanel.Controls.Add(lblMifidService, 1, 8);
			tableLayoutPanel.Controls.Add(txtBrokerCosts, 3, 1);
			tableLayoutPanel.Controls.Add(txtOrderParameter1, 3, 2);
			tableLayoutPanel.Controls.Add(txtOrderParameter2, 3, 3);
			tableLayoutPanel.Controls.Add(txtOrderParameter3, 3, 4);
			tableLayoutPanel.Controls.Add(txtCashAccount, 3, 5);
			tableLayoutPanel.Controls.Add(txtDerivativeAccount, 3, 6);
			tableLayoutPanel.Controls.Add(txtBondAccount, 3, 7);
			tableLayoutPanel.Controls.Add(txtMifidService, 3, 8);
			tableLayoutPanel.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133819, 4, 4);
			// 
			// lblBrokerCosts
			// 
			resources.ApplyResources(lblBrokerCosts, MemberResolver.ႥႠ(2, typeof(ResourceApplier), 1284320917));
			lblBrokerCosts.Name = MemberResolver.ႥႠ(6, typeof(IxroLio.UI.Forms.Security_Editors.frmEditOption), 1284320913);
			// 
			// lblOrderParameter1
			// 
			resources.ApplyResources(lblOrderParameter1, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133739, 0, 12));
			lblOrderParameter1.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133743, 4, 8);
			// 
			// lblOrderParameter2
			// 
			resources.ApplyResources(lblOrderParameter2, MarketSessionsGrid.DecodeString(1363789320, 7, 16));
			lblOrderParameter2.Name = MarketSessionsGrid.DecodeString(1363789326, 1, 17);
			// 
			// lblOrderParameter3
			// 
			resources.ApplyResources(lblOrderParameter3, MarketSessionsGrid.DecodeString(1363789333, 4, 29));
			lblOrderParameter3.Name = MarketSessionsGrid.DecodeString(1363789328, 1, 9);
			// 
			// lblCashAccount
			// 
			resources.ApplyResources(lblCashAccount, IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768533, 2));
			lblCashAccount.Name = IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768533, 2);
			// 
			// lblDerivativeAccount
			// 
			resources.ApplyResources(lblDerivativeAccount, MarketSessionsGrid.DecodeString(1363789323, 8, 23));
			lblDerivativeAccount.Name = MarketSessionsGrid.DecodeString(1363789317, 6, 6);
			// 
			// lblBondAccount
			// 
			resources.ApplyResources(lblBondAccount, MarketSessionsGrid.DecodeString(1363789348, 8, 7));
			lblBondAccount.Name = MarketSessionsGrid.DecodeString(1363789353, 5, 18);
			// 
			// lblMifidService
			// 
			resources.ApplyResources(lblMifidService, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133815, 4, 2));
			lblMifidService.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133814, 5, 11);
			// 
			// txtBrokerCosts
			// 
			txtBrokerCosts.Border.Class = MarketSessionsGrid.DecodeString(1363788436, 1, 19);
			txtBrokerCosts.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtBrokerCosts, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(2, 1447971297, 11));
			txtBrokerCosts.Name = IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(3, 1447971296, 5);
			txtBrokerCosts.PreventEnterBeep = true;
			txtBrokerCosts.ReadOnly = true;
			// 
			// txtOrderParameter1
			// 
			txtOrderParameter1.Border.Class = MarketSessionsGrid.DecodeString(1363788432, 5, 14);
			txtOrderParameter1.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtOrderParameter1, MarketSessionsGrid.DecodeString(1363789594, 5, 15));
			txtOrderParameter1.Name = MarketSessionsGrid.DecodeString(1363789596, 3, 9);
			txtOrderParameter1.PreventEnterBeep = true;
			txtOrderParameter1.ReadOnly = true;
			// 
			// txtOrderParameter2
			// 
			txtOrderParameter2.Border.Class = MarketSessionsGrid.DecodeString(1363788434, 7, 12);
			txtOrderParameter2.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtOrderParameter2, IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768758, 7));
			txtOrderParameter2.Name = IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768761, 8);
			txtOrderParameter2.PreventEnterBeep = true;
			txtOrderParameter2.ReadOnly = true;
			// 
			// txtOrderParameter3
			// 
			txtOrderParameter3.Border.Class = MarketSessionsGrid.DecodeString(1363788437, 0, 25);
			txtOrderParameter3.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtOrderParameter3, IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574576461, 7, 6L));
			txtOrderParameter3.Name = IxroLio.UI.Forms.Securities.TShortPutExercisePosition.Ⴃ(574576460, 6, 14L);
			txtOrderParameter3.PreventEnterBeep = true;
			txtOrderParameter3.ReadOnly = true;
			// 
			// txtCashAccount
			// 
			txtCashAccount.Border.Class = MarketSessionsGrid.DecodeString(1363788439, 2, 22);
			txtCashAccount.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtCashAccount, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133473, 5, 1));
			txtCashAccount.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133479, 3, 7);
			txtCashAccount.PreventEnterBeep = true;
			txtCashAccount.ReadOnly = true;
			// 
			// txtDerivativeAccount
			// 
			txtDerivativeAccount.Border.Class = MarketSessionsGrid.DecodeString(1363788432, 5, 14);
			txtDerivativeAccount.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtDerivativeAccount, MarketSessionsGrid.DecodeString(1363789654, 2, 9));
			txtDerivativeAccount.Name = MarketSessionsGrid.DecodeString(1363789660, 8, 5);
			txtDerivativeAccount.PreventEnterBeep = true;
			txtDerivativeAccount.ReadOnly = true;
			// 
			// txtBondAccount
			// 
			txtBondAccount.Border.Class = MarketSessionsGrid.DecodeString(1363788438, 3, 18);
			txtBondAccount.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtBondAccount, IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768758, 2));
			txtBondAccount.Name = IxroLio.UI.GlobalEvents.Ⴈ(null, 1616768755, 7);
			txtBondAccount.PreventEnterBeep = true;
			txtBondAccount.ReadOnly = true;
			// 
			// txtMifidService
			// 
			txtMifidService.Border.Class = MarketSessionsGrid.DecodeString(1363788433, 4, 27);
			txtMifidService.Border.CornerType = eCornerType.Square;
			resources.ApplyResources(txtMifidService, MemberResolver.ႥႠ(6, typeof(IxroLio.UI.Controls.Parts.ctlStrategyMixedLegs.s), 1284321112));
			txtMifidService.Name = MemberResolver.ႥႠ(5, typeof(FuturesBlockPanel), 1284321115);
			txtMifidService.PreventEnterBeep = true;
			txtMifidService.ReadOnly = true;
			// 
			// pnlMain
			// 
			pnlMain.CanvasColor = Color.Empty;
			pnlMain.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			pnlMain.Controls.Add(tableLayoutPanel);
			pnlMain.DisabledBackColor = Color.Empty;
			resources.ApplyResources(pnlMain, IxroLio.UI.SerializationSupport.Ⴄ(null, 707133484, 3, 5));
			pnlMain.Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707133484, 3, 9);
			pnlMain.Style.Alignment = StringAlignment.Center;
			pnlMain.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlMain.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			pnlMain.Style.Border = eBorderType.SingleLine;
			pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlMain.Style.GradientAngle = 90;
			// 
			// BrokerAccountsPanel
			// 
			resources.ApplyResources(this, IxroLio.UI.Forms.Security_Editors.frmEditDividends.ႭႰ(3, 1447971046, 11));
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlMain);
			DoubleBuffered = true;
			Name = IxroLio.UI.SerializationSupport.Ⴄ(null, 707134711, 5, 11);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			pnlMain.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// For example, keyA 0 and keyB 35 give 35 - 35 = 0, so the delegate is removed. Any other
		/// pair returns null.
		/// </summary>
		internal static Delegate RemoveDelegate<T0, T1>(T0 source, T1 value, short keyA, char keyB) where T0 : Delegate where T1 : Delegate
		{
			if ((keyA ^ keyB) - 35 == 0)
				return Delegate.Remove(source, value);
			return null;
		}

		/// <summary>
		/// A result of 0 does a string replace and 1 opens the save dialog. For example, keyA 100
		/// with keyB 0 gives 1. Any other result returns null.
		/// </summary>
		internal static string ReplaceOrSaveText<T0, T1, T2>(T0 text, T2 oldValue, T1 newValue, int keyA, char keyB) where T0 : class where T1 : class where T2 : class
		{
			switch ((keyB ^ keyA) - 99)
			{
				case 0:
					return (text as string).Replace(oldValue as string, newValue as string);
				case 1:
					return beeUI.Globals.SaveDialog(text as string, oldValue as string, newValue as string);
				default:
					return null;
			}
		}

		/// <summary>
		/// On a key mismatch the method returns keyB itself, not a dialog result.
		/// </summary>
		internal static int ShowTaskDialogResult<T0, T1, T2, T3, T4, T5>(T0 text1, T3 text2, string[] options, T2 owner, T5 text3, T4 text4, bool flag, T1 text5, char keyA, int keyB) where T0 : class where T1 : class where T2 : IWin32Window where T3 : class where T4 : class where T5 : class
		{
			if ((keyB ^ keyA) - 89 == 0)
				return beeUI.beeDialogs.ShowTaskDialog(text1 as string, text2 as string, options, owner, text3 as string, text4 as string, flag, text5 as string);
			return keyB;
		}

		internal static void SetExpandLineColor<T0>(T0 splitter, Color color, short keyA, short keyB) where T0 : ExpandableSplitter
		{
			if ((keyA ^ keyB) - 25 == 0)
				splitter.ExpandLineColor = color;
		}

		/// <summary>
		/// Case 0 sets header resizing and case 1 sets row resizing. Any other result changes
		/// nothing.
		/// </summary>
		internal static void ConfigureRowResize<T0>(T0 panel, bool value, char keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			switch ((keyB ^ keyA) - 49)
			{
				case 0:
					panel.AllowRowHeaderResize = value;
					break;
				case 1:
					panel.AllowRowResize = value;
					break;
			}
		}

		/// <summary>
		/// Case 0 sets row filtering and case 1 sets the drop shadow. Any other result changes
		/// nothing.
		/// </summary>
		internal static void ConfigureGridPanel<T0>(T0 panel, bool value, short keyA, int keyB) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			switch ((keyA ^ keyB) - 26)
			{
				case 0:
					panel.EnableRowFiltering = value;
					break;
				case 1:
					panel.ShowDropShadow = value;
					break;
			}
		}

		internal static void SetBackSecondaryColor<T0>(T0 area, Color color, int keyA, int keyB) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
		{
			if ((keyA ^ keyB) - 7 == 0)
				area.BackSecondaryColor = color;
		}

		/// <summary>
		/// The ref argument is only read and never modified. A mismatch returns default(DateTime).
		/// </summary>
		internal static DateTime AddSecondsTo(ref DateTime value, double seconds, short keyA, char keyB)
		{
			if ((keyB ^ keyA) - 19 == 0)
				return value.AddSeconds(seconds);
			return default(DateTime);
		}

		/// <summary>
		/// Assigning to the declared base type makes == use that type's operator. A key mismatch
		/// reports true.
		/// </summary>
		internal static bool AreSameExpirySelection<T0, T1>(T1 first, T0 second, char keyA, int keyB) where T0 : OptionChainTradingClassExpirySelection where T1 : OptionChainTradingClassExpirySelection
		{
			if ((keyA ^ keyB) - 46 == 0)
			{
				OptionChainTradingClassExpirySelection left = first;
				OptionChainTradingClassExpirySelection right = second;
				return left == right;
			}
			return true;
		}

		/// <summary>
		/// On a key mismatch the method returns 10 rather than the real count.
		/// </summary>
		internal static int GetCollectionCount<T0>(T0 collection, char keyA, char keyB) where T0 : CollectionBase
		{
			if ((keyA ^ keyB) - 76 == 0)
				return collection.Count;
			return 10;
		}

		internal static Thread GetCurrentThread(char keyA, int keyB)
		{
			if ((keyB ^ keyA) - 52 == 0)
				return Thread.CurrentThread;
			return null;
		}

		internal static IDataFeed GetDataFeed<T0>(T0 security, short keyA, int keyB) where T0 : Security
		{
			if ((keyA ^ keyB) - 85 == 0)
				return security.DataFeed;
			return null;
		}

		/// <summary>
		/// A mismatch returns true without moving focus.
		/// </summary>
		internal static bool TryFocus<T0>(T0 control, short keyA, short keyB) where T0 : Control
		{
			if ((keyA ^ keyB) - 38 == 0)
				return control.Focus();
			return true;
		}

		/// <summary>
		/// The as cast yields null when the border is not an ElementStyle.
		/// </summary>
		internal static ElementStyle GetBorderStyle<T0>(T0 listView, char keyA, char keyB) where T0 : ListViewEx
		{
			if ((keyB ^ keyA) - 122 == 0)
				return listView.Border as ElementStyle;
			return null;
		}

		internal static string GetMeasureName(AnalysisMeasureType measure, int keyA, short keyB)
		{
			if ((keyA ^ keyB) - 110 == 0)
				return AnalysisPointData.GetAnalysisMeasureString(measure);
			return null;
		}

		/// <summary>
		/// A key mismatch reports the event as cancelled.
		/// </summary>
		internal static bool IsCancelled<T0>(T0 args, char keyA, int keyB) where T0 : CancelEventArgs
		{
			if ((keyB ^ keyA) - 21 == 0)
				return args.Cancel;
			return true;
		}

		/// <summary>
		/// A mismatch returns the fixed constant below instead of the forward's rate.
		/// </summary>
		internal static double GetRiskFreeRate<T0>(T0 forward, int keyA, char keyB) where T0 : UnderlyingForward
		{
			if ((keyA ^ keyB) - 26 == 0)
				return forward.RiskFreeRate;
			return 0.013497266202839097;
		}

		internal static void SetItemSpacing<T0>(T0 ribbonBar, int spacing, int keyA, int keyB) where T0 : RibbonBar
		{
			if ((keyB ^ keyA) - 73 == 0)
				ribbonBar.ItemSpacing = spacing;
		}

		/// <summary>
		/// Groups three colors and fourteen labels. As a struct, copies duplicate the colors but
		/// share the same Label instances.
		/// </summary>
		internal struct PanelControls
		{
			internal Color PrimaryColor;
			internal Color SecondaryColor;
			internal Color TertiaryColor;
			internal Label Label1;
			internal Label Label2;
			internal Label Label3;
			internal Label Label4;
			internal Label Label5;
			internal Label Label6;
			internal Label Label7;
			internal Label Label8;
			internal Label Label9;
			internal Label Label10;
			internal Label Label11;
			internal Label Label12;
			internal Label Label13;
			internal Label Label14;
		}
	}
}
