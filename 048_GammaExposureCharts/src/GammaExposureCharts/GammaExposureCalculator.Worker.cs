using System;

namespace GammaExposureCharts
{
    // The calculator's options type and its worker loop, which no file holds (the constructor starts RunWorker, ComputeGamma
    // hands it the underlying's price, Dispose raises RunningFlag and joins it).
    internal sealed partial class GammaExposureCalculator
    {
        internal enum GexOptions
        {
            None,
            Add
        }

        /// <summary>
        /// Until Dispose raises the running flag: whenever ComputeGamma has handed a new underlying price, prices every
        /// position's calculator at it, refreshes the by-strike and by-expiration exposure and raises Completed.
        /// </summary>
        private void RunWorker()
        {
            double computedPrice = 0d;
            while (!this._worker.RunningFlag.Value)
            {
                double price = this.TotalGamma;
                if (!price.Equals(computedPrice))
                {
                    computedPrice = price;
                    foreach (var position in this.estimatedData)
                    {
                        if (position != null && position.GetCalc() != null && !double.IsNaN(price))
                            position.GetCalc().UnderlyingPrice = price;
                    }
                    RefreshGammaExposureByStrike();
                    RefreshGammaExposureByExpiration();
                    this._worker.Handler?.Invoke(this, EventArgs.Empty);
                }
                this._worker.StopSignal?.WaitOne(50);
            }
        }
    }
}
