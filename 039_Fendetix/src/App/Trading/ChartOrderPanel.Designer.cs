#pragma warning disable 108

namespace App.Trading
{
  internal sealed partial class ChartOrderPanel : DataFeed.ChartOrderParameters
  {
    private void SubmitOrderClick(object sender, System.EventArgs e)
    {
      if (Exchange == null)
      {
        return;
      }
      if (KeyValueGridControl.AreSymbolsEqual<DataFeed.SymbolSelection, DataFeed.SymbolSelection>(selectedSymbol, null, 'ƌ', 'Ƶ'))
      {
        return;
      }

      m_Price = OptionChainForm.GetInputValue<DevComponents.Editors.DoubleInput>(controls.PriceInput, 'Ę', 277);
      m_Quantity = OptionChainForm.GetInputValue<DevComponents.Editors.DoubleInput>(controls.QuantityInput, 'ŭ', 352);
      if (!PortfolioBook.IsValidPriceValue(m_Price, 560, 620))
      {
        ControlHelper.CheckControlState<System.Windows.Forms.Control>(controls.PriceInput, 562, 'Ƀ');
        return;
      }
      if (!PortfolioBook.IsValidPriceValue(m_Quantity, 918, 970))
      {
        ControlHelper.CheckControlState<System.Windows.Forms.Control>(controls.QuantityInput, 432, 'ǁ');
        return;
      }
      if (!(TradingSessionSelection.GetSelectedItem<System.Windows.Forms.ComboBox>(OrderTypeCombo, 761, 708) is DataFeed.OrderType))
      {
        ControlHelper.CheckControlState<System.Windows.Forms.Control>(OrderTypeCombo, 443, 'Ǌ');
        return;
      }

      DataFeed.BracketMode bracketMode = DataFeed.BracketMode.None;
      double stopLoss = 0d;
      double takeProfit = 0d;
      if (KeyValueGridControl.IsPanelExpanded<DevComponents.DotNetBar.ExpandablePanel>(controls.DetailsPanel, 170, '´'))
      {
        bracketMode = (ScopeMarkerAttribute.GetSelectedIndex<System.Windows.Forms.ListControl>(BracketModeCombo, 228, '\u008C') == 0) ? DataFeed.BracketMode.Amount : DataFeed.BracketMode.Price;
        stopLoss = OrderAmountRequest.GetStopLossAmount<DataFeed.ChartOrderParameters>(this, 133, 248);
        takeProfit = OrderAmountRequest.GetTakeProfitAmount<DataFeed.ChartOrderParameters>(this, 395, 438);
        if (bracketMode == DataFeed.BracketMode.Price)
        {
          if (SymbolMapper2.AbsoluteValue(stopLoss - takeProfit, 891, 881) < double.Epsilon)
          {
            ControlHelper.CheckControlState<System.Windows.Forms.Control>(StopLossInput, 330, 'Ļ');
            HistoryParametersControl.ShowTaskErrorDialog<System.Windows.Forms.IWin32Window, string, string>(Fendetix.Resources.Fendetix.GetStringO(), Fendetix.Resources.Fendetix.GetStringN(), false, null, 679, 663);
            return;
          }
          DataFeed.Side side = controls.OrderSide;
          if (side == DataFeed.Side.Buy || side == DataFeed.Side.BuyToCover || side == DataFeed.Side.BuyToOpen)
          {
            if (stopLoss >= m_Price)
            {
              ControlHelper.CheckControlState<System.Windows.Forms.Control>(StopLossInput, 161, 'Ð');
              HistoryParametersControl.ShowTaskErrorDialog<System.Windows.Forms.IWin32Window, string, string>(Fendetix.Resources.Fendetix.GetStringO(), Fendetix.Resources.Fendetix.GetStringN(), false, null, 809, 793);
              return;
            }
            if (takeProfit <= m_Price)
            {
              ControlHelper.CheckControlState<System.Windows.Forms.Control>(TakeProfitInput, 416, 'Ǒ');
              HistoryParametersControl.ShowTaskErrorDialog<System.Windows.Forms.IWin32Window, string, string>(Fendetix.Resources.Fendetix.GetStringO(), Fendetix.Resources.Fendetix.GetStringN(), false, null, 264, 312);
              return;
            }
          }
          else
          {
            if (stopLoss <= m_Price)
            {
              ControlHelper.CheckControlState<System.Windows.Forms.Control>(StopLossInput, 818, '\u0343'); // key U+0343 (text tools fold it into U+0313): CheckControlState acts only on its pair
              HistoryParametersControl.ShowTaskErrorDialog<System.Windows.Forms.IWin32Window, string, string>(Fendetix.Resources.Fendetix.GetStringO(), Fendetix.Resources.Fendetix.GetStringN(), false, null, 922, 938);
              return;
            }
            if (takeProfit >= m_Price)
            {
              ControlHelper.CheckControlState<System.Windows.Forms.Control>(TakeProfitInput, 941, 'Ϝ');
              HistoryParametersControl.ShowTaskErrorDialog<System.Windows.Forms.IWin32Window, string, string>(Fendetix.Resources.Fendetix.GetStringO(), Fendetix.Resources.Fendetix.GetStringN(), false, null, 54, 6);
              return;
            }
          }
        }
      }

      double lastPrice = double.NaN;
      DataFeed.Tick tick = (DataFeed.Tick)LoginPanel.GetTickFromCache<string>(ScopeMarkerAttribute.GetSymbolLabel<DataFeed.SymbolSelection>(selectedSymbol, 'Ģ', 'ń'), 773, '\u0344');
      if ((object)tick != null)
      {
        lastPrice = tick.TryGetLast();
        if (!calneVo.Extensions.IsValidPrice(lastPrice))
        {
          lastPrice = tick.TryGetBidAskAverage();
        }
      }
      if (!calneVo.Extensions.IsValidPrice(lastPrice))
      {
        lastPrice = 0d;
      }

      DataFeed.Side orderSide = controls.OrderSide;
      double quantity = (orderSide == DataFeed.Side.Buy || orderSide == DataFeed.Side.BuyToCover || orderSide == DataFeed.Side.BuyToOpen) ? 1d : -1d;
      quantity *= m_Quantity;
      DataFeed.OrderType orderType = (DataFeed.OrderType)((System.Windows.Forms.ComboBox)OrderTypeCombo).SelectedItem;

      DataFeed.OrderRequest order = (DataFeed.OrderRequest)Exchange.GetDefaultOrder(selectedSymbol, quantity, m_Price, lastPrice, orderType);
      if ((object)order == null)
      {
        return;
      }
      order.Brackets = new DataFeed.OrderBracketsInfo
      {
        Mode = bracketMode,
        StopLoss = stopLoss,
        TakeProfit = takeProfit
      };
      base.SubmitOrder(order);
    }

