/*
 * A grid panel, nested in PortfolioGridControl2, lists a strategy's quick-alert workflow items
 * with one row per non-null item across six columns. The constructor chooses a label font and
 * builds the columns with it. It either borrows the font from an element of the given container,
 * or creates its own font and sets layout.IsEnabled so that Dispose frees only that owned font.
 * LoadWorkflowRows clears the rows and rebuilds them from the workflow manager's QuickAlerts, and
 * RemoveGridRows rebuilds the cells of rows on screen. Both wrap their work between a begin-update
 * call and EndDataUpdate, and both log exceptions instead of throwing them.
 */
using calneVo;
using zalneBex;
using galdaLio;
using beeSettings;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Portfolio;
using IxroLio.Tools;
using IxroLio.UI;
using IxroLio.Workflow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        /// <summary>
        /// Runs once, before the type is first used. HighlightColor is always gray, while
        /// HighlightColor2 comes from the colour picker.
        /// </summary>
        static PortfolioGridControl2()
        {
            HighlightColor2 = PortfolioColorPanel.PickColor('ϧ', '\u0383');
            HighlightColor = Color.Gray;
        }

        internal sealed partial class AlertGridPanel : GridPanel
        {
            /// <summary>
            /// Source of the rows for LoadWorkflowRows. When it is null, including after Dispose,
            /// that method leaves the grid empty.
            /// </summary>
            private StrategyContext strategyContext;

            private GridContainer gridContainer;

            /// <summary>
            /// Holds the label font shared by the columns, the panel and the title. Its IsEnabled
            /// flag tells Dispose whether this panel owns the font.
            /// </summary>
            private PortfolioSettingsControl4.TextStyleState layout;

            public AlertGridPanel(StrategyContext context, GridContainer container)
            {
                layout = new PortfolioSettingsControl4.TextStyleState();
                strategyContext = context;
                gridContainer = container;
                // When a container is given and yields an element, the panel reuses that element's
                // font and adds itself to the container's rows. IsEnabled is not set on this path.
                if (gridContainer != null && HedgeSettingsForm2.GetSuperGrid<GridElement>(gridContainer, 499, 'Ɖ') != null)
                {
                    layout.LabelFont = PortfolioAnalysisControl2.GetControlFont<Control>(HedgeSettingsForm2.GetSuperGrid<GridElement>(gridContainer, 226, '\u0098'), 593, 'ɑ');
                    PortfolioMarginsSettingsControl.GetRows<GridContainer>(container, 801, 848).Add(this);
                }
                else
                {
                    // No usable container means the panel creates its own 9-point regular font.
                    // IsEnabled marks that font as owned so Dispose will free it.
                    layout.LabelFont = new Font(ctlGreeksHistogram.GetString(7, 141280519, 7), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
                    layout.IsEnabled = true;
                }
                // Failures in building columns or applying the font are swallowed. Construction
                // then goes on and the edit, selection and title settings below are still applied.
                try
                {
                    InitializeColumns();
                    // The font is applied only after the columns exist, so they pick it up as
                    // well.
                    ctlStrategiesQuickAlerts.ႨႤ<Font, GridPanel>(this, layout.LabelFont, 886, 'ͪ');
                }
                catch
                {
                }
                // These calls make the panel editable and set whole-row selection. Only the two
                // writable columns accept input, because the other column tags are read-only.
                GridAccessor.SetReadOnly<GridContainer>(this, false, 136, 'ø');
                BloombergRatesRow.SetAllowEdit<GridPanel>(this, true, 199, 213);
                ContextResolver.SetPanelOption<GridPanel>(this, true, '\u008A', '\u008C');
                PortfolioAnalysisControl2.SetGridRowOptions<GridPanel>(this, false, 406, 462);
                PayoffSettingsPanel.SetSelectionGranularity<GridPanel>(this, SelectionGranularity.Row, 'Ǯ', 455);
                // The title row is shown 22 pixels high with looked-up text. Its font is a
                // separate 10.25-point bold font, not the layout font.
                PortfolioAnalysisControl.GetGridTitle<GridPanel>(this, 81, 'A').Visible = true;
                (base.Title as GridTextRow).RowHeight = 22;
                (base.Title as GridTextRow).Text = PortfolioTabView2.LookupString(1879562404, typeof(GreeksSettingsPanel), 7, 'r');
                base.DefaultVisualStyles.TitleStyles.Default.Font = new Font(ctlGreeksHistogram.GetString(26, 141280513, 1), 10.25f, FontStyle.Bold);
            }

            /// <summary>
            /// Only a font created in the constructor (IsEnabled true) is disposed and cleared. A
            /// borrowed font is left to its owner.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (layout.IsEnabled)
                    {
                        Font font = layout.LabelFont;
                        if (font != null)
                        {
                            IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DisposeObject<Font>(layout.LabelFont, 'b', 52);
                            layout.LabelFont = null;
                        }
                    }
                    // Dropping the context and container means a later LoadWorkflowRows call
                    // clears the rows and returns.
                    gridContainer = null;
                    strategyContext = null;
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// There are six columns in a fixed order. Only REPEAT (integer editor) and
            /// ACTIVE (check box rendered and edited) are writable.
            /// </summary>
            private void InitializeColumns()
            {
                // The order of this list sets the order of the columns. The header texts are
                // looked up at run time.
                List<GenericColumnTag> list = new List<GenericColumnTag>
                {
                    new GenericColumnTag
                    {
                        Alignment = Alignment.MiddleCenter,
                        columnID = ColumnId.FIRSTOPERAND,
                        HeaderText = PortfolioTabView2.LookupString(1879562427, typeof(SecurityImporterBase.FileImportContext), 0, ' '),
                        AutoSize = true,
                        ReadOnly = true
                    },
                    new GenericColumnTag
                    {
                        Alignment = Alignment.MiddleCenter,
                        columnID = ColumnId.OPERATOR,
                        HeaderText = ctlGreeksHistogram.GetString(4, 141280591, 2),
                        AutoSize = true,
                        ReadOnly = true
                    },
                    new GenericColumnTag
                    {
                        Alignment = Alignment.MiddleCenter,
                        columnID = ColumnId.SECONDOPERAND,
                        HeaderText = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.GetString(1, 205946128, 2),
                        AutoSize = true,
                        ReadOnly = true
                    },
                    new GenericColumnTag
                    {
                        Alignment = Alignment.MiddleLeft,
                        columnID = ColumnId.TEXT,
                        HeaderText = ctlGreeksHistogram.GetString(7, 141280400, 5),
                        AutoSize = true,
                        ReadOnly = true
                    },
                    new GenericColumnTag
                    {
                        Alignment = Alignment.MiddleRight,
                        columnID = ColumnId.REPEAT,
                        HeaderText = IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864658968, 8, null),
                        AutoSize = true,
                        ReadOnly = false,
                        EditorType = typeof(GridIntegerInputEditControl)
                    },
                    new GenericColumnTag
                    {
                        Alignment = Alignment.MiddleCenter,
                        columnID = ColumnId.ACTIVE,
                        HeaderText = ctlGreeksHistogram.GetString(2, 141281094, 4),
                        AutoSize = true,
                        EditorType = typeof(GridCheckBoxXEditControl),
                        RenderType = typeof(GridCheckBoxXEditControl),
                        ReadOnly = false
                    }
                };
                // Columns are built with layout.LabelFont, so the constructor must choose the font
                // before calling this method.
                GenericColumnTag.CreateColumns(this, list, layout.LabelFont);
            }

            /// <summary>
            /// Reapplies the current layout font to the panel, the same call the constructor makes
            /// after building columns.
            /// </summary>
            public void ApplyFont()
            {
                OptionPanelState.ApplyPanelFont<GridPanel, Font>(this, layout.LabelFont, '˼', 'ʑ');
            }

            /// <summary>
            /// Rows are cleared before any check, so each early return below leaves an empty grid.
            /// The finally block calls EndDataUpdate on every path, matching the begin call.
            /// </summary>
            public void LoadWorkflowRows()
            {
                try
                {
                    HedgeColorSettingsControl.BeginGridUpdate<GridPanel>(this, 777, '̟');
                    PortfolioMarginsSettingsControl.GetRows<GridContainer>(this, 469, 420).Clear();
                    if (strategyContext == null)
                    {
                        return;
                    }
                    // Each guard stops the rebuild when the workflow extension, its manager or the
                    // QuickAlerts collection is missing.
                    WorkflowExtension extension = RenameDialog2.FindStrategyExtension<Type, StrategyContext>(strategyContext, typeof(WorkflowExtension), 313, 'ā') as WorkflowExtension;
                    if (extension == null)
                    {
                        return;
                    }
                    if (!(HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(extension, 'š', 340) != null))
                    {
                        return;
                    }
                    if (HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(extension, 'ǅ', 496).QuickAlerts == null)
                    {
                        return;
                    }
                    // Entries are read in the collection's enumeration order. For example, three
                    // QuickAlerts entries, one with a null value, produce two rows.
                    foreach (KeyValuePair<Guid, WorkflowItem> item in HedgeSettingsForm.GetWorkflowManager<WorkflowExtension>(extension, 'ǝ', 488).QuickAlerts)
                    {
                        if (item.Value == null)
                        {
                            continue;
                        }
                        // The row is initialised against this panel and added to it. It then gets
                        // the workflow item in Tag, and only after that are its cells built.
                        GridRow gridRow = new GridRow();
                        ctlStrategiesQuickAlerts.InitializeRow<GridRow, GridPanel>(gridRow, this, 564, 596);
                        PortfolioMarginsSettingsControl.GetRows<GridContainer>(this, 63, 78).Add(gridRow);
                        gridRow.Tag = item.Value;
                        BuildRowCells(gridRow);
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown. Rows added before the failure stay in
                    // the grid.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    base.EndDataUpdate();
                }
            }

            /// <summary>
            /// Despite its name, this removes nothing. It rebuilds the cells of existing rows,
            /// skipping rows currently off screen.
            /// </summary>
            public void RemoveGridRows()
            {
                // Rows are not added or cleared here. Each on-screen row is rebuilt from whatever
                // it already holds.
                try
                {
                    HedgeColorSettingsControl.BeginGridUpdate<GridPanel>(this, 727, 'ˁ');
                    foreach (GridElement item in PortfolioMarginsSettingsControl.GetRows<GridContainer>(this, 581, 564))
                    {
                        // Elements that are not GridRow instances are left untouched.
                        GridRow gridRow = item as GridRow;
                        if (gridRow == null)
                        {
                            continue;
                        }
                        // Rows that are off screen keep their current cells.
                        if (!HedgeSettingsForm.GetIsOnScreen<GridContainer>(gridRow, '(', 'w'))
                        {
                            continue;
                        }
                        BuildRowCells(gridRow);
                    }
                }
                catch (Exception ex)
                {
                    // A failure stops the refresh part-way through. Rows already rebuilt keep
                    // their new cells, and EndDataUpdate still runs.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    base.EndDataUpdate();
                }
            }
        }
    }
}
