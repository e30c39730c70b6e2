/*
 * Applies money-management rules to an open position. ExecMoneyManagement checks current
 * profit/loss and peak profit against take-profit, stop-loss and trailing-stop thresholds. When
 * one is crossed it calls FlatPosition, which, after a confirmation step, sends an opposite market
 * order through the data feed chosen by ChartSelection. A successful flat clears the
 * money-management settings; a failed one stores the time so later runs pause for 30 seconds.
 * CancelPendingOrders separately tries to cancel each pending order for the selected symbol and
 * collects the error texts.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using PrinoTec.EasyScript;

using beeUI;
using zalneBex;
using veltaNix;
using calneVo;
using beeUserFunctionManager;
using DataFeed;

namespace lorreRia
{
	#region RowTag
	public partial class RowTag
	{
		#region Methods
		#region FlatPosition
		/// <summary>
		/// Returns true only once the closing order is placed, not when it fills; every failure
		/// path logs, shows an error dialog and returns false.
		/// </summary>
		private bool FlatPosition(double plPrice)
		{
            // Quantity stays 0 when there is neither a manual nor a real market position, so the
            // method stops before any order is built.
            double quantity = 0.0;
            if (m_manualPosition != null)	// check the manual order
                quantity = m_manualPosition.Quantity;
            else if (m_realMarketOpenPosition.Value != null)
                quantity = m_realMarketOpenPosition.Value.Quantity;
				
			if (Decimal.Compare(new decimal(quantity), 0)== 0)
				return false;	// no open position

			if (ChartSelection == null)
			{
				Logger.Main.Error("ChartSelection is null");
				string chartMsg = string.Format(Resources.DataManager.DM_NoChartSelection, string.Empty);
				beeDialogs.ShowTaskError(Resources.DataManager.DM_Caption, chartMsg, true, null);
				return false;
			}
			if (ChartSelection.SymbolSelection == null)
				return false;
			
			IDataFeed dataFeed = AvailableDataFeeds.GetByChartSelection(ChartSelection);

			if (dataFeed == null)
			{
				Logger.Main.Error("GetOpenDataFeed returned null");
				string feedMsg = string.Format(Resources.DataManager.DM_DataFeedNotOpen, ChartSelection.SymbolSelection.Name);
				beeDialogs.ShowTaskError(Resources.DataManager.DM_Caption, feedMsg, true, null);
				return false;
			}
			// Negating the quantity sends an order of the opposite sign, e.g. a quantity of 3
			// becomes a market order for -3.
			OrderRequest orderRequest = dataFeed.GetDefaultMarketOrder(ChartSelection.SymbolSelection, -1 * quantity);
			
			if (orderRequest == null)
			{
				Logger.Main.Error("GetDefaultMarketOrder returned null");
				string orderMsg = string.Format(Resources.DataManager.DM_OpenCloseFailed, ChartSelection.SymbolSelection.Name);
				beeDialogs.ShowTaskError(Resources.DataManager.DM_Caption, orderMsg, true, null);
				return false;
			}
			// ask for order confirmation if required
			if(!AskConfirmation(orderRequest, plPrice))
				return false; // operation aborted
				
			Guid userData;
			string errMsg;
			// An empty errMsg selects the generic money-management failure text instead of the
			// feed's own message.
			if (!dataFeed.PlaceOrder(orderRequest, out userData, out errMsg))
			{
				string msg;
				if (string.IsNullOrEmpty(errMsg))
				{
					Logger.Main.Error("PlaceOrder failed");
					msg = string.Format(Resources.DataManager.DM_MoneyMgmtSignalFailed, ChartSelection.SymbolSelection.Name);
				}
				else
				{
					Logger.Main.Error("PlaceOrder: " + errMsg);
					msg = string.Format(Resources.DataManager.DM_PlaceOrderFailed, ChartSelection.SymbolSelection.Name, errMsg);
				}
				beeDialogs.ShowTaskError(Resources.DataManager.DM_Caption, msg, true, null);
				return false; // order not placed
			}
			return true; // work is  in progress
		}
		#region AskConfirmation
		/// <summary>
		/// Missing chart or symbol counts as a refusal; AskMoneyManagementConfirmation is passed by
		/// ref, so the dialog can change it for later calls.
		/// </summary>
		private bool AskConfirmation(OrderRequest request, double price)
		{
            if (ChartSelection == null)
                return false;
            if (ChartSelection.SymbolSelection == null)
                return false; 
			return FrmOrderConfirmation.AskOrderConfirm(request, price, ref AskMoneyManagementConfirmation);
		}
		#endregion
		#endregion

		/// <summary>
		/// plPrice is only forwarded to the confirmation dialog; the thresholds are compared
		/// against CurrentProfitLoss and MaxProfit.
		/// </summary>
		private void ExecMoneyManagement(double plPrice)
		{
			if (MoneyManagementEnabled.Value == false)
                return;
			
			// DateTime.MinValue means no failed flat is recorded.
			if ((m_lastFailedMoneyManagementFlat.Value != DateTime.MinValue))
			{
				TimeSpan diff = DateTime.Now.Subtract(m_lastFailedMoneyManagementFlat.Value);
				if (diff.TotalSeconds < 30) // avoid too many signals if for some reason the flat doesn't processed
					return;
		    }

			double CurrentProfitLossVal = CurrentProfitLoss.Value;
			double MaxProfitVal = MaxProfit.Value;
            // A NaN threshold means that rule is off and its block is skipped.
            var takeProfitAmount = TakeProfitAmount.Value;
            var stopLossAmount = StopLossAmount.Value;
            var trailingStopAmount = TrailingStopAmount.Value;
			var trailingStopRiskPercent = TrailingStopRiskPercent.Value;

			#region Take profit
			if (!double.IsNaN(takeProfitAmount))
			{
				if (CurrentProfitLossVal > takeProfitAmount)
				{
					// The three checks run one after another in the same call; a successful flat
					// returns at once, while a failed one lets the next check still run.
					if (FlatPosition(plPrice))
					{
						ClearMoneyManagement();
						return;
					}
					else
						m_lastFailedMoneyManagementFlat.Value = DateTime.Now;
				}
			}
			#endregion

			#region Stop loss
			if (!double.IsNaN(stopLossAmount))
			{
				// The limit is compared directly with profit/loss, so a value of -500 fires once
				// P/L falls below -500.
				if (CurrentProfitLossVal < stopLossAmount)
				{
					if (FlatPosition(plPrice))
					{
						ClearMoneyManagement();
						return;
					}
					else
						m_lastFailedMoneyManagementFlat.Value = DateTime.Now;
				}
			}
			#endregion

			#region Trailing
			if (!double.IsNaN(trailingStopAmount) && !double.IsNaN(trailingStopRiskPercent))
			{
				if (MaxProfitVal > trailingStopAmount)
				{
					// Example: MaxProfit 1000 with risk 25% gives 250, so the limit is 750 and a
					// P/L of 740 flattens; nothing happens until MaxProfit exceeds
					// trailingStopAmount.
					double trailingAmount = MaxProfitVal * trailingStopRiskPercent / 100;
					double trailingLimit = MaxProfitVal - trailingAmount;

                    if (CurrentProfitLossVal < trailingLimit)
					{
						// Last check in the method, so no return is needed after clearing.
						if (FlatPosition(plPrice))
							ClearMoneyManagement();
						else
							m_lastFailedMoneyManagementFlat.Value = DateTime.Now;
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Empty list when there is no chart, symbol or feed, or when every cancel succeeds; failed
		/// cancels that report no text add nothing.
		/// </summary>
		public List<string> CancelPendingOrders()
		{
			List<string> errMsgs = new List<string>();
			if (ChartSelection == null)
				return errMsgs;
			if (ChartSelection.SymbolSelection == null)
				return errMsgs;

			IDataFeed dataFeed = AvailableDataFeeds.GetByChartSelection(ChartSelection);
			if (dataFeed == null)
				return errMsgs;

            foreach (Guid po in DataFeed.DataManager.GetPendingOrders(ChartSelection.SymbolSelection))
            {
                string errMsg = string.Empty;
                if (!dataFeed.CancelOrder(po, out errMsg))
                {
					if (!string.IsNullOrEmpty(errMsg))
						errMsgs.Add(errMsg);
                }
            }
            return errMsgs;
		}
		#endregion
    }// end of the class
    #endregion
}
