/*
 * Rebuilds the per-leg and total Greek bar series of the strategy chart, then resets the
 * horizontal scroll slider kept in chartState. RefreshGreeksSeries walks the strategy's ordered
 * securities. For each kept leg it adds one point per Greek series and a custom axis label in the
 * first chart area. It sums the four Greeks into single total points and labels them in the second
 * chart area. The one-shot m_fullSetScrollbar flag and the slider's earlier position decide
 * whether the view shows everything, stays pinned to the right end, or keeps its current window.
 */
using galdaLio;
using DevComponents.DotNetBar;
using IxroLio.UI.Controls.Parts;
using IxroLio.UI.Resources;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using Axis = System.Windows.Forms.DataVisualization.Charting.Axis;
using Path = System.IO.Path;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace IxroLio.UI.Controls
{
    //---------------------------------------------------------------------------

    public partial class ctlStrategyGreeksChart : AbstractPartControl
    {

        //---------------------------------------------------------------------------
        #region Public Functions

        #region Tab
        private void RefreshGreeksSeries()
        {
            // Returns before the flag or the slider are touched, so a pending full-range request
            // survives until a strategy with securities is present.
            if (strategy == null) return;
            if (strategy.Securities == null) return;

            CustomLabel VerticalStripRight = null;
            double OverallDelta = 0, OverallTheta = 0, OverallVega = 0, OverallRho = 0;
            double RightStripDelta, RightStripTheta, RightStripVega, RightStripRho;
            // Leg positions on the X axis start at 1, while the totals series is added at position
            // 0.
            int iCounter = 1;
            IEnumerable<char> FinalStructure;
            IEnumerable<char> strShortLong;

            // Chosen before the series are rebuilt, so the slider end is compared with the old
            // point count plus one. A view scrolled to the right end therefore stays pinned there
            // after new legs appear, and None leaves the current window as it is.
            RangeMode rangeMode = RangeMode.None;
            if (this.m_fullSetScrollbar)
            {
                rangeMode = RangeMode.Full;
            }
            else if ((int)Math.Round(this.chartState.rsRange.Range.End) == serieDelta.Points.Count + 1)
            {
                rangeMode = RangeMode.KeepEnd;
            }

                // The full-range request is one-shot and is cleared here whatever the outcome of
                // the rebuild.
                this.m_fullSetScrollbar = false;
                try
                {
                    // Series updates stay suspended until the finally block, which resumes them
                    // even when an exception interrupts the rebuild.
                    SuspendSeries();
                    // Both label sets are cleared so that labels from an earlier refresh don't
                    // pile up with the new ones.
                    GreeksChart.ChartAreas[0].AxisX.CustomLabels.Clear();
                    GreeksChart.ChartAreas[1].AxisX.CustomLabels.Clear();

                    // This text is passed unchanged to every AddPoint call; the currency symbol
                    // from MonetaryExchangeInfo replaces StructureInfo when it is present.
                    FinalStructure = strategy.StructureInfo;
                    var MonetaryInfo = strategy.MonetaryExchangeInfo;
                    if (MonetaryInfo != null)
                    {
                        FinalStructure = MonetaryInfo.CurrencySymbol;
                    }

                    #region Part
                    if (strategy.Securities.Count > 0)
                    {
                        foreach (Security securityPtr in strategy.GetOrderedSecuritiesList())
                        {
                            // Only securities with at least two trades are charted. Others get no
                            // point and no label, and they don't advance the position counter.
                            if (securityPtr != null && securityPtr.Trades != null && securityPtr.Trades.Count >= 2)
                            {
                                RightStripDelta = PortfolioMonitor.DeltaComposition(securityPtr, true);
                                RightStripTheta = PortfolioMonitor.ThetaComposition(securityPtr, true);
                                RightStripVega = PortfolioMonitor.VegaComposition(securityPtr, true);
                                RightStripRho = PortfolioMonitor.RhoComposition(securityPtr, true);

                                // A leg whose quantity and all four Greeks are zero within
                                // double.Epsilon is dropped entirely, so it neither counts in the
                                // totals nor takes an X position.
                                if (Math.Abs(securityPtr.Quantity) < double.Epsilon
                                    && Math.Abs(RightStripDelta) < double.Epsilon
                                    && Math.Abs(RightStripTheta) < double.Epsilon
                                    && Math.Abs(RightStripVega) < double.Epsilon
                                    && Math.Abs(RightStripRho) < double.Epsilon)
                                {
                                    continue;
                                }

                                OverallDelta += RightStripDelta;
                                OverallTheta += RightStripTheta;
                                OverallVega += RightStripVega;
                                OverallRho += RightStripRho;

                                // Non-option legs are labelled with their symbol, while options
                                // use the ShortLong text instead.
                                strShortLong = securityPtr.Symbol;
                                var security = securityPtr as Option;
                                if (security != null)
                                {
                                    strShortLong = IxroLio.UI.Controls.Parts.CtlStrategyMixedLegsSnapshot.ShortLong(security);
                                }
                                
                                AddPoint(serieDelta, RightStripDelta, (string)strShortLong, iCounter, (string)FinalStructure);
                                AddPoint(serieTheta, RightStripTheta, (string)strShortLong, iCounter, (string)FinalStructure);
                                AddPoint(serieVega, RightStripVega, (string)strShortLong, iCounter, (string)FinalStructure);
                                AddPoint(serieRho, RightStripRho, (string)strShortLong, iCounter, (string)FinalStructure);

                                CustomLabel CstmLbl = new CustomLabel();
                                CstmLbl.ForeColor = IxroLio.UI.Forms.Chain.FrmCustomFilterExpiries.PropertyEditor_ShowCustomFilter(securityPtr);
                                // The label spans half a slot on either side of the leg's
                                // position, so the third kept leg covers 2.5 to 3.5.
                                CstmLbl.FromPosition = iCounter - 0.5;
                                CstmLbl.ToPosition = iCounter + 0.5;
                                CstmLbl.Text = (string)strShortLong;
                                // The tooltip shows the raw symbol even when the label text is the
                                // option's ShortLong text.
                                CstmLbl.ToolTip = securityPtr.Symbol;

                                VerticalStripRight = CstmLbl;
                                GreeksChart.ChartAreas[0].AxisX.CustomLabels.Add(VerticalStripRight);
                                iCounter++;
                            }

                        }

                        // Totals are added at position 0 even when no leg passed the filters,
                        // which gives four zero-valued total points.
                        AddPoint(serieTotalDelta, OverallDelta, string.Empty, 0, (string)FinalStructure);
                        AddPoint(serieTotalTheta, OverallTheta, string.Empty, 0, (string)FinalStructure);
                        AddPoint(serieTotalVega, OverallVega, string.Empty, 0, (string)FinalStructure);
                        AddPoint(serieTotalRho, OverallRho, string.Empty, 0, (string)FinalStructure);

                        CustomLabel cstmLbl2 = new CustomLabel();
                        cstmLbl2.ForeColor = LabelColor;
                        cstmLbl2.Text = "[TOT]";
                        // The single total label covers 0.5 to 1.5 on the second area's axis.
                        cstmLbl2.FromPosition = 0.5;
                        cstmLbl2.ToPosition = 1.5;

                        VerticalStripRight = cstmLbl2;
                        GreeksChart.ChartAreas[1].AxisX.CustomLabels.Add(VerticalStripRight);

                        // Called only when the strategy has securities, after all points have been
                        // added.
                        ResetYAxis();
                    }
                    #endregion

                }
                catch (Exception e)
                {
                    // Errors are logged and not rethrown, and the finally block still resumes the
                    // series and resets the slider.
                    zalneBex.Logger.Iceberg.Error(e);
                }
                finally
                {
                    ResumeSeries();
                    this.chartState.rsRange.Minimum = 0;
                    // The slider domain is the point count after the rebuild plus one, so 10
                    // points give a domain of 0 to 11.
                    this.chartState.rsRange.Maximum = serieDelta.Points.Count + 1;
                    switch (rangeMode)
                    {
                        case RangeMode.KeepEnd:
                            {
                                // Keeps the earlier window width and slides the window to the new
                                // end. An old range of 3 to 8 (width 5) with 10 points becomes 6
                                // to 11. With 3 points the start of -1 is clamped to 0, giving 0
                                // to 4.
                                int domainMax = (int)Math.Round(this.chartState.rsRange.Range.End - this.chartState.rsRange.Range.Begin);
                                int maximum = serieDelta.Points.Count + 1;
                                int minimum = maximum - domainMax;
                                switch (minimum >= 0)
                                {
                                    case true:
                                        break;
                                    default:
                                        minimum = 0;
                                        break;
                                }

                                this.chartState.rsRange.Range = new NRange1DD(minimum, maximum);
                                break;
                            }
                        case RangeMode.LastFour:
                            {
                                // Shows a window four units wide ending at the domain end, so 10
                                // points give 7 to 11. With fewer than four points the start is
                                // clamped to 0.
                                int allnumber = serieDelta.Points.Count + 1;
                                int minimalis = allnumber - 4;
                                switch (minimalis >= 0)
                                {
                                    case true:
                                        break;
                                    default:
                                        minimalis = 0;
                                        break;
                                }

                                this.chartState.rsRange.Range = new NRange1DD(minimalis, allnumber);
                                break;
                            }
                        case RangeMode.Full:
                            // Full mode shows the whole domain that was set just above.
                            this.chartState.rsRange.Range = new NRange1DD(this.chartState.rsRange.Minimum, this.chartState.rsRange.Maximum);
                            break;
                    }
                }


        }
        #endregion
        #endregion

        //---------------------------------------------------------------------------

    }
    //---------------------------------------------------------------------------

}
//---------------------------------------------------------------------------