    private void CancelOrderClick(object sender, System.EventArgs e)
    {
      base.CancelOrder();
    }

    private void ResetFormClick(object sender, System.EventArgs e)
    {
      if (ScopeMarkerAttribute.GetSelectedIndex<System.Windows.Forms.ListControl>(BracketModeCombo, 0, 'h') == 0)
      {
        string currencyText = ControlHelper.DecodeString(15, 4, null, 706866091) as string;
        SetControlText<System.Windows.Forms.Control, string>(TakeProfitLabel, LoginPanel.FormatString<object, string>(Fendetix.Resources.Fendetix.GetStringC(), (object)currencyText, 'ɧ', 519), 829, '̟');
        SetControlText<System.Windows.Forms.Control, string>(controls.TitleLabel, LoginPanel.FormatString<object, string>(Fendetix.Resources.Fendetix.GetStringE(), (object)currencyText, '͉', 809), 295, 'ą');
      }
      else
      {
        SetControlText<System.Windows.Forms.Control, string>(TakeProfitLabel, Fendetix.Resources.Fendetix.GetStringD(), 216, 'ú');
        ((System.Windows.Forms.Control)controls.TitleLabel).Text = Fendetix.Resources.Fendetix.GetStringF();
      }
      ((DevComponents.Editors.DoubleInput)StopLossInput).Value = 0d;
      ((DevComponents.Editors.DoubleInput)TakeProfitInput).Value = 0d;
    }

    private void OnPanelExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
    {
      if (!KeyValueGridControl.IsPanelExpanded<DevComponents.DotNetBar.ExpandablePanel>(controls.DetailsPanel, 27, '\u0005'))
      {
        LoginPanel.SetClientSize<System.Windows.Forms.Control>(this, new System.Drawing.Size(320, 152), 137, '\u0087');
        return;
      }
      LoginPanel.SetClientSize<System.Windows.Forms.Control>(this, new System.Drawing.Size(320, 236), 174, '\u00A0');
      if ((object)OrderAmountRequest.GetControlParent<System.Windows.Forms.Control>(this, 909, 987) != null)
      {
        int overflow = OrderAmountRequest.GetControlPosition<System.Windows.Forms.Control>(OrderAmountRequest.GetControlParent<System.Windows.Forms.Control>(this, 330, 284), 'Ċ', 'Ń') - OrderAmountRequest.GetControlPosition<System.Windows.Forms.Control>(this, 'Ą', 'Ŏ') - Fendetix.Resources.Fendetix.GetControlBounds<System.Windows.Forms.Control>(this, 803, 817) - 8;
        if (overflow < 0)
        {
          base.Location = new System.Drawing.Point(base.Left, base.Top + overflow);
        }
      }
      base.BeginInvoke((System.Delegate)new System.Windows.Forms.MethodInvoker(RefreshParentPanel));
    }

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if ((disposing) && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
