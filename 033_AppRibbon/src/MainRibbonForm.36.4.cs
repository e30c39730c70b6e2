/*
 * Replaces the spread view in one dock item of the main ribbon form with a newly built view for
 * another display mode. ApplyViewMode stops early when there is no current view, when the
 * requested mode is already shown, when no dock item holds the view, or when the view has no pair.
 * Otherwise it computes the pair's results if they are missing and builds the new view with the
 * old view's size. It passes on the pair, export folder, level settings and zoom linking, places
 * the new view in the same dock item and disposes the old one. Finally it sets the five view
 * buttons so that only the button for the chosen mode is checked.
 */
using calneVo;
using lorriTix;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using brameDor.Resources.UserControls.Sidebar;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio;
using Nevron.UI.WinForm.Controls;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace App.Ribbon
{
	/// <summary>
	/// main form.
	/// </summary>
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		internal ChartPanel5 chartPanel;
		internal OrderPanel TabHolder;
		internal ChartPanel6 ChartPanel;
		internal ToolbarPanel ToolbarView;
		internal AlertMenuState AlertButton;
		internal SidePanel AlertPanel;
		internal SettingsPanel StrategyPanel;
		internal ChartPanel3 AccountPage;
		internal RibbonHelpPanel AccountPanel;
		internal ChartPanel4 AccountsDetailsView;
		internal DockItemState ExportMenu;
		internal TradesPanel StrategyRibbon;
		private static string lastStatusText;
		internal AnalyzerSettings CheckControls;
		internal ChartTypeHolder JournalHost;
		internal AlertPanel3 AlertView;
		internal DockState AlertCenterControl;
		internal CommandRegistry CointegrationHost;
		internal CommandState ViewSwitcherHost;
		private System.Threading.Timer refreshTimer2;
		internal ThemeState GridHost;
		internal ExportFolderControl FolderItem;
		internal AccessControlModel AccessControlHost;
		internal static readonly ThreadSafeObject<string> SharedState;
		internal static MainRibbonForm Instance;
		private string pendingTitle;
		internal readonly HandleRef WindowHandle;
		private IcebergExtensionsManager extensionsManager;
		private string statusText;
		public NComboBoxCommand SymbolCommand;
		public LabelItem StatusLabel;

		/// <summary>
		/// When a switch happens, current is disposed near the end, so the caller must not use it
		/// after this call.
		/// </summary>
		private void ApplyViewMode(ctlSpreadViewControl current, TCointergationView mode)
		{
			if (current == null)
				return;
			// If the requested mode is already shown, the existing view is kept and nothing is
			// rebuilt.
			if (SplashScreen.GetViewMode<ctlSpreadViewControl>(current, 767, 656) == mode)
				return;

			// The dock item is found before any new view is created, so a view that sits outside a
			// dock item is left as it is and no control is allocated.
			beeDockContainerItem dockItem = FindDockItem(current) as beeDockContainerItem;
			if (dockItem == null)
				return;

			CointegrationPair pair = (CointegrationPair)RibbonChartImages.GetPair<ctlSpreadViewControl>(current, 764, 729);
			if (pair == null)
				return;

			// Results are computed only when none exist and the pair allows calculation, so
			// repeated switches reuse earlier results instead of recomputing them.
			if (pair.Results == null && ctlWeb.CanCalculate<CointegrationPair>(pair, 919, '·'))
				RibbonFile.Calculate<CointegrationPair>(pair, 299, 349);

			ctlSpreadViewControl view = null;
			string caption = string.Empty;
			// Each case creates its own view type, docks it to fill its container, copies the
			// current view's size and picks the caption for that mode.
			switch (mode)
			{
				case TCointergationView.Technical:
					{
						ctlSpreadViewTechnical technical = new ctlSpreadViewTechnical();
						frmCalcoliRapidiCommissioni.SetDock<Control>(technical, DockStyle.Fill, 'ł', 368);
						RibbonChart.SetSize<Control>(technical, SoundSettingsPanel.GetControlSize<Control>(current, 471, 450), 'Ƚ', 628);
						view = technical;
						caption = RibbonOverSpreadView.GetTechnicalCaption();
						break;
					}
				case TCointergationView.Statistical:
					{
						ctlSpreadViewStatistical statistical = new ctlSpreadViewStatistical();
						frmCalcoliRapidiCommissioni.SetDock<Control>(statistical, DockStyle.Fill, 'x', 74);
						RibbonChart.SetSize<Control>(statistical, SoundSettingsPanel.GetControlSize<Control>(current, 466, 455), '˲', 699);
						view = statistical;
						caption = RibbonOverSpreadView.GetStatisticalCaption();
						break;
					}
				case TCointergationView.AssetsZScore:
					{
						ctlSpreadViewAssetsZScore zScore = new ctlSpreadViewAssetsZScore();
						frmCalcoliRapidiCommissioni.SetDock<Control>(zScore, DockStyle.Fill, 'ν', 911);
						RibbonChart.SetSize<Control>(zScore, SoundSettingsPanel.GetControlSize<Control>(current, 645, 656), '̪', 867);
						view = zScore;
						caption = RibbonOverSpreadView.GetZScoreCaption();
						break;
					}
				case TCointergationView.Strategy:
					{
						ctlSpreadViewStategy strategy = new ctlSpreadViewStategy();
						frmCalcoliRapidiCommissioni.SetDock<Control>(strategy, DockStyle.Fill, 'Ύ', 956);
						RibbonChart.SetSize<Control>(strategy, SoundSettingsPanel.GetControlSize<Control>(current, 941, 952), 'f', 47);
						view = strategy;
						caption = RibbonOverSpreadView.GetStrategyCaption();
						break;
					}
				case TCointergationView.Complete:
					{
						ctlSpreadViewComplete complete = new ctlSpreadViewComplete();
						frmCalcoliRapidiCommissioni.SetDock<Control>(complete, DockStyle.Fill, 'ͬ', 862);
						RibbonChart.SetSize<Control>(complete, SoundSettingsPanel.GetControlSize<Control>(current, 528, 517), 'ƌ', 453);
						view = complete;
						caption = RibbonOverSpreadView.GetCompleteCaption();
						break;
					}
			}

			// The new view receives the same pair and the export folder, so its data and export
			// target match the view it replaces.
			RibbonIcebergStrategyPlanning.AssignPair<CointegrationPair, ctlSpreadViewControl>(view, pair, 395, 476);
			ctlSidebarAlerts.SetExportFolder<ctlSpreadViewControl, string>(view, brameDorFolders.exportedFolder, 304, 330);

			// The title stays empty when the pair has no chart selection. Otherwise it joins the
			// pair's text, the periodicity with its interval, and the mode caption through the
			// title format.
			StringBuilder title = new StringBuilder();
			ChartSelection selection = GenericCaller.GetChartSelection<CointegrationPair>(pair, 893, 'ͪ') as ChartSelection;
			if (RibbonIcebergPortfolio.AreDifferent<ChartSelection, ChartSelection>(selection, null, 'į', 358))
				Aphorisms.AppendFormat<object, object, StringBuilder, string, object>(title, RibbonOverSpreadView.GetTitleFormat(), BinaryStreamExtensions.ConvertToString<object>(pair, 'Ʌ', 574), RibbonOpen.FormatPeriodicity(selection.Periodicity, selection.Interval, 384, 399), caption, 'r', 75);

			// These level checks are independent of each other, so when several buttons are
			// checked, each matching setter runs in this order.
			if (chartSignal.IsChecked<ButtonItem>(FolderItem.EnableMarkerButton, 810, 'ͪ'))
				MethodExtensions.SetZScoreAutoLevels<ctlSpreadViewControl>(view, 'Ɂ', 517);
			if (chartSignal.IsChecked<ButtonItem>(FolderItem.ExpandButton, 86, '\u0016'))
				view.SetZScoreOptimizedLevels();
			if (FolderItem.CollapseButton.Checked)
				view.SetZScoreManualLevels(FolderItem.UpperThresholdInput.Value, FolderItem.LowerThresholdInput.Value);
			// The crosshair setting follows whether ZScoreLowButton is checked.
			view.SetCrosshair(FolderItem.ZScoreLowButton.Checked);
			view.Title = title.ToString();

			// Zoom linking is copied from the old view before the ribbon is updated for the new
			// one.
			view.LinkedZoom = current.LinkedZoom;
			UpdateRibbonForControl(view, false);

			// The new view is attached and the dock caption is set while the old view still
			// exists, and the old view is disposed only afterwards.
			AttachControlToItem(view, dockItem);
			dockItem.Text = title.ToString();

			current.Dispose();
			// For a static pair, SetAsStaticPair is applied again after the old view has been
			// disposed.
			if (pair.IsStatic)
				pair.SetAsStaticPair();

			// Each button is checked only when its mode matches. For example, mode Strategy leaves
			// ShowTableButton checked and the other four unchecked.
			FolderItem.ShowPairsButton.Checked = mode == TCointergationView.Technical;
			FolderItem.ShowSpreadButton.Checked = mode == TCointergationView.Statistical;
			FolderItem.ShowChartButton.Checked = mode == TCointergationView.Complete;
			FolderItem.ShowTableButton.Checked = mode == TCointergationView.Strategy;
			FolderItem.ShowHeatmapButton.Checked = mode == TCointergationView.AssetsZScore;
		}
	}
}
