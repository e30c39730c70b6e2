/*
 * Handles mouse and formatting events for the strategy legs grid. Each handler reads the column
 * tag's columnID as a Security.Properties value and the row tag as a Security, and returns early
 * when either is missing. Double-clicks start inline edits or open dialogs. Single clicks on the
 * Enabled column toggle the leg's trades. Price columns get formatted text based on the security's
 * price precision.
 */
using System;
using System.Globalization;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI.Forms.Basket;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls.Parts
{
	public partial class CtlStrategyMixedLegs : AbstractPartControl
	{
		private void OnGridCellDoubleClick(object sender, GridCellDoubleClickEventArgs e)
		{
			LegContext legContext = new LegContext();
			if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
			{
				return;
			}
			GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null || genericColumnTag.columnID == null)
			{
				return;
			}
			Security.Properties properties = (Security.Properties)genericColumnTag.columnID;
			legContext.Security = e.GridCell.GridRow.Tag as Security;
			if (legContext.Security == null)
			{
				return;
			}
			switch (properties)
			{
			case Security.Properties.Quantity:
				// Inline editing of Quantity needs both allowGridEdits and a tradable security. A
				// tradable security without grid edits gets the buy/sell dialog instead. A
				// non-tradable Underlying only raises OnAddFuture when someone is subscribed.
				if (allowGridEdits && legContext.Security.CanTrade)
				{
					EnableCellEdit(e);
					break;
				}
				if (legContext.Security.CanTrade)
				{
					// ShowDialog blocks until the dialog closes, and the using block then disposes
					// it.
					using (frmBuySell frmBuySell2 = new frmBuySell(legContext.Security))
					{
						frmBuySell2.ShowDialog();
					}
				}
				else if (legContext.Security is Underlying underlying && OnAddFuture != null)
				{
					OnAddFuture(this, underlying);
				}
				break;
			case Security.Properties.TRADE_PRICE:
			case Security.Properties.AveragePrice:
			case Security.Properties.LIMIT_PRICE:
				EnableCellEdit(e);
				break;
			case Security.Properties.SELECTED:
				legContext.Security.Selected = !legContext.Security.Selected;
				break;
			case Security.Properties.LegColor:
				// The color form is shown modeless, so the submit handler is attached first and
				// legContext keeps the Security for when the user submits.
				legContext.ColorForm = new frmColorSelection(legContext.Security.LegColor);
				legContext.ColorForm.OnSubmit += legContext.OnColorSubmit;
				legContext.ColorForm.Show();
				break;
			}
		}

		/// <summary>
		/// Read-only is cleared and editing allowed on the panel, row and cell alike, since any one
		/// level left locked would stop BeginEdit from taking effect.
		/// </summary>
		private static void EnableCellEdit(GridCellEventArgs e)
		{
			e.GridPanel.ReadOnly = false;
			e.GridCell.GridRow.ReadOnly = false;
			e.GridCell.ReadOnly = false;
			e.GridPanel.AllowEdit = true;
			e.GridCell.GridRow.AllowEdit = true;
			e.GridCell.AllowEdit = true;
			e.GridCell.BeginEdit(true);
		}

		private void OnGridCellClick(object sender, GridCellClickEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null || e.GridCell.GridRow == null || e.GridCell.GridColumn == null)
			{
				return;
			}
			GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null || genericColumnTag.columnID == null)
			{
				return;
			}
			Security security = e.GridCell.GridRow.Tag as Security;
			if (security == null || security.Trades == null)
			{
				return;
			}
			// Only the Enabled column reacts to a single click; every other column is ignored
			// here.
			if ((Security.Properties)genericColumnTag.columnID != Security.Properties.Enabled)
			{
				return;
			}
			// All trades are switched together, driven by the current Disabled flag rather than
			// per trade.
			if (security.Trades.Disabled)
			{
				security.Trades.EnableAll();
			}
			else
			{
				security.Trades.DisableAll();
			}
			// The delegate is copied to a local so it cannot become null between the check and the
			// call.
			EventHandler<Security> eventHandler = securityChanged;
			if (eventHandler != null)
			{
				eventHandler(this, security);
			}
		}

		private void OnGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			if (e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null || e.GridCell.Value == null)
			{
				return;
			}
			Security security = e.GridCell.GridRow.Tag as Security;
			if (security == null)
			{
				return;
			}
			GenericColumnTag genericColumnTag = e.GridCell.GridColumn.Tag as GenericColumnTag;
			if (genericColumnTag == null || genericColumnTag.columnID == null)
			{
				return;
			}
			Security.Properties properties = (Security.Properties)genericColumnTag.columnID;
			// int.MinValue marks a column that this handler does not format, leaving the grid's
			// default text.
			int num = int.MinValue;
			double num2 = 0.0;
			switch (properties)
			{
			case Security.Properties.MODEL_MID_PRICE:
				try
				{
					num2 = calneVo.Extensions.ConvertToDouble(e.GridCell.Value);
				}
				catch
				{
					// If the value cannot be converted, the grid's default formatting is kept.
					return;
				}
				// The model mid price shows one extra digit, so a security with 2 price digits
				// displays 3.
				num = security.PriceDecimalDigits + 1;
				break;
			case Security.Properties.TRADE_PRICE:
			case Security.Properties.AveragePrice:
			case Security.Properties.LIMIT_PRICE:
				try
				{
					num2 = Convert.ToDouble(e.GridCell.Value);
				}
				catch
				{
					return;
				}
				num = security.PriceDecimalDigits;
				break;
			}
			if (num == int.MinValue)
			{
				return;
			}
			// A security with a Symbol uses the symbol's own price formatting instead of the
			// fixed-point fallback.
			if (security.Symbol != null)
			{
				e.FormattedValue = security.Symbol.GetPriceString(num2, num, false);
				return;
			}
			string text = "";
			// With 2 digits the format is "F2", so 1.5 displays as "1.50".
			if (num > 0)
			{
				text = "F" + num.ToString();
			}
			e.FormattedValue = num2.ToString(text, CultureInfo.InvariantCulture);
		}
	}
}
