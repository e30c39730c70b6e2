/*
 * Supplies the hover tooltip and the rebuild step for the strategy result grid. ShowCellToolTip
 * leaves the grid's plain tooltip in place for cells that do not resolve to a strategy, and
 * otherwise builds a custom tooltip body. That body holds the strategy's quick-alert conditions
 * and a line for each of its securities, and the tooltip is placed beside the hovered cell. The
 * selectedStrategy field keeps the pair last shown, so repeated hover events over the same
 * strategy do not rebuild an already visible tooltip. RedrawGrid clears and redraws the grid only
 * while no column is sorted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Views;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using calneVo;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using beeUI;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl
    {
        /// <summary>
        /// Tooltip handler for the result grid; each guard below returns early, leaving the default
        /// tooltip untouched, when a lookup from the event yields null.
        /// </summary>
        private void ShowCellToolTip(object sender, GridGetCellToolTipEventArgs e)
        {
            if (e == null)
                return;
            if (PortfolioSettingsControl.GetGridCell<GridCellEventArgs>(e, 765, 693) == null)
                return;
            if (ctlCommitmentPieChart.GetGridColumn<GridCell>(PortfolioSettingsControl.GetGridCell<GridCellEventArgs>(e, 969, 897), 'Ɨ', 399) == null)
                return;
            if (ImportHelper.GetGridRow<GridCell>(PortfolioSettingsControl.GetGridCell<GridCellEventArgs>(e, 394, 450), 451, 450) == null)
                return;
            // Events raised by any panel other than the result grid's primary grid are ignored.
            if ((object)CurrencyRateControl.GetGridEventPanel<GridEventArgs>(e, 243, 'Ô') != (object)ctlCommitmentPieChart.GetPrimaryGrid<SuperGridControl>(gridHost.ResultGrid, 643, 707))
                return;

            // The column tag carries the property id that decides which tooltip path is taken.
            GenericColumnTag columnTag = BloombergImportApplier.GetElementTag<GridElement>(ctlCommitmentPieChart.GetGridColumn<GridCell>(PortfolioSettingsControl.GetGridCell<GridCellEventArgs>(e, 753, 697), 'ʔ', 652), 'Ψ', 969) as GenericColumnTag;
            if (columnTag == null)
                return;

            StrategyContext.Properties property = (StrategyContext.Properties)columnTag.columnID;
            SuspendedStrategyPair pair = null;
            StrategyContext context = null;
            // Only property 0 looks up the row's strategy pair; for any other property the context
            // stays null and the plain-text path below is used.
            if (property == 0)
            {
                pair = BloombergImportApplier.GetElementTag<GridElement>(ImportHelper.GetGridRow<GridCell>(PortfolioSettingsControl.GetGridCell<GridCellEventArgs>(e, 824, 880), 412, 413), 'Ƴ', 466) as SuspendedStrategyPair;
                context = pair != null ? pair.GetContext() : null;
            }

            // Plain-text path: the custom tooltip is hidden and the header text, after two string
            // replacements, becomes the tooltip, unless PropertiesTooltips has an entry for the
            // property, which then takes precedence.
            if (context == null)
            {
                superTooltip.HideTooltip();
                e.ToolTip = e.GridCell.GridColumn.HeaderText
                    .Replace(PortfolioWorkspaceControl.LookupString(2016743235, 5, null, 'æ'), HedgeSettingsPanel.DecryptString(1272593946, 4, typeof(PortfolioChartPanel.PercentHolder)))
                    .Replace(ItemPickerForm.LookUpString(null, 1379918195, null, 6), HedgeSettingsPanel.DecryptString(1272593942, 8, typeof(GallalorImport.ImportRow)));
                string propertyTooltip;
                if (StrategyContext.PropertiesTooltips.TryGetValue(property, out propertyTooltip))
                    e.ToolTip = propertyTooltip;
                return;
            }

            StringBuilder text = new StringBuilder();
            // The context is read again from pair here, which is non-null because context was only
            // set from it.
            WorkflowExtension workflowExtension = PortfolioHistoryForm.GetExtension<Type, StrategyContext>(pair.GetContext(), typeof(WorkflowExtension), '\u001F', 117) as WorkflowExtension;
            // The alerts section is written only when the workflow extension exists and its
            // QuickAlerts collection holds at least one item.
            if (workflowExtension != null
                && SimulationOptions.GetWorkflowManager<WorkflowExtension>(workflowExtension, 752, 675)?.QuickAlerts != null
                && SimulationOptions.GetWorkflowManager<WorkflowExtension>(workflowExtension, 282, 329).QuickAlerts.Count > 0)
            {
                // A section heading is appended once before the alert lines.
                ItemPickerForm.AppendText<string, StringBuilder>(text, ImportHelper.DecodeText(840860343, 1, null, typeof(WorkflowGridPanel.ConditionHolder2)), '½', 246);
                foreach (KeyValuePair<Guid, WorkflowItem> current in SimulationOptions.GetWorkflowManager<WorkflowExtension>(workflowExtension, 485, 438).QuickAlerts)
                {
                    if (current.Value == null)
                        continue;

                    WorkflowCondition condition = null;
                    ExecWorkflowTextAndSound extraExecution = null;
                    // The helper fills condition and extraExecution through the ref arguments;
                    // items that yield no condition are skipped.
                    StateCodeAttribute.GetWorkflowElements<WorkflowItem>(current.Value, ref condition, ref extraExecution, 'ǖ', 501);
                    if (condition == null)
                        continue;

                    // The condition text is joined with a newline and a further string, then has
                    // its spaces collapsed; an empty result skips the item.
                    string conditionText = OptionLegModel.CollapseSpaces<string>(ControlDockHelper.Concat<string, string, string>(PortfolioHistoryForm.GetConditionText<object>(condition, 'υ', 'Ϻ'), PortfolioChartControl3.GetNewLineText(389, 'ƚ'), HedgeSettingsPanel.DecryptString(1272593944, 6, typeof(ctlStrategiesQuickAlerts)), 314, 366), 200, 210);
                    conditionText = PayoffChartForm.ProcessText<string>(conditionText, 'ʄ', 729);
                    if (CorrelationSettingsControl.IsNullOrEmptyString<string>(conditionText, 912, 'φ'))
                        continue;

                    string line = conditionText;
                    string executionText = extraExecution != null ? PortfolioChartPart.GetWorkflowText<ExecWorkflowTextAndSound>(extraExecution, 853, 774) : null;
                    executionText = PayoffChartForm.ProcessText<string>(executionText, '˷', 682);
                    // When the alert also has execution text, the line is rebuilt by formatting
                    // the condition and execution text around a newline.
                    if (!CorrelationSettingsControl.IsNullOrEmptyString<string>(executionText, 296, 'ž'))
                    {
                        line = OptionLegModel.FormatText<object, object, object, string>(CorrelationPartControl.ResolveText(11, null, 2, 659708526), line, PortfolioChartControl3.GetNewLineText(788, '̋'), executionText, 752, 721);
                    }

                    ItemPickerForm.AppendText<string, StringBuilder>(text, line, 'Ǡ', 427);
                }
            }

            // The securities section follows the alerts and uses the context's ordered list.
            List<Security> securities = pair.GetContext().GetOrderedSecuritiesList();
            if (securities != null && securities.Count > 0)
            {
                // A separating newline is added only when the alerts section already wrote
                // something.
                if (StrategyGridForm.GetTextLength<StringBuilder>(text, '^', 'B') > 0)
                    CsvImport.AppendNewLine<StringBuilder>(text, 'ɶ', 'ȁ');
                ItemPickerForm.AppendText<string, StringBuilder>(text, HedgeSettingsPanel.DecryptString(1272592496, 1, typeof(HedgeSettingsPanel2)), '\u0008', 67);

                foreach (Security security in securities)
                {
                    if (security == null)
                        continue;

                    // The main security is always listed; every other security is listed only if
                    // it has at least one trade.
                    if (security != ControlDockHelper.GetMainSecurity<StrategyContext>(pair.GetContext(), 773, 771))
                    {
                        List<Trade> allTrades = security.GetAllTrades();
                        if ((allTrades != null ? allTrades.Count : 0) < 1)
                            continue;
                    }

                    string securityText = string.Empty;
                    // The formatted value prefix is added only when the helper's result on the
                    // security value exceeds double.Epsilon, so a value of 0 gives no prefix.
                    if (PortfolioPanel.ApplyMathFunction(ChartPartControl.GetSecurityValue<Security>(security, 'ʕ', 738), 'ʇ', 736) > double.Epsilon)
                    {
                        double value = ChartPartControl.GetSecurityValue<Security>(security, '¼', 203);
                        securityText = AlignmentHelper.Concat<string, string>(value.ToString(HedgeHistoryPanel.DecodeString(null, 7, 1728778754, 'Y'), PortfolioHistoryControl.GetInvariantCulture('̐', '̘')), HedgeSettingsPanel.DecryptString(1272593948, 2, typeof(PortfolioViewHost)), 615, 546);
                    }

                    securityText = AlignmentHelper.Concat<string, string>(securityText, PortfolioHistoryForm.GetSecurityText<Security>(security, 458, 492), 647, 706);
                    securityText = PortfolioHistoryForm.TrimText<string>(securityText, 674, 683);
                    // Securities whose trimmed text ends up empty add no line.
                    if (CorrelationSettingsControl.IsNullOrEmptyString<string>(securityText, 206, '\u0098'))
                        continue;

                    ItemPickerForm.AppendText<string, StringBuilder>(text, ctlStrategiesQuickAlerts.GetTrimmedText<string>(securityText, true, 55, 88), 'ͨ', 803);
                }
            }

            // The grid's own tooltip is cancelled here, so the early returns that follow leave no
            // tooltip from this event.
            StrategyGridForm.SetCancelToolTip<GridGetCellToolTipEventArgs>(e, true, 485, 474);
            SuperTooltipInfo superTooltipInfo = (SuperTooltipInfo)PayoffSettingsPanel.GetSuperTooltipInfo<SuperTooltip, IComponent>(superTooltip, gridHost.ResultGrid, 990, 'ε');
            if (superTooltipInfo == null)
                return;

            // When the tooltip is already visible for the same pair, it is left as is to avoid
            // rebuilding it on every mouse move.
            if (ctlStrategiesQuickAlerts.GetTooltipVisible<SuperTooltip>(superTooltip, 278, 'ė') && selectedStrategy.Value == pair)
                return;

            MetroColorGeneratorParameters colorParameters = SecurityAdjuster.ResolveColorParameters('˘', '˭');
            // Canvas luminance picks the header colour string: for example 200 takes the first
            // string and shows the header, while 127 takes the second and leaves HeaderVisible
            // unchanged.
            int luminance = OptionsDialog.GetColorLuminance(PortfolioAnalysisControl.GetCanvasColor(ref colorParameters, 1002, 'ϯ'), 782, 802);
            string headerColor = luminance > 127
                ? HedgeSettingsPanel.DecryptString(1272592788, 5, typeof(CashFlowSettingsPanel))
                : HedgeSettingsPanel.DecryptString(1272592494, 6, typeof(ctlViewHistoryMesh.MeshSeries));
            if (luminance > 127)
                superTooltipInfo.HeaderVisible = true;
            superTooltipInfo.HeaderText = string.Format(Simulation.DecodeText(30, 692731583, null, 4), headerColor, pair.GetContext().Name);

            // Any earlier body image is disposed before the text-only body replaces it, so its
            // resources are released.
            if (superTooltipInfo.BodyImage != null)
            {
                superTooltipInfo.BodyImage.Dispose();
                superTooltipInfo.BodyImage = null;
            }

            // The built text is trimmed and its newlines are replaced with another string before
            // being formatted into the body with the header colour.
            string bodyText = text.ToString().TrimExt(true);
            bodyText = bodyText.Replace(Environment.NewLine, PortfolioWorkspaceControl.LookupString(2016743232, 6, null, 'z'));
            superTooltipInfo.BodyText = string.Format(Simulation.DecodeText(30, 692731576, null, 3), headerColor, bodyText);

            // The anchor is the cell's top-right corner: with bounds at (100,40) and width 80 it
            // becomes (180,40), then it is converted to screen coordinates.
            Rectangle bounds = e.GridCell.Bounds;
            Point location = bounds.Location;
            bounds = e.GridCell.Bounds;
            location.X += bounds.Width;
            location = gridHost.ResultGrid.PointToScreen(location);

            superTooltip.Enabled = true;
            // Position settings are set on each call just before showing, so every display uses
            // the same placement rules.
            superTooltip.CheckTooltipPosition = false;
            superTooltip.CheckOnScreenPosition = true;
            superTooltip.PositionBelowControl = false;
            superTooltip.ShowTooltip(gridHost.ResultGrid, location);
            // Remembering the pair lets the visibility check above detect a repeat hover.
            selectedStrategy.Value = pair;
        }

        /// <summary>
        /// Handler that rebuilds the result grid's rows, but only for events from its primary grid.
        /// </summary>
        private void RedrawGrid(object sender, GridEventArgs e)
        {
            if ((object)CurrencyRateControl.GetGridEventPanel<GridEventArgs>(e, 95, 'x') != (object)ctlCommitmentPieChart.GetPrimaryGrid<SuperGridControl>(gridHost.ResultGrid, 245, 181))
                return;

            IEnumerator enumerator = PortfolioPanel.GetCollectionEnumerator<CollectionBase>(PortfolioLine.GetColumns<GridPanel>(ctlCommitmentPieChart.GetPrimaryGrid<SuperGridControl>(gridHost.ResultGrid, 230, 166), 82, '/'), '̿', '̊');
            try
            {
                // If any column has a sort direction other than None, the method returns without
                // clearing, so the rows are kept as they are.
                while (enumerator.MoveNext())
                {
                    if (PortfolioSettingsControl2.GetSortDirection<GridColumn>((GridColumn)enumerator.Current, '̗', 830) != SortDirection.None)
                    {
                        return;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed in finally, which also runs when the sorted-column
                // return exits the loop.
                if (enumerator is IDisposable)
                {
                    (enumerator as IDisposable).Dispose();
                }
            }

            // Rows are cleared first, then the full redraw, redraw and auto-size steps run in that
            // order.
            beeSuperGrid.ClearRowsForContainer((GridContainer)gridHost.ResultGrid.PrimaryGrid);
            INT_FullRedraw();
            INT_Redraw();
            INT_AutoSize();
        }
    }
}
