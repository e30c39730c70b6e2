/*
 * Builds the control's three context menus, sets item texts, names and images, and sizes the
 * control.
 */
using Charting;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {
        /// <summary>
        /// Layout stays suspended on all three menus and the control until every item is set, then
        /// resumes without an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(StockChartControl));
            contextMenu = new ContextMenuStrip(components);
            chartState.chartMenuItem = new ToolStripMenuItem();
            chartState.chartSubMenuItem = new ToolStripMenuItem();
            seriesMenuItem = new ToolStripMenuItem();
            deleteMenuItem = new ToolStripMenuItem();
            addMenuItem = new ToolStripMenuItem();
            indicatorsMenuItem = new ToolStripMenuItem();
            chartState.separator1 = new ToolStripSeparator();
            chartState.optionsMenuItem = new ToolStripMenuItem();
            chartState.separator2 = new ToolStripSeparator();
            chartState.menuItem1 = new ToolStripMenuItem();
            chartState.menuItem2 = new ToolStripMenuItem();
            chartState.menuItem3 = new ToolStripMenuItem();
            copyMenuItem = new ToolStripMenuItem();
            addMenuItem2 = new ToolStripMenuItem();
            chartState.contextMenu2 = new ContextMenuStrip(components);
            chartState.contextMenu2Item1 = new ToolStripMenuItem();
            chartState.contextMenu2Item2 = new ToolStripMenuItem();
            propertiesMenuItem = new ToolStripMenuItem();
            chartState.contextMenu2Item3 = new ToolStripMenuItem();
            chartState.contextMenu2Separator = new ToolStripSeparator();
            indicatorMenuItem = new ToolStripMenuItem();
            chartState.contextMenu3 = new ContextMenuStrip(components);
            areaMenuItem = new ToolStripMenuItem();
            drawingsMenuItem = new ToolStripMenuItem();
            deleteMenuItem3 = new ToolStripMenuItem();
            colorMenuItem = new ToolStripMenuItem();
            chartState.contextMenu3Separator1 = new ToolStripSeparator();
            timeframeMenuItem = new ToolStripMenuItem();
            menuSeparator = new ToolStripSeparator();
            drawingMenuItem = new ToolStripMenuItem();
            chartState.contextMenu3Item1 = new ToolStripMenuItem();
            deleteMenuItem2 = new ToolStripMenuItem();
            chartState.contextMenu3Item2 = new ToolStripMenuItem();
            propertiesMenuItem2 = new ToolStripMenuItem();
            chartState.contextMenu3Separator2 = new ToolStripSeparator();
            gridMenuItem = new ToolStripMenuItem();
            contextMenu.SuspendLayout();
            chartState.contextMenu2.SuspendLayout();
            chartState.contextMenu3.SuspendLayout();
            SuspendLayout();
            contextMenu.Font = new Font(OpenPositionSettingsExtensions.DecodeString(3, 12L, 1323761733), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            contextMenu.Items.AddRange(new ToolStripItem[12]
            {
                chartState.chartMenuItem,
                deleteMenuItem,
                addMenuItem,
                indicatorsMenuItem,
                chartState.separator1,
                chartState.optionsMenuItem,
                chartState.separator2,
                chartState.menuItem1,
                chartState.menuItem2,
                chartState.menuItem3,
                copyMenuItem,
                addMenuItem2
            });
            contextMenu.Name = OnChangeTimeframeArgs.GetCachedString(0, null, null, 2146730494);
            contextMenu.Size = new Size(173, 236);
            chartState.chartMenuItem.DropDownItems.AddRange(new ToolStripItem[2] { chartState.chartSubMenuItem, seriesMenuItem });
            chartState.chartMenuItem.Image = (Image)componentResourceManager.GetObject(DrawingTool.DecodeString(9, 882101903, 6));
            chartState.chartMenuItem.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(0, null, 1181159191);
            chartState.chartMenuItem.Size = new Size(172, 22);
            chartState.chartMenuItem.Text = CandlesFootprintImbalanceAborptionParameters.DecodeString(1, null, 1181159173);
            chartState.chartSubMenuItem.Name = DrawingTool.DecodeString(14, 882101950, 2);
            chartState.chartSubMenuItem.Size = new Size(150, 22);
            chartState.chartSubMenuItem.Text = DrawingTool.DecodeString(3, 882101980, 8);
            seriesMenuItem.Name = OnChangeTimeframeArgs.GetCachedString(0, null, null, 2146730370);
            seriesMenuItem.Size = new Size(150, 22);
            seriesMenuItem.Text = RealTimeVolumeParameters.DecodeString('\u000E', 1536572589, 2);
            deleteMenuItem.Image = (Image)componentResourceManager.GetObject(DrawingTool.DecodeString(11, 882101957, 0));
            deleteMenuItem.Name = OnChangeTimeframeArgs.GetCachedString(2, null, null, 2146730409);
            deleteMenuItem.Size = new Size(172, 22);
            deleteMenuItem.Text = RealTimeVolumeParameters.DecodeString('\u009B', 1536572575, 0);
            addMenuItem.Image = (Image)componentResourceManager.GetObject(DrawingTool.DecodeString(2, 882101961, 1));
            addMenuItem.Name = OnChangeTimeframeArgs.GetCachedString(4, null, null, 2146730424);
            addMenuItem.Size = new Size(172, 22);
            addMenuItem.Text = RealTimeVolumeParameters.DecodeString('\u0095', 1536572556, 3);
            indicatorsMenuItem.Image = (Image)componentResourceManager.GetObject(DrawingTool.DecodeString(13, 882102013, 2));
            indicatorsMenuItem.Name = OnChangeTimeframeArgs.GetCachedString(7, null, null, 2146730059);
            indicatorsMenuItem.Size = new Size(172, 22);
            indicatorsMenuItem.Text = RealTimeVolumeParameters.DecodeString('é', 1536572795, 2);
            chartState.separator1.Name = OpenPositionSettingsExtensions.DecodeString(0, 9L, 1323761743);
            chartState.separator1.Size = new Size(169, 6);
            chartState.optionsMenuItem.Image = (Image)componentResourceManager.GetObject(CandlesFootprintImbalanceAborptionParameters.DecodeString(2, null, 1181159409));
            chartState.optionsMenuItem.Name = OnChangeTooltipArgs.DecodeString(8, null, 234845802, null);
            chartState.optionsMenuItem.Size = new Size(172, 22);
            chartState.optionsMenuItem.Text = OnChangeTooltipArgs.DecodeString(7, null, 234845772, null);
            chartState.separator2.Name = PriceStyleParameters.LookupString(251988882, ',', 3L, 1);
            chartState.separator2.Size = new Size(169, 6);
            chartState.menuItem1.Image = (Image)componentResourceManager.GetObject(DrawingTool.DecodeString(7, 882101997, 8));
            chartState.menuItem1.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(4, null, 1181159157);
            chartState.menuItem1.Size = new Size(172, 22);
            chartState.menuItem1.Text = CandlesFootprintImbalanceAborptionParameters.DecodeString(0, null, 1181159147);
            chartState.menuItem2.Image = (Image)componentResourceManager.GetObject(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(CacheEntry.CleanupWorker), 8, 1772198422));
            chartState.menuItem2.Name = OnChangeTimeframeArgs.GetCachedString(5, null, null, 2146730066);
            chartState.menuItem2.Size = new Size(172, 22);
            chartState.menuItem2.Text = OnChangeTimeframeArgs.GetCachedString(5, null, null, 2146730106);
            chartState.menuItem3.Image = (Image)componentResourceManager.GetObject(AverageTrueRangeIndicator.DisplayItemState.LookupString(6, null, 371910252));
            chartState.menuItem3.Name = ChartStateRecord.DecodeString(7, 1046789531, 21);
            chartState.menuItem3.Size = new Size(172, 22);
            chartState.menuItem3.Text = ChartStateRecord.DecodeString(0, 1046789476, 7);
            copyMenuItem.Image = (Image)componentResourceManager.GetObject(PriceStyleParameters.LookupString(251988975, '¯', 14L, 8));
            copyMenuItem.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(6, null, 1181159133);
            copyMenuItem.Size = new Size(172, 22);
            copyMenuItem.Text = ChartStateRecord.DecodeString(6, 1046789453, 30);
            addMenuItem2.Image = (Image)componentResourceManager.GetObject(PriceStyleParameters.LookupString(251988979, 'x', 8L, 3));
            addMenuItem2.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(6, null, 1181159093);
            addMenuItem2.Size = new Size(172, 22);
            addMenuItem2.Text = ChartStateRecord.DecodeString(2, 1046789464, 27);
            chartState.contextMenu2.Font = new Font(OpenPositionSettingsExtensions.DecodeString(3, 13L, 1323761733), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartState.contextMenu2.Items.AddRange(new ToolStripItem[6] { chartState.contextMenu2Item1, chartState.contextMenu2Item2, propertiesMenuItem, chartState.contextMenu2Item3, chartState.contextMenu2Separator, indicatorMenuItem });
            chartState.contextMenu2.Name = ChartStateRecord.DecodeString(3, 1046789417, 29);
            chartState.contextMenu2.Size = new Size(183, 120);
            chartState.contextMenu2Item1.Image = (Image)componentResourceManager.GetObject(RealTimeVolumeParameters.DecodeString('\u0081', 1536572782, 0));
            chartState.contextMenu2Item1.Name = OpenPositionSettingsExtensions.DecodeString(8, 14L, 1323761773);
            chartState.contextMenu2Item1.Size = new Size(182, 22);
            chartState.contextMenu2Item1.Text = CandlesFootprintImbalanceAborptionParameters.DecodeString(4, null, 1181159168);
            chartState.contextMenu2Item2.Image = (Image)componentResourceManager.GetObject(OnChangeTooltipArgs.DecodeString(2, null, 234845785, null));
            chartState.contextMenu2Item2.Name = PriceStyleParameters.LookupString(251988936, '\u0018', 2L, 5);
            chartState.contextMenu2Item2.Size = new Size(182, 22);
            chartState.contextMenu2Item2.Text = PriceStyleParameters.LookupString(251988949, 'ä', 11L, 1);
            propertiesMenuItem.Image = (Image)componentResourceManager.GetObject(OnChangeTimeframeArgs.GetCachedString(8, null, null, 2146729989));
            propertiesMenuItem.Name = AverageTrueRangeIndicator.DisplayItemState.LookupString(4, null, 371910227);
            propertiesMenuItem.Size = new Size(182, 22);
            propertiesMenuItem.Text = PriceStyleParameters.LookupString(251988796, '\u001E', 2L, 0);
            chartState.contextMenu2Item3.Image = (Image)componentResourceManager.GetObject(CandlesFootprintImbalanceAborptionParameters.DecodeString(5, null, 1181159073));
            chartState.contextMenu2Item3.Name = DrawingTool.DecodeString(14, 882101993, 1);
            chartState.contextMenu2Item3.Size = new Size(182, 22);
            chartState.contextMenu2Item3.Text = DrawingTool.DecodeString(4, 882101766, 3);
            chartState.contextMenu2Separator.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(0, null, 1181159057);
            chartState.contextMenu2Separator.Size = new Size(179, 6);
            indicatorMenuItem.Image = (Image)componentResourceManager.GetObject(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(ChartPanelStatus), 1, 1772198471));
            indicatorMenuItem.Name = OpenPositionSettingsExtensions.DecodeString(6, 6L, 1323761783);
            indicatorMenuItem.Size = new Size(182, 22);
            indicatorMenuItem.Text = OnChangeTooltipArgs.DecodeString(6, null, 234845773, null);
            chartState.contextMenu3.Font = new Font(OpenPositionSettingsExtensions.DecodeString(1, 2L, 1323761735), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            chartState.contextMenu3.Items.AddRange(new ToolStripItem[14]
            {
                areaMenuItem,
                drawingsMenuItem,
                deleteMenuItem3,
                colorMenuItem,
                chartState.contextMenu3Separator1,
                timeframeMenuItem,
                menuSeparator,
                drawingMenuItem,
                chartState.contextMenu3Item1,
                deleteMenuItem2,
                chartState.contextMenu3Item2,
                propertiesMenuItem2,
                chartState.contextMenu3Separator2,
                gridMenuItem
            });
            chartState.contextMenu3.Name = TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(Indicators), 4, 1772198503);
            chartState.contextMenu3.Size = new Size(183, 264);
            areaMenuItem.Image = (Image)componentResourceManager.GetObject(PriceStyleParameters.LookupString(251988791, '¬', 10L, 2));
            areaMenuItem.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(2, null, 1181159049);
            areaMenuItem.Size = new Size(182, 22);
            areaMenuItem.Text = CandlesFootprintImbalanceAborptionParameters.DecodeString(6, null, 1181159170);
            drawingsMenuItem.Image = (Image)componentResourceManager.GetObject(PriceStyleParameters.LookupString(251988751, 'Å', 9L, 1));
            drawingsMenuItem.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(1, null, 1181159011);
            drawingsMenuItem.Size = new Size(182, 22);
            drawingsMenuItem.Text = PriceStyleParameters.LookupString(251988947, '\u0086', 8L, 7);
            deleteMenuItem3.Image = (Image)componentResourceManager.GetObject(PriceStyleParameters.LookupString(251988760, '½', 7L, 0));
            deleteMenuItem3.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 1181158996);
            deleteMenuItem3.Size = new Size(182, 22);
            deleteMenuItem3.Text = RealTimeVolumeParameters.DecodeString('.', 1536572569, 6);
            colorMenuItem.Image = (Image)componentResourceManager.GetObject(PriceStyleParameters.LookupString(251988755, 'À', 12L, 6));
            colorMenuItem.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(4, null, 1181158968);
            colorMenuItem.Size = new Size(182, 22);
            colorMenuItem.Text = PriceStyleParameters.LookupString(251988793, 'Ä', 7L, 5);
            chartState.contextMenu3Separator1.Name = AverageTrueRangeIndicator.DisplayItemState.LookupString(6, null, 371910222);
            chartState.contextMenu3Separator1.Size = new Size(179, 6);
            timeframeMenuItem.Image = (Image)componentResourceManager.GetObject(PriceStyleParameters.LookupString(251988847, '·', 14L, 1));
            timeframeMenuItem.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(7, null, 1181158943);
            timeframeMenuItem.Size = new Size(182, 22);
            timeframeMenuItem.Text = OnChangeTooltipArgs.DecodeString(7, null, 234845772, null);
            menuSeparator.Name = OpenPositionSettingsExtensions.DecodeString(8, 10L, 1323761820);
            menuSeparator.Size = new Size(179, 6);
            drawingMenuItem.Image = (Image)componentResourceManager.GetObject(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(TPOParameters.ScaleOnEnum), 1, 1772198634));
            drawingMenuItem.Name = ChartStateRecord.DecodeString(2, 1046789423, 28);
            drawingMenuItem.Size = new Size(182, 22);
            drawingMenuItem.Text = CandlesFootprintImbalanceAborptionParameters.DecodeString(6, null, 1181159149);
            chartState.contextMenu3Item1.Image = (Image)componentResourceManager.GetObject(DrawingTool.DecodeString(0, 882101769, 3));
            chartState.contextMenu3Item1.Name = CandlesFootprintImbalanceAborptionParameters.DecodeString(8, null, 1181158896);
            chartState.contextMenu3Item1.Size = new Size(182, 22);
            chartState.contextMenu3Item1.Text = OnChangeTimeframeArgs.GetCachedString(4, null, null, 2146730107);
            deleteMenuItem2.Image = (Image)componentResourceManager.GetObject(AverageTrueRangeIndicator.DisplayItemState.LookupString(6, null, 371910308));
            deleteMenuItem2.Name = RealTimeVolumeParameters.DecodeString('Ä', 1536572767, 4);
            deleteMenuItem2.Size = new Size(182, 22);
            deleteMenuItem2.Text = ChartStateRecord.DecodeString(4, 1046789472, 3);
            chartState.contextMenu3Item2.Image = (Image)componentResourceManager.GetObject(TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(KagiChartRenderer.KagiLineDirection), 8, 1772198648));
            chartState.contextMenu3Item2.Name = OnChangeTimeframeArgs.GetCachedString(3, null, null, 2146730009);
            chartState.contextMenu3Item2.Size = new Size(182, 22);
            chartState.contextMenu3Item2.Text = ChartStateRecord.DecodeString(8, 1046789443, 0);
            propertiesMenuItem2.Image = (Image)componentResourceManager.GetObject(OpenPositionSettingsExtensions.DecodeString(4, 12L, 1323761830));
            propertiesMenuItem2.Name = OnChangeTooltipArgs.DecodeString(8, null, 234845785, null);
            propertiesMenuItem2.Size = new Size(182, 22);
            propertiesMenuItem2.Text = OnChangeTimeframeArgs.GetCachedString(7, null, null, 2146730017);
            chartState.contextMenu3Separator2.Name = TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(CandlesFootprintImbalanceAborptionParameters), 1, 1772198652);
            chartState.contextMenu3Separator2.Size = new Size(179, 6);
            gridMenuItem.Image = (Image)componentResourceManager.GetObject(OpenPositionSettingsExtensions.DecodeString(7, 15L, 1323761842));
            gridMenuItem.Name = OnChangeTooltipArgs.DecodeString(8, null, 234846134, null);
            gridMenuItem.Size = new Size(182, 22);
            gridMenuItem.Text = OnChangeTimeframeArgs.GetCachedString(0, null, null, 2146730044);
            Font = new Font(OpenPositionSettingsExtensions.DecodeString(6, 3L, 1323761728), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Size = new Size(800, 450);
            contextMenu.ResumeLayout(performLayout: false);
            chartState.contextMenu2.ResumeLayout(performLayout: false);
            chartState.contextMenu3.ResumeLayout(performLayout: false);
            ResumeLayout(performLayout: false);
        }
    }
}
