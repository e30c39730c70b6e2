/*
 * Reads the running assembly's file version, then fetches a remote text file on a background task
 * and splits it on '|' into a latest version and a download URL. The getters and setters guard
 * those two values with a shared lock. The waiting methods sleep in 10 ms steps until the fetch
 * finishes, whether it succeeded or failed. StartVersionCheck must run first; otherwise nothing
 * sets the completion flag and the waits never return.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using zalneBex;

namespace App.Ribbon;

internal static class VersionChecker
{
	private static readonly object SyncRoot = new object();

	private static string latestVersion = string.Empty;

	private static string downloadUrl = string.Empty;

	private static bool checkCompleted = false;

	public static string CurrentVersion = string.Empty;

	public static int VersionMajor = 1;

	public static int VersionMinor = 1;

	public static int VersionBuild = 1;

	public static int VersionRevision = 1;

	private static bool IsCheckCompleted()
	{
		lock (SyncRoot)
		{
			return checkCompleted;
		}
	}

	public static string GetLatestVersion()
	{
		lock (SyncRoot)
		{
			return latestVersion;
		}
	}

	public static void SetLatestVersion(string value)
	{
		lock (SyncRoot)
		{
			latestVersion = value;
		}
	}

	public static string GetDownloadUrl()
	{
		lock (SyncRoot)
		{
			return downloadUrl;
		}
	}

	public static void SetDownloadUrl(string value)
	{
		lock (SyncRoot)
		{
			downloadUrl = value;
		}
	}

	public static bool IsRevisionOdd()
	{
		// Before the fetch finishes this reports false even for an odd revision, so revision 3
		// yields true only afterwards.
		if (!IsCheckCompleted())
		{
			return false;
		}
		return VersionRevision % 2 != 0;
	}

	public static void StartVersionCheck()
	{
		FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
		CurrentVersion = versionInfo.FileVersion;
		VersionMajor = versionInfo.FileMajorPart;
		VersionMinor = versionInfo.FileMinorPart;
		VersionBuild = versionInfo.FileBuildPart;
		VersionRevision = versionInfo.FilePrivatePart;
		// The fetch runs on a pool thread, so this returns at once, with the version fields
		// already set.
		Task.Run(new Action(FetchVersionInfo));
	}

	public static bool IsDownloadUrlNewer()
	{
		// Blocks the caller until the fetch's finally block runs.
		while (!IsCheckCompleted())
		{
			Thread.Sleep(10);
		}
		return string.Compare(GetDownloadUrl(), CurrentVersion) > 0;
	}

	public static bool IsLatestVersionNewer()
	{
		while (!IsCheckCompleted())
		{
			Thread.Sleep(10);
		}
		return UpdateChecker.IsNewer(GetLatestVersion(), CurrentVersion);
	}

	private static void FetchVersionInfo()
	{
		string url = "https://updates.example/version.txt";
		try
		{
			using WebClient webClient = new WebClient();
			string text = new StreamReader(webClient.OpenRead(url)).ReadToEnd();
			string[] parts = text.Split(new char[1] { '|' });
			// A reply with no '|' leaves both values empty, and text after a second '|' is
			// ignored, so "2.0|x|y" gives "2.0" and "x".
			if (parts.Length >= 2)
			{
				SetLatestVersion(parts[0]);
				SetDownloadUrl(parts[1]);
			}
		}
		catch (Exception e)
		{
			Logger.Main.Error(e);
		}
		finally
		{
			// Set on success and failure alike, so waiters are released even when the download
			// throws.
			checkCompleted = true;
		}
	}
}
