/*
 * Shows a quantity input with an execute button and a mode button for an order on one side.
 * SetSide passes the side to SetOrderSide, which picks the execute button's label and colors from
 * that side and from how bright the style manager's canvas color is. The hover handlers attached
 * there swap colors while the pointer is over the button and restore them when it leaves. Mode
 * clicks raise QtyValueChanged. Execute clicks raise QtySubmitted unless the quantity is zero.
 * Callers subscribe through the Add and Remove methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;

namespace App.Bars
{
	internal sealed partial class CharTables : UserControl
	{
		public CharTables()
		{
			InitializeComponent();

			// Hands the three controls, the quantity-change handler and the execute handler to the
			// shared helper, in this order.
			beeUI.Globals.SetupNavigationKeys(new Control[]
			{
				nudQty,
				btnExecute,
				btnMode
			}, OrderQuantityValueChanged, btnExecute_Click);
		}

		private void SetOrderSide(Side side)
		{
			orderSide = side;
			// Every side other than Sell gets the buy styling. A canvas luminance at or below 127
			// counts as dark, so a luminance of 40 takes the first branch with black text.
			if (side != Side.Sell)
			{
				btnExecute.ColorTable = eButtonColor.Flat;
				MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
				if (calneVo.Extensions.Luminance(parameters.CanvasColor) <= 127)
				{
					btnExecute.BackColor = DataFeed.Selections.FrmSelectSingleAssetChart.ႤႷ(363, 318);
					btnExecute.TextColor = Color.Black;
					btnExecute.HotTrackingStyle = eHotTrackingStyle.Image;
					// The leave handler restores the resting colors set just above, so each color
					// branch needs its own matching enter and leave pair.
					btnExecute.MouseEnter += btnBuyDark_MouseEnter;
					btnExecute.MouseLeave += btnBuyDark_MouseLeave;
				}
				else
				{
					btnExecute.BackColor = DataFeed.AccountsDetailsControl.Ⴍ(953, 953);
					btnExecute.TextColor = Color.White;
					btnExecute.HotTrackingStyle = eHotTrackingStyle.Image;
					btnExecute.MouseEnter += btnBuy_MouseEnter;
					btnExecute.MouseLeave += btnBuy_MouseLeave;
				}
				btnExecute.Text = DataFeed.Resources.DataFeed.ႥႥ();
				return;
			}

			btnExecute.ColorTable = eButtonColor.Flat;
			MetroColorGeneratorParameters sellParameters = StyleManager.MetroColorGeneratorParameters;
			// Here the test is the reverse of the buy branch. A luminance of 200 gives Maroon with
			// white text, and hovering turns the button Coral with black text.
			if (calneVo.Extensions.Luminance(sellParameters.CanvasColor) > 127)
			{
				btnExecute.BackColor = Color.Maroon;
				btnExecute.TextColor = Color.White;
				btnExecute.HotTrackingStyle = eHotTrackingStyle.Image;
				btnExecute.MouseEnter += btnSell_MouseEnter;
				btnExecute.MouseLeave += btnSell_MouseLeave;
			}
			else
			{
				btnExecute.BackColor = Color.Coral;
				btnExecute.TextColor = Color.Black;
				btnExecute.HotTrackingStyle = eHotTrackingStyle.Image;
				btnExecute.MouseEnter += btnSellDark_MouseEnter;
				btnExecute.MouseLeave += btnSellDark_MouseLeave;
			}
			btnExecute.Text = DataFeed.Resources.DataFeed.ႨႰႨ();
		}

		private void OrderQuantityValueChanged(object sender, EventArgs e)
		{
			// The event is copied to a local before the null check, so the call uses the handler
			// list that was checked. The sender is always this control, whichever control raised
			// the change.
			EventHandler handler = QtyValueChanged;
			if (handler != null) handler(this, EventArgs.Empty);
		}

		private void btnExecute_Click(object sender, EventArgs e)
		{
			// A zero quantity sends focus back to the input and raises nothing.
			if (Math.Abs(nudQty.Value) < double.Epsilon)
			{
				nudQty.Focus();
				return;
			}
			QtySubmitted?.Invoke(this, EventArgs.Empty);
		}

		private void btnBuy_MouseEnter(object sender, EventArgs e)
		{
			btnExecute.BackColor = DataFeed.Selections.FrmSelectSingleAssetChart.ႤႷ(63, 106);
			btnExecute.TextColor = Color.Black;
		}

		private void btnBuy_MouseLeave(object sender, EventArgs e)
		{
			btnExecute.BackColor = DataFeed.AccountsDetailsControl.Ⴍ(892, 892);
			btnExecute.TextColor = Color.White;
		}

		private void btnBuyDark_MouseEnter(object sender, EventArgs e)
		{
			btnExecute.BackColor = DataFeed.AccountsDetailsControl.Ⴍ(119, 119);
			btnExecute.TextColor = Color.White;
		}

		private void btnBuyDark_MouseLeave(object sender, EventArgs e)
		{
			btnExecute.BackColor = DataFeed.Selections.FrmSelectSingleAssetChart.ႤႷ(332, 281);
			btnExecute.TextColor = Color.Black;
		}

		private void btnSell_MouseEnter(object sender, EventArgs e)
		{
			btnExecute.BackColor = Color.Coral;
			btnExecute.TextColor = Color.Black;
		}

		private void btnSell_MouseLeave(object sender, EventArgs e)
		{
			btnExecute.BackColor = Color.Maroon;
			btnExecute.TextColor = Color.White;
		}

		private void btnSellDark_MouseEnter(object sender, EventArgs e)
		{
			btnExecute.BackColor = Color.Maroon;
			btnExecute.TextColor = Color.White;
		}

		private void btnSellDark_MouseLeave(object sender, EventArgs e)
		{
			btnExecute.BackColor = Color.Coral;
			btnExecute.TextColor = Color.Black;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CharTables));
			pnlNavigator = new PanelEx();
			tableLayoutPanel = new beeTableLayoutPanel();
			lblRealMarket = new Label();
			btnExecute = new ButtonX();
			btnMode = new ButtonX();
			nudQty = new beeDoubleInput();
			pnlNavigator.SuspendLayout();
			tableLayoutPanel.SuspendLayout();
			((ISupportInitialize)nudQty).BeginInit();
			SuspendLayout();
			////
			// pnlNavigator
			////
			pnlNavigator.CanvasColor = Color.Empty;
			pnlNavigator.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			pnlNavigator.Controls.Add(tableLayoutPanel);
			pnlNavigator.DisabledBackColor = Color.Empty;
			resources.ApplyResources(pnlNavigator, "pnlNavigator");
			pnlNavigator.Name = "pnlNavigator";
			pnlNavigator.Style.Alignment = StringAlignment.Center;
			pnlNavigator.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlNavigator.Style.Border = eBorderType.SingleLine;
			pnlNavigator.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlNavigator.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlNavigator.Style.GradientAngle = 90;
			////
			// tableLayoutPanel
			////
			resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
			tableLayoutPanel.Controls.Add(lblRealMarket, 0, 0);
			tableLayoutPanel.Controls.Add(btnExecute, 0, 2);
			tableLayoutPanel.Controls.Add(btnMode, 1, 2);
			tableLayoutPanel.Controls.Add(nudQty, 1, 0);
			tableLayoutPanel.Name = "tableLayoutPanel";
			////
			// lblRealMarket
			////
			resources.ApplyResources(lblRealMarket, "lblRealMarket");
			lblRealMarket.Name = "lblRealMarket";
			////
			// btnBuy
			////
			btnExecute.AccessibleRole = AccessibleRole.PushButton;
			btnExecute.ColorTable = eButtonColor.Flat;
			resources.ApplyResources(btnExecute, "btnBuy");
			btnExecute.Name = "btnBuy";
			btnExecute.Style = eDotNetBarStyle.StyleManagerControlled;
			btnExecute.Click += btnExecute_Click;
			////
			// btnMode
			////
			btnMode.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(btnMode, OrderBookForm.DecodeText(1059252107, 31, 1L, 2));
			btnMode.Name = OrderBookForm.DecodeText(1059252108, 12, 6L, 5);
			btnMode.Style = eDotNetBarStyle.StyleManagerControlled;
			btnMode.Click += OrderQuantityValueChanged;
			////
			// nudQty
			////
			nudQty.AllowEmptyState = false;
			nudQty.AutoSetDisplayFormat = true;
			nudQty.AutoSetIncrement = false;
			nudQty.BackgroundStyle.Class = DataFeed.FrmSelectDatafeedMultiple.Ⴈ(13, typeof(DataFeed.ChartSources.CompositeAsset.CompositeAssetStyle), 1411205873, 5);
			nudQty.BackgroundStyle.CornerType = eCornerType.Square;
			nudQty.ButtonFreeText.Shortcut = eShortcut.F2;
			nudQty.DisplayFormat = DataFeed.Selections.FrmSelectSingleAssetChart.Ⴜ(660367358, 1L, 1);
			resources.ApplyResources(nudQty, "nudQty");
			nudQty.Increment = 1.0;
			nudQty.MinValue = 0.0;
			nudQty.Name = "nudQty";
			nudQty.ShowUpDown = true;
			nudQty.ValueChangedTrigger = eTriggerType.WhileTyping;
			////
			// ctlQtyValue
			////
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlNavigator);
			this.DoubleBuffered = true;
			base.Name = "ctlQtyValue";
			pnlNavigator.ResumeLayout(false);
			tableLayoutPanel.ResumeLayout(false);
			tableLayoutPanel.PerformLayout();
			((ISupportInitialize)nudQty).EndInit();
			ResumeLayout(false);
		}
	}
}
