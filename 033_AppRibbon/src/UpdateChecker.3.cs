/*
 * Reads the running assembly's file version, then fetches a pipe-separated text file on a
 * background task and stores its first two fields as a release URL and release notes. The two
 * strings and the completion flag are read under one lock, and the flag is set when the fetch
 * ends, whether it succeeded, returned early or threw. StartVersionCheck must run first: the
 * availability queries block until the flag is set, and IsRevisionOdd reports false until then.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using zalneBex;

namespace App.Ribbon
{
    internal static class UpdateChecker
    {
        private const string VersionFileUrl = "https://updates.example/version.txt";

        /// <summary>
        /// Taken by every accessor below, so reads of the release strings and of the completion
        /// flag from other threads go through it.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static string releaseUrl = string.Empty;
        private static string releaseNotes = string.Empty;
        private static bool checkCompleted = false;

        public static string CurrentVersion = string.Empty;
        /// <summary>
        /// These parts default to 1 until StartVersionCheck overwrites them from the assembly's
        /// file version.
        /// </summary>
        public static int MajorVersion = 1;
        public static int MinorVersion = 1;
        public static int BuildNumber = 1;
        public static int RevisionNumber = 1;

        private static bool IsCheckCompleted()
        {
            lock (SyncRoot)
            {
                return checkCompleted;
            }
        }

        public static string GetReleaseUrl()
        {
            lock (SyncRoot)
            {
                return releaseUrl;
            }
        }

        public static void SetReleaseUrl(string value)
        {
            lock (SyncRoot)
            {
                releaseUrl = value;
            }
        }

        public static string GetReleaseNotes()
        {
            lock (SyncRoot)
            {
                return releaseNotes;
            }
        }

        public static void SetReleaseNotes(string value)
        {
            lock (SyncRoot)
            {
                releaseNotes = value;
            }
        }

        public static bool IsRevisionOdd()
        {
            // Before the check finishes the answer is false; a revision of 3 yields true only
            // afterwards.
            if (!IsCheckCompleted())
            {
                return false;
            }

            return RevisionNumber % 2 != 0;
        }

        public static void StartVersionCheck()
        {
            // The version fields are filled synchronously before the task starts, so they are
            // already set when this method returns.
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            CurrentVersion = versionInfo.FileVersion;
            MajorVersion = versionInfo.FileMajorPart;
            MinorVersion = versionInfo.FileMinorPart;
            BuildNumber = versionInfo.FileBuildPart;
            RevisionNumber = versionInfo.FilePrivatePart;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        string content = new StreamReader(client.OpenRead(VersionFileUrl)).ReadToEnd();
                        string[] parts = content.Split(new char[] { '|' });
                        // A reply without a pipe leaves both strings empty, and fields after the
                        // second are ignored, so "a|b|c" stores "a" and "b".
                        if (parts.Length < 2)
                        {
                            return;
                        }

                        SetReleaseUrl(parts[0]);
                        SetReleaseNotes(parts[1]);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
                finally
                {
                    // Set on every outcome, so waiting callers are released even after a network
                    // error.
                    checkCompleted = true;
                }
            });
        }

        public static bool IsNewerVersionAvailable()
        {
            // Polls every 10 ms with no timeout, so this only returns once StartVersionCheck has
            // been called and its task has finished.
            while (!IsCheckCompleted())
            {
                Thread.Sleep(10);
            }

            return string.Compare(GetReleaseNotes(), CurrentVersion) > 0;
        }

        public static bool IsNewerReleaseAvailable()
        {
            while (!IsCheckCompleted())
            {
                Thread.Sleep(10);
            }

            return IsNewer(GetReleaseUrl(), CurrentVersion);
        }

        // Parts are compared numerically when both values parse as versions, so 10 ranks above 9;
        // otherwise the text comparison decides.
        private static bool IsNewer(string other, string current)
        {
            Version otherVersion, currentVersion;
            if (Version.TryParse(other, out otherVersion) && Version.TryParse(current, out currentVersion))
            {
                return otherVersion > currentVersion;
            }
            // A value such as "1.2.x" fails to parse, so the text comparison is used instead.
            return string.Compare(other, current) > 0;
        }
    }
}
