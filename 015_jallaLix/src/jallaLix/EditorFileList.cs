/*
 * Keeps in-memory caches of alert, expert and signal scripts loaded from .trd files in their
 * configured folders, and finds indicator scripts by scanning .otd files on demand. The reload
 * methods empty a cache and refill it from disk. The Get methods hand out clones of cached scripts
 * or a freshly loaded indicator, the file-name methods map a name back to a path, and the Edit
 * methods pass that path to the editor form. Alert and expert entries are keyed by FileName() of
 * each path, while signal entries are keyed by the full path, so each lookup builds its key to
 * match. A reload has to run before the cached Get and file-name methods can find anything.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using beeScripts;
using brameDor;
using zalneBex;
using calneVo;
using beeUI;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.Grid;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Controls;
using beeUserFunctionManager;
using beeDictionary;

namespace jallaLix
{
    public static class EditorFileList
    {
        /// <summary>
        /// Keyed by FileName() of each loaded path and filled only by ReloadAlerts.
        /// </summary>
        public static ConcurrentDictionary<string, AlertScript> alerts = new ConcurrentDictionary<string, AlertScript>();
        /// <summary>
        /// Keyed by FileName() of each loaded path and filled only by ReloadExperts.
        /// </summary>
        public static ConcurrentDictionary<string, ExpertScript> experts = new ConcurrentDictionary<string, ExpertScript>();
        /// <summary>
        /// Unlike the other two caches, this one is keyed by the full file path, which
        /// GetSignalFileName rebuilds when it looks a name up.
        /// </summary>
        public static ConcurrentDictionary<string, StrategyScript> signals = new ConcurrentDictionary<string, StrategyScript>();
        public static void ReloadAlerts()
        {
            ScriptBase script;
            // Clearing first means scripts whose files were deleted drop out of the cache, and the
            // loop then re-adds what is on disk.
            alerts.Clear();
            String folder = brameDorFolders.conditionsFolder;
            folder.CheckPath();
            foreach (String fileName in Directory.EnumerateFiles(folder, "*.trd"))
            {
                // Each file is loaded in its own try, so one unreadable file is logged and skipped
                // while the rest still load.
                try
                {
                    script = ScriptBase.LoadFromFile<AlertScript>(fileName);
                    // A load that yields no AlertScript, such as null, is skipped without logging.
                    if (script is AlertScript)
                    {
                        // TryAdd keeps the first script when two paths give the same key, and
                        // later ones are dropped silently.
                        alerts.TryAdd(fileName.FileName(), script as AlertScript);
                    }
                }
                catch (Exception error)
                {
                    ctlEditorExpert.Logger.Error("Erorr loading: " + fileName, error);
                }
            }
        }
        public static void ReloadExperts()
        {
            ScriptBase script;
            experts.Clear();
            String folder = brameDorFolders.expertFolder;
            folder.CheckPath();
            foreach (String fileName in Directory.EnumerateFiles(folder, "*.trd"))
            {
                try
                {
                    // Loading, type filtering and duplicate handling follow the same rules as
                    // ReloadAlerts.
                    script = ScriptBase.LoadFromFile<ExpertScript>(fileName);
                    if (script is ExpertScript)
                    {
                        experts.TryAdd(fileName.FileName(), script as ExpertScript);
                    }
                }
                catch (Exception error)
                {
                    ctlEditorExpert.Logger.Error("Erorr loading: " + fileName, error);
                }
            }
        }
        public static void ReloadSignals()
        {
            ScriptBase script;
            signals.Clear();
            string folder = brameDorFolders.strategyFolder;
            folder.CheckPath();
            foreach (string fileName in System.IO.Directory.EnumerateFiles(folder, "*.trd"))
            {
                try
                {
                    script = ScriptBase.LoadFromFile<StrategyScript>(fileName);
                    if (script is StrategyScript)
                    {
                        // Stored under the full path, not the short name used by the other caches.
                        signals.TryAdd(fileName, script as StrategyScript);
                    }
                }
                catch (Exception error)
                {
                    ctlEditorExpert.Logger.Error("Erorr loading: " + fileName, error);
                }
            }
        }

        public static AlertScript GetAlert(string name)
        {
            object result = null;

            // A missing name and a null cached entry both give null.
            if (alerts.ContainsKey(name))
            {
                result = alerts[name];
                if (result == null)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            // Callers get a clone, not the cached instance itself.
            return (AlertScript)(result as AlertScript).Clone();
        }
        public static ExpertScript GetExpert(string name)
        {
            object result = null;

            if (experts.ContainsKey(name))
            {
                result = experts[name];
                if (result == null)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            // As in GetAlert, the caller receives a clone of the cached expert.
            return (ExpertScript)(result as ExpertScript).Clone();
        }
        public static StrategyScript GetSignal(string name)
        {
            ScriptBase result = null;

            if (signals.ContainsKey(name))
            {
                result = signals[name];
                // The type test also covers a null entry, since null is not a StrategyScript.
                if (!(result is StrategyScript))
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            return (StrategyScript)(result as StrategyScript).Clone();

        }
        public static IndicatorScript GetIndicator(string name, out string fileName)
        {
            // Stays empty when no file matches, which goes with the null return.
            fileName = string.Empty;

            // Scans the indicator folder and all its subfolders on every call; nothing here is
            // cached.
            string[] files = Directory.GetFiles(brameDorFolders.indicatorFolder, "*.otd", SearchOption.AllDirectories);

            for (int i = 0; i < files.Length; i++)
            {
                // Names are compared trimmed and lowercased, so " RSI " matches a file whose
                // FileName() is "rsi", and the first match in array order wins.
                if (files[i].FileName().Trim().ToLower() == name.Trim().ToLower())
                {
                    IndicatorScript result = null;

                    // The file is decrypted and loaded with a fixed key, and a new IndicatorScript
                    // is then built from the result.
                    result = ScriptBase.LoadEncriptedScriptBaseFromFile<IndicatorScript>(files[i], "!2@3#4$%6^87&9(0710").Get_ScriptBase();

                    fileName = files[i];

                    IndicatorScript script = new IndicatorScript(result);

                    // Replace black or white colours with one that contrasts with the canvas
                    if (script is IndicatorScript)
                    {
                        if (script.Outputs != null)
                        {
                            // The replacement colour is derived from the current metro canvas
                            // colour by GetInverseColor.
                            Color canvasColor = ctlEditorFunction.GetInverseColor(StyleManager.MetroColorGeneratorParameters.CanvasColor, '\u03F7', 961);

                            foreach (TIndicatorOutput output in script.Outputs)
                            {
                                if (output != null)
                                {
                                    Color DefaultColor = output.DefaultColor;

                                    // Only exact pure black or pure white in RGB counts, and alpha
                                    // is ignored, so (A200,R0,G0,B0) is replaced but
                                    // (A255,R1,G0,B0) is kept.
                                    if ((DefaultColor.R == 0 && DefaultColor.G == 0 && DefaultColor.B == 0) ||
                                        (DefaultColor.R == 255 && DefaultColor.G == 255 && DefaultColor.B == 255))
                                    {
                                        // FromArgb(alpha, color) keeps the output's own alpha and
                                        // takes red, green and blue from canvasColor, so
                                        // (A200,R0,G0,B0) becomes alpha 200 with the
                                        // canvas-derived RGB.
                                        output.DefaultColor = Color.FromArgb(DefaultColor.A, canvasColor);
                                    }
                                }
                            }
                        }
                    }

                    return script;
                }
            }
            return null;
        }

        public static string GetAlertFileName(string name)
        {
            // A path is returned only when the name is cached, and it is rebuilt from the folder
            // and name with ".trd" appended rather than read from the cache.
            if (alerts.ContainsKey(name))
            {
                string folder = brameDorFolders.conditionsFolder;
                folder.CheckPath();
                return Path.Combine(folder, $"{name}{".trd"}");
            }
            return string.Empty;
        }
        public static string GetExpertFileName(string name)
        {
            if (experts.ContainsKey(name))
            {
                string folder = brameDorFolders.expertFolder;
                folder.CheckPath();
                return Path.Combine(folder, $"{name}{".trd"}");
            }
            return string.Empty;
        }
        public static string GetSignalFileName(string name)
        {
            string folder = brameDorFolders.strategyFolder;
            folder.CheckPath();
            // The key is built by plain concatenation of folder, name and ".trd", so only a stored
            // full path of exactly that form is found.
            string fileName = folder + (name + ".trd");
            if (signals.ContainsKey(fileName))
            {
                return fileName;

            }
            return string.Empty;
        }
        public static string GetIndicatorFileName(string name)
        {
            // Uses the same search and name rules as GetIndicator but does not load anything,
            // returning the first matching full path.
            string[] files = Directory.GetFiles(brameDorFolders.indicatorFolder, "*.otd", SearchOption.AllDirectories);

            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].FileName().Trim().ToLower() == name.Trim().ToLower())
                {
                    return $"{files[i]}";
                }
            }
            return string.Empty;
        }

        public static void EditAlert(string name)
        {
            string fileName = GetAlertFileName(name);
            // An empty path means the name was not found, so the editor is not opened.
            if (string.IsNullOrEmpty(fileName)) return;
            frmEditor.Instance.OpenAlert(fileName);
        }
        public static void EditExpert(string name)
        {
            string fileName = GetExpertFileName(name);
            if (string.IsNullOrEmpty(fileName)) return;
            frmEditor.Instance.OpenExpert(fileName);
        }
        public static void EditSignal(string name)
        {
            string fileName = GetSignalFileName(name);
            if (string.IsNullOrEmpty(fileName)) return;
            frmEditor.Instance.OpenSignal(fileName);
        }
        public static void EditIndicator(string name)
        {
            string fileName = GetIndicatorFileName(name);
            // Indicator paths come from a disk scan, so this works even if no reload has run.
            if (string.IsNullOrEmpty(fileName)) return;
            frmEditor.Instance.OpenIndicator(fileName);
        }
    }
}
