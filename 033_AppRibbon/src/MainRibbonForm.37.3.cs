/*
 * Replaces the control that shows a cointegration pair inside its dock container with a new
 * control of the requested view kind. The new control takes the old one's pair, size and linked
 * zoom, and the ribbon's current z-score level mode and crosshair state. It is then attached to
 * the same container and the old control is disposed. Finally the ribbon's view toggle buttons are
 * set so that only the button for the shown kind is checked.
 */
using System.Text;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using brameDor.Resources.Forms.Ribbon;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void ShowCointegrationView(ctlSpreadViewControl p, TCointergationView viewType)
		{
			// Nothing changes when p is null, already shows viewType, is not held in a
			// beeDockContainerItem, or has no pair.
			if (p == null)
			{
				return;
			}
			if (p.View == viewType)
			{
				return;
			}
			beeDockContainerItem dockContainerItem = FindDockItemForControl(p) as beeDockContainerItem;
			if (dockContainerItem == null)
			{
				return;
			}
			CointegrationPair cointegrationPair = p.Pair;
			if (cointegrationPair == null)
			{
				return;
			}
			// Only non-static pairs without results are recalculated before the new view is built.
			// Static pairs are passed on as they are.
			if (cointegrationPair.Results == null && !cointegrationPair.IsStatic)
			{
				WelcomeForm.RecalculatePair(cointegrationPair, 784, 804);
			}
			ctlSpreadViewControl newView = null;
			string title = string.Empty;
			switch (viewType)
			{
			case TCointergationView.Technical:
			{
				ctlSpreadViewTechnical technicalView = new ctlSpreadViewTechnical();
				technicalView.Dock = DockStyle.Fill;
				// Copying p's size gives the new control its final dimensions before it is
				// attached.
				technicalView.Size = p.Size;
				newView = technicalView;
				title = RibbonOverSpreadView.GetTechnicalTitle();
				break;
			}
			case TCointergationView.Statistical:
			{
				ctlSpreadViewStatistical statisticalView = new ctlSpreadViewStatistical();
				statisticalView.Dock = DockStyle.Fill;
				statisticalView.Size = p.Size;
				newView = statisticalView;
				title = RibbonOverSpreadView.GetStatisticalTitle();
				break;
			}
			case TCointergationView.Complete:
			{
				ctlSpreadViewComplete completeView = new ctlSpreadViewComplete();
				completeView.Dock = DockStyle.Fill;
				completeView.Size = p.Size;
				newView = completeView;
				title = RibbonOverSpreadView.GetCompleteTitle();
				break;
			}
			case TCointergationView.Strategy:
			{
				ctlSpreadViewStategy strategyView = new ctlSpreadViewStategy();
				strategyView.Dock = DockStyle.Fill;
				strategyView.Size = p.Size;
				newView = strategyView;
				title = RibbonOverSpreadView.GetStrategyTitle();
				break;
			}
			case TCointergationView.AssetsZScore:
			{
				ctlSpreadViewAssetsZScore assetsZScoreView = new ctlSpreadViewAssetsZScore();
				assetsZScoreView.Dock = DockStyle.Fill;
				assetsZScoreView.Size = p.Size;
				newView = assetsZScoreView;
				title = RibbonOverSpreadView.GetAssetsZScoreTitle();
				break;
			}
			}
			newView.Pair = cointegrationPair;
			newView.ExportFolder = brameDorFolders.exportedFolder;
			// The title stays empty when the pair has no selection. The same text becomes both the
			// control's title and the dock tab's text.
			StringBuilder stringBuilder = new StringBuilder();
			ChartSelection selection = cointegrationPair.Selection;
			if (selection != null)
			{
				stringBuilder.AppendFormat(RibbonOverSpreadView.GetTitleFormat(), cointegrationPair.Name, ChartSelection.GetPeriodicityDescription(selection.Periodicity, selection.Interval), title);
			}
			// Each checked level mode is applied in turn, so if several were checked, the later
			// calls run after the earlier ones.
			if (ActiveContainer.AutoLevelsButton.Checked)
			{
				newView.SetZScoreAutoLevels();
			}
			if (ActiveContainer.OptimizedLevelsButton.Checked)
			{
				newView.SetZScoreOptimizedLevels();
			}
			if (ActiveContainer.ManualLevelsButton.Checked)
			{
				newView.SetZScoreManualLevels(ActiveContainer.MaxZScoreInput.Value, ActiveContainer.MinZScoreInput.Value);
			}
			newView.SetCrosshair(ActiveContainer.CrosshairButton.Checked);
			newView.Title = stringBuilder.ToString();
			newView.LinkedZoom = p.LinkedZoom;
			ConfigureSpreadView(newView, false);
			AttachControlToContainer(newView, dockContainerItem);
			dockContainerItem.Text = stringBuilder.ToString();
			// p is disposed only after the new control is attached and the tab is retitled, and it
			// is not used afterwards.
			p.Dispose();
			if (cointegrationPair.IsStatic)
			{
				cointegrationPair.SetAsStaticPair();
			}
			// Each button is set from its own comparison, so at most one of the five ends up
			// checked.
			ActiveContainer.TechnicalViewButton.Checked = viewType == TCointergationView.Technical;
			ActiveContainer.StatisticalViewButton.Checked = viewType == TCointergationView.Statistical;
			ActiveContainer.AssetsZScoreViewButton.Checked = viewType == TCointergationView.AssetsZScore;
			ActiveContainer.StrategyViewButton.Checked = viewType == TCointergationView.Strategy;
			ActiveContainer.CompleteViewButton.Checked = viewType == TCointergationView.Complete;
		}
	}
}
