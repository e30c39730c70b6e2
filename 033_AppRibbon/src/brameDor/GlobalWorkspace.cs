/*
 * Captures the state of the open main ribbon windows into one object, writes it to disk as a
 * gzip-compressed binary file, and reads it back to rebuild the windows. Saving runs
 * GetWorkspaceData, which collects each window's state keyed by window ID, then SaveToFile and
 * SerializeWorkspace. Loading runs LoadFromFile, ReadWorkspace and DeserializeWorkspace, after
 * which LoadFromFileAndApply checks data feeds and hands each saved window to an open or newly
 * created form. The serializer and deserializer share one field order and must change together.
 * The static helpers at the end each forward a single property access or call.
 */
using App.Ribbon;
using calneVo;
using zalneBex;
using lorriTix;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls.Sidebar;
using IxroLio.Classes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataManagerResources = brameDor.Resources.UserControls.DataManager;
namespace brameDor
{
	public partial class GlobalWorkspace
	{
		/// <summary>
		/// Saved window states keyed by window ID; keys must be unique, so GetWorkspaceData
		/// replaces colliding IDs before adding.
		/// </summary>
		public Dictionary<Guid, MainWindowWorkspace> MainWindows = new Dictionary<Guid, MainWindowWorkspace>();
		public ChartGroup[] ChartGroups;

		/// <summary>
		/// Builds a new list on every read from the distinct feed names across all windows,
		/// skipping null windows and null feed lists; the HashSet removes duplicates, so a feed
		/// used by three windows appears once, in no guaranteed order.
		/// </summary>
		public List<string> DataFeeds
		{
			get
			{
				HashSet<string> df = new HashSet<string>();
				foreach (var item in MainWindows)
				{
					if (item.Value == null)
						continue;
					if (item.Value.DataFeeds == null)
						continue;
					foreach (var df1 in item.Value.DataFeeds)
						df.Add(df1);
				}
				var list = new List<string>();
				list.AddRange(df.ToArray());
				return list;
			}
		}

	    public string Name = string.Empty;
        public static GlobalWorkspace GetWorkspaceData()
        {
            GlobalWorkspace Workspace = new GlobalWorkspace();
            HashSet<string> dataFeeds = new HashSet<string>();
            // Iterates a copied list of the window keys, so the loop does not enumerate the
            // InstanceCounts dictionary directly.
            List<MainRibbonForm> w = new List<MainRibbonForm>(MainRibbonForm.InstanceCounts.Keys);
            foreach (MainRibbonForm item in w)
            {
                if (item == null)
                    continue;
                // A window is left out of the workspace whenever either readiness check returns
                // true.
                if (TradingSettingsPanel.IsControlReady<Control>(item, 47, 50))
                    continue;
                if (TradingSettingsPanel.IsControlReady<Control>(item, 666, 646))
                    continue;
                // The same dataFeeds set is passed to every window's LoadWorkspace call.
                var data = item.LoadWorkspace(dataFeeds);
                while (Workspace.MainWindows.ContainsKey(data.WindowID))
                {
                    data.WindowID = Guid.NewGuid();//if windows are placed on top of each other and do not move, then the different windows get the same window ID
                    // The regenerated ID is pushed back to the window so its settings key matches
                    // the entry stored in the workspace.
                    item.SetSettingsKey(data.WindowID);
                }
                Workspace.MainWindows.Add(data.WindowID, data);
                ThemeSelectorControl.ExecuteCommand('\u030A', 877);
            }
            Workspace.ChartGroups = ChartGroup.Groups;
            Workspace.PaperTradingOnly = global::beeSettings.brameDor.PaperTradingOnly;
            return Workspace;
        }

        public bool PaperTradingOnly;

