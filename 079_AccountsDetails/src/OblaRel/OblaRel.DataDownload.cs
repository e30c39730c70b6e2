/*
 * Keeps a local folder of extracted reference data that is refreshed when the calendar week
 * changes, and rebuilds the file importer on it. PrepareDataDirectory reads the stored
 * last-download date and the existing "Anagraphy*" folders, then either points currentPath and the
 * importer at an existing folder or starts DownloadAndExtract on a thread-pool task.
 * DownloadAndExtract allows one run at a time through orderCache.IsBusy. It walks back from today
 * to a weekday whose zip downloads, replaces the old folders with one named for today, saves the
 * date, and restarts the importer.
 */
using XRemoting.Data;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows.Forms;
using System;

using DataFeed;
using OpenInterest;
using elbeRen;
using beeSettings;
using zalneBex;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using SymbolManagerConnector;
using AccountsDetails;

namespace OblaRel
{
	public partial class OblaRel : IDataFeed
	{
		void EnqueueMessage(XRemoting.Data.Message message)
		{
			if (message == null) return;
			orderCache.Messages.Enqueue(message);
		}
		void PrepareDataDirectory()
		{
			var now = DateTime.Now;
			var mustDownload = false;
			// An empty stored date forces a download; a value that fails to parse becomes MinValue
			// below, which also forces one.
			if (string.IsNullOrEmpty(beeSettings.Zenvirel.LastAnagraphyDownload.ToString()))
				mustDownload = true;
			else
			{
				DateTime lastDownload;
				if (!DateTime.TryParseExact(beeSettings.Zenvirel.LastAnagraphyDownload.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out lastDownload))
					lastDownload = DateTime.MinValue;
				if (!(lastDownload == DateTime.MinValue))
				{
					if (lastDownload == DateTime.MaxValue)
						mustDownload = true;
					else
					{
						// Only the week numbers are compared, weeks starting Monday: a download on
						// Monday 3rd followed by a run on Friday 7th gives equal numbers and the
						// folder is reused.
						var currentWeek = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(now, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
						var lastWeek = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(lastDownload, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
						if (currentWeek != lastWeek) mustDownload = true;
					}
				}
				else
					mustDownload = true;
			}

			if (!mustDownload)
			{
				var folder = Path.Combine(beeSettings.Zenvirel.LocalDataFolder, "Anagraphy");
				Directory.CreateDirectory(folder);
				var directories = Directory.GetDirectories(folder, "Anagraphy*");
				if (directories == null || directories.Length < 1)
					mustDownload = true;
				else
				{
					// GetDirectories returns full paths, so Combine yields directories[0]
					// unchanged, and that is simply the first entry returned.
					currentPath.Value = Path.Combine(folder, directories[0]);
					importer = new FileImporter(currentPath.Value);
				}
			}

			if (mustDownload)
				Task.Run(new Action(DownloadAndExtract));
		}
		void DownloadAndExtract()
		{
			// The check and the set happen under one lock, so a second caller returns at once
			// instead of downloading in parallel; the flag is cleared in finally.
			lock (orderCache.IsBusy)
			{
				if (orderCache.IsBusy.Value) return;
				orderCache.IsBusy.Value = true;
			}
			try
			{
				var now = DateTime.Now;
				var day = now;
				string folder = string.Empty;
				do
				{
					// Weekends are skipped, so a Sunday run tries Saturday, then Friday.
					if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
					{
						day = day.AddDays(-1d);
						continue;
					}
					var url = string.Format(beeSettings.Zenvirel.CMCPeriodsDataSource.ToString(), day.ToString("yyMMdd"));
					folder = Path.Combine(beeSettings.Zenvirel.LocalDataFolder, "Anagraphy");
					Directory.CreateDirectory(folder);
					// The zip is named from today's date even when an earlier day's file is
					// fetched.
					var zipFile = Path.Combine(folder, string.Format(beeSettings.Zenvirel.CMCZipFileName.ToString(), now.ToString("yyMMdd")));
					if (File.Exists(zipFile))
						File.Delete(zipFile);
					try
					{
						using (var wc = new WebClient())
							wc.DownloadFile(url, zipFile);
					}
					catch (Exception ex)
					{
						var webEx = ex as WebException;
						// A protocol error, such as a missing file for that day, is logged and the
						// loop tries the previous day; any other failure ends the run via the
						// outer catch.
						if (webEx == null || webEx.Status != WebExceptionStatus.ProtocolError)
							throw;
						Logger.DFZenvirel.Error(ex);
					}
					if (File.Exists(zipFile))
					{
						if (importer != null)
						{
							importer.Dispose();
							importer = null;
						}
						var oldDirectories = Directory.GetDirectories(folder, "Anagraphy*");
						for (var i = 0; i < oldDirectories.Length; i++)
						{
							var oldDirectory = Path.Combine(folder, oldDirectories[i]);
							if (Directory.Exists(oldDirectory))
								Directory.Delete(oldDirectory, true);
						}
						folder = Path.Combine(folder, string.Format(@"Anagraphy{0}", now.ToString("yyyyMMdd")));
						if (Directory.Exists(folder))
							Directory.Delete(folder, true);
						Directory.CreateDirectory(folder);
						ZipFile.ExtractToDirectory(zipFile, folder);
						File.Delete(zipFile);
						break;
					}
					day = day.AddDays(-1d);
				}
				while (true);
				currentPath.Value = folder;
				beeSettings.Zenvirel.LastAnagraphyDownload = now.ToString("yyyyMMdd");
			}
			catch (Exception ex) { Logger.DFZenvirel.Error(ex); }
			finally
			{
				orderCache.IsBusy.Value = false;
				// This runs even after a failure, so the importer restarts on the previous
				// currentPath.
				if (importer != null)
					importer.Dispose();
				importer = new FileImporter(currentPath.Value);
				importer.StartBackgroundWork(currentPath.Value);
			}
		}

		#region LOG
		/// <summary>
		/// Writes one line per message as its error level, a space, then its data; a null order
		/// gives an empty string.
		/// </summary>
		static string FormatOrder(Order order)
		{
			if (order == null) return string.Empty;
			var builder = new StringBuilder();
			foreach (var message in order.Message)
				builder.Append(message.ErrorLevel.ToString()).Append(" ").Append(message.Data).AppendLine();
			return builder.ToString();
		}
		#endregion
	}
}
