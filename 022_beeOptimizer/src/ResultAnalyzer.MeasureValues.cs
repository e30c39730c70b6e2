/*
 * Turns a row index and a measure index into one numeric value taken from an optimization result,
 * so a caller can read any listed backtest statistic of one combination through a single call.
 * GetMeasureValue takes the row from the result's VettoreRisultati, then a switch maps the measure
 * index to one statistic of that row, reading the first element of each array-valued field. A null
 * row yields 0.0, and a measure index with no case falls back to the total net profit.
 */
using fenviLin;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using System.Windows.Forms;

using beeOptimizer.My;
using DevComponents.Instrumentation;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace beeOptimizer
{
    public partial class ResultAnalyzer : RibbonForm
    {
        /// <summary>
        /// indiceRiga picks the entry of OpR.VettoreRisultati and indiceMisura picks the statistic,
        /// with cases 0 to 22 mapped explicitly; the value is returned as a double whatever the
        /// field's own numeric type.
        /// </summary>
        public double GetMeasureValue(OptimizationResult OpR, int indiceRiga, int indiceMisura)
        {
            // Preset to 0.0 so a null row returns zero, which a caller cannot tell apart from a
            // statistic that is really zero.
            double valore = 0.0;
            // indiceRiga is used without a range check here, so the caller must pass a position
            // that exists in VettoreRisultati.
            BackTestResultsOptimizzer RigaCorrente = OpR.VettoreRisultati[indiceRiga];
            // Every branch of the switch, the default included, assigns this, so it is always set
            // before it is copied to valore.
            double IndiceDiRiga;

            if (RigaCorrente is not null)
            {
                switch (indiceMisura)
                {
                    case 0:
                        {
                            // Case 0 is the combination number shifted up by one, e.g. a
                            // _NumeroCombinazione of 4 gives 5.0; it is the only case that reads a
                            // plain field rather than an array element.
                            IndiceDiRiga = RigaCorrente._NumeroCombinazione + 1;
                            break;
                        }

                    case 1:
                        {
                            // From here to case 22 each statistic is an array and only element 0
                            // is read, so any later elements are ignored by this method.
                            IndiceDiRiga = RigaCorrente._001_1_TotalNetProfit[0];
                            break;
                        }

                    case 2:
                        {
                            IndiceDiRiga = RigaCorrente._005_1_TotalOpenedTrade[0];
                            break;
                        }

                    case 3:
                        {
                            IndiceDiRiga = RigaCorrente._506_1_PercentProfitable[0];
                            break;
                        }

                    case 4:
                        {
                            IndiceDiRiga = RigaCorrente._018_1_MaxIntradayDrowdown[0];
                            break;
                        }

                    case 5:
                        {
                            IndiceDiRiga = RigaCorrente._022_1_ReturnOnAccount[0];
                            break;
                        }

                    case 6:
                        {
                            IndiceDiRiga = RigaCorrente._019_1_ProfictFactor[0];
                            break;
                        }

                    case 7:
                        {
                            IndiceDiRiga = RigaCorrente._501_1_LargestWinningTrade[0];
                            break;
                        }

                    case 8:
                        {
                            IndiceDiRiga = RigaCorrente._508_1_LargestLosingTrade[0];
                            break;
                        }

                    case 9:
                        {
                            IndiceDiRiga = RigaCorrente._003_1_GrossProfit[0];
                            break;
                        }

                    case 10:
                        {
                            IndiceDiRiga = RigaCorrente._004_1_GrossLoss[0];
                            break;
                        }

                    case 11:
                        {
                            IndiceDiRiga = RigaCorrente._500_1_NumberWinningTrade[0];
                            break;
                        }

                    case 12:
                        {
                            IndiceDiRiga = RigaCorrente._500_2_NumberLosingTrade[0];
                            break;
                        }

                    case 13:
                        {
                            IndiceDiRiga = RigaCorrente._502_1_AverageWinningTrade[0];
                            break;
                        }

                    case 14:
                        {
                            IndiceDiRiga = RigaCorrente._502_2_AveragLoosingTrade[0];
                            break;
                        }

                    case 15:
                        {
                            // Read as stored in the row; no division is done here, so the ratio's
                            // handling of a zero average loss depends on how the field was filled.
                            IndiceDiRiga = RigaCorrente._503_1_RatioAvgWinAvgLoss[0];
                            break;
                        }

                    case 16:
                        {
                            IndiceDiRiga = RigaCorrente._510_1_AverageTrade[0];
                            break;
                        }

                    case 17:
                        {
                            IndiceDiRiga = RigaCorrente._504_2_MaxConsecutiveWinner[0];
                            break;
                        }

                    case 18:
                        {
                            IndiceDiRiga = RigaCorrente._511_2_MaxConsecutiveLosers[0];
                            break;
                        }

                    case 19:
                        {
                            // mean bar winning trade
                            IndiceDiRiga = RigaCorrente._505_1_AvgNumBarsInWinners[0];
                            break;
                        }

                    case 20:
                        {
                            IndiceDiRiga = RigaCorrente._512_1_AvgNumBarsInLosers[0];
                            break;
                        }

                    case 21:
                        {
                            IndiceDiRiga = RigaCorrente._020_1_MaxNumContractHeld[0];
                            break;
                        }

                    case 22:
                        {
                            // Case 22 is the last mapped index; adding a statistic needs a new
                            // case before the default, or its index will silently return total net
                            // profit.
                            IndiceDiRiga = RigaCorrente._021_3_AccountSizeRequired[0];
                            break;
                        }

                    default:
                        {
                            // Any index without a case, e.g. 23 or -1, returns the same value as
                            // case 1, so a wrong measure index gives a plausible number instead of
                            // an error.
                            IndiceDiRiga = RigaCorrente._001_1_TotalNetProfit[0];
                            break;
                        }
                }

                // Copied only inside the null check, so the 0.0 preset survives when the row is
                // null.
                valore = IndiceDiRiga;
            }
            return valore;
        }
    }
}
