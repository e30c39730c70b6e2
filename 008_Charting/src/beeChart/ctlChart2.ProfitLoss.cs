/*
 * Recomputes the chart's profit and loss by replaying the stored backtest orders through a new
 * BackTester, and keeps marshalled helpers that update the trailing stop. CalculatePL stores total
 * net profit in lastPrice2 and open-position P/L in backtest.StartValue under syncLock, and
 * AssignPL later reads those same fields under that lock. So CalculatePL must run before AssignPL
 * for computed values to appear. The UI-facing methods compare the current managed thread id with
 * barCount and hand work to the control's thread through Invoke or BeginInvoke when the two
 * differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using fenviLin;
using fenviLin.TradingObjects;
using zalneBex;
using Charting;
using DataFeed;

namespace beeChart
{
    public partial class ctlChart2 : UserControl
    {
        /// <summary>
        /// Every false return happens after the reset below, so a failed or skipped run leaves both
        /// stored values at zero.
        /// </summary>
        protected bool CalculatePL()
        {
            double OpenPositionPl = 0;
            double TotalNetProfit = 0;
            int OpenPositionQuantity = 0;
            double OpenPositionAveragePrice = 0;

            //clear old results
            lock (syncLock)
            {
                // The values are cleared first, so any later early exit leaves AssignPL showing
                // zeros rather than stale figures.
                this.lastPrice2 = 0;
                backtest.StartValue = 0;
            }

            //lock of control
            if (this.IsDisposed || this.Disposing) return false;
            if (Closing.Value) return false;
            if (backtest.SourceChart == null) return false;

            var ClosedTransactions = new List<Order>();

            try
            {
                // Orders are replayed in ascending fill-time order. Orders with an invalid
                // executed price or a zero quantity are dropped.
                foreach (var order in backtest.Orders.OrderBy(s => s.Value.OrderTimeFill))
                {
                    var nOrder = new Order(order.Value);
                    if (!backtest.SourceChart.IsValidPrice(nOrder.ExecutedPrice)) continue;
                    if (nOrder.Quantity == 0) continue;

                    ClosedTransactions.Add(nOrder);
                }
            }
            catch (Exception ex)
            {
                // If enumeration throws, the error is logged and any orders collected up to that
                // point are still used.
                Logger.Main.Error(ex);
            }

            //dato ritornato
            if (ClosedTransactions.Count < 1)
            {
                lock (syncLock)
                {
                    this.lastPrice2 = 0;
                    backtest.StartValue = 0;
                }

                return false;
            }

            //lock of control
            if (this.IsDisposed || this.Disposing) return false;
            if (Closing.Value) return false;

            //assign filters
            IChartSource DataSource = backtest.SourceChart;
            fenviLin.TimeFrame PeriodicitÓ = ChartExtensions.PeriodicityPairToTimeFrame(DataSource.GetTimeFrame());

            // A new BackTester with a fresh Guid name is built on every call, so no results carry
            // over between runs.
            BackTester R = new BackTester(Guid.NewGuid().ToString(), 100000, 1, 0);
            R.DataSeries.Add(ChartExtensions.BuildSerieFromSource(backtest.Series, DataSource));

            R.Orders = ClosedTransactions;
            object res = null;
            try
            {
                // Any exception leaves res null, and the block below then reports all four figures
                // as zero.
                res = R.BackTestSystem(Guid.NewGuid().ToString(), DataSource.GetChartSymbolKey(), PeriodicitÓ, ItaretionMethod.Custom, backtest.SessionId, BeckTestEngineOptions.Default);
            }
            catch
            {
                res = null;
            }

            //retrieve results
            while (true)
            {
                // This while(true) runs only once and exits through break. It zeros the figures,
                // then takes the last element of each result series, which is the value at the
                // final bar.
                TotalNetProfit = 0; OpenPositionPl = 0; OpenPositionQuantity = 0; OpenPositionAveragePrice = 0; 
                if (!(res is BackTestResults)) break;
                TotalNetProfit = (res as BackTestResults)._001_1_TotalNetProfit[((BackTestResults)res)._001_1_TotalNetProfit.Count - 1];
                OpenPositionPl = ((BackTestResults)res)._002_1_OpenPositionPL[((BackTestResults)res)._002_1_OpenPositionPL.Count - 1];
                OpenPositionQuantity = (Int32)((BackTestResults)res)._000_1_QuantitaTOTInPortafoglio[((BackTestResults)res)._000_1_QuantitaTOTInPortafoglio.Count - 1];
                OpenPositionAveragePrice = ((BackTestResults)res)._000_2_PrezzoMedioDiCarico[((BackTestResults)res)._000_2_PrezzoMedioDiCarico.Count - 1];
                break;
            }

            //assegno risultati
            lock (syncLock)
            {
                // These are the two fields AssignPL reads in its fallback branch.
                this.lastPrice2 = TotalNetProfit;
                backtest.StartValue = OpenPositionPl;
            }

            //richiesta di assegnazione linea del costo medio acquisto
            if ((OpenPositionQuantity != 0) && (DataSource.IsValidPrice(OpenPositionAveragePrice)))
            {
                // The average-cost line is redrawn only when open P/L rises above lastPrice.Value.
                // For example, with a stored value of 50 and an open P/L of 80, the line is drawn
                // and 80 is stored; a later run at 60 leaves it unchanged.
                if (OpenPositionPl > lastPrice.Value)
                {
                    lastPrice.Value = OpenPositionPl;
                    AssignHLine(OpenPositionPl, OpenPositionQuantity, OpenPositionAveragePrice);
                }
            }
            else
            {
                // A flat position or an invalid average price resets the stored value to 0, so the
                // next open position with positive P/L redraws the line.
                lastPrice.Value = 0;
            }

            //good job...
            return true;
        }

        /*
         * assegno profitti
         */
        public void AssignPL()
        {
            //autolock
            if (this.IsDisposed || this.Disposing) return;
            if (Closing.Value) return;

            try
            {
                double CurrentTradedPosition, CurrentPL;

                //autolock - verifico se il thread chiamante e il thread del controllo coincidono
                //se sí, aggiorno direttamente la GUI altrimenti richimo il thread chiamante per aggiornarla
                if (this.barCount != Thread.CurrentThread.ManagedThreadId)
                {
                    // Off that thread, AssignPriceLines is posted asynchronously and this call
                    // returns without calling SetPLValues.
                    this.BeginInvoke(new MethodInvoker(AssignPriceLines));

                    return;
                }

                CurrentTradedPosition = CurrentPL = 0;

                // Override text on the options panel wins over the chart panel, and either wins
                // over the computed values. (The panels' strategy-name, net-profit and open-profit
                // getters, in SetPLValues's order (total net profit, open position), as 009's
                // ctlChart.AssignPL reads them.)
                if (!string.IsNullOrEmpty(chartHost.OptionsPanel.GetSymbolText()))
                {
                    CurrentTradedPosition = chartHost.OptionsPanel.GetTotalProfit();
                    CurrentPL = chartHost.OptionsPanel.GetOpenProfit();
                }
                else if (!string.IsNullOrEmpty(chartHost.ChartPanel.GetStrategyName()))
                {
                    CurrentTradedPosition = chartHost.ChartPanel.GetBestFitness();
                    CurrentPL = chartHost.ChartPanel.GetProgressValue();
                }
                else
                {
                    // With neither override present, the figures stored by CalculatePL are used.
                    lock (syncLock)
                    {
                        CurrentTradedPosition = this.lastPrice2;
                        CurrentPL = backtest.StartValue;
                    }
                }

                // Values are passed as total net profit first, then open-position P/L.
                this.StockChartX1.SetPLValues(CurrentTradedPosition, CurrentPL);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }

        }

        private void ResetTrailingStop()
        {
            //autolock
            if (this.IsDisposed || this.Disposing) return;
            if (Closing.Value) return;
            if (backtest.SourceChart == null) return;

            //chiamata da altro thread
            if (Thread.CurrentThread.ManagedThreadId != this.barCount)
            {
                // Invoke blocks the caller until RebuildChart has run on the control's thread. The
                // trailing stop is not cleared on this path.
                this.Invoke(new MethodInvoker(RebuildChart));

                return;
            }

            // The trailing stop is cleared before the styles are refreshed, so the redraw reflects
            // its removal.
            backtest.SourceChart.ClearTrailingStop();
            UpdateChartStyles(true);
        }

        private void UpdateTrailingStop(int Periodi, double Price)
        {
            //autolock
            if (this.IsDisposed || this.Disposing) return;
            if (Closing.Value) return;
            if (backtest.SourceChart == null) return;

            //chiamata da altro thread
            if (Thread.CurrentThread.ManagedThreadId != this.barCount)
            {
                // BeginInvoke captures Periodi and Price in the lambda and returns at once, so the
                // caller continues before the change is applied.
                this.BeginInvoke(new MethodInvoker(() => {
                    backtest.SourceChart.ChangeTrailingStop(Periodi, Price);
                    this.UpdateChartStyles(true);
                }));

                return;
            }


            // On the owning thread, the same two steps run directly and in the same order.
            backtest.SourceChart.ChangeTrailingStop(Periodi, Price);
            this.UpdateChartStyles(true);
        }

    }
}
