// StrategySettingsControl stands in App.PriceStyles.
using StrategySettingsControl = App.PriceStyles.StrategySettingsControl;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using StockChartDX;
using unvell.D2DLib;

namespace App.Charting;

internal sealed class OrderChartHost : IDisposable
{
       /// <summary>
       /// Order is public and may be null or reassigned at any time, so every accessor below checks
       /// it on each call and returns a neutral value (empty Guid, 0, default side, NaN) instead of
       /// throwing.
       /// </summary>
       public DataFeed.RealMarketOrder Order = null;
       /// <summary>
       /// The holder is created once with the host and never replaced; only its OrderQuantityForm
       /// slot changes, set here on first use and cleared in Dispose2.
       /// </summary>
       ObjectSettings.OrderQuantityHolder quantityHolder = new ObjectSettings.OrderQuantityHolder();
       /// <summary>
       /// Creates the quantity form on the first call and returns that same instance afterwards.
       /// While Order is null and no form exists it returns null, and a form built earlier is kept
       /// even if Order is later changed.
       /// </summary>
       [System.Runtime.CompilerServices.SpecialName]
       internal DataFeed.ChartSources.FrmChartOrderQuantity GetQuantityForm()
       {
               if(quantityHolder.OrderQuantityForm == null)
               {
                   if(Order != null)
                   {
                       // The cast truncates toward zero, so a quantity of 2.9 opens the form with
                       // 2.
                       quantityHolder.OrderQuantityForm = new DataFeed.ChartSources.FrmChartOrderQuantity((int)ChartStyleOptions.GetRequestQuantity<DataFeed.RealMarketOrder>(Order, 'Ƚ', 591)); // the form takes a whole quantity
                   }
               }

               return quantityHolder.OrderQuantityForm;
       }


       /// <summary>
       /// The constructor only stores the order; no form is built until GetQuantityForm is first
       /// called.
       /// </summary>
       public OrderChartHost(DataFeed.RealMarketOrder a)
       {
               Order = a;

       }

        [System.Runtime.CompilerServices.SpecialName]
        public Guid GetOrderId()
        {
                return (Order==null)?Guid.Empty:miraFen.Resources.ctlSidebarAlerts.GetOrderId<DataFeed.RealMarketOrder>(Order, 902, 'Ϙ');
        }


