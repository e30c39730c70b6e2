/*
 * Handles several actions of a virtual data manager watchlist control: saving its data to a
 * user-chosen file and renaming the watchlist to match, rebuilding the alert list, checking the
 * context-menu entry that matches the selected item's chart settings, sizing the expandable
 * footer, and choosing, clearing, styling and passing on the chart group. RefreshAlerts hands work
 * from other threads to the UI thread by storing the list in alerts and posting a message to the
 * grid host window. On the main thread it rebuilds the alerts between the grid's BeginUpdate and
 * EndUpdate calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using beeChart;
using lorreRia;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
		/// <summary>
		/// Save watchlist to new location and change the watchlist title
		/// </summary>
        public override void SaveTemplate()
		{
			// Data of any other type, or null, ends the save silently.
			var dataForSave = GetData() as lorreRia.DataManagerVirtualData;
			if (dataForSave == null)
				return;

			var defaultFileName = string.Format(frmDataManagerIndicatorParameters2.DecryptString(9, 1661190067, 2), Resources.CommonWatchlistScanner.GetResourceString38());
			var lasthistoryPath = calneVo.brameDorFolders.watchlistFolder;
			// CreateDirectory makes sure the folder exists before the dialog opens in it; it does
			// nothing if the folder is already there.
			Directory.CreateDirectory(lasthistoryPath);
			var saveName = Resources.frmWatchlistLoadFromPortfolio.ShowOpenOrSaveDialog(
				defaultFileName, lasthistoryPath, FireOnGetWatchlistTitle() + Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.AccountItem), 3, 1935498394),
				519, 'Ȓ');

			// A null or empty name means the dialog was cancelled.
			if (string.IsNullOrEmpty(saveName))
				return;

			var folderPath = saveName;
			// Title changes only when SaveToFile reports success. For example, a path ending in
			// "Tech.dat" sets Title to "Tech" and logs "Tech.dat".
			if (dataForSave.SaveToFile(folderPath))
			{
				Title = Path.GetFileNameWithoutExtension(folderPath);
				FireOnChangeWatchlistTitle(Title);

				zalneBex.Logger.Main.InfoFormat(Resources.CommonWatchlistScanner.GetResourceString39(), Path.GetFileName(folderPath));
			}
		}
		private void RefreshAlerts(List<DataManagerAlert> dataSourceData)
        {
			// A hidden or disposed control skips the refresh, so data passed in at that time is
			// not applied.
			if (!this.Visible || this.IsDisposed)
			{
				return;
			}

			// Off the main thread the grid is not touched; the list is stored in alerts and a
			// message is posted to the grid host window instead.
			if (Thread.CurrentThread.ManagedThreadId != mainThreadId)
			{
				alerts.Value = dataSourceData;
				UIExtensions.PostMessage(gridHost.WindowHandle, 0x40B, IntPtr.Zero, IntPtr.Zero);
				return;
			}

			gridHost.MainGrid.BeginUpdate();
			try
			{
				// The keys are copied to a list first, so the loop does not enumerate the live key
				// collection while alerts are removed. TryGetValue skips any key that is no longer
				// present.
				var oldKeys = alertsById.Keys.ToList();
				foreach (var key in oldKeys)
				{
					if (!alertsById.TryGetValue(key, out var alert))
					{
						continue;
					}

					if (alert != null)
					{
						RemoveAlert(alert);
					}
				}

				foreach (var newAlert in dataSourceData)
				{
					// Each incoming alert is wrapped in a new DataManagerAlert built from it,
					// rather than being added as is.
					AddAlert(new DataManagerAlert(newAlert));
				}
			}
			catch
			{
				// ignored
			}

			// This runs after the try/catch, so EndUpdate is reached even when the rebuild throws.
			UIExtensions.PostMessage(gridHost.WindowHandle, 0x411, IntPtr.Zero, IntPtr.Zero);
			gridHost.MainGrid.EndUpdate();
		}
		private void ShowPeriodicityMenu(lorreRia.WatchlistItem dataIndex)
        {
			if (dataIndex is null)
				return;

			foreach (var menuItem in columnContextMenu.Items.OfType<ToolStripMenuItem>())
            {
				try
                {
                    // An item is checked only when both periodicity and interval match. A Tag that
                    // is not a PeriodicityPair gives null, the property access throws, and the
                    // catch leaves the item unchecked.
                    var periodicityPair = menuItem.Tag as DataFeed.PeriodicityPair;
					if (dataIndex.ChartSelection.Periodicity == periodicityPair.Periodicity)
                    {
						menuItem.Checked = dataIndex.ChartSelection.Interval == periodicityPair.Interval;
						continue;
					}
                    
					menuItem.Checked = false;
				}
                catch
                {
					menuItem.Checked = false;
				}
			}
			columnContextMenu.Show(Cursor.Position);
		}
		private void ShowIntervalMenu(lorreRia.WatchlistItem dataIndex)
        {
			if (dataIndex is null)
				return;

			foreach (var menuItem in ContextMenu.Items.OfType<ToolStripMenuItem>())
            {
				try
                {
					if (menuItem.Tag != null)
					{
						// A non-int Tag makes the cast throw, which unchecks the item.
						var barsCount = (int)menuItem.Tag;
						menuItem.Checked = barsCount == dataIndex.ChartSelection.BarsCount;
                        continue;
					}
					
					menuItem.Checked = false;
				}
                catch
                {
					menuItem.Checked = false;
				}
			}
			ContextMenu.Show(Cursor.Position);
		}
		private void AdjustPanelHeight(object sender, EventArgs e)
        {
			if (expandableFooter.Expanded)
			{
				Size size = this.ClientSize;
				var num2 = size.Height - footerSplitter.Height;
				if (layoutPanel.Visible)
				{
					num2 -= layoutPanel.Height;
				}
				// The footer gets a third of the remaining height, with a floor of 200. For
				// example, 900 − 6 − 94 = 800, and 800 × 0.33 = 264.
				expandableFooter.Height = Math.Max((int)Math.Round(num2 * 0.33), 200);
			}
			UIExtensions.PostMessage(gridHost.WindowHandle, 0x411, IntPtr.Zero, IntPtr.Zero);
		}
		/// <summary>
		/// Set chart group. Call the frmSelectChartGroup dialog for selecting one.
		/// Set the SelectedChartGroup to be the one that user has selected.
		/// </summary>
		public override void SetChartGroup()
		{
			using (var frmSelectChartGroup = new frmSelectChartGroup(gridHost.ChartGroup, true))
			{
				// Only OK changes the group; cancelling keeps the current one.
				if (frmSelectChartGroup.ShowDialog() == DialogResult.OK)
				{
					SelectedChartGroup = frmSelectChartGroup.SelectedChartGroup;
				}
			}
		}
		/// <summary>
		/// Remove chart selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public override void RemoveChartGroup()
		{
			SelectedChartGroup = null;
		}
		private void ApplyPanelStyle()
        {
			if (gridHost.ChartGroup != null)
			{
				gridHost.HostPanel.BackColor = gridHost.ChartGroup.GroupColor;
				// The group colour shows as a 2-pixel border through the padding.
				gridHost.HostPanel.Padding = new Padding(2);
			}
			else
			{
				gridHost.HostPanel.BackColor = StyleManager.MetroColorGeneratorParameters.CanvasColor;
				gridHost.HostPanel.Padding = new Padding(0);
			}
        }
		private void UpdateChartSelection(lorreRia.WatchlistItem dataIndex)
        {
			if (dataIndex is null)
				return;
			if (dataIndex.ChartSelection == null)
				return;
			if (dataIndex.ChartSelection.SymbolSelection == null)
				return;
			// The event fires only after all three null checks pass, and it carries the grid
			// host's group.
			FireOnChangeChartSelectionForChartGroup(dataIndex.ChartSelection, gridHost.ChartGroup);
        }
    }
}
