/*
 * Checks in the background whether a newer release is available. StartUpdateCheck reads the
 * running assembly's version numbers, then starts a task that downloads text shaped like
 * "version|link". The task stores both parts and, whether or not the download works, sets the
 * completion flag. Two of the properties wait on that flag before comparing the fetched values
 * with ProductVersion, so StartUpdateCheck must be called first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using brameDor;

namespace App.Ribbon
{
    internal static partial class UpdateChecker
    {
        /// <summary>
        /// Guards the backing fields, which the background task writes while UI callers read them.
        /// </summary>
        private static readonly object SyncObject;
        private static string _LatestVersion;
        private static string _DownloadLink;
        /// <summary>
        /// Becomes true once, at the end of FetchUpdateInfo, whether the fetch succeeded or failed.
        /// </summary>
        private static bool _CheckCompleted;
        public static string ProductVersion;
        public static int FileMajorPart;
        public static int FileMinorPart;
        public static int FileBuildPart;
        public static int FilePrivatePart;

        #region proprietà
        private static bool CheckCompleted
        {
            get
            {
                lock (SyncObject)
                    return _CheckCompleted;
            }
        }

        public static string LatestVersion
        {
            get
            {
                lock (SyncObject)
                    return _LatestVersion;
            }
            set
            {
                lock (SyncObject)
                {
                    _LatestVersion = value;
                }
            }
        }

        public static string DownloadLink
        {
            get
            {
                lock (SyncObject)
                    return _DownloadLink;
            }
            set
            {
                lock (SyncObject)
                {
                    _DownloadLink = value;
                }
            }
        }

        public static bool HasOddPrivatePart
        {
            get
            {
                // Unlike the two properties below, this does not wait; it answers false until the
                // fetch ends. For example, a private part of 3 gives true and 4 gives false.
                if (!CheckCompleted)
                    return false;
                return FilePrivatePart % 2 != 0;
            }
        }

        public static bool IsDownloadLinkNewer
        {
            get
            {
                // Polls every 10 ms until the fetch finishes; if StartUpdateCheck was never
                // called, this loop never ends.
                while (!CheckCompleted)
                    Thread.Sleep(10);
                // This is a text comparison, not a numeric one: "1.9" ranks above "1.10" because
                // '9' sorts after '1'.
                return string.Compare(DownloadLink, ProductVersion) > 0;
            }
        }

        public static bool IsLatestVersionNewer
        {
            get
            {
                while (!CheckCompleted)
                    Thread.Sleep(10);
                return IsNewer(LatestVersion, ProductVersion);
            }
        }
        #endregion

        // Parts are compared numerically when both values parse as versions, so 10 ranks above 9;
        // otherwise the text comparison decides.
        internal static bool IsNewer(string other, string current)
        {
            Version otherVersion, currentVersion;
            if (Version.TryParse(other, out otherVersion) && Version.TryParse(current, out currentVersion))
                return otherVersion > currentVersion;
            return string.Compare(other, current) > 0;
        }

        [SecuritySafeCritical]
        static UpdateChecker()
        {
            // Until StartUpdateCheck runs, the version parts stay at 1 and the strings stay empty.
            SyncObject = new object();
            _LatestVersion = string.Empty;
            _DownloadLink = string.Empty;
            _CheckCompleted = false;
            ProductVersion = string.Empty;
            FileMajorPart = 1;
            FileMinorPart = 1;
            FileBuildPart = 1;
            FilePrivatePart = 1;
        }

        public static void StartUpdateCheck()
        {
            // Reads the version resource of the assembly file on disk, so the comparisons have the
            // current version before the fetch starts.
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            ProductVersion = versionInfo.ProductVersion;
            FileMajorPart = versionInfo.FileMajorPart;
            FileMinorPart = versionInfo.FileMinorPart;
            FileBuildPart = versionInfo.FileBuildPart;
            FilePrivatePart = versionInfo.FilePrivatePart;
            // The task is not awaited, so the caller returns at once; the only completion signal
            // is _CheckCompleted.
            Task.Run(() => FetchUpdateInfo());
        }

        private static void FetchUpdateInfo()
        {
            string updateUrl = frmCalcoliRapidi.DecodeString(1, 1569609847, 8);
            try
            {
                using (WebClient client = new WebClient())
                {
                    // Fields after the second are ignored; a reply with fewer than two parts
                    // leaves the stored values unchanged.
                    string content = new StreamReader(client.OpenRead(updateUrl)).ReadToEnd();
                    string[] parts = content.Split(new char[] { '|' });
                    if (parts.Length >= 2)
                    {
                        LatestVersion = parts[0];
                        DownloadLink = parts[1];
                    }
                }
            }
            catch (System.Exception sysErr)
            {
                // The error is logged and not rethrown, so the stored values keep whatever they
                // held before.
                zalneBex.Logger.Main.Error(sysErr);
            }
            finally
            {
                // Runs in finally so the waiting properties are released even when the download
                // throws.
                _CheckCompleted = true;
            }
        }
    }
}
