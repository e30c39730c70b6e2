/*
 * Keeps a process-wide static list of AutoBriefData items and stores it as a gzip-compressed
 * binary file in a working directory. The static constructor picks that directory. When
 * Runner.IsRunning is true, it uses a "0" folder under the temp path, loads the saved list and
 * extracts the embedded zip resource there. Otherwise it deletes the "0" folder under the app data
 * folder. Saving goes SaveToFile, then SaveData; loading goes LoadFromFile, then LoadData.
 * CheckAndRun picks the items Runner.ShouldRun accepts, raises OnStartRun so handlers can supply a
 * CancellationTokenSource, runs the items on a background thread and then raises OnEndRun.
 */
using zalneBex;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Threading;

namespace IxroLio.Search.Engine.AutoBrief
{
    public static class AutoBriefCollection
    {
        /// <summary>
        /// SaveData writes this first and LoadData checks it first; if a stream's first Int32
        /// differs, the stream is ignored and Items is left unchanged.
        /// </summary>
        private const int HeaderMagic = 174712743;

        public static List<AutoBriefData> Items { get; private set; }
        public static string AutoBriefWorkingDirectory { get; private set; }

        [SecuritySafeCritical]
        static AutoBriefCollection()
        {
            // Created before any load, so LoadData has a list to clear and fill.
            Items = new List<AutoBriefData>();

            if (Runner.IsRunning)
            {
                // Must be assigned before GetFileName is called, because the data file path is
                // built from this directory.
                AutoBriefWorkingDirectory = Path.Combine(System.IO.Path.GetTempPath(), "0");
                Directory.CreateDirectory(AutoBriefWorkingDirectory);

                Exception loadException;
                // Errors are logged and the returned exception is dropped, so startup carries on
                // with whatever Items holds.
                LoadFromFile(GetFileName(), true, out loadException);

                // Unpack doc files
                using (var resMemoryStream = new MemoryStream())
                {
                    // The resource bytes are copied into a seekable stream because ZipArchive in
                    // Read mode seeks to the archive's central directory.
                    resMemoryStream.Write(IxroLio.Search.Engine.Resources.AutoBrief.AutoBriefDocs, 0, IxroLio.Search.Engine.Resources.AutoBrief.AutoBriefDocs.Length);
                    resMemoryStream.Seek(0, SeekOrigin.Begin);

                    using (var zipArchive = new ZipArchive(resMemoryStream, ZipArchiveMode.Read))
                    {
                        foreach (var entry in zipArchive.Entries)
                        {
                            var targetFilePath = Path.Combine(AutoBriefWorkingDirectory, entry.FullName);
                            // Overwrite is true, so each startup replaces extracted files that
                            // have the same name.
                            entry.ExtractToFile(targetFilePath, true);
                        }
                    }
                }
            }
            else
            {
                // The deletion is recursive, and the folder is not recreated here.
                AutoBriefWorkingDirectory = Path.Combine(calneVo.UserFolders.AppData, "0");
                if (Directory.Exists(AutoBriefWorkingDirectory))
                    Directory.Delete(AutoBriefWorkingDirectory, true);
            }
        }

        #region Events
        /// <summary>
        /// Handlers may set CtsCancel on the args; whatever value is left after all handlers return
        /// is the one used, so with several handlers the last assignment wins.
        /// </summary>
        public static event EventHandler<OnStartRunEventArgs> OnStartRun;
        public static event EventHandler<EventArgs> OnEndRun;
        public static event EventHandler<OnRunnerStateChangedEventArgs> OnRunnerStateChanged;
        #endregion Events

        #region Manage items collection
        public static void Add(AutoBriefData item)
        {
            Items.Add(item);
        }

        public static void Remove(AutoBriefData item)
        {
            Items.Remove(item);
        }

        public static void Clear()
        {
            Items.Clear();
        }
        #endregion Manage items collection

        #region Experimental

        public static bool Save()
        {
            // Returns true only when the whole file write completes; failures are logged instead
            // of thrown.
            var result = SaveToFile(GetFileName());
            return result;
        }

        /// <summary>
        /// Experimental
        /// </summary>
        public static void CheckAndRun()
        {
            // Items are selected on the calling thread, so the worker thread uses this snapshot
            // rather than Items itself.
            var list2Run = new List<AutoBriefData>();
            foreach (var item in Items)
                if (item is AutoBriefData)
                    if (Runner.ShouldRun(item))
                        list2Run.Add(item);

            if (list2Run.Count > 0)
            {
                // CtsCancel stays null unless a handler sets it, and null is then passed to every
                // Runner.Run call.
                var cancelEventArgs = new OnStartRunEventArgs() { CtsCancel = null };
                OnStartRun?.Invoke(null, cancelEventArgs);

                // Items run one after another in list order, and OnEndRun is raised from this
                // worker thread once the last run returns.
                var t = new Thread(() =>
                {
                    foreach (var f in list2Run)
                        Runner.Run(f, cancelEventArgs.CtsCancel);

                    OnEndRun?.Invoke(null, EventArgs.Empty);
                });

                t.Priority = ThreadPriority.BelowNormal;
                // A background thread does not keep the process alive, so runs still in progress
                // end when the application exits.
                t.IsBackground = true;
                t.Name = "AutoBrief";
                t.Start();
            }
        }

