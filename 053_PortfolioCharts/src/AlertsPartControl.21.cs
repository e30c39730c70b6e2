/*
 * Two nested grid panels of the alerts part control. AlertGridPanel.ClearQuickAlerts gets a
 * workflow manager from the strategy context, disposes every non-null quick alert it holds,
 * empties the collection and then runs a fixed chain of alert methods. CellElement is a read-only,
 * row-selecting grid. Its constructor either borrows the owning SuperGrid's font and adds itself
 * to the owner's rows, or creates its own font and flags that in panelState so that Dispose frees
 * only a font it created. Columns come from the strategy's mixed view columns when there are any,
 * otherwise from a default layout.
 */
namespace PortfolioCharts {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using IxroLio.Portfolio.Import;
    using IxroLio.UI;
    using IxroLio.Workflow;
    using DevComponents.DotNetBar.SuperGrid;
    using galdaLio;
    using galdaLio.Strategies;

    internal sealed partial class AlertsPartControl: AbstractPartControl {
        internal sealed partial class AlertGridPanel: GridPanel{
            public void ClearQuickAlerts(object sender,EventArgs e){
                // The as cast yields null for any result that is not a WorkflowExtension, and the
                // method then returns without touching any alerts.
                WorkflowExtension workflow=GallalorImport.ႰႰ(contextSource.strategyContext,typeof(WorkflowExtension),'Ó','ø') as WorkflowExtension;
                if(workflow==null){
                    return;
                }
                var manager=HedgeSettingsForm.GetWorkflowManager(workflow,'̵','Ͱ');
                // A missing manager or a null collection also ends the call silently, so the
                // follow-up alert steps run only after an actual clear.
                if(manager==null||manager.QuickAlerts==null){
                    return;
                }
                foreach(KeyValuePair<Guid,WorkflowItem>alert in manager.QuickAlerts){
                    if(alert.Value!=null){
                        PortfolioSettingsPanel4.DisposeWorkflowItem(alert.Value,233,227);
                    }
                }
                // The collection is cleared only after the loop, so it stays unchanged while it is
                // being enumerated.
                manager.QuickAlerts.Clear();
                // These calls run in this fixed order with the same sender and args, after the
                // quick alerts are already gone.
                ApplyAlertChanges(sender,e);
                RunStrategyAlert(sender,e);
                RunUnderlyingAlert(sender,e);
                RunOptionAlerts(sender,e);
                CreateUnderlyingAlerts(sender,e);
                ProcessUnderlyingAlerts(sender,e);
            }
        }

        private sealed partial class CellElement: GridPanel{
            private StrategyContext strategyContext;
            private GridContainer container;
            private Font gridFont;
            /// <summary>
            /// Enabled marks that gridFont was created in this constructor rather than taken from
            /// the SuperGrid, and Dispose checks it.
            /// </summary>
            private HistogramSettingsControl.PackedFlags panelState;

            public CellElement(StrategyContext context,GridContainer owner){
                strategyContext=context;
                container=owner;
                if(container!=null&&container.SuperGrid!=null){
                    gridFont=container.SuperGrid.Font;
                    owner.Rows.Add(this);
                } else {
                    gridFont=new Font(PortfolioChartControl2.DecodeString(1773931808,8,'Ê',null),9f,FontStyle.Regular,GraphicsUnit.Point,0);
                    // The flag is set only on this branch, because only this branch creates the
                    // font.
                    panelState.Enabled=true;
                }
                try{
                    InitializeLayout();
                    DefaultVisualStyles.CellStyles.Default.Font=gridFont;
                } catch{ }
                ReadOnly=true;
                PortfolioTabView.ConfigureGridPanel(this,false,'̤','̯');
                ColorReader.ႨႤ(this,false,')',16);
                ShowRowDirtyMarker=false;
                HedgeSummaryPanel.ApplyGridPanelOptions(this,false,'è','¤');
                SelectionGranularity=SelectionGranularity.Row;
                Title.Visible=true;
                Title.RowHeight=22;
                Title.Text=HistogramSettingsControl.DecryptString(6,7,388007571);
                DefaultVisualStyles.TitleStyles.Default.Font=new Font(PortfolioChartControl2.DecodeString(1773931817,1,'É',null),10.25f,FontStyle.Bold);
                // A null or empty column list falls back to the default layout.
                if(strategyContext!=null&&strategyContext.MixedViewColumns!=null&&strategyContext.MixedViewColumns.Count>0){
                    ApplyMixedViewColumns(strategyContext.MixedViewColumns,false);
                }else{
                    ApplyMixedViewColumns(Security.GetDefaultLayout(),false);
                }
            }
            protected override void Dispose(bool disposing){
                if(disposing){
                    // A borrowed SuperGrid font belongs to that grid, so only a self-created font
                    // is disposed here.
                    if(panelState.Enabled&&gridFont!=null){
                        gridFont.Dispose();
                    }
                    gridFont=null;
                    container=null;
                    strategyContext=null;
                }
                base.Dispose(disposing);
            }
            private void InitializeLayout(){
                HistogramSettingsControl.CreateGridColumns(this,null,836,'̉');
            }
            public void RefreshData(){
                try{
                    BeginDataUpdate();
                    RebuildSecurityRows();
                } finally {
                    // Running this in finally keeps BeginDataUpdate and EndDataUpdate paired even
                    // when rebuilding the rows throws.
                    EndDataUpdate();
                }
            }
        }
    }
}
