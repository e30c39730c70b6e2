/*
 * Opens a saved workspace in the main form. OpenWorkspace shows a progress panel and places and
 * sizes the window through ApplyWorkspaceWindow. It then restores the workspace content and
 * schedules a DockingLayoutRestorer, which holds the form and workspace, to restore the layout 500
 * ms later. Errors are logged and not rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using zalneBex;
using brameDor;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	/// <summary>
	/// Represents the RibbonForm that is/are being used as the main user interface of the application.
	/// </summary>
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		#region code

		internal void OpenWorkspace(MainWindowWorkspace workspace, bool skipRefresh, DateTime referenceDate)
		{
			// A null workspace returns before any progress is shown.
			if (workspace == null)
				return;

			// The restorer is given the form and workspace because its layout step runs later,
			// after the content is restored.
			var restorer = new DockingLayoutRestorer();

			restorer.owner = this;

			restorer.workspace = workspace;

			object failure = null;

			var documentCount = workspace.TotalDocumentCount;

			frmStrategySettings.ApplyBarState(ActiveGroupState.bottomBar, 975, 'Ͻ');

			RibbonIcebergStrategyVolatilityCone.ApplyControlState(contentPanel, true, 203, 'Ã');

			var progressText = "Document load";

			// Progress starts at 0 of the workspace's total document count.
			contentPanel.ReportProgress(progressText, 0, documentCount);

			RibbonTPO.ProcessEvents('͡', 888);

			try
			{
				this.ApplyWorkspaceWindow(workspace, skipRefresh);

				this.RestoreWorkspaceContent(workspace, "", referenceDate);

				RibbonIcebergStrategyGeneral.InvokeDelayed(500, new Action(restorer.RestoreLayoutOnUiThread), 'Ȕ', 556);
			}
			catch (Exception ex)
			{
				failure = ex;

				Logger.Main.Error(failure as Exception);
			}
			finally
			{
				// Runs even after a logged failure, so the panel never stays visible.
				contentPanel.Visible = false;
			}
		}

		#region private Methods

		private void ApplyWorkspaceWindow(MainWindowWorkspace workspace, bool skipRefresh)
		{
			bool sameScreen = false;

			Rectangle currentArea, targetArea;

			Point bottomRight;

			int width;

			Size minimumSize;

			Rectangle primaryArea;

			try
			{
				if (workspace != null)
				{
					this.SetSessionId(workspace.WindowID);

					this.SetCaption(workspace.Title);

					if (skipRefresh == false)
					{
						// IsLoaded is true only while the dock containers refresh.
						this.IsLoaded = true;

						this.RefreshDockContainers();

						this.IsLoaded = false;
					}

					StrategyChartPanel.InvalidateControl(this, 840, '̆');

					frmOptimizeParameter.ApplyToControl(this, 512, 'ɞ');

					sameScreen = false;

					var _ = workspace.ScreenWorkingArea;

					currentArea = IcebergSettingsPanel.GetWorkingArea(670, 666);

					// The saved screen counts as the current one when either its origin or its
					// size matches the current working area.
					if ((currentArea.X == workspace.ScreenWorkingArea.X && currentArea.Y == workspace.ScreenWorkingArea.Y)
						|| (currentArea.Width == workspace.ScreenWorkingArea.Width && currentArea.Height == workspace.ScreenWorkingArea.Height))
					{
						sameScreen = true;

						targetArea = Screen.GetWorkingArea(workspace.WindowLocation);

						bottomRight = new Point(workspace.WindowLocation.X + workspace.WindowSize.Width, workspace.WindowLocation.Y + workspace.WindowSize.Height);

						// The saved bounds are reused only if both corners lie in the working area
						// of the screen at the saved location. Otherwise the window fills that
						// area, maximized.
						if (targetArea.Contains(workspace.WindowLocation) && targetArea.Contains(bottomRight))
						{
							AutoSaveSettingsControl.SetFormLocation(this, workspace.WindowLocation, 526, 514);

							CommissionCalculatorForm.SetFormSize(this, workspace.WindowSize, 19, 32);

							if (workspace.WindowState == FormWindowState.Maximized)
								this.WindowState = FormWindowState.Maximized;
							else
								this.WindowState = FormWindowState.Normal;
						}
						else
						{
							this.Location = targetArea.Location;

							this.Size = targetArea.Size;

							this.WindowState = FormWindowState.Maximized;
						}
					}

					if (sameScreen == false)
					{
						primaryArea = Screen.PrimaryScreen.WorkingArea;

						this.Location = new Point(primaryArea.X, primaryArea.Y);
					}

					minimumSize = this.MinimumSize;

					// Every branch reaches this sizing. A MinimumSize of 800 by 600 gives 1024 by
					// 768, and one of 1280 by 700 gives 1280 by 768.
					width = Math.Max(minimumSize.Width, 1024);

					minimumSize = this.MinimumSize;

					int height = Math.Max(minimumSize.Height, 768);

					this.Size = new Size(width, height);

					// Switching to Normal and then Maximized, pumping messages after each, leaves
					// the form maximized whatever state was set above.
					this.WindowState = FormWindowState.Normal;

					Application.DoEvents();

					this.WindowState = FormWindowState.Maximized;

					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				// Errors are swallowed here, so OpenWorkspace still goes on to restore the
				// content.
				object error = ex;

				Logger.Main.Error((Exception)error);
			}
		}

		#endregion

		#endregion
	}
}
