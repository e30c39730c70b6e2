/*
 * Restores the default grid columns for the loaded portfolio and offers chart and grid commands
 * that hand off to the quick-alerts calculator. The restore builds a fresh PortfolioLayout and
 * copies its totals and strategies column lists into the portfolio's own layout, then redraws each
 * grid. BuildPortfolioLayout copies the current layout, and GetStrategiesGridCurrentLayout reads
 * the columns shown in the strategies grid. Each command is a single call that does nothing when
 * no calculator is attached.
 */
#define TRACE
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using calneVo;
using Nevron.Chart;
using Nevron.GraphicsCore;
using Nevron.Chart.Windows;
using galdaLio;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Forms.Graphs;
using IxroLio.Portfolio.Resources.Forms;
using IxroLio.Portfolio.Resources.Controls;

namespace IxroLio.Portfolio
{
    /// <summary>
    /// Holds all the logic of the main portfolio tool.
    /// </summary>
    public partial class ctlIxroLioPortfolio : AbstractPartControl
    {
        public void RestoreFactoryDefaultLayout()
        {
            // Both guards make the restore a no-op unless a portfolio with an existing layout is
            // loaded.
            if (quickAlerts.Portfolio == null)
                return;

            if (quickAlerts.Portfolio.PortfolioLayout == null)
                return;

            // Built with no argument, this layout supplies the default column sets copied below.
            var portfolioLayout = new PortfolioLayout();

            //
            // Update the Portfolio grid's layout with the columns saved in the Portfolio layout 

            object newPortfolioColumns = portfolioLayout.TotalsColumns;
            // The type check also fails on null, so a null or empty default list leaves the
            // current totals columns untouched rather than blanking the grid.
            if (newPortfolioColumns is List<PortfolioData.Properties> && ((List<PortfolioData.Properties>)newPortfolioColumns).Count > 0)
            {
                quickAlerts.Portfolio.PortfolioLayout.TotalsColumns = (List<PortfolioData.Properties>)newPortfolioColumns;
                // The refresh comes after the assignment so the grid reads the new list from the
                // layout.
                portfolioGrid.RefreshColumns();
            }

            //
            // Update the Strategies grid's layout with the columns saved in the Portfolio layout 

            object newStrategiesColumns = portfolioLayout.StrategiesColumns;
            if (newStrategiesColumns is List<StrategyContext.Properties> && ((List<StrategyContext.Properties>)newStrategiesColumns).Count > 0)
            {
                quickAlerts.Portfolio.PortfolioLayout.StrategiesColumns = (List<StrategyContext.Properties>)newStrategiesColumns;
                // The strategies grid is handed the list directly instead of reading it back from
                // the layout.
                strategyPartControl.ApplyColumnsToGrid((List<StrategyContext.Properties>)newStrategiesColumns);
            }
        }

        /// <summary>
        /// Passing the current layout to the constructor yields a copy, so later edits do not
        /// change the live layout.
        /// </summary>
        PortfolioLayout BuildPortfolioLayout()
        {
            // Build an updated portfolio layout
            return new PortfolioLayout(quickAlerts.Portfolio?.PortfolioLayout);
        }

        public List<StrategyContext.Properties> GetStrategiesGridCurrentLayout()

        {
            return strategyPartControl.ReadColumnsFromGrid();

        }

        #region Charts/Grid related sections

        #region Controls  
        public void Analysis_SetupCharts()
        {
            // Every command below uses the null-conditional call, so it is skipped when no
            // calculator is attached.
            quickAlerts.Calculator?.EditChartSettings();
        }

        public void Analysis_Chart3D_ResetView()
        {
            quickAlerts.Calculator?.ClearChart();
        }

        public void Analysis_Chart3D_SetPerspective(PredefinedProjection perspective)
        {
            quickAlerts.Calculator?.SetProjection(perspective);
        }

        public void Analysis_Chart3D_ClearDragMode()
        {
            quickAlerts.Calculator?.RefreshChart();
        }

        public void Analysis_Chart3D_SetDragTool(NDragTool tool)
        {
            quickAlerts.Calculator?.SetDragTool(tool);
        }

        public void Analysis_Chart3D_SetRotateTool()
        {
            // The calculator call is ResetChart, so the work done here is whatever ResetChart
            // does.
            quickAlerts.Calculator?.ResetChart();
        }

        public void Analysis_Chart3D_SetZoomTool()
        {
            quickAlerts.Calculator?.ZoomChartIn();
        }

        public void Analysis_Chart3D_SetPanTool()
        {
            quickAlerts.Calculator?.ZoomChartOut();
        }

        public void Analysis_Chart3D_SaveAsImage()
        {
            // The calculator call is PanChart, so the work done here is whatever PanChart does.
            quickAlerts.Calculator?.PanChart();
        }

        public void Analysis_SimpleGrid_Calculate()
        {
            quickAlerts.Calculator?.ApplySecondaryAction();
        }

        public void Analysis_SimpleGrid_ExportToExcel()
        {
            // The calculator call is ResetSecondaryChart.
            quickAlerts.Calculator?.ResetSecondaryChart();
        }
        #endregion

        #endregion
    }
}
