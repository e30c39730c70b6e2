using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using DataFeed;
using IxroLio.Tools.Forms;
using PrinoTec.EasyScript;
using PremiumIntelligenceUi;

namespace IxroLio.Tools
{
    /// <summary>
    /// Results stays empty when any check in either constructor fails, so callers must treat an
    /// empty map as "no estimate".
    /// </summary>
    public partial class ProbabilityMapCalculator
    {

        public ConcurrentDictionary<double, double> Results = new ConcurrentDictionary<double, double>();

        /// <summary>   Calcola la mappa delle probabilita condizionate alla situazione attuale.
        /// <para>  Calcola la mappa delle probabilita condizionate alla situazione attuale, senza limiti sulla disponibilita dei dati storici.</para></summary>
        /// <param name="serie">    Serie dati su cui basare il calcolo </param>
        /// <param name="xmin">     Prezzo minimo della mappa </param>
        /// <param name="xmax">     Prezzo massimo della mappa </param>
        /// <param name="numSteps"> Numero di punti in cui calcolare le probabilita </param>
        /// <param name="giorni">   giorni di trading di proiezione  </param>
        public ProbabilityMapCalculator(BarSerie serie, double xmin, double xmax, int numSteps, int giorni)
        {
            // Projections shorter than 10 trading days are raised to 10 before the history check,
            // so a short request still needs at least 12 bars.
            if (giorni < 10) giorni = 10;

            if (serie == null || ctlOptionEvaluatorChart2D.GetCount(serie, 'ʃ', 700) < giorni + 2) return;
            if (xmax < xmin || numSteps < 1) return;

            DpdCalculator.GetLastPriceValue(serie, 459, 396);
            int liveIndex = ctlOptionEvaluatorChart2D.GetCount(serie, 'ω', 1014);
            // This cap keeps maxIndex at zero or above. A series shorter than the projection uses
            // every available bar.
            if (giorni >= liveIndex) giorni = liveIndex - 1;

            // dimensione necessaria dell'array dei prezzi

            int priceArrayDim = 0;
            // For even giorni this is 1 + 2 + … + giorni. For example, giorni = 10 gives 11 * 5 =
            // 55.
            if (giorni % 2 == 0) priceArrayDim = (giorni + 1) * (giorni / 2);                               // pari
            else priceArrayDim = (giorni + 1) * (int)PayoffChartPanel.ApplyMathFunction(((double)(giorni) / 2), 8, 101) + (giorni + 1) / 2; // dispari

            TaSdkField prices = new TaSdkField(liveIndex);
            double[] dates = null;
            double[] opens = null;
            double[] highs = null;
            double[] lows = null;
            double[] closes = null;
            double[] volumes = null;
            frmOptionEvaluator.LoadBarArrays(serie, -1, ref dates, ref opens, ref highs, ref lows, ref closes, ref volumes, 18, '\u000C');
            // Both arrays must cover every bar up to liveIndex. Otherwise prices would be left
            // partly unfilled, so the calculation stops.
            if (opens != null && closes != null && opens.Length >= liveIndex && closes.Length >= liveIndex)
                for (int i = 0; i < liveIndex; i++) prices.Data[i] = closes[i];
            else return;

            var stdDev = IxroLio.Tools.Resources.ctlMontecarlo.GetStandardDeviationField(prices, 30, 1d, 1, 600, 600);

            // Each idx in the loop below reads stdDev, so it must be at least as long as the price
            // field.
            if (stdDev == null || stdDev.Data == null || IxroLio.Tools.Resources.ctlStrategyEvaluator.GetDataLength(stdDev, 114, 30) < liveIndex) return;

            // Clearing happens only after every input check has passed.
            Results.Clear();

            double dx = (xmax - xmin) / numSteps;

            // Bars from maxIndex to liveIndex - 1 contribute, which is giorni + 1 days in all.
            int maxIndex = liveIndex - giorni - 1;     // l'ultima data utile su cui basare la previsione della probabilità
            if (maxIndex < 0) return;

            // Twenty-five extra points are placed below xmin to absorb the warm-up of the
            // 25-period moving average. For example, numSteps = 100 and dx = 1 give 125 points
            // starting at xmin - 25.
            int iterazioni = numSteps + 25;
            double x0 = xmin - dx * 25;        // punto inferiore del grafico nel quale risolviamo la probabilità

            var outerleft = new ConcurrentDictionary<int, double>();    // densità accumulate per ogni punto del grafico

            // Days run in parallel. Each one adds into the shared dictionary through AddOrUpdate,
            // so the order of the sums does not matter.
            Parallel.For(maxIndex, liveIndex, idx =>
            {
                double peso = 0;
                // The weight grows linearly with recency. The oldest day (idx = maxIndex) weighs
                // 0. With giorni = 10 and priceArrayDim = 55, the newest day weighs 10 / 550 * 100
                // ≈ 1.82.
                double tempo = idx - maxIndex;
                tempo /= giorni * priceArrayDim;
                tempo = 100 * tempo;

                double sigma = PayoffChartPanel.ReadFieldValue(stdDev, idx, 62, 72);
                double prezzo = PayoffChartPanel.ReadFieldValue(prices, idx, 906, 1020);
                double partenza = x0;

                for (int i = 0; i < iterazioni; i++)
                {
                    // A day whose volatility does not pass this test adds nothing, which avoids
                    // dividing by a zero variance.
                    if (PayoffChartPanel.ApplyMathFunction(sigma, 192, 171) > double.Epsilon)
                    {
                        double varianza = sigma * sigma;
                        double scarto = (partenza - prezzo) * (partenza - prezzo);
                        // The density has the form of a bell curve centred on that day's close,
                        // with that day's standard deviation as its width.
                        peso = PayoffChartPanel.ApplyMathFunction(-scarto / (2 * varianza), 184, 212) / DpdChartControl.ComputeSqrtCeiling(2 * Math.PI * varianza, 'ĵ', 'ň');
                        peso = peso * tempo;
                        outerleft.AddOrUpdate(i, peso, (_, v) => peso + v);
                    }
                    partenza += dx;
                }
            });

            if (outerleft.IsEmpty) return;

            TaSdkField prob = new TaSdkField(iterazioni);  // nuovo array delle probabilità a giorni giorni

            for (int i = 0; i < iterazioni; i++)
            {
                prob.Data[i] = outerleft[i];
            }

            // The 25-point average smooths the summed densities along the price axis.
            TaSdkField z = IxroLio.Tools.Resources.ctlMontecarlo.GetSimpleMovingAverageField(prob, 25, '͡', 887);

            // Only the last numSteps values are kept, so the leading 25 warm-up points are dropped
            // and index 0 lines up with xmin again.
            if (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetDataLength(z, 79, 35) > numSteps)
            {
                double[] probTemp = new double[numSteps];
                Array.Copy(z.Data, IxroLio.Tools.Resources.ctlStrategyEvaluator.GetDataLength(z, 687, 707) - numSteps, probTemp, 0, numSteps);
                z.Data = probTemp;
            }

            // If the smoothed length is not exactly numSteps, no values are written.
            if (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetDataLength(z, 837, 809) == numSteps)
            {

                double partenza = xmin;
                for (int i = 0; i < numSteps; i++)
                {
                    double valore = z.Data[i];
                    // Keys are prices xmin, xmin + dx, …, one step below xmax. Since the prices
                    // are distinct, AddOrUpdate normally just inserts.
                    Results.AddOrUpdate(partenza, valore, (_, v) => valore + v);
                    partenza += dx;
                }
            }
        }

