/*
 * Reads the running assembly's file version into public fields, then fetches a latest-version
 * string and release notes on a background task, storing them behind a shared lock. The callers
 * that wait on the fetch poll until the task sets the completion flag, which happens whether the
 * download succeeds or fails. LoadVersionInfo must run first, or those waiting callers never
 * return.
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
    /// <summary>
    /// A single lock guards both fetched strings and the completion flag, because the background
    /// task writes them while callers on other threads read them.
    /// </summary>
    private static readonly object Lock = new object();

    private static string _latestVersion = string.Empty;
    private static string _releaseNotes = string.Empty;

    /// <summary>
    /// This flag is set only in the task's finally block and is never reset.
    /// </summary>
    private static bool _fetchCompleted = false;

    public static string CurrentVersion = string.Empty;
    public static int MajorVersion = 1;
    public static int MinorVersion = 1;
    public static int BuildVersion = 1;
    public static int RevisionVersion = 1;

    private static bool IsFetchCompleted()
    {
      lock (Lock)
      {
        return _fetchCompleted;
      }
    }

    public static string GetLatestVersion()
    {
      lock (Lock)
      {
        return _latestVersion;
      }
    }

    public static void SetLatestVersion(string p)
    {
      lock (Lock)
      {
        _latestVersion = p;
      }
    }

    public static string GetReleaseNotes()
    {
      lock (Lock)
      {
        return _releaseNotes;
      }
    }

    public static void SetReleaseNotes(string p)
    {
      lock (Lock)
      {
        _releaseNotes = p;
      }
    }

    /// <summary>
    /// This returns false until the fetch finishes, even though RevisionVersion is assigned
    /// synchronously. For example, revision 3 after completion gives true.
    /// </summary>
    public static bool IsRevisionOdd()
    {
      if (!IsFetchCompleted())
        return false;
      return RevisionVersion % 2 != 0;
    }

    public static void LoadVersionInfo()
    {
      FileVersionInfo s = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
      CurrentVersion = s.FileVersion;
      MajorVersion = s.FileMajorPart;
      MinorVersion = s.FileMinorPart;
      BuildVersion = s.FileBuildPart;
      RevisionVersion = s.FilePrivatePart;
      Task.Factory.StartNew(delegate
        {
          string url = ResourceLookup.Ⴐ(14, typeof(brameDor.GlobalWorkspace), 7, 1178899008);
          try
          {
            using (var webClient = new WebClient())
            {
              var item = new StreamReader(webClient.OpenRead(url)).ReadToEnd();
              // A response of "2.0|notes" fills both strings. A response without a pipe leaves
              // both empty. Notes that contain a pipe are cut at the first one.
              var @string = item.Split(new[] { '|' });
              if (@string.Length >= 2)
              {
                SetLatestVersion(@string[0]);
                SetReleaseNotes(@string[1]);
              }
            }
          }
          catch (Exception ex)
          {
            Logger.Main.Error(ex);
          }
          finally
          {
            // Setting the flag in finally releases the waiting callers after a failed download as
            // well.
            lock (Lock)
            {
              _fetchCompleted = true;
            }
          }
        }
      );
    }

    public static bool IsUpdateAvailable()
    {
      // This polls every 10 ms with no timeout, so it blocks the calling thread.
      while (!IsFetchCompleted())
        Thread.Sleep(10);
      return string.Compare(GetReleaseNotes(), CurrentVersion) > 0;
    }

    public static bool CheckForUpdate()
    {
      while (!IsFetchCompleted())
        Thread.Sleep(10);
      // Parts are compared numerically when both versions parse; otherwise a text comparison is
      // used, where an empty fetched version sorts before any non-empty current version.
      var e = IsNewer(GetLatestVersion(), CurrentVersion);
      return e;
    }

    private static bool IsNewer(string latest, string current)
    {
      Version l, c;
      // For example, "1.10" against "1.9" parses, so the result is true, whereas a text comparison
      // would put "1.10" first and return false.
      if (Version.TryParse(latest, out l) && Version.TryParse(current, out c))
        return l > c;
      return string.Compare(latest, current) > 0;
    }
  }
}