        /// <summary>
        /// Experimental
        /// </summary>
        /// <returns>TokenSource for token to listen to in order to cancel execution</returns>
        public static CancellationTokenSource FireOnStartRun()
        {
            // Same start sequence as CheckAndRun but without a thread, for callers that run items
            // themselves; pair it with FireOnEndRun.
            var cancelEventArgs = new OnStartRunEventArgs() { CtsCancel = null };
            OnStartRun?.Invoke(null, cancelEventArgs);
            return cancelEventArgs.CtsCancel;
        }

        /// <summary>
        /// Experimental
        /// </summary>
        public static void FireOnEndRun()
        {
            OnEndRun?.Invoke(null, EventArgs.Empty);
        }
        #endregion Experimental

        #region Events trigger
        internal static void FireOnRunnerStateChanged(string state, string underlyingName, int? total = null, int? completed = null)
        {
            // Total and Completed stay null when not passed, for example a state change that
            // carries no progress.
            var eventArgs = new OnRunnerStateChangedEventArgs()
            {
                State = state,
                UnderlyingName = underlyingName,
                Total = total,
                Completed = completed
            };
            OnRunnerStateChanged?.Invoke(null, eventArgs);
        }
        #endregion Events trigger

        #region Save and Load

        internal static void SaveData(BinaryWriter writer)
        {
            if (writer == null)
                return;

            // The whole record is built in memory first and then copied to the target stream in
            // one step.
            using (var streamTmp = new MemoryStream())
            {

                using (var writerTmp = new BinaryWriter(streamTmp))
                {
                    writerTmp.Write(HeaderMagic);
                    // Format version 1; LoadData reads it but does not act on it.
                    writerTmp.Write(1);

                    // Write the list's length
                    var length = Items.Count;
                    writerTmp.Write(length);

                    if (length > 0)
                    {
                        foreach (var item in Items)
                            SerializationSupport.Write(writerTmp, item);
                    }

                    // WriteTo copies the full buffer whatever its position. The layout is magic,
                    // version, count, then each item.
                    streamTmp.WriteTo(writer.BaseStream);
                }
            }
        }

        internal static void LoadData(BinaryReader reader)
        {
            if (reader == null)
                return;

            using (var streamTmp = new MemoryStream())
            {
                // The rest of the decompressed source is copied into memory so it is parsed from a
                // seekable stream.
                reader.BaseStream.CopyTo(streamTmp);
                streamTmp.Seek(0, SeekOrigin.Begin);

                using (var readerTmp = new BinaryReader(streamTmp))
                {
                    var magic = SerializationSupport.ReadInt32(readerTmp); // read the magic number to be sure
                    if (magic == HeaderMagic)
                    {
                        SerializationSupport.ReadInt32(readerTmp); //read the version

                        // Items is cleared only after the magic matches, so a stream in another
                        // format keeps the existing items.
                        Items.Clear();

                        int length = SerializationSupport.ReadInt32(readerTmp);

                        // A count of zero or less gives an empty list.
                        if (length > 0)
                            for (int i = 0; i < length; i++)
                            {
                                var obj = SerializationSupport.ReadAutoBriefData(readerTmp);
                                // Results that are null or not AutoBriefData are skipped, so Items
                                // can end up with fewer entries than the stored count.
                                if (obj is AutoBriefData)
                                    Items.Add(obj as AutoBriefData);
                            }
                    }
                }
            }
        }

        public static void LoadFromFile(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;
            // A null or empty name does nothing and leaves outException null.
            if (string.IsNullOrEmpty(fileName))
                return;

            try
            {
                // FileShare.ReadWrite lets the file open while other handles have it open for
                // writing; the gzip layer matches SaveToFile.
                using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var gz = new GZipStream(fs, CompressionMode.Decompress, false))
                using (var reader = new BinaryReader(gz))
                    LoadData(reader);
            }
            catch (Exception ex)
            {
                outException = ex;
                if (logErrors)
                    Logger.Instance.Error(ex);
            }
        }

        public static bool SaveToFile(string fileName)
        {
            bool result = false;

            try
            {
                // FileMode.Create truncates an existing file, so a failure partway through leaves
                // a partial file and the method returns false.
                using (var fs = new FileStream(fileName, FileMode.Create))
                using (var gz = new GZipStream(fs, CompressionMode.Compress, false))
                using (var writer = new BinaryWriter(gz))
                    SaveData(writer);

                // Reached only after the using chain is disposed, so errors raised while the gzip
                // data is flushed are caught too.
                result = true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
                result = false;
            }
            return result;
        }

        private static string GetFileName()
        {
            // Depends on AutoBriefWorkingDirectory, which the static constructor sets.
            return System.IO.Path.Combine(AutoBriefWorkingDirectory, "0");
        }

        #endregion Save and Load
    }
}
