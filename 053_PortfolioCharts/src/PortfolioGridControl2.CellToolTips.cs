/*
 * Supplies tooltips for the strategy grid and builds its column order. HandleCellToolTip serves
 * only cells of the primary panel whose column carries a GenericColumnTag. An ID cell whose row
 * holds a SuspendedStrategyPair with a context gets a rich tooltip in the shared HelpTooltip,
 * listing the strategy's quick alerts and its traded securities. Every other cell gets plain text,
 * and the rich tooltip is hidden. The field pendingStrategies remembers which pair was last shown,
 * so repeat events for that row do not rebuild the tooltip. LoadVisibleColumns takes the saved or
 * default column list and passes it to NormalizeColumns, which fixes the leading columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Workflow;
using IxroLio.Workflow.Executors;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : IxroLio.UI.AbstractPartControl
    {
        /// <summary>
        /// Leaves e untouched when the cell, its column or its row is missing, so the grid keeps
        /// its default behaviour.
        /// </summary>
        private void HandleCellToolTip(object sender, GridGetCellToolTipEventArgs e)
        {
            Point point;
            if (e == null || e.GridCell == null || e.GridCell.GridColumn == null || e.GridCell.GridRow == null)
            {
                return;
            }
            // Cells in nested panels are ignored, because the rich tooltip always reads strategy
            // pairs from primary-grid rows.
            if (e.GridPanel != this.strategyGrid.PrimaryGrid)
            {
                return;
            }
            GenericColumnTag properties = e.GridCell.GridColumn.Tag as GenericColumnTag;
            if (properties == null)
            {
                return;
            }
            // The tag stores the column ID in a more general form, so it is cast back to the
            // strategy property enum.
            StrategyContext.Properties columnID = (StrategyContext.Properties) properties.columnID;
            SuspendedStrategyPair pair = null;
            StrategyContext value = null;
            if (columnID == StrategyContext.Properties.ID)
            {
                pair = e.GridCell.GridRow.Tag as SuspendedStrategyPair;
                value = pair != null ? pair.GetContext() : null;
            }
            // This branch is reached for every non-ID column, and for an ID cell whose row tag is
            // not a pair or whose pair has no context.
            if (value == null)
            {
                // Hiding the shared tooltip here stops a rich tooltip from an earlier ID cell
                // lingering over a plain cell.
                this.exportState.HelpTooltip.HideTooltip();
                e.ToolTip = e.GridCell.GridColumn.HeaderText
                    .Replace(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660527, 2, null), FontFactory.GetText(7, 141280590, 3))
                    .Replace(PortfolioChartControl2.DecodeText(2, 975719135, null), FontFactory.GetText(18, 141280581, 8));
                string str = string.Empty;
                // A PropertiesTooltips entry for the column replaces the header-derived text;
                // without one, the edited header text stays.
                if (StrategyContext.PropertiesTooltips.TryGetValue(columnID, out str))
                {
                    e.ToolTip = str;
                }
                return;
            }

            StringBuilder builder = new StringBuilder();
            WorkflowExtension extension = RenameDialog2.FindStrategyExtension(pair.GetContext(), typeof(WorkflowExtension), 715, '˳') as WorkflowExtension;
            // The workflow manager is fetched three times, and the null-conditional in the first
            // check guards the later dereferences.
            if (extension != null
                && HedgeSettingsForm.GetWorkflowManager(extension, 'ű', 324)?.QuickAlerts != null
                && HedgeSettingsForm.GetWorkflowManager(extension, 'ʔ', 673).QuickAlerts.Count > 0)
            {
                builder.AppendLine(IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 2, 375083358, null));
                // Declared outside the loop and passed by ref, so each call can set the condition
                // and action for the current item.
                WorkflowCondition condition = null;
                ExecWorkflowTextAndSound action = null;
                foreach (KeyValuePair<Guid, WorkflowItem> entry in HedgeSettingsForm.GetWorkflowManager(extension, 'Ȋ', 575).QuickAlerts)
                {
                    if (entry.Value == null)
                    {
                        continue;
                    }
                    StateCodeAttribute.GetWorkflowElements(entry.Value, ref condition, ref action, '̰', 876);
                    string conditionText = null;
                    if (condition != null)
                    {
                        conditionText = PortfolioSettingsControl4.GetCleanFileName(
                            StringJoiner.JoinText(PortfolioGridControl.ToText<object>(condition, 790, 786), PortfolioForm.GetText(112, 10), FontFactory.GetText(13, 141280588, 1), '̻', 861),
                            526, 567);
                    }
                    conditionText = StringJoiner.TrimText(conditionText, 980, 970);
                    // An alert whose trimmed condition text is blank is skipped entirely, even
                    // when it has an action.
                    if (BloombergStrategyImporter2.IsBlankText(conditionText, 279, 'ĕ'))
                    {
                        continue;
                    }
                    string line = conditionText;
                    string actionText = null;
                    if (action != null)
                    {
                        actionText = FontFactory.GetActionText(action, 'ŷ', 'Ğ');
                    }
                    actionText = StringJoiner.TrimText(actionText, 776, 790);
                    // The action text is merged into the line only when it is non-blank; otherwise
                    // the line is the condition alone.
                    if (!BloombergStrategyImporter2.IsBlankText(actionText, 704, '˂'))
                    {
                        line = IxroLio.Portfolio.Import.CsvImport.FormatText(FontFactory.GetText(15, 141279714, 1), line, PortfolioForm.GetText(398, 500), actionText, '°', 226);
                    }
                    builder.AppendLine(line);
                }
            }

            List<Security> securities = pair.GetContext().GetOrderedSecuritiesList();
            if (securities != null && securities.Count > 0)
            {
                // A blank separator line is written only when alert lines were written before, so
                // the body never starts with an empty line.
                if (builder.Length > 0)
                {
                    builder.AppendLine();
                }
                builder.AppendLine(AxisScaleHelper.GetText(424913735, 0L, 3));
                foreach (Security security in securities)
                {
                    if (security == null)
                    {
                        continue;
                    }
                    // The context's underlying is left out, so only the other securities are
                    // listed.
                    if (security == ContextResolver.GetUnderlying(pair.GetContext(), 795, 818))
                    {
                        continue;
                    }
                    // A null trade list counts as zero trades, so such securities are skipped as
                    // well.
                    if ((security.GetAllTrades()?.Count ?? 0) < 1)
                    {
                        continue;
                    }
                    string text = string.Empty;
                    // The prefix appears only when the rounded quantity is above double.Epsilon.
                    // For example, 5 gives the formatted 5 plus a separator, while 0 or a negative
                    // quantity gives no prefix.
                    if (PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetQuantity(security, 301, 364), 271, 'Ā') > double.Epsilon)
                    {
                        double quantity = StrategyHedgeForm.GetQuantity(security, 153, 216);
                        text = SecurityImporterBase.ConcatStrings(
                            quantity.ToString(TextBuilder.GetText(2, 6L, 12, 1133357764), PayoffSettingsPanel.GetCulture('Ϊ', 988)),
                            FontFactory.GetText(25, 141280587, 6), 808, 879);
                    }
                    text = HedgeSettingsPanel2.ConcatStrings(text, IxroLio.Portfolio.Import.CsvImport.GetSecurityText(security, 90, 79), 440, 511);
                    text = IxroLio.Portfolio.Resources.Forms.frmHedgeSettings.CleanText(text, 304, '\u017B');
                    // The cleaned text is checked for blanks, so a security that yields no
                    // description adds no line.
                    if (BloombergStrategyImporter2.IsBlankText(text, 698, 'ʸ'))
                    {
                        continue;
                    }
                    builder.AppendLine(HedgeSettingsControl.TrimString(text, true, 860, 768));
                }
            }

            // Runs before every early return below, so it takes effect even when the super tooltip
            // is missing or already shown.
            PortfolioLine.SetCancel(e, true, 264, 317);
            SuperTooltipInfo info = RenameDialog2.GetSuperTooltipInfo(this.exportState.HelpTooltip, this.strategyGrid, 104, 86) as SuperTooltipInfo;
            if (info == null)
            {
                return;
            }
            // The same pair with the tooltip still visible means nothing changed, so returning
            // avoids rebuilding and reshowing on every event.
            if (RenameDialog.IsTooltipShown(this.exportState.HelpTooltip, '̌', 782) && this.pendingStrategies.Value == pair)
            {
                return;
            }
            MetroColorGeneratorParameters colorParameters = IxroLio.Portfolio.Import.CsvImport.GetColorParameters('Έ', 971);
            // The canvas colour's luminance chooses between two titles. A value above 127 picks
            // the first title and also turns the header on.
            int luminance = PortfolioChartControl3.GetLuminanceLevel(PortfolioAnalysisControl.GetCanvasColor(ref colorParameters, 958, 907), 209, 239);
            string title = luminance > 127
                ? IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 1, 375083653, null)
                : IxroLio.Portfolio.Resources.Import.DateFormatPattern(null, 3, 375083688, null);
            if (luminance > 127)
            {
                info.HeaderVisible = true;
            }
            info.HeaderText = string.Format(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetText(8, 205943116, 4), title, pair.GetContext().Name);
            // The previous body image is disposed before it is dropped, so it is not left to the
            // finalizer.
            if (info.BodyImage != null)
            {
                info.BodyImage.Dispose();
                info.BodyImage = null;
            }
            string body = calneVo.Extensions.TrimExt(builder.ToString(), true);
            // Each Environment.NewLine is swapped for a fixed separator before the body goes into
            // the format string.
            body = body.Replace(Environment.NewLine, IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660517, 8, null));
            info.BodyText = string.Format(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetText(1, 205943109, 15), title, body);
            point = e.GridCell.Bounds.Location;
            point.X = point.X + e.GridCell.Bounds.Width;
            point = this.strategyGrid.PointToScreen(point);
            this.exportState.HelpTooltip.Enabled = true;
            this.exportState.HelpTooltip.CheckTooltipPosition = false;
            this.exportState.HelpTooltip.CheckOnScreenPosition = true;
            this.exportState.HelpTooltip.PositionBelowControl = false;
            this.exportState.HelpTooltip.ShowTooltip(this.strategyGrid);
            // Recorded only after ShowTooltip, so the check above matches the pair that is
            // actually displayed.
            this.pendingStrategies.Value = pair;
        }

        /// <summary>
        /// Falls back to the default layout when there is no saved PortfolioLayout or when its
        /// StrategiesColumns is not a non-empty list. It returns null only when that default is
        /// also unavailable.
        /// </summary>
        public static List<StrategyContext.Properties> LoadVisibleColumns()
        {
            object portfolioLayout;
            portfolioLayout = IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.GetLayout(122, 13);
            if (portfolioLayout is galdaLio.Portfolio.PortfolioLayout input)
            {
                portfolioLayout = input.StrategiesColumns;
            }
            else
            {
                portfolioLayout = null;
            }
            if (!(portfolioLayout is List<StrategyContext.Properties>) || ((List<StrategyContext.Properties>) portfolioLayout).Count < 1)
            {
                portfolioLayout = StrategyContext.GetDefaultLayout(false);
            }
            // Guards against a null default layout; a non-list default becomes null through the
            // casts, and NormalizeColumns then returns at once.
            if (portfolioLayout == null)
            {
                return null;
            }
            PortfolioGridControl2.NormalizeColumns(portfolioLayout as List<StrategyContext.Properties>);
            return portfolioLayout as List<StrategyContext.Properties>;
        }

        /// <summary>
        /// Modifies the given list in place. List.Remove drops only the first match, so extra
        /// duplicates stay. Example: [Delta, ID, Gamma] becomes [Delta, Gamma] and then [Strategy,
        /// ID, Symbol, Delta, Gamma].
        /// </summary>
        private static void NormalizeColumns(List<StrategyContext.Properties> lstProps)
        {
            if (lstProps == null)
            {
                return;
            }
            if (lstProps.Contains(StrategyContext.Properties.ID))
            {
                lstProps.Remove(StrategyContext.Properties.ID);
            }
            if (lstProps.Contains(StrategyContext.Properties.Strategy))
            {
                lstProps.Remove(StrategyContext.Properties.Strategy);
            }
            if (lstProps.Contains(StrategyContext.Properties.Symbol))
            {
                lstProps.Remove(StrategyContext.Properties.Symbol);
            }
            // Each insert goes to index 0, so the reverse order used here leaves Strategy, ID and
            // Symbol as the first three columns.
            lstProps.Insert(0, StrategyContext.Properties.Symbol);
            lstProps.Insert(0, StrategyContext.Properties.ID);
            lstProps.Insert(0, StrategyContext.Properties.Strategy);
        }
    }
}
