/*
 * Keeps the script editor in step with script files on disk and gives its forms shared helpers for
 * finding text, checking and saving parameters, substituting parameter values into script source,
 * validating, prompting to save and building alerts and expert advisors from stored scripts.
 * InitializeDirWatchers must run first: it attaches one watcher per script category, and each file
 * event stores a reload action in the shared actions dictionary under a fixed key per category,
 * replacing any action already stored under that key. A stored action for alerts, experts or
 * signals reloads that list through EditorFileList and then raises the matching change event. The
 * alert and expert builders take a script template, replace parameter names with values from a
 * grid or an AlertIdentification, and return a new object whose name lists those values.
 */
using calneVo;
using beeScriptEditor;
using beeScripts;
using brameDor;
using beeUserFunctionManager;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using FastColoredTextBoxNS;
using PrinoTec.EasyScript;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using beeOptimizer;

namespace jallaLix
{

    public static class EditorUtils
    {
        /// <summary>
        /// Created by InitializeDirWatchers; these five fields stay null until it has run.
        /// </summary>
        public static FileSystemWatcher functionDirWatcher;
        public static FileSystemWatcher alertDirWatcher;
        public static FileSystemWatcher expertDirWatcher;
        public static FileSystemWatcher signalDirWatcher;
        public static FileSystemWatcher indicatorDirWatcher;

        /// <summary>
        /// Key 1 holds the function action, 2 alerts, 3 experts, 4 signals and 5 indicators;
        /// because each handler overwrites its key, a burst of file events leaves at most one
        /// stored action per category.
        /// </summary>
        public static ConcurrentDictionary<int, Action> actions = new ConcurrentDictionary<int, Action>();

        #region events

        /// <summary>
        /// Each event is raised with a null sender and EventArgs.Empty, so handlers can't tell
        /// which file or kind of change caused it.
        /// </summary>
        public static event EventHandler OnAlertsChanged;
        public static event EventHandler OnExpertsChanged;
        public static event EventHandler OnSignalsChanged;
        public static event EventHandler OnIndicatorsChanged;

        /// <summary>
        /// The delegate is copied to a local before the null check, so a subscriber removed between
        /// the check and the call can't leave a null delegate to invoke.
        /// </summary>
        internal static void RaiseAlertsChanged()
        {
            var e = OnAlertsChanged;
            if (e == null)
                return;
            e(null, System.EventArgs.Empty);
        }

        internal static void RaiseExpertsChanged()
        {
            var e = OnExpertsChanged;
            if (e == null)
                return;
            e(null, System.EventArgs.Empty);
        }

        internal static void RaiseSignalsChanged()
        {
            var e = OnSignalsChanged;
            if (e == null)
                return;
            e(null, System.EventArgs.Empty);
        }

        internal static void RaiseIndicatorsChanged()
        {
            var e = OnIndicatorsChanged;
            if (e == null)
                return;
            e(null, System.EventArgs.Empty);
        }

        #endregion events

        #region code manipolation

