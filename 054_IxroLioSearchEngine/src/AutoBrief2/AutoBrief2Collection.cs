/*
 * Holds one process-wide list of AutoBrief2 items plus a name, loads them once from a
 * gzip-compressed file in a working directory, and can save them back there. The static
 * constructor picks that directory from AutoBriefSettings.IsEnabled, and when the setting is off
 * it deletes the directory instead of loading. CheckAndRun picks the briefs whose check passes and
 * runs them in order on one background thread, raising OnStartRun before and OnEndRun after.
 * Saving and loading share one layout: marker, version, name, count, then each brief, wrapped as a
 * single block by LoadSave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using zalneBex;
using IxroLio.Search.Engine.AutoBrief;

namespace IxroLio.Search.Engine.AutoBrief2 {
  public static class AutoBrief2Collection {
    /// <summary>
    /// Runs once before any member is first used; load errors are logged and the out exception is
    /// dropped, so a missing or unreadable file leaves Briefs empty and Name null.
    /// </summary>
    static AutoBrief2Collection() {
      Name = null;
      Briefs = new List<AutoBrief2>();
      if (AutoBriefSettings.IsEnabled) {
        AutoBriefWorkingDirectory =
          Path.Combine(Resources.Search.データディレクトリ,
                       Resources.AutoBrief.AutoBriefData);
        Directory.CreateDirectory(AutoBriefWorkingDirectory);
        System.Exception oe = default;
        LoadFromFile(GetSettingsFilePath(), true, out oe);
        return;
      }
      // With the feature off, the directory lies under the application root and any data already
      // there is removed recursively, so nothing is loaded.
      AutoBriefWorkingDirectory =
        Path.Combine(Resources.Search.APP_ROOT_DIRECTORY,
                     Resources.AutoBrief.AutoBriefData);
      if (Directory.Exists(AutoBriefWorkingDirectory)) {
        Directory.Delete(AutoBriefWorkingDirectory, true);
      }
    }
    public static String Name { get; set; }
    public static List<AutoBrief2> Briefs { get; }
    public static String AutoBriefWorkingDirectory { get; private set; }
    public static event EventHandler<OnStartRunEventArgs> OnStartRun;
    public static event EventHandler<EventArgs>           OnEndRun;
    public static event EventHandler<OnRunnerStateChangedEventArgs> OnRunnerStateChanged;
    /// <summary>
    /// Returns whatever CtsCancel holds on the shared args once every handler has run.
    /// </summary>
    public static CancellationTokenSource FireOnStartRun() {
      var args = new OnStartRunEventArgs();
      OnStartRun?.Invoke(null, args);
      return args.CtsCancel;
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void FireOnEndRun() {
      OnEndRun?.Invoke(null, EventArgs.Empty);
    }
    /// <summary>
    /// Handlers run on the caller's thread; the nullable counts let a state be reported without any
    /// progress numbers.
    /// </summary>
    internal static void FireOnRunnerStateChanged(String state,
                                                  String underlyingName,
                                                  Int32? total,
                                                  Int32? completed) {
      var args  = new OnRunnerStateChangedEventArgs();
      args.State          = state;
      args.UnderlyingName = underlyingName;
      args.Total          = total;
      args.Completed      = completed;
      OnRunnerStateChanged?.Invoke(null, args);
    }
    public static void CheckAndRun() {
      // The briefs are picked on the calling thread, so the list the runner walks is fixed before
      // it starts; null entries are skipped.
      var ourBriefsInScope = new List<AutoBrief2>();
      foreach (var brief in Briefs) {
        if (brief == null)
          continue;
        if (brief.CheckIfAutoBriefShouldRun()) {
          ourBriefsInScope.Add(brief);
        }
      }
      // When no brief qualifies, neither event is raised and no thread is started.
      if (ourBriefsInScope.Count > 0) {
        var onStartRunEve = new OnStartRunEventArgs();
        OnStartRun?.Invoke(null, onStartRunEve);
        var runnerThr =
          new Thread(() => {
                       foreach (var brief in ourBriefsInScope) {
                         if (brief == null)
                           continue;
                         // Every brief gets the same cancellation source from the OnStartRun args,
                         // so one cancel applies to the whole run.
                         brief.RunBrief(onStartRunEve.CtsCancel);
                       }
                       OnEndRun?.Invoke(null, EventArgs.Empty);
                     });
        runnerThr.Priority = ThreadPriority.BelowNormal;
        // As a background thread it does not keep the process alive at exit.
        runnerThr.IsBackground = true;
        runnerThr.Name         = nameof(runnerThr);
        runnerThr.Start();
      }
    }
    static String GetSettingsFilePath() {
      return Path.Combine(AutoBriefWorkingDirectory, "AutoBrief2.dat");
    }
    public static void SaveSettings() {
      SaveToFile(GetSettingsFilePath());
    }
    internal static void WriteToBinaryWriter(BinaryWriter bw) {
      if (bw == null)
        return;
      // The fields go into a memory stream first so that LoadSave.Write receives the whole block
      // at once.
      using (var msob = new MemoryStream()) {
        using (var bw1 = new BinaryWriter(msob)) {
          bw1.Write(0x2b6d50b9);
          bw1.Write(1);
          // BinaryWriter.Write(String) throws on null, so a null Name is stored as the empty
          // string and stays empty afterwards.
          if (Name == null) {
            Name = String.Empty;
          }
          bw1.Write(Name);
          var count = Briefs.Count;
          bw1.Write(count);
          if (count > 0) {
            foreach (var brief in Briefs) {
              bw1.Write(brief);
            }
          }
          calneVo.LoadSave.Write(bw, msob);
        }
      }
    }
    internal static void ReadFromBinaryReader(BinaryReader br) {
      if (br == null)
        return;
      using (var msnb = new MemoryStream()) {
        // The block that WriteToBinaryWriter wrote through LoadSave.Write is read back whole before
        // any field is parsed.
        calneVo.LoadSave.Read(br, msnb);
        msnb.Seek(0L, SeekOrigin.Begin);
        using (var br3 = new BinaryReader(msnb)) {
          // The loop body runs only once; if the marker does not match, Name and Briefs keep their
          // current contents.
          while (true) {
            if (br3.ReadInt32() == 0x2b6d50b9) {
              // The version is read only to move past it.
              var num5 = br3.ReadInt32();
              Name = br3.ReadString();
              // Briefs is cleared only after the marker matches; entries that read back as null
              // are dropped, so the list can end up shorter than the stored count.
              Briefs.Clear();
              var num2 = br3.ReadInt32();
              if (num2 > 0) {
                for (var index = 0; index < num2; ++index) {
                  var deserializeNullable = br3.ReadAutoBrief2();
                  if (deserializeNullable == null)
                    continue;
                  Briefs.Add(deserializeNullable);
                }
              }
            }
            break;
          }
        }
      }
    }
    public static void LoadFromFile(String fileName, Boolean logErrors,
                            out Exception outException) {
      outException = null;
      // A blank file name returns at once with outException still null.
      if (String.IsNullOrWhiteSpace(fileName))
        return;
      try {
        using (var fs = new FileStream(fileName,
                                       FileMode.Open, FileAccess.Read,
                                       FileShare.ReadWrite)) {
          using (var gzs = new GZipStream(
                                          fs, CompressionMode.Decompress
                                        , false)) {
            using (var br = new BinaryReader(gzs)) {
              ReadFromBinaryReader(br);
            }
          }
        }
      } catch (Exception ex) {
        outException = ex;
        if (logErrors) {
          Logger.Iceberg.Error(ex);
        }
      }
    }
    public static Boolean SaveToFile(String fileName) {
      Boolean retVal;
      try {
        // FileMode.Create replaces any existing file. Errors are logged and reported only through
        // the false return value.
        using (var fs = new FileStream(fileName, FileMode.Create)) {
          using (var gzs = new GZipStream(fs, CompressionMode.Compress,
                                          false)) {
            using (var bw = new BinaryWriter(gzs)) {
              WriteToBinaryWriter(bw);
            }
          }
        }
        retVal = true;
      } catch (Exception ex) {
        Logger.Iceberg.Error(ex);
        retVal = false;
      }
      return retVal;
    }
  }
}