		public static void GetWorkspaceAndSaveToFile(
			string fileName
			)
		{
			// A null or empty name returns without saving anything.
			if (string.IsNullOrEmpty(fileName))
				return;
			var w = GetWorkspaceData();
			// GetWorkspaceData never returns null in the shown code, so this guard only matters if
			// that changes.
			if (!(w is GlobalWorkspace))
				return;
			// The workspace name is derived from the chosen file name and then stamped onto every
			// non-null window so each window carries the same workspace name.
			w.Name = Resources.Forms.FrmSettings.ResolveStringValue<string>(fileName, 1013, '\u03AC');
			foreach (var mdi in w.MainWindows)
			{
				if (mdi.Value != null)
				{
					mdi.Value.WorkspaceName = w.Name;
				}
			}
			w.SaveToFile(fileName);
		}
		public static void GetWorkspaceAndSaveToFile()
		{
			string FileName = string.Empty;

			FileName = RibbonIcebergStrategyVolatilityRealTimeImplied.ShowSaveDialog<string, string, string>(
				Localization.Workspaces + " (*.w2)|*.w2",
				brameDorFolders.workspaceFolder,
				"w2",
				'\u03D1',
				965
				);

			// An empty result means the save dialog was cancelled, so nothing is written.
			if (string.IsNullOrEmpty(FileName))
				return;
			GetWorkspaceAndSaveToFile(FileName);
		}
		public static void LoadFromFileAndApply(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return;
			if (!File.Exists(fileName))
				return;
			// If the file is not a readable workspace, two other loaders are tried in turn, a
			// WorkspaceData file and then an overspread scanner file; only when both fail is an
			// error logged and nothing applied.
			var w = LoadFromFile(fileName);
			if (!(w is GlobalWorkspace))
			{
				var workspaceData = OrderConfirmationControl.LoadWorkspaceFromFile<string>(fileName, '\u0365', 857);
				if (workspaceData is WorkspaceData)
				{
					MainRibbonForm.LoadWorkspace(workspaceData as WorkspaceData, File.GetLastWriteTime(fileName));
					return;
				}
				Exception error = null;
				var overspread = RibbonIcebergStrategySimpleGridAnalysis.LoadOverspreadFile<string>(fileName, true, ref error, 824, 812);
				if (overspread is OverspreadFileData)
				{
					MainRibbonForm.PopulateScanners(overspread as OverspreadFileData);
					return;
				}
				ctlSidebarExpert.LogError<string, Logger, object>(chartBacktest.GetLogger(234, 166), RibbonNew.DecodeString(15, null, 7, 1391151332), fileName, 147, '\u009D');
				return;
			}

			#region Verify existence of Data Feeds
			string Message = string.Empty;
			bool NoDataFeedConnected = false;
			// DataFeeds always returns a List<string>, so this type check passes; the check runs
			// before anything is changed, so a missing feed aborts the load with the current
			// windows untouched.
			object dfconn = w.DataFeeds;
			if (dfconn is List<string>)
			{
				NoDataFeedConnected = !DataFeed.DataManager.CheckAllDataFeedsConnected(dfconn as List<string>);
			}
			if (NoDataFeedConnected)
			{
				Message = calneVo.Localization.ErrorDataFeedNotInstalled(calneVo.Extensions.StringListJoin(dfconn as List<string>, ", "), calneVo.Localization.Continue);
				beeUI.beeDialogs.ShowTaskError(calneVo.Localization.CannotConnect, Message, true);
				return;
			}
			#endregion

			#region applying stuffs
			try
			{
				string label = Resources.Forms.FrmSettings.ResolveStringValue<string>(fileName, 113, '(');
				DateTime lastWrite = File.GetLastWriteTime(fileName);
				// Alerts stay off while windows are rebuilt; the finally block queues re-enabling
				// them with a 60000 delay, so they come back even when applying throws.
				global::ViewControlHelpers.SetAlertsEnabled(false, 'E', '~');
				MainRibbonForm.RefreshAllPanels();
				RibbonOverSpreadScanner.ApplyStartupSettings(true, 779, '\u037B');
				// Chart groups are only replaced when the file had some; a file saved with zero
				// groups deserializes to null and keeps the current groups.
				if (w.ChartGroups != null)
				{
					ChartGroup.Groups = w.ChartGroups;
				}
				RibbonBroker.SetPaperTradingOnly(w.PaperTradingOnly, '\u0240', '\u0211');
				bool anyConvertedFiles = false;
				// Saved windows are matched to open forms by position: the i-th non-null saved
				// entry goes to the i-th open form.
				var i = 0;
				foreach (var mdi in w.MainWindows)
				{
					if (mdi.Value == null)
						continue;
					MainRibbonForm form = null;
					// When there are fewer open forms than saved entries a new form is created and
					// shown; if the open count still has not grown, the entry is skipped without
					// advancing i.
					if (i >= MainRibbonForm.InstanceCounts.Count)
					{
						form = new MainRibbonForm();
						RibbonIcebergStrategyVolatilitySkew.ShowControl<Control>(form, '{', 20);
					}
					if (i >= MainRibbonForm.InstanceCounts.Count)
						continue;
					form = MainRibbonForm.InstanceCounts.Keys.ToArray()[i];
					i++;
					// Forms for which either readiness check returns true are skipped, but i has
					// already advanced, so the next saved entry goes to the next form.
					if (TradingSettingsPanel.IsControlReady<Control>(form, 62, 35))
						continue;
					if (TradingSettingsPanel.IsControlReady<Control>(form, 724, 712))
						continue;

					form.ApplyWorkspace(mdi.Value, false, lastWrite);
					form.Label = label;
					anyConvertedFiles |= mdi.Value.ConvertedFromOldFileFormats;
					ThemeSelectorControl.ExecuteCommand('\u00DE', 185);
				}

				// Entries flagged as converted from old file formats are applied a second time,
				// all into one extra new form, with the flag argument true; DoEvents lets the form
				// process messages between entries.
				if (anyConvertedFiles)
				{
					var form = new MainRibbonForm();
					form.RefreshDockItems();
					form.Show();
					foreach (var mdi in w.MainWindows)
					{
						if (mdi.Value == null)
							continue;
						if (!mdi.Value.ConvertedFromOldFileFormats)
							continue;
						form.ApplyWorkspace(mdi.Value, true, lastWrite);
						form.Label = label;
						Application.DoEvents();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Main.Error(ex);
			}
			finally
			{
				// Runs on success and failure alike: restores the color scheme and unpauses the
				// history download thread.
				MainRibbonForm.RefreshColorScheme();
				DataFeed.HistoryContextManager.PauseDownloadThread = false;
				DelayedActions.AddAction(60000, delegate { global::ViewControlHelpers.SetAlertsEnabled(true, '\u02E6', '\u02DD'); });
			}
			#endregion

		}
		public static void LoadFromFileAndApply()
		{
			string FileName = string.Empty;

			// The dialog also offers .s2 and .super.blob files; those do not parse as a workspace
			// and fall through to the fallback loaders in LoadFromFileAndApply.
			FileName = beeUI.Globals.OpenDialog(
				Localization.Workspaces + " (*.w2)|*.w2|" +
				Localization.Settings + " (*.s2)|*.s2|" +
				Localization.Strategy + " (*.super.blob)|*.super.blob",
				brameDorFolders.workspaceFolder,
				Localization.Open + " " + Localization.Workspace
				);
			if (string.IsNullOrEmpty(FileName))
				return;

			LoadFromFileAndApply(FileName);
		}
		
		#region workspace saving & loading codes
		/// <summary>
		/// Writes the whole workspace into a memory buffer first, then passes that buffer to
		/// LoadSave.Write together with the outer writer; ReadWorkspace undoes that wrapping before
		/// DeserializeWorkspace parses the same layout.
		/// </summary>
		internal void SerializeWorkspace(System.IO.BinaryWriter bw)
        {
            if (bw == null)
                return;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(ms))
                {
                    // Layout: marker int, format version 2, window count, then per window a
                    // 16-byte Guid and its state, chart group count and groups, Name,
                    // PaperTradingOnly.
                    binaryWriter.Write(370247172);
                    binaryWriter.Write(2);
                    // BinaryWriter.Write(string) throws on null, so a null Name is replaced before
                    // it is written at the end.
                    if (string.IsNullOrEmpty(Name))
                        Name = string.Empty;//crash avoid
                    binaryWriter.Write(MainWindows.Count);
                    foreach (var mdi in MainWindows)
                    {
                        // Guid.ToByteArray always yields 16 bytes, matching the ReadBytes(16) on
                        // load.
                        binaryWriter.Write(mdi.Key.ToByteArray());
                        BinaryStreamExtensions.WriteMainWindowWorkspace(binaryWriter, mdi.Value);
                    }

                    int l;
                    if (ChartGroups != null)
                        l = ChartGroups.Length;
                    else
                        l = 0;
                    // A null ChartGroups array is written as count 0, and the loader turns 0 back
                    // into null.
                    binaryWriter.Write(l);
                    if (l > 0)
                        for (var i = 0; i < l; i++)
                            ctlSidebarStrategy.WriteChartGroup<ChartGroup, System.IO.BinaryWriter>(binaryWriter, ChartGroups[i], 449, '\u018D');
                    binaryWriter.Write(Name);
                    binaryWriter.Write(PaperTradingOnly);
                    LoadSave.Write(bw, ms);
                }
            }
        }