        /// <summary>
        /// Each directory must exist, because the FileSystemWatcher constructor throws
        /// ArgumentException for a missing path; EnableRaisingEvents is set last on each watcher so
        /// that no event fires before all its handlers are attached.
        /// </summary>
        public static void InitializeDirWatchers(
                                   string functionDir,
                                    string alertDir,
                                    string expertDir,
                                    string signalDir,
                                    string indicatorDir)
        {

            functionDirWatcher = new FileSystemWatcher(functionDir, @"*.fxf");
            functionDirWatcher.Created += FunctionCreated;
            functionDirWatcher.Deleted += FunctionDeleted;
            functionDirWatcher.Renamed += FunctionRenamed;
            functionDirWatcher.Changed += FunctionChanged;
            functionDirWatcher.EnableRaisingEvents = true;
            alertDirWatcher = new FileSystemWatcher(alertDir, @"*.ale");
            alertDirWatcher.Created += AlertCreated;
            alertDirWatcher.Deleted += AlertDeleted;
            alertDirWatcher.Renamed += AlertRenamed;
            alertDirWatcher.Changed += AlertChanged;
            alertDirWatcher.EnableRaisingEvents = true;
            expertDirWatcher = new FileSystemWatcher(expertDir, @"*.exp");
            expertDirWatcher.Created += ExpertCreated;
            expertDirWatcher.Deleted += ExpertDeleted;
            expertDirWatcher.Renamed += ExpertRenamed;
            expertDirWatcher.Changed += ExpertChanged;
            expertDirWatcher.EnableRaisingEvents = true;
            signalDirWatcher = new FileSystemWatcher(signalDir, @"*.bsi");
            signalDirWatcher.Created += SignalCreated;
            signalDirWatcher.Deleted += SignalDeleted;
            signalDirWatcher.Renamed += SignalRenamed;
            signalDirWatcher.Changed += SignalChanged;
            signalDirWatcher.EnableRaisingEvents = true;
            // Signals and indicators share the *.bsi pattern in different folders; only the
            // indicator watcher looks into subdirectories, and it has no Changed handler, so
            // editing an indicator file in place stores no action.
            indicatorDirWatcher = new FileSystemWatcher(indicatorDir, @"*.bsi");
            indicatorDirWatcher.IncludeSubdirectories = true;
            indicatorDirWatcher.Created += IndicatorCreated;
            indicatorDirWatcher.Deleted += IndicatorDeleted;
            indicatorDirWatcher.Renamed += IndicatorRenamed;
            indicatorDirWatcher.EnableRaisingEvents = true;

        }

        /// <summary>
        /// All four function handlers ignore the event arguments and store the same work, so
        /// create, delete, rename and change are handled alike.
        /// </summary>
        static void FunctionChanged(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                UserFunctionManager.Instance.ReScanFunctions();

                // The editor form is reached only when an instance exists, so the action can run
                // while the editor is closed and still rescan the functions.
                if (frmEditor.HasInstance)
                    frmEditor.Instance.OnRegenerateAutocomplete(null);

            };

            // The update delegate drops the old value and returns the new action; two Changed
            // events from one file save therefore leave a single entry under key 1.
            actions.AddOrUpdate(1, action, (index, f) => action);
        }

        static void FunctionRenamed(object a, RenamedEventArgs e)
        {
            Action action = () =>
            {
                UserFunctionManager.Instance.ReScanFunctions();

                if (frmEditor.HasInstance)
                    frmEditor.Instance.OnRegenerateAutocomplete(null);

            };

            actions.AddOrUpdate(1, action, (index, f) => action);
        }

        static void FunctionDeleted(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                UserFunctionManager.Instance.ReScanFunctions();

                if (frmEditor.HasInstance)
                    frmEditor.Instance.OnRegenerateAutocomplete(null);

            };

