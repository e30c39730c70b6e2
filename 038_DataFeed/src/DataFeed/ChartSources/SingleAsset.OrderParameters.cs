/*
 * Shows a floating order-entry control on a chart and manages it until the user submits or
 * cancels. The control is placed at the requested point, kept inside the parent control, and
 * prefilled with the absolute size of any open position. On submit, the order is marked LIMIT or
 * STOP by comparing its price with the bar series' last price. It is then confirmed, prepared and
 * sent through the data feed, and each failure is logged and shown in an error dialog.
 * BuildAssetElement packs the current selection and its optional time-of-day filter into a
 * ChartSourceAssetElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using calneVo;
using beeUI;
using zalneBex;
using renlaVel;

using App.Charting;

using DevComponents.DotNetBar.SuperGrid;

namespace DataFeed.ChartSources
{
    public partial class SingleAsset : IChartSource
    {
        /// <summary>
        /// Метод отображает контрол, используемый для заведения ордера на графике.
        /// </summary>
        /// <param name="side">Сторона ордера (short, long).</param>
        /// <param name="marketPrice">Текущая цена инструмента.</param>
        /// <param name="isSpreadPrice">True - показывать в качестве текущей цены Bid/Ask.</param>
        /// <param name="chartControl">Родительский контрол.</param>
        /// <param name="location">Точка в которой необходимо отобразить контрол.</param>
        /// <param name="onCompleteAction">Действие для выполнения после успешного выставления ордера делегатом.</param>
        private void CreateOrderParametersControl(Side side, double marketPrice, bool isSpreadPrice, double openInterestOptionPain, Control chartControl, Point location, Action<RealMarketOrder> onCompleteAction)
        {
            // Exceptions raised while building the control are logged here. The cancel and submit
            // handlers run later, outside this block, so each one has its own try.
            try
            {
                // Если контрола нет, ничего не делаем.
                if (chartControl == null)
                    return;

                // Without a bar series the submit handler would have no last price for its
                // LIMIT/STOP decision, so the control is not shown.
                if (barSerie == null)
                    return;

                // WinForms controls may only be touched on the thread that created them.
                if (chartControl.InvokeRequired)
                {
                    // Invoke re-runs this method on the UI thread with the same arguments and
                    // waits for it; the background-thread call then stops here.
                    chartControl.Invoke(new MethodInvoker(() => CreateOrderParametersControl(side, marketPrice, isSpreadPrice, openInterestOptionPain, chartControl, location, onCompleteAction)));
                    return;
                }

                // Получаем данные по выбранному активу.
                var symbol = GetSymbolSelection();
                if (symbol == null)
                    return;

                // Получаем провайдера данных.
                var dataFeed = AvailableDataFeeds.GetBySymbolSelection(symbol);
                // Если провайдера не найдено - выходим.
                if (dataFeed == null) return;

                // Default size when the symbol has no open position.
                double quantity = 1;
                // Получаем позицию по активу.
                var openPosition = dataFeed.GetOpenPositionBySymbol(symbol);

                if (openPosition != null)
                {
                    // The absolute value turns a short of -3 into a prefill of 3; a flat position
                    // of 0 falls back to 1 below.
                    quantity = Math.Abs(openPosition.Quantity);

                    // Если количество позиции меньше epsilon (практически 0),
                    if (quantity < double.Epsilon)
                    {
                        // количество = 1
                        quantity = 1;
                    }
                }

                // Параметры ордера.
                ChartOrderParameters chartOrderParameters;

                // The control instance comes from the data feed; when the feed returns null,
                // nothing is shown.
                chartOrderParameters = dataFeed.GetChartOrderParametersControl();

                // Если параметров ордера нет - выходим.
                if (chartOrderParameters == null)
                    return;
                chartOrderParameters.Initialize(symbol, side, marketPrice, quantity, isSpreadPrice, openInterestOptionPain);

                // Clamping example: with a parent 800 wide, a control 200 wide and a click at
                // x=700, 700+200 > 800, so x becomes 800-200-4 = 596, which leaves a 4-pixel
                // margin.
                var x = location.X;
                var y = location.Y;

                // Контрол не должен выходить за границы родительского контрола.
                if (x + chartOrderParameters.Width > chartControl.Width)
                    x = chartControl.Width - chartOrderParameters.Width - 4;
                // The same rule applies vertically, using the heights.
                if (y + chartOrderParameters.Height > chartControl.Height)
                    y = chartControl.Height - chartOrderParameters.Height - 4;

                // Задаем координаты контрола
                chartOrderParameters.Left = x;
                chartOrderParameters.Top = y;

                // Добавляем контрол на форму.
                chartControl.Controls.Add(chartOrderParameters);
                chartOrderParameters.Visible = true;
                // Raises the control above chart content already in the Controls collection, so it
                // is not drawn underneath.
                chartOrderParameters.BringToFront();
                // Cancel hides the control, detaches it from the chart and disposes it; nothing is
                // sent to the data feed.
                chartOrderParameters.OnCancelOrder += () =>
                {
                    try
                    {
                        // Удаление контрола.
                        chartOrderParameters.Visible = false;
                        chartControl.Controls.Remove(chartOrderParameters);
                        chartOrderParameters.Dispose();
                        chartOrderParameters = null;
                    }
                    catch (Exception ex)
                    {
                        Logger.Main.Error(ex);
                    }
                };
                // Steps run in a fixed order: hide, classify the price, set it on the order,
                // dispose the control, confirm, prepare, send, then the callback. Each failure
                // returns before the later steps run.
                chartOrderParameters.OnSubmitOrder += order =>
                {
                    try
                    {
                        chartOrderParameters.Visible = false;
                        // The price is read here because the control is disposed further down.
                        double orderPrice = chartOrderParameters.Price;
                        double priceToCheck = OrderSmartMove.GetLastPriceOf<BarSerieInterface>(barSerie, '\u033a', '\u037a');
                        OrderType orderType;
                        // For a long with last price 100, 99 gives LIMIT and 101 gives STOP. For a
                        // short, 101 gives LIMIT and 99 gives STOP. A price equal to the last
                        // price gives LIMIT on either side.
                        if (order.IsLong)
                        {
                            if (orderPrice <= priceToCheck)
                                orderType = OrderType.LIMIT;
                            else
                                orderType = OrderType.STOP;
                        }
                        else
                        {
                            if (orderPrice >= priceToCheck)
                                orderType = OrderType.LIMIT;
                            else
                                orderType = OrderType.STOP;
                        }

                        // The order gets the reference price, the chosen price and the type before
                        // the user is asked to confirm.
                        dataFeed.SetOrderPrice(order, priceToCheck, orderPrice, orderType);

                        chartControl.Controls.Remove(chartOrderParameters);
                        chartOrderParameters.Dispose();
                        chartOrderParameters = null;

                        // The confirmation setting is passed by ref so the dialog can update it
                        // for later orders. If the user declines, nothing is prepared or sent.
                        if (!FrmOrderConfirmation.AskOrderConfirm(order, orderPrice, ref this.m_askOrderConfirmation))
                            return;

                        string chartTitle = BuildChartTitle();
                        // On failure, the error text from PrepareOrder is logged and shown
                        // together with the chart title.
                        if (!dataFeed.PrepareOrder(order, out var singleRealMarketOrder, out var orderError))
                        {
                            Logger.Main.Error(string.Concat(ChartPriceEditor.ResolveResourceString(3, 989108586, 4), orderError));
                            beeUI.beeDialogs.ShowTaskError(DataFeed.Resources.ChartSources.SingleAsset.GetAnonymousTypeText(), string.Format(DataFeed.Resources.ChartSources.SingleAsset.GetMarginsText(), orderError, chartTitle), true, null);
                            return;
                        }
                        // Preparation can report success yet produce no order; that case gets its
                        // own fixed message.
                        if (singleRealMarketOrder == null)
                        {
                            Logger.Main.Error(OpenInterestByExpiry.ChartDataItem.ResolveString(25, 1632378606, null, 5));
                            beeUI.beeDialogs.ShowTaskError(DataFeed.Resources.ChartSources.SingleAsset.GetAnonymousTypeText(), string.Format(DataFeed.Resources.ChartSources.SingleAsset.GetMarginsText(), OpenInterestByExpiry.ChartDataItem.ResolveString(16, 1632378602, null, 1), chartTitle), true, null);
                            return;
                        }

                        // The order is sent by the ID of the prepared order, not by the order
                        // object alone.
                        if (!dataFeed.SendPreparedOrder(order, singleRealMarketOrder.ID, out orderError))
                        {
                            zalneBex.Logger.Main.Error(string.Concat(FrmSelectDatafeedMultiple.ResolveString(2139518986, typeof(ImpliedVolatilityStorage), 2, null), orderError));
                            beeUI.beeDialogs.ShowTaskError(DataFeed.Resources.ChartSources.SingleAsset.GetAnonymousTypeText(), string.Format(DataFeed.Resources.ChartSources.SingleAsset.GetMarginsText(), orderError, chartTitle), true, null);
                            return;
                        }

                        // Reached only after a successful send; a null callback is allowed.
                        onCompleteAction?.Invoke(singleRealMarketOrder);
                        return;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions here are only logged, so a failed submit leaves the chart
                        // running.
                        Logger.Main.Error(ex);
                    }
                    return;
                };
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        /// <summary>
        /// Метод формирует структуру <see cref="ChartSourceAssetElement"/> с данными по выбранному инструменту.
        /// </summary>
        /// <returns>Сформированный элемент или null.</returns>
        private ChartSourceAssetElement BuildAssetElement()
        {
            try
            {
                // Returns null when there is no selection to describe.
                if (Selection2 == null)
                    return null;

                var item = new ChartSourceAssetElement();
                // Торгуемый инструмент.
                item.DataSymbol = Selection2.SymbolSelection;
                // Инструмент, для которого ордер.
                item.OrdersSymbol = Symbols;

                // Only the time of day is kept and the date part is dropped, so a FilterDataFrom
                // at 09:30 on any day gives 09:30:00.
                if (Selection2.FilterData)
                {
                    // Начало/окончание фильтра данных из выбранного инструмента.
                    item.FromTime = Selection2.FilterDataFrom.TimeOfDay;
                    item.ToTime = Selection2.FilterDataTo.TimeOfDay;
                }
                else
                {
                    // With filtering off, both bounds are zero, so consumers see 00:00–00:00.
                    item.FromTime = TimeSpan.Zero;
                    item.ToTime = TimeSpan.Zero;
                }

                return item;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
            // Reached only when an exception was caught above.
            return null;
        }
    }
}
