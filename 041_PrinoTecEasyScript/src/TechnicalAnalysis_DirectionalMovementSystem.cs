using System.Collections.Concurrent;
////////////////////////////////////////////////////////////////////////////////
// TechnicalAnalysis_DirectionalMovementSystem.cs
// The Directional Movement Systems (DMS) were introduced by
// Welles Wilder in his influential 1978 book on financial market systems.
// The DMS are indicators of potential directional price movement for a given
// security based on the previous bar's movement.
// The Directional Movement Index (DMI), Welles Wilder's main item in the DMS,
// is a combination of three indicators used by technical or systematic traders
// as a decisional tool for entering or exiting long or short positions.
// The three indicators are:
// ++The Positive Directional Indicator (PDI, +DI or PQX)
// ++The Negative Directional Indicator (MDI, -DI or MQX)
// ++The Average Directional Index (ADX)
// The values of the two directional movement indicators are calculated in
// discrete steps by comparing some endpoints of succesive price intervals.
// The ADX measures average trend strength based on smoothing the
// absolute value of the difference between PDI and MDI.
////////////////////////////////////////////////////////////////////////////////
using System;

namespace PrinoTec.EasyScript
{
    public static partial class TechnicalAnalysis
    {
        #region DirectionalMovementSystem
        /// <summary>
        /// Calculate the Directional Movement System
        /// </summary>
        /// <param name="high">The high bar data</param>
        /// <param name="low">The low bar data</param>
        /// <param name="close">The close bar data</param>
        /// <param name="periods">The periods to measure</param>
        /// <returns>A dictionary with PDI, MDI, ADX, DX, ADXR and ATR TaSdkFields</returns>
        public static ConcurrentDictionary<string, TaSdkField> DirectionalMovementSystem(TaSdkField high, TaSdkField low,
                                                                                         TaSdkField close, int periods)
        {
            // The dictionary is filled with empty fields before validation, so callers always get
            // all six keys back even when the input is rejected.
            ConcurrentDictionary<string, TaSdkField> DMS = new ConcurrentDictionary<string, TaSdkField>();

            double U, D;
            int i;

            int size = GetSize(high);

            TaSdkField PDI = new TaSdkField(size, "PDI");
            TaSdkField MDI = new TaSdkField(size, "MDI");
            TaSdkField ADX = new TaSdkField(size, "ADX");
            TaSdkField DX = new TaSdkField(size, "DX");
            TaSdkField ADXR = new TaSdkField(size, "ADXR");
            TaSdkField ATR = new TaSdkField(size, "ATR");

            DMS.AddOrUpdate(PDI.Name, PDI, (key, oldValue) => PDI);
            DMS.AddOrUpdate(MDI.Name, MDI, (key, oldValue) => MDI);
            DMS.AddOrUpdate(DX.Name, DX, (key, oldValue) => DX);
            DMS.AddOrUpdate(ADX.Name, ADX, (key, oldValue) => ADX);
            DMS.AddOrUpdate(ADXR.Name, ADXR, (key, oldValue) => ADXR);
            DMS.AddOrUpdate(ATR.Name, ATR, (key, oldValue) => ATR);

            //Validation of the input data
            if (high == null) return DMS;
            if (low == null) return DMS;
            // A period count above the bar count leaves every output at its initial values.
            if ((periods < 1) || (periods > size)) return DMS;

            U = 0;
            D = 0;
            // True range and its Wilder-smoothed average are computed before the movement loop
            // because the PDI/MDI division below needs ATR at each bar.
            TaSdkField TR = TrueRange(high, low, close, "TR");
            // ATR is reassigned here, so the empty ATR field added to the dictionary earlier is
            // replaced by the final AddOrUpdate calls at the end.
            ATR = WellesWilderSmoothing(TR, periods, "ATR");

            TaSdkField PDM = new TaSdkField(size, "PDM");
            TaSdkField MDM = new TaSdkField(size, "MDM");

            //Loop through the data
            for (i = 1; i < size; i++)
            {
                //Step 1 - Calculate the UpMove and DownMove
                U = high.Data[i] - high.Data[i - 1];
                // D is measured as previous low minus current low, so a lower low gives a positive
                // down move.
                D = low.Data[i - 1] - low.Data[i];

                //Step 2 - Calculating a Positive and Negative Directional Movement
                if (U < 0) U = 0;
                if (D < 0) D = 0;

                //Step 3 - If + DM > – DM or if + DM < -DM, then – DM or + DM should equal zero.
                //If + DM = – DM, then both are set to zero.
                if (U == D)
                {
                    PDM.Data[i] = 0;
                    MDM.Data[i] = 0;
                }
                else
                {
                    if (U > D)
                    {
                        PDM.Data[i] = U;
                        MDM.Data[i] = 0;
                    }
                    else if (U < D)
                    {
                        PDM.Data[i] = 0;
                        MDM.Data[i] = D;
                    }
                }
            }
            TaSdkField RmaPDI = WellesWilderSmoothing(PDM, periods, "RmaPDI");
            TaSdkField RmaMDI = WellesWilderSmoothing(MDM, periods, "RmaMDI");

            //Step 6 - Calculating the PDI/MDI and ensure ATR is not 0
            double atr;
            // Bar 0 has no previous bar, so PDI, MDI and DX keep their initial values there.
            for (i = 1; i < size; i++)
            {
                atr = ATR.Data[i];
                // Bars with zero ATR are skipped instead of divided, so they keep the initial PDI
                // and MDI.
                if (Math.Abs(atr) <= double.Epsilon) continue;

                PDI.Data[i] = 100 * RmaPDI.Data[i] / atr;
                MDI.Data[i] = 100 * RmaMDI.Data[i] / atr;
            }

            //Step 7 - Calculating the ADX
            double a, b;
            for (i = 1; i < size; i++)
            {
                a = PDI.Data[i] - MDI.Data[i];
                b = PDI.Data[i] + MDI.Data[i];

                // When PDI and MDI are both zero there is no direction to compare, so DX is left
                // unset.
                if (Math.Abs(b) <= double.Epsilon) continue;

                // Example: PDI 30 and MDI 10 give DX = 100 * 20 / 40 = 50.
                DX.Data[i] = 100 * (Math.Abs(a) / b);
            }

            //Seed the ADX with the mean of the first DX values
            if (periods > 1)
            {
                double sumDX = 0;
                for (i = 1; i < periods; i++) sumDX += DX.Data[i];
                ADX.Data[periods - 1] = sumDX / (periods - 1);
            }

            //Smooth the ADX
            for (i = periods; i < size; i++)
            {
                // Wilder smoothing seeded from ADX[periods - 1], which holds the mean of the
                // first DX values. Example with periods 14: prior 20, DX
                // 34 gives (20 * 13 + 34) / 14 = 21.
                ADX.Data[i] = ((ADX.Data[i - 1] * (periods - 1)) + DX.Data[i]) / periods;
            }

            //Average the ADX with its previous value
            for (i = periods; i < size; i++)
            {
                // ADXR averages each ADX value with the one a bar earlier, so it needs ADX fully
                // computed first.
                ADXR.Data[i] = (ADX.Data[i] + ADX.Data[i - 1]) / 2;
            }

            DMS.AddOrUpdate(PDI.Name, PDI, (key, oldValue) => PDI);
            DMS.AddOrUpdate(MDI.Name, MDI, (key, oldValue) => MDI);
            DMS.AddOrUpdate(DX.Name, DX, (key, oldValue) => DX);
            DMS.AddOrUpdate(ADX.Name, ADX, (key, oldValue) => ADX);
            DMS.AddOrUpdate(ADXR.Name, ADXR, (key, oldValue) => ADXR);
            DMS.AddOrUpdate(ATR.Name, ATR, (key, oldValue) => ATR);

            return DMS;
        }
        #endregion
    }
}