            actions.AddOrUpdate(1, action, (index, f) => action);
        }

        static void FunctionCreated(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                UserFunctionManager.Instance.ReScanFunctions();

                if (frmEditor.HasInstance)
                    frmEditor.Instance.OnRegenerateAutocomplete(null);

            };

            actions.AddOrUpdate(1, action, (index, f) => action);
        }

        /// <summary>
        /// Alert handlers store under key 2; the list is reloaded before the event is raised, so
        /// subscribers read the reloaded alerts.
        /// </summary>
        static void AlertChanged(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadAlerts();
                RaiseAlertsChanged();
            };

            actions.AddOrUpdate(2, action, (index, f) => action);
        }

        static void AlertRenamed(object a, RenamedEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadAlerts();
                RaiseAlertsChanged();
            };

            actions.AddOrUpdate(2, action, (index, f) => action);
        }

        static void AlertDeleted(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadAlerts();
                RaiseAlertsChanged();
            };

            actions.AddOrUpdate(2, action, (index, f) => action);
        }

        static void AlertCreated(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadAlerts();
                RaiseAlertsChanged();
            };

            actions.AddOrUpdate(2, action, (index, f) => action);
        }

        /// <summary>
        /// Expert handlers store under key 3, reloading experts before raising their event.
        /// </summary>
        static void ExpertChanged(object a, FileSystemEventArgs e)
        {
            Action action = () =>
             {
                 EditorFileList.ReloadExperts();
                 RaiseExpertsChanged();
             };

            actions.AddOrUpdate(3, action, (index, f) => action);
        }

        static void ExpertRenamed(object a, RenamedEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadExperts();
                RaiseExpertsChanged();
            };

            actions.AddOrUpdate(3, action, (index, f) => action);
        }

        static void ExpertDeleted(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadExperts();
                RaiseExpertsChanged();
            };

            actions.AddOrUpdate(3, action, (index, f) => action);
        }

        static void ExpertCreated(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadExperts();
                RaiseExpertsChanged();
            };

            actions.AddOrUpdate(3, action, (index, f) => action);
        }

        /// <summary>
        /// Signal handlers store under key 4, reloading signals before raising their event.
        /// </summary>
        static void SignalChanged(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadSignals();
                RaiseSignalsChanged();
            };

            actions.AddOrUpdate(4, action, (index, f) => action);
        }

        static void SignalRenamed(object a, RenamedEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadSignals();
                RaiseSignalsChanged();
            };

            actions.AddOrUpdate(4, action, (index, f) => action);
        }

        static void SignalDeleted(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadSignals();
                RaiseSignalsChanged();
            };

            actions.AddOrUpdate(4, action, (index, f) => action);
        }

        static void SignalCreated(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                EditorFileList.ReloadSignals();
                RaiseSignalsChanged();
            };

            actions.AddOrUpdate(4, action, (index, f) => action);
        }

        /// <summary>
        /// Indicator handlers store under key 5 and only raise the event; nothing is reloaded here.
        /// </summary>
        static void IndicatorRenamed(object a, RenamedEventArgs e)
        {
            Action action = () =>
            {
                RaiseIndicatorsChanged();
            };

            actions.AddOrUpdate(5, action, (index, f) => action);
        }

        static void IndicatorCreated(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                RaiseIndicatorsChanged();
            };

            actions.AddOrUpdate(5, action, (index, f) => action);
        }

        static void IndicatorDeleted(object a, FileSystemEventArgs e)
        {
            Action action = () =>
            {
                RaiseIndicatorsChanged();
            };

            actions.AddOrUpdate(5, action, (index, f) => action);
        }

        /// <summary>
        /// Selects and scrolls to the next case-insensitive literal match of s in the editor and
        /// returns whether one was found. With tbFindChanged true the search starts at the top of
        /// the text; otherwise it starts at the current selection, so repeated calls step through
        /// successive matches.
        /// </summary>
        public static bool RicercaTesto(string s, torleDexScriptEditor editor, ref bool tbFindChanged)
        {
            Range range;

            // Escaping makes the search literal: searching for "a.b" matches only that text, not
            // "axb".
            var regex = Regex.Escape(s);


            // Text has changed since last search or manual selection
            // Or this is the first time we've searched
            if (tbFindChanged)
                range = editor.fct.Range.Clone();
            else
                range = editor.fct.Selection.Clone();

            // Clearing the flag makes the next call continue from the selection this call sets,
            // not restart at the top.
            tbFindChanged = false;

            // Search up to the end of the text
            range.End = new Place(editor.fct[editor.fct.LinesCount - 1].Count, editor.fct.LinesCount - 1);

            // Range was found
            foreach (var r in range.GetRanges(regex, RegexOptions.IgnoreCase))
            {
                // Inverse swaps Start and End, putting the selection's Start at the end of the
                // match; the next call clones that selection and so begins after this match
                // instead of finding it again.
                r.Inverse();

                editor.fct.Selection = r;

                editor.fct.DoSelectionVisible();

                // Only the first match in the range is used; the loop body ends the method.
                return true;
            }

            return false;
        }

        #endregion code manipolation

        #region verifies

        /// <summary>
        /// Controlla se nelle sezioni di verifica correnti le variabili dei parametri
        /// siano in uso, nel caso possibile effettuare una verifica su di un eventuale
        /// sezione di verifica disgiunta e selezionare la sezione di verifica trovata.
        /// Restituisce il nome della variabile e l'indice di verifica di dove è stata
        /// trovata se no esiste restituisce null!
        /// </summary>
        public static string VerificaVariabili(
                            ScriptBase strategy,
                            torleDexScriptEditor buy,
                            torleDexScriptEditor sell,
                            torleDexScriptEditor exitlong,
                            torleDexScriptEditor exitshort,
                            out int errPageIndex)
        {
            // Stays -1 when no undefined parameter is found, and also when one is found but none
            // of the editors contains its exact spelling.
            errPageIndex = -1;

            // Only editors that were passed in are scanned; a null editor adds no text.
            var allconditions = new List<string>();

            if (buy != null)
                allconditions.Add(buy.fct.Text);

            if (sell != null)
                allconditions.Add(sell.fct.Text);

            if (exitlong != null)
                allconditions.Add(exitlong.fct.Text);

            if (exitshort != null)
                allconditions.Add(exitshort.fct.Text);

            var allparams = beeUserFunctionManager.Tools.FindListOfParamInScripts(allconditions, true, false);

            // Each parameter name used in the scripts is checked against the names defined on the
            // strategy, ignoring case; the first one not defined ends the method with its message,
            // so later undefined names are not reported.
            foreach (string variable in allparams)
            {
                bool foundp = false;

                // il parametro è definito nelle impostazioni dello script?
                foreach (var p in strategy.Params)
                {
                    if (p.Name.ToLower() == variable.ToLower())
                    {
                        foundp = true;
                        break;
                    }
                }

                if (foundp)
                    continue;

                string message = "Undefined parameter: " + variable;

                // IndexOf here is case-sensitive, so the pages are tried in the order buy 0, sell
                // 1, exit long 2 and exit short 3, and the first whose text holds the exact name
                // is chosen and its first occurrence selected.
                if (buy != null && buy.fct.Text.IndexOf(variable) >= 0)
                {
                    errPageIndex = 0;
                    // Passing true makes RicercaTesto search from the top of that editor rather
                    // than from its current selection.
                    bool changed = true;
                    RicercaTesto(variable, buy, ref changed);
                }
                else if (sell != null && sell.fct.Text.IndexOf(variable) >= 0)
                {
                    errPageIndex = 1;
                    bool changed = true;
                    RicercaTesto(variable, sell, ref changed);
                }
                else if (exitlong != null && exitlong.fct.Text.IndexOf(variable) >= 0)
                {
                    errPageIndex = 2;
                    bool changed = true;
                    RicercaTesto(variable, exitlong, ref changed);
                }
                else if (exitshort != null && exitshort.fct.Text.IndexOf(variable) >= 0)
                {
                    errPageIndex = 3;
                    bool changed = true;
                    RicercaTesto(variable, exitshort, ref changed);
                }

                return message;
            }


            return null;
        }

        /// <summary>
        /// Salva i parametri dello script settato presenti nella grid dei parametri.
        /// </summary>
        public static void SaveParamList(
                        SuperGridControl grdParams,
                        ScriptBase strategy)
        {
            // The strategy's list is cleared before the grid is checked, so a null grid leaves the
            // strategy with no parameters at all.
            if (strategy == null)
                return;

            strategy.Params.Clear();

            if (grdParams == null)
                return;

            // Columns are read by position: 0 name, 1 value, 2 min, 3 max, 4 step, 5 description,
            // 6 modifier; columns past the grid's column count are left at 0 or empty.
            for (int i = 0; i < grdParams.PrimaryGrid.Rows.Count; i++)
            {
                var row = grdParams.PrimaryGrid.Rows[i] as GridRow;

                if (row == null)
                    continue;

                // The as-string casts give null for cells holding anything but a string, so such a
                // row is skipped as having no name, and a non-string value is stored as null.
                string name = row.Cells[0].Value as string;

                string value = row.Cells[1].Value as string;

                if (string.IsNullOrEmpty(name))
                    continue;

                double min = 0, max = 0, step = 0;

                string desc = string.Empty;

                if (grdParams.PrimaryGrid.Columns.Count > 2)
                {
                    if (row.Cells[2].Value != null)
                    {
                        //se viene inserita una stringa non convertibile non viene
                        //sollevata nessuna eccezione ed il risultato lo si intercetta
                        //dal ritorno false della funzione e veien assegnato zero 0

                        double.TryParse(row.Cells[2].Value.ToString(), NumberStyles.Any,
                           CultureInfo.InvariantCulture, out min);
                    }
                }

                if (grdParams.PrimaryGrid.Columns.Count > 3)
                {
                    if (row.Cells[3].Value != null)
                    {
                        double.TryParse(row.Cells[3].Value.ToString(), NumberStyles.Any,
                                        CultureInfo.InvariantCulture, out max);
                    }
                }

                if (grdParams.PrimaryGrid.Columns.Count > 4)
                {
                    if (row.Cells[4].Value != null)
                    {
                        double.TryParse(row.Cells[4].Value.ToString(), NumberStyles.Any,
                                        CultureInfo.InvariantCulture, out step);
                    }
                }

                if (grdParams.PrimaryGrid.Columns.Count > 5)
                {
                    if (row.Cells[5].Value != null)
                    {
                        desc = row.Cells[5].Value.ToString();
                    }
                }

                string modifier = string.Empty;

                if (grdParams.PrimaryGrid.Columns.Count > 6)
                {
                    if (row.Cells[6].Value != null)
                    {
                        modifier = row.Cells[6].Value.ToString();
                    }
                }

                // salva i dati
                strategy.Params.Add(new Param(name, desc, min, max, step, false, value, modifier, typeof(string)));
            }
            
        }

        /// <summary>
        /// prende lo script corrente
        /// </summary>
        public static string GetCurrentScript(string src, ScriptBase strategy)
        {
            // Values are keyed by parameter name in a sorted dictionary; two parameters with the
            // same name make Add throw ArgumentException.
            var replacements = new SortedDictionary<string, string>();

            foreach (Param p in strategy.Params)
            {
                replacements.Add(p.Name, p.Value);
            }

            string source = src;

            // Names are replaced in descending sort order, so a longer name that starts with a
            // shorter one goes first: "Period2" is replaced before "Period", which keeps "Period"
            // from changing part of "Period2".
            foreach (var kv in replacements.Reverse())
            {
                // Matching ignores case and finds the name anywhere in the text; dollar signs are
                // doubled so a value such as "$1" is inserted literally rather than read as a
                // group reference, and a null value removes the name.
                source = Regex.Replace(source, Regex.Escape(kv.Key), (kv.Value ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
            }

            return source;
        }

        /// <summary>
        /// Validates the editor's text after the strategy's parameter values are put in, filling
        /// the dependency list and the condition flag from the validator. A null or empty result
        /// means the script is valid and is returned unchanged.
        /// </summary>
        public static string Verifica(
                             torleDexScriptEditor editor,
                             ScriptBase strategy,
                             out List<string> dependencies,
                             out bool IsConditionScript)
        {
            var source = GetCurrentScript(editor.fct.Text, strategy);

            var vl = new Validator();

            var alarm = vl.Validate(source,
                                UserFunctionManager.Instance);
            
            dependencies = vl.calledUserFunctions;
            IsConditionScript = vl.IsConditionScript;

            if (string.IsNullOrEmpty(alarm))
                return alarm;

            //####### INIZIO VERIFICA PARAMETRI!
            {
                // When the message quotes a name, the text between its first two apostrophes is
                // searched from the top of the editor and selected; for a message like "Unknown
                // 'xyz'" the first "xyz" is highlighted. The search runs on the editor text, not
                // on the substituted source.
                var sep = new char[] { '\'' };
                var reparams = alarm.Split(sep);

                if (reparams.Length > 1)
                {
                    bool fount = true;

                    RicercaTesto(reparams[1], editor, ref fount);
                }
            }
            //####### FINE VERIFICA PARAMETRI!

            return alarm;
        }

        /// <summary>
        /// Same validation on plain source: no parameter substitution and no highlighting in an
        /// editor.
        /// </summary>
        public static string Verifica(
                             string source,
                             out List<string> dependencies,
                             out bool IsConditionScript)
        {
            var vl = new Validator();

            var alarm = vl.Validate(source,
                                UserFunctionManager.Instance);

            dependencies = vl.calledUserFunctions;
            IsConditionScript = vl.IsConditionScript;

            return alarm;
        }

        /// <summary>
        /// Chiede se salvare le modifiche al file dello script!
        /// </summary>
        public static void CheckToSave(
                                bool modified,
                                string title,
                                string message,
                                string yesButton,
                                string noButton,
                                IEditor e,
                                bool withPassword,
                                IWin32Window owner = null)
        {

            // Nothing is shown when there are no changes; otherwise the dialog's owner is the
            // given window or, when none is given, the editor form.
            if (modified)
            {
                IWin32Window own;

                if (owner != null)
                    own = owner;
                else
                    own = frmEditor.Instance;

                // Saving happens only when Show returns 100; any other result leaves the file
                // unsaved. withPassword chooses which save method of the editor runs.
                if (frmSignalNotification.Show(title,
                                               message,
                                               new string[] { yesButton, noButton },
                                               own,
                                               Resources.Localization.Warning,
                                               Resources.Localization.Ok,
                                               false, Resources.Localization.Cancel) == 100)
                {
                    if (withPassword)
                        e.SaveWithPassword();
                    else
                        e.Save();
                }
            }
        }

        #endregion verifica

        #region utilities per l'UI dell'editor

        /// <summary>
        /// switches to the next tab, going back to the first one after the last
        /// </summary>
        public static void SwitchTab(
                           SuperTabControl pager)
        {

            // With no control or fewer than two tabs there is nowhere to move, so the selection is
            // left alone.
            if (pager == null)
                return;

            if (pager.Tabs.Count < 2)
                return;
            
            int i = pager.SelectedTabIndex;

            i++;

            // With three tabs and the third selected, index 2 becomes 3 and wraps to 0.
            if (i >= pager.Tabs.Count)
                i = 0;

            pager.SelectedTabIndex = i;
        }

        #region user function definition

        /// <summary>
        /// Restituisce il parametro dello script con il nome indicato
        /// </summary>
        public static Param GetParamByName(
                                ScriptBase strategy,
                                string name)
        {
            if (strategy == null)
                return null;

            // Both names are trimmed and lowercased, so " RSI " finds a parameter named "rsi";
            // name must not be null, since Trim is called on it.
            name = name.Trim().ToLower();

            // The first matching parameter wins; null entries in the list are skipped.
            foreach (var p in strategy.Params)
            {
                if (p == null)
                    continue;

                if (p.Name.Trim().ToLower() == name)
                    return p;
            }

            return null;
        }

        /// <summary>
        /// imposta il messaggio di verifica!
        /// </summary>
        public static void SetVerify(Label lbl, string text)
        {
            if (lbl == null)
                return;

            // Empty text is replaced with the ready message in green; any other text is shown as
            // an error in red tones.
            if (string.IsNullOrEmpty(text))
            {
                text = Resources.Localization.SystemReady;

                // A canvas luminance above 127 picks the darker shade and any other value the
                // lighter one, keeping the text readable against the current theme.
                lbl.ForeColor =
                    StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ?
                     Color.DarkGreen :
                     Color.LightGreen;
            }
            else
            {
                lbl.ForeColor =
                    StyleManager.MetroColorGeneratorParameters.CanvasColor.Luminance() > 127 ?
                     Color.Maroon :
                     Color.Coral;
            }

            lbl.Text = text;
        }
        #endregion user function definition

        #endregion utilities per l'UI dell'editor

        #region alert manipulation
        /// <summary>
        /// Builds an alert from the stored script called name, filling in the grid's name and value
        /// pairs; it returns null when the script or the grid is missing.
        /// </summary>
        public static Alert GenerateAlert(string name, SuperGridControl grd)
        {
            var alert = EditorFileList.GetAlert(name);

            if (alert == null)
                return null;

            if (grd == null)
                return null;

            var pars = new List<string>();

            var replacements = new SortedDictionary<string, string>();

            foreach (GridRow row in grd.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                // Rows with fewer than two cells or with an empty name or value are skipped; a
                // repeated name makes Add throw ArgumentException.
                if (row.Cells.Count < 2)
                    continue;

                if (row.Cells[0].Value == null)
                    continue;

                if (row.Cells[1].Value == null)
                    continue;

                string key = row.Cells[0].Value.ToString();

                string value = row.Cells[1].Value.ToString();

                replacements.Add(key, value);
                pars.Add(value);
            }
            
            var akey = new Alert();

            akey.identification.ScriptName = name;

            // With values 10 and 20 on script "Cross" the name becomes "Cross(10,20)" followed by
            // a newline; with no values it is the plain script name.
            if (pars.Count > 0)
                akey.AlertName = string.Format("{0}({1}){2}",
                                                name,
                                                 pars.StringListJoin(","),
                                                 Environment.NewLine);
            else
                akey.AlertName = name;

            akey.AlertScript = alert.Script0;

            // Replacement runs in descending name order for the same prefix reason as
            // GetCurrentScript, but here it is an exact, case-sensitive string Replace. The
            // identification gets its parameters in this descending order, not in grid order.
            foreach (var kv in replacements.Reverse())
            {
                akey.AlertScript = akey.AlertScript.Replace(kv.Key, kv.Value);
                akey.identification.Parameters.Add(kv.Key, kv.Value);
            }

            return akey;
        }

        /// <summary>
        /// Rebuilds an alert from a saved identification; it returns null when the identification
        /// is null, the script is not found, or the script is not an AlertScript.
        /// </summary>
        public static Alert GenerateAlert(AlertIdentification ai)
        {
            if (ai == null)
                return null;

            var alert = EditorFileList.GetAlert(ai.ScriptName);

            if (alert == null || !(alert is AlertScript))
                return null;

            var akey = new Alert();

            akey.identification.ScriptName = ai.ScriptName;

            if (ai.Parameters.Count > 0)
            {
                var pars = new List<string>();

                // Parameters are copied in the identification's own enumeration order, which also
                // sets the order of the values in the name.
                foreach (var kvp in ai.Parameters)
                {
                    var p = kvp.Value;
                    pars.Add(p);
                    akey.identification.Parameters.Add(kvp.Key, p);
                }

                akey.AlertName = string.Format("{0}({1}){2}",
                                            ai.ScriptName,
                                             pars.StringListJoin(","),
                                             Environment.NewLine);

                akey.AlertScript = alert.Script0;

                // Substitution runs in reverse of the identification's enumeration order rather
                // than in sorted order, so the prefix-safe order holds only if that enumeration is
                // ascending.
                foreach (var kv in ai.Parameters.Reverse())
                {
                    akey.AlertScript = akey.AlertScript.Replace(kv.Key, kv.Value);
                }
            }
            else
            {
                akey.AlertName = ai.ScriptName;

                akey.AlertScript = alert.Script0;
            }

            return akey;

        }

        #endregion alert manipulation

        #region expert Generation

        /// <summary>
        /// Builds an expert advisor from the stored expert script called name, using the grid's
        /// name and value pairs; it returns null when either is missing.
        /// </summary>
        public static ExpertAdvisor GenerateExpert(string name, SuperGridControl grd)
        {
            var expert = EditorFileList.GetExpert(name);
            
            if (expert == null)
                return null;

            if (grd == null)
                return null;

            var exp = new ExpertAdvisor();


            var pars = new List<string>();

            var replacements = new SortedDictionary<string, string>();

            foreach (GridRow row in grd.PrimaryGrid.Rows)
            {
                if (row == null)
                    continue;

                if (row.Cells.Count < 2)
                    continue;

                if (row.Cells[0].Value == null)
                    continue;

                if (row.Cells[1].Value == null)
                    continue;

                string key = row.Cells[0].Value.ToString();

                string value = row.Cells[1].Value.ToString();

                replacements.Add(key, value);
                pars.Add(value);
                // Unlike GenerateAlert, the identification takes parameters in grid row order as
                // they are read; a repeated name throws from the sorted dictionary's Add first.
                exp.identification.Parameters.Add(key, value);
            }

            exp.identification.ScriptName = name;

            if (pars.Count > 0)
                exp.Name = string.Format("{0}({1}){2}", 
                                            name, 
                                            pars.StringListJoin(","), 
                                            Environment.NewLine);
            else
                exp.Name = name;

            exp.BuyScript = expert.Script_Buy;
            exp.SellScript = expert.Script_Sell;

            exp.Description = expert.Description2;
            exp.Message = expert.Message3;

            // The buy and sell scripts get the same substitutions in descending name order, each
            // as an exact, case-sensitive Replace.
            foreach (var kv in replacements.Reverse())
            {
                exp.BuyScript = exp.BuyScript.Replace(kv.Key, kv.Value);
                exp.SellScript = exp.SellScript.Replace(kv.Key, kv.Value);
            }

            return exp;

        }

        /// <summary>
        /// Rebuilds an expert advisor from a saved identification; it returns null when the
        /// identification is null or no expert script has that name.
        /// </summary>
        public static ExpertAdvisor GenerateExpert(AlertIdentification ai)
        {
            if (ai == null)
                return null;

            var expert = EditorFileList.GetExpert(ai.ScriptName);

            if (expert == null)
                return null;

            var exp = new ExpertAdvisor();
            
            exp.identification.ScriptName = ai.ScriptName;

            if (ai.Parameters.Count > 0)
            {
                var pars = new List<string>();

                foreach (var kvp in ai.Parameters)
                {
                    var p = kvp.Value;
                    pars.Add(p);
                    exp.identification.Parameters.Add(kvp.Key, p);
                }

                exp.Name = string.Format("{0}({1}){2}",
                                            ai.ScriptName,
                                             pars.StringListJoin(","),
                                             Environment.NewLine);


                exp.BuyScript = expert.Script_Buy;
                exp.SellScript = expert.Script_Sell;


                // As in the alert version, replacements follow the reverse of the identification's
                // enumeration order, applied to both the buy and the sell script.
                foreach (var kv in ai.Parameters.Reverse())
                {
                    exp.BuyScript = exp.BuyScript.Replace(kv.Key, kv.Value);
                    exp.SellScript = exp.SellScript.Replace(kv.Key, kv.Value);
                }
            }
            else
            {
                exp.Name = ai.ScriptName;

                exp.BuyScript = expert.Script_Buy;
                exp.SellScript = expert.Script_Sell;
            }

            // Description and message are copied as stored, with no parameter substitution, on
            // both branches.
            exp.Description = expert.Description2;
            exp.Message = expert.Message3;

            return exp;
        }

        #endregion expert Generation
    }
}
