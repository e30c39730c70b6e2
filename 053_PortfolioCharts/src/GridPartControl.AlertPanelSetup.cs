/*
 * Builds a SuperGrid panel that lists quick alerts from a strategy context's workflow manager, one
 * row per alert, under a bold title and six columns. The constructor stores the context and
 * container in the host field, picks a font, creates the columns and sets the panel options.
 * LoadAlertRows refills the rows, and ClearRows calls BuildWorkflowRows again on the rows already
 * present. Both row methods open a grid update first and always end it with EndDataUpdate. Dispose
 * releases the font only when the panel created it itself.
 */
namespace PortfolioCharts
{
	using galdaLio;
	using beeUI;
	using DevComponents.DotNetBar.SuperGrid;
	using DevComponents.DotNetBar.SuperGrid.Primitives;
	using IxroLio.Portfolio.Resources.Controls;
	using IxroLio.UI;
	using IxroLio.Workflow;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using IxroLio.Portfolio.Resources.Forms;

	internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
	{
		internal sealed partial class AlertGridPanel : DevComponents.DotNetBar.SuperGrid.GridPanel
		{
			/// <summary>
			/// This font is used for the columns and for the panel. It is either borrowed from an
			/// element of the container or created here; host.OwnsFont records which of the two
			/// happened.
			/// </summary>
			private System.Drawing.Font labelFont;

			private SeriesAccessor.StrategyHost host;

			public AlertGridPanel(galdaLio.Strategies.StrategyContext context, DevComponents.DotNetBar.SuperGrid.GridContainer container)
			{
				host.Context = context;
				host.Container = container;
				// When the container yields an element, the panel reuses that element's font and
				// adds itself to the container's rows. Otherwise the panel stays detached and
				// creates its own 9 point font.
				if (host.Container != null && frmHedgeSettings.GetSuperGrid<GridElement>(host.Container, 'ĩ', 347) != null)
				{
					labelFont = StrategyHelpers.GetControlFont<System.Windows.Forms.Control>(frmHedgeSettings.GetSuperGrid<GridElement>(host.Container, 'ɖ', 548), 'ϐ', 938);
					((CustomCollection<GridElement>)PortfolioMarginsSettingsControl.GetRows<GridContainer>(container, 124, 54)).Add(this);
				}
				else
				{
					labelFont = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806376, 6L), 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
					// This flag tells Dispose that the font belongs to the panel. A borrowed font
					// is left for its owner to release.
					host.OwnsFont = true;
				}
				// BuildColumns must run after labelFont is set, because it hands the font to
				// CreateColumns. An exception from either call is caught and dropped, so the
				// option and title setup below still runs.
				try
				{
					BuildColumns();
					OptionPanelState.SetPanelFont<System.Drawing.Font, GridPanel>(this, labelFont, 392, 'ƿ');
				}
				catch (System.Exception)
				{
				}
				ChartHelper.SetContainerOption<GridContainer>(this, false, 639, 'Ȕ');
				ctlStrategiesQuickAlerts.ConfigureGridPanel<GridPanel>(this, true, 342, 'ŧ');
				HedgeSettingsForm.ApplyGridPanelOptions<GridPanel>(this, true, 935, 916);
				ctlExpositionByExpiryHistogram.SetPanelOption<GridPanel>(this, false, 'ǘ', 'ƙ');
				PayoffSettingsPanel.SetSelectionGranularity<GridPanel>(this, SelectionGranularity.Row, '͕', '̘');
				base.Title.Visible = true;
				base.Title.RowHeight = 22;
				base.Title.Text = BloombergSecurityImporter.DecodeString('é', 790973411, null, 4);
				base.DefaultVisualStyles.TitleStyles.Default.Font = new System.Drawing.Font(IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806383, 15L), 10.25f, System.Drawing.FontStyle.Bold);
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					// A borrowed font is left alone here, since it is still in use by the
					// container's element.
					if (host.OwnsFont)
					{
						if (labelFont != null)
						{
							PortfolioTabsControl.DisposeFont<System.Drawing.Font>(labelFont, 'Ș', 590);
							labelFont = null;
						}
					}
					// The references are cleared so the disposed panel no longer points to the
					// context or the container.
					host.Container = null;
					host.Context = null;
				}
				base.Dispose(disposing);
			}

			/// <summary>
			/// Six columns in display order. Only RepeatCount, which uses an integer editor, and
			/// Active, which uses a checkbox, can be edited. The rest are read only and auto sized.
			/// </summary>
			private void BuildColumns()
			{
				System.Collections.Generic.List<beeUI.GenericColumnTag> columns = new System.Collections.Generic.List<beeUI.GenericColumnTag>
				{
					new beeUI.GenericColumnTag
					{
						Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
						columnID = ColumnId.Operand1,
						HeaderText = ChartPartControl3.DecodeString(2, typeof(PayoffAnalysisControl.AnalysisState), typeof(GridPartControl.CellClickHandler), 1105043953),
						AutoSize = true,
						ReadOnly = true
					},
					new beeUI.GenericColumnTag
					{
						Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
						columnID = ColumnId.Operator,
						HeaderText = IxroLio.Portfolio.Properties.Resources.DecodeString(8, 1854806486, 2L),
						AutoSize = true,
						ReadOnly = true
					},
					new beeUI.GenericColumnTag
					{
						Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
						columnID = ColumnId.Operand2,
						HeaderText = ctlGreeksHistogram.DecodeString(null, 1713409350, 14, 2),
						AutoSize = true,
						ReadOnly = true
					},
					new beeUI.GenericColumnTag
					{
						Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleLeft,
						columnID = ColumnId.Text,
						HeaderText = ChartPartControl4.DecodeString(2, null, 1202621066, null),
						AutoSize = true,
						ReadOnly = true
					},
					new beeUI.GenericColumnTag
					{
						Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleRight,
						columnID = ColumnId.RepeatCount,
						HeaderText = ChartPartControl2.DecodeString(5, 1813049379, typeof(ReflectionHelper.NumericColumnType), 9L),
						AutoSize = true,
						ReadOnly = false,
						EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridIntegerInputEditControl)
					},
					new beeUI.GenericColumnTag
					{
						Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter,
						columnID = ColumnId.Active,
						HeaderText = frmHedgeSettings.DecodeString(6, 1271192599, null, typeof(StrategyGridForm.SortKeyCache)),
						AutoSize = true,
						EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl),
						RenderType = typeof(DevComponents.DotNetBar.SuperGrid.GridCheckBoxXEditControl),
						ReadOnly = false
					}
				};
				// Creates the grid columns from the tag list in the order they were listed, using
				// the panel's current label font.
				beeUI.GenericColumnTag.CreateColumns(this, columns, labelFont);
			}

			/// <summary>
			/// Applies labelFont to the panel again, for example after the font has been changed
			/// elsewhere.
			/// </summary>
			public void ApplyFont()
			{
				OptionPanelState.SetPanelFont<System.Drawing.Font, GridPanel>(this, labelFont, 1020, 'τ');
			}

			/// <summary>
			/// Empties the panel and adds one row for each non-null quick alert. If the context,
			/// the workflow extension, the manager or its QuickAlerts is missing, the panel is left
			/// empty.
			/// </summary>
			public void LoadAlertRows()
			{
				try
				{
					// This opens an update, and the finally block always closes it, including on
					// the early returns below.
					HedgeColorSettingsControl.BeginGridUpdate<GridPanel>(this, 438, 390);
					((CustomCollection<GridElement>)PortfolioMarginsSettingsControl.GetRows<GridContainer>(this, 182, 252)).Clear();
					if (host.Context == null)
					{
						return;
					}
					WorkflowExtension workflowExtension = ExposureSettingsView.FindStrategyExtension<System.Type, galdaLio.Strategies.StrategyContext>(host.Context, typeof(WorkflowExtension), 'α', 'ϟ') as WorkflowExtension;
					if (workflowExtension == null)
					{
						return;
					}
					if (PortfolioColorSettingsControl2.GetWorkflowManager<WorkflowExtension>(workflowExtension, 354, 303) == null)
					{
						return;
					}
					if (PortfolioColorSettingsControl2.GetWorkflowManager<WorkflowExtension>(workflowExtension, 294, 363).QuickAlerts == null)
					{
						return;
					}
					// Rows follow the dictionary's enumeration order. For example, three entries
					// with one null value give two rows.
					using (IEnumerator<KeyValuePair<Guid, WorkflowItem>> enumerator = PortfolioColorSettingsControl2.GetWorkflowManager<WorkflowExtension>(workflowExtension, 676, 745).QuickAlerts.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							KeyValuePair<Guid, WorkflowItem> current = enumerator.Current;
							if (current.Value == null)
							{
								continue;
							}
							GridRow gridRow = new GridRow();
							PortfolioChartControl2.BuildGridRowCells<GridPanel, GridRow>(gridRow, this, 26, '^');
							((CustomCollection<GridElement>)PortfolioMarginsSettingsControl.GetRows<GridContainer>(this, 219, 145)).Add(gridRow);
							// The row keeps its WorkflowItem in Tag, and BuildWorkflowRows then
							// runs on the row after it has been added to the panel.
							gridRow.Tag = current.Value;
							BuildWorkflowRows(gridRow);
						}
					}
				}
				catch (System.Exception ex)
				{
					zalneBex.Logger.Iceberg.Error(ex);
				}
				finally
				{
					// This runs on every exit path, so each begin-update is matched by an end,
					// whether the method returns normally, returns early or catches an error.
					base.EndDataUpdate();
				}
			}

			/// <summary>
			/// Despite its name, this method removes no rows. It re-runs BuildWorkflowRows on each
			/// existing GridRow that passes the on-screen check, and skips elements that are not
			/// GridRows.
			/// </summary>
			public void ClearRows()
			{
				try
				{
					HedgeColorSettingsControl.BeginGridUpdate<GridPanel>(this, 706, 754);
					using (IEnumerator<GridElement> enumerator = ((CustomCollection<GridElement>)PortfolioMarginsSettingsControl.GetRows<GridContainer>(this, 215, 157)).GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							GridRow gridRow = enumerator.Current as GridRow;
							if (gridRow == null)
							{
								continue;
							}
							if (SecurityFactory.IsGridContainerOnScreen<GridContainer>(gridRow, 'ˋ', 721))
							{
								BuildWorkflowRows(gridRow);
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					zalneBex.Logger.Iceberg.Error(ex);
				}
				finally
				{
					base.EndDataUpdate();
				}
			}
		}

		[System.Security.SecuritySafeCritical]
		static GridPartControl()
		{
			// The resolver is attached before ResolveColor is called, so that the accent colour
			// lookup runs with it already in place.
			ChartPartControl.AttachResourceResolver();
			accentColor = ChartPartControl3.ResolveColor('Ř', 'š');
			BorderColor = System.Drawing.Color.Gray;
		}
	}
}
