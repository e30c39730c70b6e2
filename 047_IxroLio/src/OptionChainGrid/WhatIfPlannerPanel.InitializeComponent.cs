/*
 * Builds the what-if planner's layout and applies edits from it as trades. InitializeComponent
 * configures the grid, places it in a bordered content panel and places that panel in this
 * control. EditContext, RowState and CellUpdate each hold an underlying, a target value and the
 * owning panel. Their Apply clears the underlying's basket trades, then places a market trade for
 * the gap between the target and the current value. It then asks any attached strategy to
 * recalculate and removes the edited cell from the owner's pending cells.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Chain.Controls;
using IxroLio.Chain.Forms;
using IxroLio.UI;
using ChainResources = IxroLio.Chain.Resources;

namespace OptionChainGrid
{
    internal sealed partial class WhatIfPlannerPanel : AbstractPartControl
    {
        /// <summary>
        /// The grid is fully configured before it is added to contentPanel, and contentPanel before
        /// it is added to this control. ResumeLayout(false) at the end resumes layout on both
        /// without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            settings.Grid = new beeUI.beeSuperGrid();
            contentPanel = new PanelEx();
            ctlQuickComparison.SuspendAndInvalidate<Control>(contentPanel, '\u033D', 893);
            ctlQuickComparison.SuspendAndInvalidate<Control>(this, '\u02C1', 640);

            ctlWhatIfPlanner.SetDock<Control>(settings.Grid, DockStyle.Fill, 987, 901);
            ChainHelpers.SetExpandButtonType<SuperGridControl>(settings.Grid, ExpandButtonType.None, 896, 996);
            WhatIfSettings.SetExpressionColor<ExpressionColors>(
                CtlSimpleChain.GetFilterExpressionColors<SuperGridControl>(settings.Grid, 623, 599),
                ChainResources.FrmMissingUnderlyingPrice.GetStatusColor(897, 938), 502, 399);
            ctlWhatIfPlanner.SetLicenseKey<SuperGridControl, string>(settings.Grid, CtlSimpleChain.ReadResourceString(null, 3, 193703909), '\u022C', 551);
            ctlWhatIfPlanner.SetLocation<Control>(settings.Grid, new Point(0, 0), 460, '\u01A7');
            ChainResources.FrmMissingUnderlyingPrice.SetControlNameAndText<string, Control>(settings.Grid, CtlSimpleChain.ReadResourceString(null, 8, 193703687), 679, 745);
            ctlWhatIfPlanner.ConfigureGridPanel<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 787, 849), false, '\u01EB', '\u01EA');
            ctlWhatIfPlanner.ConfigureGridPanel<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 815, 877), true, 'j', 'h');
            ctlWhatIfPlanner.SetShowTreeLines<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 339, 273), true, 289, 269);
            OptionChainGridControl.SetColumnAutoSizeMode<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 596, 534), ColumnAutoSizeMode.Fill, '\u01F2', '\u01CB');
            WhatIfSettings.SetColumnHeaderHeight<GridColumnHeader>(
                ChainResources.ctlWhatIfPlanner.ReadColumnHeader<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 704, 642), '\u03BE', 964),
                40, 340, 322);
            FrmExtendedChain.SetGridRowLayout<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 696, 762), 24, 84, 78);
            ChainResources.ctlChain.SetExpandButtonType<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 879, 813), ExpandButtonType.Square, 915, '\u03A4');
            OptionChainGridControl.SetFilterLevel<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 304, 370), FilterLevel.None, '\u03BE', '\u038D');
            FrmExtendedChain.SetGroupWatermark<GridGroupByRow, string>(
                WhatIfSettings.GetGroupByRow<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 782, 844), 718, 764),
                ChainResources.ctlChain.DecodeString(null, 1182287084, null, 5), '\u020A', 581);
            ChainResources.Images.SetMultiSelect<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 901, 967), false, '\u03EE', 954);
            ctlWhatIfPlanner.SetContainerReadOnly<GridContainer>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 905, 971), true, 103, 12);
            frmQuickComparison.SetPanelIndexOffset<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 389, 455), 1, 21, '\u001B');
            WhatIfSettings.SetPanelWidth<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 145, 211), 40, 1013, 915);
            frmQuickComparison.SetContainerFlag<GridContainer>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 1021, 959), false, '\u01BE', 430);
            WhatIfSettings.SetPanelFlag<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 1023, 957), false, '\u036F', 798);
            ctlWhatIfPlanner.ConfigureGridPanel<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 576, 514), true, '\u035D', '\u035E');
            WhatIfSettings.SetContainerOption<GridContainer>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 913, 979), false, 482, 494);
            frmQuickComparison.SetPanelRowHeight<GridPanel>(ChainResources.ctlWhatIfPlanner.ReadPrimaryGrid<SuperGridControl>(settings.Grid, 62, 124), 24, 853, 793);
            ChainHelpers.SetControlSize<Control>(settings.Grid, new Size(811, 451), 1004, '\u00B7');
            settings.Grid.TabIndex = 0;
            settings.Grid.Text = ctlQuickComparison.DecodeString(966056608, null, 5);

            contentPanel.CanvasColor = Color.Empty;
            contentPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            contentPanel.Controls.Add(settings.Grid);
            contentPanel.DisabledBackColor = Color.Empty;
            contentPanel.Dock = DockStyle.Fill;
            contentPanel.Location = new Point(0, 0);
            contentPanel.Name = ChainResources.FrmMissingUnderlyingPrice.DecodeString(null, 215175844, 3);
            contentPanel.Size = new Size(811, 451);
            contentPanel.Style.Alignment = StringAlignment.Center;
            contentPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            contentPanel.Style.Border = eBorderType.SingleLine;
            contentPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            contentPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            contentPanel.Style.GradientAngle = 90;
            contentPanel.TabIndex = 1;

            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(contentPanel);
            Font = new Font(CtlSimpleChain.ReadResourceString(null, 8, 193703839), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ForeColor = Color.White;
            Name = WhatIfSettings.DecodeText(0L, 1052198248, 1);
            Size = new Size(811, 451);
            contentPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        [Serializable]
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance;

            public static Func<GridCell, int, int> AdjustCellFunc;

            public static Func<GridCell, int, int> ReadCellFunc;

            public static Func<GridCell, int, int> ZeroCellFunc;

            /// <summary>
            /// Runs once, on first use of the type, so Instance is created a single time.
            /// </summary>
            static DelegateCache()
            {
                Instance = new DelegateCache();
            }

            internal int AdjustCellValue(GridCell cell, int value)
            {
                return 0;
            }

            internal int ReadCellValue(GridCell cell, int value)
            {
                return 0;
            }

            internal int ZeroCellValue(GridCell cell, int value)
            {
                return 0;
            }
        }

        private sealed class EditContext
        {
            public Underlying underlying;

            public double newValue;

            public WhatIfPlannerPanel owner;

            public GridEditEventArgs editArgs;

            /// <summary>
            /// Example: newValue 100 and a current value of 60 give change 40, so a market trade of
            /// 40 is added. If the gap is not greater than double.Epsilon, which includes a NaN
            /// result, the method returns after clearing basket trades and leaves the cell pending.
            /// </summary>
            internal void Apply()
            {
                ChainResources.FrmMissingUnderlyingPrice.ClearBasketTrades<Security>(underlying, 1010, 898);
                double change = newValue - ctlQuickComparison.GetSecurityValue<Security>(underlying, 907, 981);
                if (!(Math.Abs(change) > double.Epsilon))
                {
                    return;
                }

                underlying.AddTrade(change, TradeLimitPrice.MARKET, 0.0, OrderSource.UserInput);
                if (underlying.Strategy != null)
                {
                    // Recalculation is flagged only when a strategy is attached.
                    underlying.Strategy.ImmediateRecalc = true;
                }

                // Reached only after a trade was placed. The discard ignores whether the cell was
                // still present.
                owner.settings.PendingCells.TryRemove(editArgs.GridCell, out _);
            }
        }

        private sealed class RowState
        {
            public Underlying underlying;

            public double newValue;

            public double change;

            public WhatIfPlannerPanel owner;

            public GridCell cell;

            /// <summary>
            /// The change is kept in a field rather than a local. The method adds an early exit
            /// that skips the trade when the target and the current value are both within
            /// double.Epsilon of zero.
            /// </summary>
            internal void Apply()
            {
                ChainResources.FrmMissingUnderlyingPrice.ClearBasketTrades<Security>(underlying, 222, 174);
                // Example: a target of 0 on an underlying already at 0 returns here, after basket
                // trades were cleared, and the cell stays pending.
                if (Math.Abs(newValue) < double.Epsilon &&
                    Math.Abs(ctlQuickComparison.GetSecurityValue<Security>(underlying, 436, 490)) < double.Epsilon)
                {
                    return;
                }

                change = newValue - ctlQuickComparison.GetSecurityValue<Security>(underlying, 667, 709);
                if (Math.Abs(change) < double.Epsilon)
                {
                    return;
                }

                underlying.AddTrade(change, TradeLimitPrice.MARKET, 0.0, OrderSource.UserInput);
                if (underlying.Strategy != null)
                {
                    underlying.Strategy.ImmediateRecalc = true;
                }

                owner.settings.PendingCells.TryRemove(cell, out _);
            }
        }

        private sealed class CellUpdate
        {
            public Underlying underlying;

            public double newValue;

            public double change;

            public WhatIfPlannerPanel owner;

            public GridCell cell;

            /// <summary>
            /// Follows the same steps and exits as RowState.Apply, for an edit that carries the
            /// cell directly.
            /// </summary>
            internal void Apply()
            {
                ChainResources.FrmMissingUnderlyingPrice.ClearBasketTrades<Security>(underlying, 596, 548);
                if (Math.Abs(newValue) < double.Epsilon &&
                    Math.Abs(ctlQuickComparison.GetSecurityValue<Security>(underlying, 205, 147)) < double.Epsilon)
                {
                    return;
                }

                change = newValue - ctlQuickComparison.GetSecurityValue<Security>(underlying, 38, 120);
                if (Math.Abs(change) < double.Epsilon)
                {
                    return;
                }

                underlying.AddTrade(change, TradeLimitPrice.MARKET, 0.0, OrderSource.UserInput);
                if (underlying.Strategy != null)
                {
                    underlying.Strategy.ImmediateRecalc = true;
                }

                owner.settings.PendingCells.TryRemove(cell, out _);
            }
        }
    }
}
