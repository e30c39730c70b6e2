/*
 * Event handlers for an options depth-of-market control. Four of them pick the price basis for
 * profit and loss (Last, Mark, Mid or Index) and recompute only when it changes. The others open
 * the orders menu, raise the order-manager request, forward a changed symbol selection and restyle
 * the smart-move toggle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beeBook;
using beeUI;
using DevComponents.DotNetBar;
using DataFeed;
using System.Linq;
using calneVo;


namespace Fendetix
{
	public partial class CtlOptionDOM : CtlBaseBook
	{
		private void OnTicksValueChanged(object sender, EventArgs e)
		{
			// Skipping an unchanged basis avoids a needless recompute. The next three handlers do
			// the same for Mark, Mid and Index.
			if (profitLossPrice != ProfitLossPrice.Last)
			{
				profitLossPrice = ProfitLossPrice.Last;
				UpdateProfitLoss();
			}
		}
		private void OnSecondsValueChanged(object sender, EventArgs e)
		{
			if (profitLossPrice != ProfitLossPrice.Mark)
			{
				profitLossPrice = ProfitLossPrice.Mark;
				UpdateProfitLoss();
			}
		}
		private void OnSmartMoveToggled(object sender, EventArgs e)
		{
			if (profitLossPrice != ProfitLossPrice.Mid)
			{
				profitLossPrice = ProfitLossPrice.Mid;
				UpdateProfitLoss();
			}
		}
		private void OnSmartMoveEnabledChanged(object sender, EventArgs e)
		{
			if (profitLossPrice != ProfitLossPrice.Index)
			{
				profitLossPrice = ProfitLossPrice.Index;
				UpdateProfitLoss();
			}
		}
		private void ShowMenu(object sender, EventArgs e)
		{
			// The menu opens at the mouse pointer's screen position.
			OrderControls.OrdersMenu.Show(Cursor.Position);
		}
		private void OpenOrderManagerClicked(object sender, EventArgs e)
		{
			FireOpenOrderManager();
		}
		protected virtual void CmbStrumento_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboItem item = cmbStrumento.SelectedItem as ComboItem;
			// An empty selection, or an item that is not a ComboItem, is ignored.
			if (item == null)
			{
				return;
			}
			SymbolSelection selection = item.Value as SymbolSelection;
			SymbolSelection current = m_symbolSelection.Value;
			if (this.DataFeed == null)
			{
				return;
			}
			// The selection is raised only when the feed's comparison is nonzero, meaning a
			// different realtime symbol.
			if (this.DataFeed.CompareRealtimeSymbols(current, selection) != 0)
			{
				FireComboSelectionChanged(selection);
			}
		}
		private void ApplySmartMoveTheme(object sender, EventArgs e)
		{
			txtSmartMoveTicks.Enabled = chkSmartMove.Checked;
			txtSmartMoveSeconds.Enabled = chkSmartMove.Checked;
			chkSmartMove.ColorTable = eButtonColor.Flat;
			if (chkSmartMove.Checked)
			{
				chkSmartMove.BackColor = calneVo.Extensions.Inverse(StyleManager.MetroColorGeneratorParameters.BaseColor);
			}
			else
			{
				chkSmartMove.BackColor = StyleManager.MetroColorGeneratorParameters.BaseColor;
			}
			// Text is black when the background's luminance is above 127 and white otherwise.
			chkSmartMove.ForeColor = ((calneVo.Extensions.Luminance(chkSmartMove.BackColor) > 127) ? Color.Black : Color.White);
			chkSmartMove.TextColor = chkSmartMove.ForeColor;
			// Invalidate followed by Update repaints the toggle at once with the new colours.
			chkSmartMove.Invalidate();
			chkSmartMove.Update();
		}
	}
}
