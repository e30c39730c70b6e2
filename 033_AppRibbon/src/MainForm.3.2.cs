/*
 * Manages the single main form and its shutdown. GetInstance creates the form once and reuses it,
 * and the other members work through the timer state object held in colorScheme. Closing goes
 * through OnFormClosing into TryShutdown, which runs a fixed series of stop and release steps and
 * waits for the trading room connection to drop. It then terminates the data services and waits on
 * a helper thread with growing timeouts. Dispose stops and releases the timers, while static
 * helpers copy directory trees and delete workspace files not accessed in 30 days.
 */
using calneVo;
using jallaLix;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace App.Ribbon
{
	internal sealed partial class MainForm : DevComponents.DotNetBar.Metro.MetroAppForm
	{
		/// <summary>
		/// Creates the form lazily. args is used only on the first call, and later calls return the
		/// existing instance and ignore args.
		/// </summary>
		internal static MainForm GetInstance(string[] args = null)
		{
			if (MainForm.Instance != null)
			{
				return MainForm.Instance;
			}
			return MainForm.Instance = new MainForm(args);
		}

		/// <summary>
		/// Imports the Win32 SetThreadExecutionState call, which returns the previous execution
		/// state.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern MainForm.ExecutionState SetThreadExecutionState(MainForm.ExecutionState flags);

		/// <summary>
		/// Does nothing while any MainRibbonForm is open or no instance exists. Otherwise it posts
		/// a message with code 16 to the handle held in colorScheme.
		/// </summary>
		internal static void RunStartupCommand()
		{
			if (MainRibbonForm.OpenForms.Count >= 1)
			{
				return;
			}
			if (MainForm.Instance == null)
			{
				return;
			}
			brameDor.Resources.Forms.Ribbon.RibbonStockScanner.PostWindowMessage(MainForm.Instance.colorScheme.Handle, 16U, IntPtr.Zero, IntPtr.Zero, '\u008A', 'ø');
		}

		/// <summary>
		/// The editor from GetEditor is passed to PrepareEditor before frmEditor.Instance is shown.
		/// </summary>
		internal static void OpenEditor()
		{
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.PrepareEditor<frmEditor>(brameDor.Resources.UserControls.Sidebar.frmStrategySettings.GetEditor(85, 'Z'), '\u0094', 215);
			frmEditor.Instance.Show();
		}

		/// <summary>
		/// Re-arms retryTimer so its first callback comes after 10 seconds and then one every
		/// 300000 ms, which is 5 minutes. It is a no-op when there is no instance or no timer.
		/// </summary>
		internal static void ScheduleKeepAlive()
		{
			MainForm instance = MainForm.Instance;
			if (instance == null)
			{
				return;
			}
			System.Threading.Timer timer = instance.colorScheme.retryTimer;
			if (timer == null)
			{
				return;
			}
			timer.Change(10000, 300000);
		}

		/// <summary>
		/// Each timer is stopped with Change(Infinite, Infinite) before Dispose and then set to
		/// null, so a repeated Dispose skips it. base.Dispose runs whether or not disposing is
		/// true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Passes null to clear the owner form before the timers are torn down.
				brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyWhatIf.SetOwnerForm<Form>(null, 127, 54);
				if (this.colorScheme.heartbeatTimer != null)
				{
					this.colorScheme.heartbeatTimer.Change(Timeout.Infinite, Timeout.Infinite);
					this.colorScheme.heartbeatTimer.Dispose();
					this.colorScheme.heartbeatTimer = null;
				}
				if (this.colorScheme.refreshTimer != null)
				{
					this.colorScheme.refreshTimer.Change(Timeout.Infinite, Timeout.Infinite);
					this.colorScheme.refreshTimer.Dispose();
					this.colorScheme.refreshTimer = null;
				}
				if (this.colorScheme.retryTimer != null)
				{
					this.colorScheme.retryTimer.Change(Timeout.Infinite, Timeout.Infinite);
					this.colorScheme.retryTimer.Dispose();
					this.colorScheme.retryTimer = null;
				}
				if (this.keepAliveTimer != null)
				{
					this.keepAliveTimer.Change(Timeout.Infinite, Timeout.Infinite);
					this.keepAliveTimer.Dispose();
					this.keepAliveTimer = null;
				}
				if (this.colorScheme.components != null)
				{
					this.colorScheme.components.Dispose();
					this.colorScheme.components = null;
				}
			}
			base.Dispose(disposing);
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			WelcomePanel.LogInfo<object, Logger>(ThemeSettingsControl.GetLogger(319, 'ĭ'), ResourceLookup.GetString(4, typeof(MainRibbonForm.AnalyzerReportLauncher), 5, 1178898713), 485, 398);
			try
			{
				// Passes only the Continuous flag. Any exception from the native call is swallowed
				// so the form can still close.
				MainForm.SetThreadExecutionState(MainForm.ExecutionState.Continuous);
			}
			catch
			{
			}
			// TryShutdown always returns false, so the close is never cancelled.
			e.Cancel = this.TryShutdown();
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			// Clearing the singleton lets a later GetInstance build a new form.
			MainForm.Instance = null;
			ThemeSettingsControl.GetLogger(652, 'ʞ').Info(brameDor.Resources.Forms.frmMainImages.GetString(8, 7, 323201381, 23));
		}

		private bool TryShutdown()
		{
			// The holder's Flag is shared with the helper thread started below. Setting it to true
			// later is the signal used before that thread is aborted.
			MainForm.FlagHolder holder = new MainForm.FlagHolder();
			brameDor.Resources.UserControls.Sidebar.chartStrategy.PrepareClose<Control>(this, 940, 903);
			// Marks the state object inactive and resets executionFlags to 0 before the release
			// steps run.
			this.colorScheme.IsActive = false;
			executionFlags = 0;
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ReleaseStep(14, 107);
			StreamExtensions.ShutdownApplication(500, 422);
			holder.Flag = new ThreadSafeBool(false);
			Thread t = new Thread(holder.ResetFlag);
			t.Start();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PumpEvents(639, 'ɖ');
			StreamExtensions.ShutdownApplication(964, 919);
			// Waiting threads are cancelled here, well before the cancellation object is disposed
			// and nulled further down.
			DataFeed.SingleRealMarketOrder.CancelAllWaitingThreads.Cancel();
			brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.ShutdownStep(292, 348);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PumpEvents(810, '̀');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PumpEvents(571, 'Ȑ');
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.StopStep(101, 10);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.DetachFrom<object>(this, 759, 694);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.StopStep(778, 890);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ReleaseStep(683, 717);
			brameDor.Resources.Forms.Ribbon.RibbonOverSpreadWatchlist.ReleaseStep(642, 741);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder.FinishStep(131, 244);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PumpEvents(111, 'C');
			AlertSettingsPanel.CloseExpertGenerators(155, 'ä');
			ColumnLayoutForm.CloseInstance();
			StreamExtensions.ShutdownApplication(375, 291);
			brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingCharts.RemoveRoomDisconnectedHandler<TradingRoom.TradingRoom.OnRoomDisconnectedEvent>(new TradingRoom.TradingRoom.OnRoomDisconnectedEvent(RefreshChartsForRoom), 'ǁ', 422);
			StreamExtensions.ShutdownApplication(296, 381);
			// Keeps pumping events until connected turns false. There is no timeout, so shutdown
			// stays here until the room disconnects.
			while (TradingRoom.TradingRoom.connected)
			{
				brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.PumpEvents(996, 'ω');
			}
			// These teardown calls run only after the room has disconnected.
			TradingRoom.TradingRoom.OnProcessExit();
			brameDor.DataManagerExt.Terminate();
			DataFeed.TickCaches.Terminate();
			DataFeed.SingleRealMarketOrder.CancelAllWaitingThreads.Dispose();
			DataFeed.SingleRealMarketOrder.CancelAllWaitingThreads = null;
			// Waits up to 10 s for the helper thread, then sets the flag and waits 2.5 s more, and
			// aborts the thread only if both waits fail.
			if (!t.Join(10000))
			{
				holder.Flag.Value = true;
				if (!t.Join(2500))
				{
					t.Abort();
				}
			}
			SymbolManagerConnector.Connection.Terminate();
			// When Enabled is false, starts a hidden process with no error dialog, and its
			// arguments are formatted with the current process id.
			if (!this.Enabled)
			{
				Process currentProcess = Process.GetCurrentProcess();
				if (null != currentProcess)
				{
					Process.Start(new ProcessStartInfo
					{
						Arguments = string.Format(brameDor.Resources.Forms.frmMain.GetString('\u001B', 869899970, 7), currentProcess.Id.ToString()),
						CreateNoWindow = true,
						ErrorDialog = false,
						FileName = brameDor.Resources.UserControls.ctlWelcome.GetString(844014236, null, 5, 9),
						WindowStyle = ProcessWindowStyle.Hidden
					});
				}
			}
			return false;
		}

		/// <summary>
		/// Mirrors every subdirectory below sourceDir into targetDir, with paths taken relative to
		/// rootDir. For example, with rootDir "C:\a" and directory "C:\a\b\c", Substring(5) gives
		/// "b\c", so the files land in targetDir\b\c. Files sitting directly in sourceDir are not
		/// copied. rootDir must be a prefix of each directory path.
		/// </summary>
		private static void CopyFiles(string sourceDir, string rootDir, string targetDir, bool overwrite)
		{
			int rootLength = rootDir.Length;
			string[] directories = Directory.GetDirectories(sourceDir);
			foreach (string directory in directories)
			{
				string targetSubDir = Path.Combine(targetDir, directory.Substring(rootLength + 1));
				Directory.CreateDirectory(targetSubDir);
				string[] files = Directory.GetFiles(directory);
				foreach (string path in files)
				{
					string path2 = Path.Combine(targetSubDir, Path.GetFileName(path));
					// Without overwrite, a target file that already exists is kept.
					if (overwrite || !File.Exists(path2))
					{
						File.Copy(path, path2, true);
					}
				}
				CopyFiles(directory, rootDir, targetDir, overwrite);
			}
		}

		/// <summary>
		/// The folder is created first so that GetFiles has a directory to read. Only files
		/// directly in the folder are checked.
		/// </summary>
		private static void DeleteTempFiles()
		{
			string text = Path.Combine(calneVo.brameDorFolders.workspaceFolder, brameDor.Resources.Forms.frmMain.GetString('\0', 869899955, 0));
			Directory.CreateDirectory(text);
			string[] array = Directory.GetFiles(text);
			if (array == null)
			{
				return;
			}
			// Deletes any file whose last access time is earlier than now minus 30 days.
			DateTime minValue = DateTime.Now.AddDays(-30.0);
			foreach (string path in array)
			{
				if (File.GetLastAccessTime(path) < minValue)
				{
					File.Delete(path);
				}
			}
		}

		/// <summary>
		/// Throws DirectoryNotFoundException when the source folder is missing, and recurses into
		/// subfolders only when copySubDirs is true.
		/// </summary>
		private static void CopyDirectory(string sourceDirName, string destDirName, bool copySubDirs)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(sourceDirName);
			if (!directoryInfo.Exists)
			{
				throw new DirectoryNotFoundException(ResourceLookup.GetString(9, typeof(brameDor.Resources.Forms.FrmSettings), 5, 1178898747) + sourceDirName);
			}
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}
			FileInfo[] files = directoryInfo.GetFiles();
			for (int i = 0; i < files.Length; i++)
			{
				FileInfo fileInfo = files[i];
				string path = Path.Combine(destDirName, fileInfo.Name);
				// CopyTo with overwrite false throws IOException if the destination file already
				// exists.
				fileInfo.CopyTo(path, false);
			}
			if (copySubDirs)
			{
				foreach (DirectoryInfo directoryInfo2 in directories)
				{
					string path2 = Path.Combine(destDirName, directoryInfo2.Name);
					CopyDirectory(directoryInfo2.FullName, path2, copySubDirs);
				}
			}
		}

		internal readonly string[] FeedNames;

		private readonly ThreadSafeBool IsStopping;

		/// <summary>
		/// Stopped and disposed in Dispose along with the timers held in colorScheme.
		/// </summary>
		private System.Threading.Timer keepAliveTimer;

		private int executionFlags;

		/// <summary>
		/// When false at the end of TryShutdown, it triggers the launch of the hidden process.
		/// </summary>
		internal bool Enabled;

		/// <summary>
		/// Holds the handle, the heartbeat, refresh and retry timers, the IsActive flag and the
		/// components that the methods above act on.
		/// </summary>
		private WatchlistSettingsPanel.TimerState colorScheme;

		/// <summary>
		/// Set by GetInstance and cleared in OnFormClosed.
		/// </summary>
		private static MainForm Instance;

		private static readonly ThreadSafeObject<DateTime> LastSeen;

		private static readonly ConcurrentQueue<string> pendingMessages;
	}
}