        internal static GlobalWorkspace ReadWorkspace(System.IO.BinaryReader br)
        {
            if (br == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                Resources.Forms.frmOldFileFormatNotification.ReadSaveData<MemoryStream, System.IO.BinaryReader>(br, ms, 878, 893);
                return DeserializeWorkspace(ms);
            }
        }
		internal static GlobalWorkspace DeserializeWorkspace(MemoryStream ms)
		{
			//the writing and reading code must handle the same properties in the same exact order
			if (ms == null)
				return null;
			// The buffer is rewound because the filling step leaves the position at its end.
			ms.Seek(0, SeekOrigin.Begin);
			using (BinaryReader reader = new BinaryReader(ms))
			{
				// A wrong leading marker returns null, which LoadFromFileAndApply treats as "not a
				// workspace" and tries its other loaders.
				if (reader.ReadInt32() != 370247172)
					return null;
				var absVersion = reader.ReadInt32();
				GlobalWorkspace ws = new GlobalWorkspace();
				var l = reader.ReadInt32();
				for (var i = 0; i < l; i++)
				{
					var k = new Guid(reader.ReadBytes(16));
					var v = BinaryStreamExtensions.ReadMainWindowWorkspace(reader);
					if (v == null)
						continue;
					// When a Guid repeats, the later entry replaces the earlier one; entries whose
					// state reads as null are dropped.
					if (ws.MainWindows.ContainsKey(k))
						ws.MainWindows.Remove(k);
					ws.MainWindows.Add(k, v);
				}

				l = reader.ReadInt32();
				if (l <= 0)
				{
					ws.ChartGroups = null;
				}
				else
				{
					ws.ChartGroups = new ChartGroup[l];
					for (var i = 0; i < l; i++)
						ws.ChartGroups[i] = WelcomePanel.ReadChartGroupFrom<System.IO.BinaryReader>(reader, 140, 244);
				}
                ws.Name = reader.ReadString();
                // Version 1 files end after Name, so PaperTradingOnly keeps its default false for
                // them; version 2 and above read the trailing bool.
                if (absVersion > 1)
                    ws.PaperTradingOnly = reader.ReadBoolean();
                return ws;
			}
		}
		public void SaveToFile(string FileName)
		{
			// Data is written to a temporary file first so a failed write does not damage an
			// existing target file.
			string fileName = OrderConfirmationControl.CreateTempFilePath('a', 96);
			try
			{
				if (File.Exists(fileName))
				{
					File.Delete(fileName);
				}
				using (var fs = new FileStream(fileName, FileMode.Create)) //options: create/overwrite file
				{
					using (Stream stream = new GZipStream(fs, CompressionMode.Compress))
					{
						// Disposing the nested writers flushes and closes the gzip stream before
						// the file is moved; moving earlier could leave a truncated archive.
						using (BinaryWriter writer = new BinaryWriter(stream))
						{
							SerializeWorkspace(writer);
						}
					}
				}
				if (File.Exists(fileName))
				{
					try
					{
						if (File.Exists(FileName))
						{
							File.Delete(FileName);
						}
						// Replace the target by delete-then-move; if either step throws, the temp
						// file is copied over the target instead.
						System.IO.File.Move(fileName, FileName);
					}
					catch
					{
						File.Copy(fileName, FileName, true);
					}
				}
			}
			catch (Exception ex)
			{
				string extended_message = string.Format(DataManagerResources.GetLocalizedText(), ex.ExtendedMessage(-1));
				beeUI.beeDialogs.ShowTaskError(DataManagerResources.GetLocalizedLabel(), extended_message, true);
				Logger.Main.Error(ex);
			}
			finally
			{
				// The temp file is removed in every case, including after a successful copy
				// fallback.
				if (File.Exists(fileName))
				{
					System.IO.File.Delete(fileName);
				}
			}
		}
		/// <summary>
		/// Returns null on any read failure after logging it and showing an error dialog, and also
		/// when the content is not a workspace.
		/// </summary>
		public static GlobalWorkspace LoadFromFile(string FileName)
		{
			object g = null;
			try
			{

				using (var fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					bool compressed = true;
					if (fs.CanSeek)
					{
						fs.Seek(0, SeekOrigin.Begin);
						var firstByte = fs.ReadByte();
						var secondByte = fs.ReadByte();
						fs.Seek(0, SeekOrigin.Begin);
						// Files starting with the gzip header bytes 0x1F 0x8B are decompressed;
						// others are read as raw binary. A stream that cannot seek is assumed
						// compressed.
						if (firstByte == 0x1F && secondByte == 0x8B)
							compressed = true;
						else
							compressed = false;
					}
					if (compressed)
					{
						using (Stream stream = new GZipStream(fs, CompressionMode.Decompress))
						{
							using (BinaryReader reader = new BinaryReader(stream))
							{
								g = ReadWorkspace(reader);
							}
						}
					}
					else
					{
						using (BinaryReader reader = new BinaryReader(fs))
						{
							g = ReadWorkspace(reader);
						}
					}
				}
			}
			catch (Exception ex)
			{
				g = null;
				Logger.Main.Error(ex);
				beeUI.beeDialogs.ShowTaskError(
					DataManagerResources.GetLocalizedMessage(),
					string.Format(DataManagerResources.GetLocalizedCaption(), ex.Message),
					true
					);
			}
			return (g as GlobalWorkspace);
        }
		#endregion
        /// <summary>
        /// Leaves MainWindows empty, ChartGroups null, Name empty and PaperTradingOnly false.
        /// </summary>
        public GlobalWorkspace()
        {

        }

        internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, char selector1, char selector2) where T0 : TableLayoutPanel
        {
            return panel.RowStyles;
        }

        /// <summary>
        /// Picks a folder from the XOR of the selectors minus 12: selector1 5 and selector2 9 give
        /// 5 ^ 9 = 12, so 0, the temp path; a result of 1 gives the user profile; anything else
        /// returns null.
        /// </summary>
        internal static string ResolveBaseFolder(int selector1, short selector2)
        {
            switch ((selector2 ^ selector1) - 12)
            {
                case 0:
                    return Path.GetTempPath();
                case 1:
                    return UserFolders.UserProfile;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The folder is cast with as string, so a non-string argument reaches Directory.GetFiles
        /// as null.
        /// </summary>
        internal static string[] GetFilesInFolder<T0>(T0 folder, short selector1, short selector2) where T0 : class
        {
            return Directory.GetFiles(folder as string);
        }

        internal static void RegisterActiveChartHandler(miraFen.ctlChart.OnGetActiveChartDelegate handler, char selector1, char selector2)
        {
            miraFen.ctlChart.OnGetActiveChart += handler;
        }

        internal static DevComponents.DotNetBar.SuperGrid.GridPanel GetGridPanel<T0>(T0 element, int selector1, short selector2) where T0 : DevComponents.DotNetBar.SuperGrid.GridElement
        {
            return element.GridPanel;
        }

        internal static double ToOADateValue(ref DateTime date, short selector1, char selector2)
        {
            return date.ToOADate();
        }

        /// <summary>
        /// Returns true if the handle is signalled within the timeout; the selector arguments are
        /// not used.
        /// </summary>
        internal static bool WaitForHandle<T0>(T0 handle, int millisecondsTimeout, bool exitContext, short selector1, int selector2) where T0 : WaitHandle
        {
            return handle.WaitOne(millisecondsTimeout, exitContext);
        }

        internal static void SetContainerControl<T0, T1>(T0 item, T1 control, short selector1, int selector2) where T0 : DevComponents.DotNetBar.ControlContainerItem where T1 : Control
        {
            item.Control = control;
        }

        internal static string GetUnderlyingSymbol<T0>(T0 args, char selector1, int selector2) where T0 : IxroLio.Tools.LongShortPremiumIntelligence.AddOptionToStrategyEventArgs
        {
            return args.UnderlyingSymbolIdentifier;
        }

        internal static Rectangle GetWorkingArea(short selector1, int selector2)
        {
            return beeUI.Globals.ScreensWorkingArea;
        }

        internal static void SetSelectedChartGroup<T0, T1>(T0 chart, T1 group, char selector1, char selector2) where T0 : miraFen.ctlChart where T1 : ChartGroup
        {
            chart.SelectedChartGroup = group;
        }

        /// <summary>
        /// Chooses the property by (selector2 ^ selector1) - 13: selector1 1 and selector2 12 give
        /// 13 - 13 = 0, setting MinimizeRibbonText; 1 sets QatDialogOkButton; other values change
        /// nothing. A non-string text is assigned as null.
        /// </summary>
        internal static void SetRibbonButtonTexts<T0, T1>(T1 localization, T0 text, int selector1, char selector2) where T0 : class where T1 : DevComponents.DotNetBar.RibbonLocalization
        {
            switch ((selector2 ^ selector1) - 13)
            {
                case 0:
                    localization.MinimizeRibbonText = text as string;
                    break;
                case 1:
                    localization.QatDialogOkButton = text as string;
                    break;
            }
        }

        /// <summary>
        /// Same scheme offset by 65: selector1 64 and selector2 1 give 65, so 0 sets
        /// QatDialogCaption, 1 sets QatDialogRemoveButton, 2 sets QatRemoveItemText, and other
        /// values change nothing.
        /// </summary>
        internal static void SetQatDialogTexts<T0, T1>(T1 localization, T0 text, short selector1, short selector2) where T0 : class where T1 : DevComponents.DotNetBar.RibbonLocalization
        {
            switch ((selector2 ^ selector1) - 65)
            {
                case 0:
                    localization.QatDialogCaption = text as string;
                    break;
                case 1:
                    localization.QatDialogRemoveButton = text as string;
                    break;
                case 2:
                    localization.QatRemoveItemText = text as string;
                    break;
            }
        }

        internal static void SetButtonColorTable<T0>(T0 button, DevComponents.DotNetBar.eButtonColor color, short selector1, int selector2) where T0 : DevComponents.DotNetBar.ButtonX
        {
            button.ColorTable = color;
        }
	}
}
