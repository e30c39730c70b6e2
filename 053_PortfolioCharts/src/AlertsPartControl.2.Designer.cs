namespace PortfolioCharts
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using IxroLio.Workflow;
    using galdaLio;

    using DevComponents.DotNetBar.SuperGrid;
    using DevComponents.DotNetBar.SuperGrid.Style;

    using IxroLio.Portfolio.Import;
    using IxroLio.UI;
    using beeUI;
    using IxroLio.Portfolio.Resources.Controls;
    using galdaLio.Strategies;

    internal sealed partial class AlertsPartControl
       : AbstractPartControl
    {
        static AlertsPartControl()
        {
            ActiveColor = SecurityBuilder.PickColor(994, 913);
            InactiveColor = Color.Gray;
        }

        internal sealed partial class AlertGridPanel : GridPanel
        {
            private GridContainer gridContainer;
            private PortfolioSettingsForm.StrategyViewState contextSource;

            public AlertGridPanel(StrategyContext strategyContext, GridContainer container)
            {
                this.contextSource = new PortfolioSettingsForm.StrategyViewState();
                this.contextSource.strategyContext = strategyContext;
                this.gridContainer = container;
                if (this.gridContainer != null && this.gridContainer.SuperGrid != null)
                {
                    this.contextSource.font = this.gridContainer.SuperGrid.Font;
                    container.Rows.Add(this);
                }
                else
                {
                    this.contextSource.font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
                    this.contextSource.isActive = true;
                }
                try
                {
                    this.InitializeColumns();
                    OptionPanelState.SetPanelFont(this, this.contextSource.font, 469, 419);
                }
                catch
                {
                }
                this.ReadOnly = false;
                PortfolioTabView.ConfigureGridPanel(this, true, 'Ϟ', 'ϕ');
                ColorReader.SetPanelFlag(this, true, 'Ċ', 307);
                this.ShowRowDirtyMarker = false;
                this.SelectionGranularity = SelectionGranularity.Row;
                ((GridElement)ctlCommitmentPieChart.GetPanelElement(this, 155, 243)).Visible = true;
                this.Title.RowHeight = 22;
                this.Title.Text = "Strategies";
                
                base.DefaultVisualStyles.TitleStyles.Default.Font = new Font("Segoe UI", 10.25f, FontStyle.Bold);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (this.contextSource.isActive && this.contextSource.font != null)
                    {
                        this.contextSource.font.Dispose();
                        this.contextSource.font = null;
                    }
                    this.gridContainer = null;
                    this.contextSource.strategyContext = null;
                }
                base.Dispose(disposing);
            }

            private void InitializeColumns()
            {
                object columns = new System.Collections.Generic.List<GenericColumnTag>{
						new GenericColumnTag { Alignment = Alignment.MiddleLeft,
												columnID = ColumnKind.Action,
												HeaderText = "Action",
												AutoSize = true,
												ReadOnly = true
						},
                        new GenericColumnTag { Alignment = Alignment.MiddleLeft,
												columnID = ColumnKind.State,
												HeaderText = ctlPortfolio.DecodeString(1494299971, null, 'Ö', 7),
												AutoSize = true,
												ReadOnly = true},


						new GenericColumnTag { Alignment = Alignment.MiddleLeft,
												columnID = ColumnKind.Strategy,
												HeaderText = "Strateg",
												AutoSize = true,
												ReadOnly = true
						},
					
						new GenericColumnTag { Alignment = Alignment.TopRight,
												columnID = ColumnKind.ActiveStrategies,
												HeaderText = "Lots",
												AutoSize = true,
												ReadOnly = true
						},

						new GenericColumnTag { Alignment = Alignment.MiddleCenter,
												columnID = ColumnKind.Quantity,
												HeaderText = AlignmentHelper.DecodeString(typeof(ExposureSettingsControl), 4L, 3, 785070130),
												AutoSize = true,
												ReadOnly = false,
												EditorType = typeof(GridIntegerInputEditControl)
						},
                   
						new GenericColumnTag { Alignment = Alignment.MiddleLeft,
												columnID = ColumnKind.Enabled,
												HeaderText = "Enabled",
												AutoSize = true,
												 EditorType = typeof(GridCheckBoxXEditControl),
						        RenderType = typeof(GridCheckBoxXEditControl),
										        ReadOnly = false
						}
					};
                beeUI.GenericColumnTag.CreateColumns(this, columns as System.Collections.Generic.List<beeUI.GenericColumnTag>, this.contextSource.font);
            }

            public void ApplyFont()
            {
                OptionPanelState.SetPanelFont(this, this.contextSource.font, 966, 'Χ');
            }

            public void LoadQuickAlerts()
            {
                try
                {
                    this.BeginDataUpdate();
                    this.Rows.Clear();
                    if (this.contextSource.strategyContext != null)
                    {
                        WorkflowExtension extension = GallalorImport.GetExtension(this.contextSource.strategyContext, typeof(WorkflowExtension), '6', '\x001d') as WorkflowExtension;
                        if (extension != null
                            && HedgeSettingsForm.GetWorkflowManager(extension, '΄', 'ρ') != null
                            && HedgeSettingsForm.GetWorkflowManager(extension, 'ȿ', 'ɺ').QuickAlerts != null)
                        {
                            foreach (System.Collections.Generic.KeyValuePair<System.Guid, IxroLio.Workflow.WorkflowItem> _et in HedgeSettingsForm.GetWorkflowManager(extension, '˓', 'ʖ').QuickAlerts)
                            {
                                if (_et.Value != null)
                                {
                                    GridRow row = new GridRow();
                                    ctlPortfolio.AttachRow(row, this, 168, 164);
                                    this.Rows.Add(row);
                                    row.Tag = _et.Value;
                                    PopulateRowCells(row);
                                }
                            }
                        }
                    }
                }
                catch (Exception _ex)
                {
                    zalneBex.Logger.Iceberg.Error(_ex);
                }
                finally
                {
                    this.EndDataUpdate();
                }
            }
			
			public void ClearAlertRows()
            {
                try
                {
                    this.BeginDataUpdate();
                    foreach (GridElement element in this.Rows)
                    {
                        GridRow row = element as GridRow;
                        if (row != null && PortfolioHistogramControl.IsGridOnScreen(row, 'Ͳ', '̗'))
                        {
                            PopulateRowCells(row);
                        }
                    }
                }
                catch (Exception exception)
                {
                    zalneBex.Logger.Iceberg.Error(exception);
                }
                finally
                {
                    this.EndDataUpdate();
                }
            }
        }
    }
}