        /// <summary>
        /// With no order this yields true; otherwise it returns whatever
        /// OptimizationDialog.GetIsLong reports for the order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsOrderPresent()
        {
            return  (Order==null)?true:OptimizationDialog.GetIsLong<DataFeed.RealMarketOrder>(Order, 'Ǒ', 432);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public double GetOrderValue()
        {
                return (Order==null)?0d:ChartStyleOptions.GetRequestQuantity<DataFeed.RealMarketOrder>(Order, '°', 194);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public DataFeed.Side GetOrderSide()
        {
            return (Order==null)?default(DataFeed.Side):TradeState.GetRequestSide<DataFeed.RealMarketOrder>(Order, '̨', '͌');
        }
        /// <summary>
        /// The value comes from StrategySettingsControl.GetFilledQuantity applied to the order, or
        /// 0 when there is no order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double GetOrderStopPrice()
        {
            return (Order==null)?0d:StrategySettingsControl.GetFilledQuantity<DataFeed.RealMarketOrder>(Order, 989, 'ϩ');
        }
        /// <summary>
        /// The value comes from AlertSettingsForm.GetOrderPrice applied to the order, or 0 when
        /// there is no order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double GetFilledQuantity()
        {
            return (Order==null)?0d:AlertSettingsForm.GetOrderPrice<DataFeed.RealMarketOrder>(Order, 639, 545);
        }
        /// <summary>
        /// Status and text updates are dropped without notice when no order is attached.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void NotifyOrderStatus(DataFeed.OrderStatus a)
        {
                if(Order!=null)
                {
                        BinaryExtensions.SetOrderStatus<DataFeed.RealMarketOrder>(Order, a, '˺', 710);
                }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void UpdateOrderText(string a)
        {
                if(Order!=null)
                {
                        ChartSelectionDialog.SetRejectedReason<string, DataFeed.RealMarketOrder>(Order, a, 'ˡ', 737);
                }
        }


        /// <summary>
        /// Forwards to Dispose2 with true, the only path in this class that tears down the quantity
        /// form.
        /// </summary>
        public void Dispose()
        {
            Dispose2(true);
        }

        protected void Dispose2(bool a)
        {
            // Only the true path touches the form, and only if GetQuantityForm ever created one.
            if(a && quantityHolder.OrderQuantityForm!=null)
            {
                 // The form is closed only when both checks return false for it; if either returns
                 // true, it is left open and the holder keeps the reference.
                 if(!miraFen.Resources.ctlOptimizationEstimate.IsControlReady<System.Windows.Forms.Control>(quantityHolder.OrderQuantityForm, 'Ƭ', 474))
                 {
                     if(!miraFen.Resources.ctlOptimizationEstimate.IsControlDisposing<System.Windows.Forms.Control>(quantityHolder.OrderQuantityForm, '\u001F', 65))
                     {
                         DataFeed.ChartSources.FrmChartOrderQuantity form = quantityHolder.OrderQuantityForm;
                         // Clearing the slot before Close means a second Dispose2 reached during
                         // or after closing finds nothing to close.
                         quantityHolder.OrderQuantityForm = null;
                         form.Close();
                         form.Dispose();
                     }
                 }
            }
        }

        public override string ToString()
        {
            // With no order this falls back to the default object text, which is the type name.
            return (Order==null)?base.ToString():ParameterOptionsPanel.ConvertToString<object>(Order, 'ɢ', 623);
        }

        /// <summary>
        /// NaN rather than 0 marks a missing order, so callers can tell it apart from a real zero
        /// price. Test it with double.IsNaN, since NaN never equals itself.
        /// </summary>
        public double GetRequestPriceOrNaN()
        {
            double? a = Order?.GetRequestPrice();
            return a.GetValueOrDefault(double.NaN);
        }

    /// <summary>
    /// Runs once, before the first instance or static member of OrderChartHost is used, so the
    /// resource registration comes before every call above.
    /// </summary>
    static OrderChartHost()
    {
        miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
    }

    internal static int GetMouseY<T0>(T0 a, int c, int e) where T0 : MouseEventArgs
    {
        return a.Y;
    }

    /// <summary>
    /// One flag drives all three TPO elements: false hides the POC volume line and both initial
    /// balance markers together.
    /// </summary>
    internal static void ApplyTpoVisibility<T0>(T0 a, bool c, int e, char m) where T0 : TPOParameters
    {
        a.IsPOCVolumeLineVisible = c;
        a.IsInitialBalanceVisible = c;
        a.IsInitialBalance1Visible = c;
    }

    internal static void ApplySellColor<T0>(T0 a, D2DColor c, int e, short m) where T0 : CandlesImbalanceParameters
    {
        a.SellColor = c;
    }

    internal static void ApplyWarningVisibility<T0>(T0 a, bool c, short e, int m) where T0 : DataFeed.CtlBaseBook
    {
        a.SetWarningVisibility(c);
    }

    internal static bool HasBacktestPosition<T0>(T0 a, int c, short e) where T0 : miraFen.ChartStrategySettings
    {
        return a.HasBacktestOpenPosition;
    }

    /// <summary>
    /// The single value c sets both the top border width and the corner diameter, so 3 gives a top
    /// border of 3 and a corner diameter of 3.
    /// </summary>
    internal static void ApplyElementStyleSizes<T0>(T0 a, int c, int e, int m) where T0 : ElementStyle
    {
        a.BorderTopWidth = c;
        a.CornerDiameter = c;
    }

    internal static void ApplyClearButtonVisibility<T0>(T0 a, bool c, short e, int m) where T0 : MonthCalendarItem
    {
        a.ClearButtonVisible = c;
    }

    /// <summary>
    /// A plain holder of control references. Its constructor assigns nothing, so every field stays
    /// null until set from outside, and components stays null unless a container is given.
    /// </summary>
    internal sealed class PanelControls
    {
		internal System.ComponentModel.IContainer components = null;
		internal DevComponents.DotNetBar.PanelEx HeaderPanel;
		internal System.Windows.Forms.Label TitleLabel;
		internal System.Windows.Forms.Label ValueLabel;
		internal System.Windows.Forms.Label CaptionLabel;
		internal DevComponents.DotNetBar.ColorPickerButton FirstColorButton;
		internal System.Windows.Forms.Label SizeLabel;
		internal System.Windows.Forms.Label StyleLabel;
		internal System.Windows.Forms.Label OptionLabel;
		internal DevComponents.DotNetBar.ColorPickerButton SecondColorButton;
		internal DevComponents.DotNetBar.ColorPickerButton ThirdColorButton;

		internal PanelControls()
		{
		}
    }

    /// <summary>
    /// Follows the same pattern for the imbalance settings and adds a Parameters slot; all fields
    /// are null until assigned.
    /// </summary>
    internal sealed class ImbalanceSettingsControls
    {
		internal StockChartDX.CandlesImbalanceParameters Parameters;

		internal System.ComponentModel.IContainer Components = null;

		internal System.Windows.Forms.Label TitleLabel;
		internal System.Windows.Forms.Label ExtraLabel;
		internal System.Windows.Forms.Label ValueLabel;
		internal System.Windows.Forms.Label OptionLabel;
		internal DevComponents.Editors.IntegerInput CountInput;
		internal DevComponents.DotNetBar.ColorPickerButton BuyColorButton;
		internal DevComponents.DotNetBar.ColorPickerButton SellColorButton;
		internal System.Windows.Forms.Label SideLabel;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx TypeComboBox;
		internal System.Windows.Forms.Label TypeLabel;
		internal System.Windows.Forms.Label HintLabel;
		internal DevComponents.DotNetBar.Controls.CheckBoxX EnableCheckBox;
		internal DevComponents.DotNetBar.Controls.ComboBoxEx StyleComboBox;
		internal DevComponents.DotNetBar.LabelX CaptionLabelX;

		internal ImbalanceSettingsControls()
		{
		}
    }
}
