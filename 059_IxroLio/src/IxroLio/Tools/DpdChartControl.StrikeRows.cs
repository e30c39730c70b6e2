/*
 * Fills the stat grid with call-side and then put-side figures derived from the given premium maps
 * around a strike. The grid is cleared and rebuilt with a fixed block of label rows. Strikes at or
 * above the strike are then walked upward from the call map, and strikes at or below it downward
 * from the put map. Each strike becomes a shifted, rounded price level. Up to five level rows are
 * appended per side, and first-crossing levels, their percentage distances, and premium totals,
 * counts, averages and maxima are written through ApplyRowNumber and ApplyRowValue.
 */
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Tools.Forms;
using IxroLio.Tools.LongShortPremiumIntelligence;
using PremiumIntelligenceUi;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace IxroLio.Tools
{
    public partial class DpdChartControl : System.Windows.Forms.UserControl
    {
        // ===================== Stat panel ============================================
        private void PopulateStrikeRows(double strike, double stdDev, ConcurrentDictionary<double, double> callPremiums, ConcurrentDictionary<double, double> putPremiums)
        {
            // Returning before the clear leaves whatever the grid showed last in place, so a
            // missing map never produces a half-built panel.
            if (callPremiums == null)
                return;
            if (putPremiums == null)
                return;

            // The fixed rows have a label in the first cell and empty value cells; the blank rows
            // separate groups, and the level rows from the loops are appended after this block.
            chartPanel.SuperGrid.PrimaryGrid.Rows.Clear();
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { PremiumIntelligenceData.LookupString(16, 5, 2000926247), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { SymbolDefinitionList.DecodeString(1, null, 235148073), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { PremiumIntelligenceData.LookupString(22, 5, 2000926260), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { string.Empty, string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { PremiumIntelligenceData.LookupString(8, 8, 2000926412), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { SymbolDefinitionList.DecodeString(8, null, 235148048), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { PremiumIntelligenceData.LookupString(28, 2, 2000926408), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { SymbolDefinitionList.DecodeString(8, null, 235148045), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { PremiumIntelligenceData.LookupString(23, 7, 2000926424), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { SymbolDefinitionList.DecodeString(3, null, 235148146), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { PremiumIntelligenceData.LookupString(6, 5, 2000926439), string.Empty, string.Empty }));
            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { string.Empty, string.Empty, string.Empty }));

            double premium = 0;
            double level1 = double.NaN;
            double level2 = double.NaN;
            double level3 = double.NaN;
            double totalPremiums = 0;
            double avgPremium = 0;
            double maxPremiums = double.NegativeInfinity;
            int qtyPremiums = 0;

            // The spread factor grows by 0.005 per chart row index: index 1 gives 0.033 and index
            // 3 gives 0.043.
            double ξ = 0.033 + 0.005 * (chartPanel.RowIndex - 1);

            // The keys are copied and sorted so strikes are walked in ascending order; the first
            // strike crossing each threshold is then the one nearest the strike from above.
            List<double> listp = callPremiums.Keys.ToList();
            listp.Sort();
            foreach (double d in listp)
            {
                if (d < strike)
                    continue;

                // The key list is a snapshot of a concurrent map, so an entry removed since then
                // is skipped instead of read as zero.
                if (!callPremiums.TryGetValue(d, out premium))
                    continue;

                // The level is the strike plus the standard deviation, pushed further out in
                // proportion to its distance from the strike; for strike 100, stdDev 2, key 110
                // and factor 0.033 it is 112 + 0.33 = 112.33 before rounding.
                double level = d + stdDev;
                double offset = d - strike;
                offset *= ξ;
                level += offset;
                level = PayoffChartPanel.RoundSelectedPrice(chartPanel.Calculator.Symbol, level, 601, 515);

                // Each level stays NaN until the first premium above its threshold (1, 2 or 3)
                // sets it, and later keys never overwrite it.
                if (double.IsNaN(level1) && premium > 1)
                    level1 = level;
                if (double.IsNaN(level2) && premium > 2)
                    level2 = level;
                if (double.IsNaN(level3) && premium > 3)
                    level3 = level;

                // Only premiums above 1 enter the total and the count, so the average covers just
                // those; max still sees every premium.
                if (premium > 1)
                {
                    totalPremiums += premium;
                    qtyPremiums++;
                }

                if (premium > maxPremiums)
                    maxPremiums = premium;

                // Formatting with the chart's X-axis label format makes the grid levels read like
                // the chart's axis.
                string levelText = level.ToString(chartPanel.ResultChart.ChartAreas[0].AxisX.LabelStyle.Format, CultureInfo.InvariantCulture);

                // The count only rises for premiums above 1, so rows with smaller premiums keep
                // being added, and the sixth premium above 1 and everything after it get no row.
                // Call premiums go in the third column.
                if (qtyPremiums <= 5)
                    chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { levelText + ProbabilityMapCalculator.DecodeString(438896247, null, 7, null), string.Empty, premium.ToString(frmVolatilityCalculator.LookupString(typeof(PayoffChartPanel.AnalysisContext), 1, 518044540), CultureInfo.InvariantCulture) }));
            }

            // With no premium above 1 the average is 0 instead of a division by zero.
            avgPremium = qtyPremiums != 0 ? totalPremiums / qtyPremiums : 0;

            ApplyRowNumber(PremiumIntelligenceData.LookupString(17, 6, 2000926402), true, level1);
            ApplyRowNumber(SymbolDefinitionList.DecodeString(6, null, 235148062), true, level2);
            ApplyRowNumber(PremiumIntelligenceData.LookupString(29, 6, 2000926412), true, level3);

            // A NaN level gives a NaN distance; a level of 112.33 at strike 100 gives 12.33
            // percent.
            double distance1 = Math.Abs(level1 - strike) * 100 / strike;
            double distance2 = Math.Abs(level2 - strike) * 100 / strike;
            double distance3 = Math.Abs(level3 - strike) * 100 / strike;

            ApplyRowNumber(SymbolDefinitionList.DecodeString(4, null, 235148033), true, distance1);
            ApplyRowNumber(PremiumIntelligenceData.LookupString(17, 0, 2000926431), true, distance2);
            ApplyRowNumber(SymbolDefinitionList.DecodeString(0, null, 235148145), true, distance3);

            // The true flag marks these as call-side values, while the put block passes false. If
            // no key qualified, the maximum stays negative infinity when formatted.
            ApplyRowValue(PremiumIntelligenceData.LookupString(30, 5, 2000926247), true, totalPremiums.ToString(frmVolatilityCalculator.LookupString(typeof(AnalysisGridPanel.EvaluationState), 4, 518044537), CultureInfo.InvariantCulture));
            ApplyRowValue(PremiumIntelligenceData.LookupString(29, 0, 2000926257), true, qtyPremiums.ToString());
            ApplyRowValue(SymbolDefinitionList.DecodeString(8, null, 235148064), true, avgPremium.ToString(frmVolatilityCalculator.LookupString(typeof(AnalysisGridPanel.ExpiryFilter), 6, 518044539), CultureInfo.InvariantCulture));
            ApplyRowValue(PremiumIntelligenceData.LookupString(2, 3, 2000926433), true, maxPremiums.ToString(frmVolatilityCalculator.LookupString(typeof(AnalysisExportControl.AnalysisState), 8, 518044533), CultureInfo.InvariantCulture));

            chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { string.Empty, string.Empty, string.Empty }));

            // Put strikes are sorted and reversed to walk downward from the strike, mirroring the
            // call walk.
            List<double> listx = putPremiums.Keys.ToList();
            listx.Sort();
            listx.Reverse();
            double noLevel = double.NaN;
            // The levels and accumulators must be reset here because the NaN checks keep only the
            // first match; otherwise call-side levels and totals would carry into the put figures.
            level3 = noLevel;
            level2 = noLevel;
            level1 = noLevel;
            totalPremiums = 0;
            maxPremiums = double.NegativeInfinity;
            qtyPremiums = 0;
            foreach (double d in listx)
            {
                if (d > strike)
                    continue;

                if (!putPremiums.TryGetValue(d, out premium))
                    continue;

                // This mirrors the call formula below the strike: for strike 100, stdDev 2, key 90
                // and factor 0.033 it gives 88 − 0.33 = 87.67 before rounding.
                double level = d - stdDev;
                double offset = strike - d;
                offset *= ξ;
                level -= offset;
                level = PayoffChartPanel.RoundSelectedPrice(chartPanel.Calculator.Symbol, level, 898, 984);

                if (double.IsNaN(level1) && premium > 1)
                    level1 = level;
                if (double.IsNaN(level2) && premium > 2)
                    level2 = level;
                if (double.IsNaN(level3) && premium > 3)
                    level3 = level;

                if (premium > 1)
                {
                    totalPremiums += premium;
                    qtyPremiums++;
                }

                if (premium > maxPremiums)
                    maxPremiums = premium;

                string levelText = level.ToString(chartPanel.ResultChart.ChartAreas[0].AxisX.LabelStyle.Format, CultureInfo.InvariantCulture);

                // Put premiums go in the second column, leaving the third empty, the reverse of
                // the call rows.
                if (qtyPremiums <= 5)
                    chartPanel.SuperGrid.PrimaryGrid.Rows.Add(new GridRow(new object[] { levelText + ProbabilityMapCalculator.DecodeString(438896248, null, 8, null), premium.ToString(frmVolatilityCalculator.LookupString(typeof(DpdWorkspaceData), 7, 518044538), CultureInfo.InvariantCulture), string.Empty }));
            }

            // The average is recomputed from the put-side total and count, and is 0 when no put
            // premium exceeds 1.
            avgPremium = qtyPremiums != 0 ? totalPremiums / qtyPremiums : 0;

            ApplyRowNumber(PremiumIntelligenceData.LookupString(8, 8, 2000926412), false, level1);
            ApplyRowNumber(SymbolDefinitionList.DecodeString(5, null, 235148061), false, level2);
            ApplyRowNumber(PremiumIntelligenceData.LookupString(13, 2, 2000926408), false, level3);

            // Distances are reused from the call side and overwritten with put-side values before
            // they are written out.
            distance1 = Math.Abs(level1 - strike) * 100 / strike;
            distance2 = Math.Abs(level2 - strike) * 100 / strike;
            distance3 = Math.Abs(level3 - strike) * 100 / strike;

            ApplyRowNumber(SymbolDefinitionList.DecodeString(5, null, 235148032), false, distance1);
            ApplyRowNumber(PremiumIntelligenceData.LookupString(17, 1, 2000926430), false, distance2);
            ApplyRowNumber(SymbolDefinitionList.DecodeString(4, null, 235148149), false, distance3);

            ApplyRowValue(PremiumIntelligenceData.LookupString(11, 5, 2000926247), false, totalPremiums.ToString(frmVolatilityCalculator.LookupString(typeof(PremiumEntryList), 8, 518044533), CultureInfo.InvariantCulture));
            ApplyRowValue(PremiumIntelligenceData.LookupString(1, 2, 2000926259), false, qtyPremiums.ToString());
            ApplyRowValue(SymbolDefinitionList.DecodeString(6, null, 235148078), false, avgPremium.ToString(frmVolatilityCalculator.LookupString(typeof(PayoffChartPanel.PanelState), 3, 518044542), CultureInfo.InvariantCulture));
            ApplyRowValue(PremiumIntelligenceData.LookupString(11, 2, 2000926432), false, maxPremiums.ToString(frmVolatilityCalculator.LookupString(typeof(IxroLio.Tools.Resources.ResourceStrings), 3, 518044542), CultureInfo.InvariantCulture));

            // Styling runs last, after every row and value for both sides is in place.
            UpdateRowStyle(PremiumIntelligenceData.LookupString(26, 6, 2000926244));
            UpdateRowStyle(SymbolDefinitionList.DecodeString(3, null, 235148075));
            UpdateRowStyle(PremiumIntelligenceData.LookupString(29, 7, 2000926437));
        }
    }
}