        /// <summary>   Calcola la mappa delle probabilita condizionate alla situazione attuale.
        /// <para>  Calcola la mappa delle probabilita condizionate alla situazione attuale, con limiti sulla disponibilita dei dati storici.</para></summary>
        /// <param name="serie">    Serie dati su cui basare il calcolo </param>
        /// <param name="xmin">     Prezzo minimo della mappa </param>
        /// <param name="xmax">     Prezzo massimo della mappa </param>
        /// <param name="numSteps"> Numero di punti in cui calcolare le probabilita </param>
        /// <param name="giorni">   giorni di trading di proiezione  </param>
        /// <param name="limitaGiorniADisponibilita"> Limita il numero di giorni a disponibilità se true </param>
        public ProbabilityMapCalculator(BarSerie serie, double xmin, double xmax, int numSteps, int giorni, bool limitaGiorniADisponibilita)
        {
            if (giorni < 10) giorni = 10;

            if (serie == null) return;

            if (limitaGiorniADisponibilita)
            {
                // With limiting on, giorni drops to the bar count minus 2 when history is short.
                // This can fall below the minimum of 10 set above.
                if (ctlOptionEvaluatorChart2D.GetCount(serie, 'L', 115) < giorni + 2) giorni = ctlOptionEvaluatorChart2D.GetCount(serie, 'Ϊ', 917) - 2;
                if (giorni < 1) return;
            }
            else
            {
                // With limiting off, short history ends the calculation, as in the other
                // constructor.
                if (ctlOptionEvaluatorChart2D.GetCount(serie, 'Ư', 400) < giorni + 2) return; //se non ci sono abbastanza dati passati
            }
            if (xmax < xmin || numSteps < 1) return; //se valori errati

            DpdCalculator.GetLastPriceValue(serie, 283, 348);
            int liveIndex = ctlOptionEvaluatorChart2D.GetCount(serie, 'ƽ', 386);
            if (giorni >= liveIndex) giorni = liveIndex - 1; //ulteriore controllo

            // dimensione necessaria dell'array dei prezzi
            int priceArrayDim = 0;
            if (giorni % 2 == 0) priceArrayDim = (giorni + 1) * (giorni / 2);                               // pari
            else priceArrayDim = (giorni + 1) * (int)PayoffChartPanel.ApplyMathFunction(((double)(giorni) / 2), 567, 602) + (giorni + 1) / 2; // dispari

            var closeList = serie.GetCloseAsList(-1);
            // The close list must reach liveIndex, because the loop reads prices up to liveIndex -
            // 1.
            if (closeList == null || closeList.Count < liveIndex) return;

            var prices = new TaSdkField(closeList);

            var stdDev = IxroLio.Tools.Resources.ctlMontecarlo.GetStandardDeviationField(prices, 30, 1d, 1, 658, 658);

            if (stdDev == null || stdDev.Data == null || IxroLio.Tools.Resources.ctlStrategyEvaluator.GetDataLength(stdDev, 920, 1012) < liveIndex) return;

            Results.Clear();

            double dx = (xmax - xmin) / numSteps;

            int maxIndex = liveIndex - giorni - 1;     // l'ultima data utile su cui basare la previsione della probabilità
            // This check does not trigger after the cap above, but it keeps the Parallel.For range
            // from starting below zero.
            if (maxIndex < 0) return;

            int iterazioni = numSteps + 25;
            double x0 = xmin - dx * 25;        // punto inferiore del grafico nel quale risolviamo la probabilità


            //1. registrazione delle densità per ogni data recente

            var outerleft = new ConcurrentDictionary<int, double>();    // densità accumulate per ogni punto del grafico

            Parallel.For(maxIndex, liveIndex, idx =>
            {
                double peso = 0;
                // As in the first constructor, the oldest contributing day weighs zero and the
                // newest weighs most.
                double tempo = idx - maxIndex;
                tempo /= giorni * priceArrayDim;
                tempo = 100 * tempo;

                double sigma = PayoffChartPanel.ReadFieldValue(stdDev, idx, 43, 93);
                double prezzo = PayoffChartPanel.ReadFieldValue(prices, idx, 725, 675);
                double partenza = x0;

                for (int i = 0; i < iterazioni; i++)
                {
                    if (PayoffChartPanel.ApplyMathFunction(sigma, 667, 752) > double.Epsilon)
                    {
                        double varianza = sigma * sigma;
                        double scarto = (partenza - prezzo) * (partenza - prezzo);
                        peso = PayoffChartPanel.ApplyMathFunction(-scarto / (2 * varianza), 23, 123) / DpdChartControl.ComputeSqrtCeiling(2 * Math.PI * varianza, '\u0010', 'm');
                        peso = peso * tempo;
                        // The weights for each grid point are summed across days, so the result is
                        // a recency-weighted mixture of per-day densities.
                        outerleft.AddOrUpdate(i, peso, (_, v) => peso + v);
                    }
                    partenza += dx;
                }
            });

            //2. conversione in probabilità

            if (outerleft.IsEmpty) return;

            TaSdkField prob = new TaSdkField(iterazioni);  // nuovo array delle probabilità a giorni giorni

            for (int i = 0; i < iterazioni; i++)
            {
                prob.Data[i] = outerleft[i];
            }

            // 3. calcolo probabilità
            TaSdkField z = IxroLio.Tools.Resources.ctlMontecarlo.GetSimpleMovingAverageField(prob, 25, '¾', 168);

            // The 25 leading warm-up points are dropped here, matching the offset x0 = xmin - 25
            // dx.
            if (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetDataLength(z, 108, 0) > numSteps)
            {
                var probTemp = new double[numSteps];
                Array.Copy(z.Data, IxroLio.Tools.Resources.ctlStrategyEvaluator.GetDataLength(z, 828, 848) - numSteps, probTemp, 0, numSteps);
                z.Data = probTemp;
            }

            if (IxroLio.Tools.Resources.ctlStrategyEvaluator.GetDataLength(z, 456, 420) == numSteps)
            {

                double partenza = xmin;
                for (int i = 0; i < numSteps; i++)
                {
                    double valore = z.Data[i];
                    // Each price level from xmin upward, spaced dx apart, receives one smoothed
                    // value.
                    Results.AddOrUpdate(partenza, valore, (_, v) => valore + v);
                    partenza += dx;
                }
            }
        }
    }
}
