/*
 * Rewrites saved strategy paths in a portfolio, in place, so that names starting with the
 * portfolio's title or with the Documents-folder prefix get the new prefix, then sets the title to
 * the new value. ValidateStrategyPaths does this for a PortfolioData, checks that each rewritten
 * file exists and asks the user whether to continue when some are missing.
 * RebuildStrategyDictionary applies the same rewrite to a PortfolioSnapshot, including its entry
 * keys, without checking any files. ProcessStrategyNames passes each strategy name of a
 * PortfolioData to a CallbackContext's LoadPortfolio, logging failures and pumping UI messages
 * between names.
 */
using zalneBex;
using beeUI;
using Loader;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData
    {
        /// <summary>
        /// Returns false when the portfolio or either name list is null, or when the user declines
        /// to continue past missing files, and true otherwise. Both lists are already rewritten in
        /// place by the time it returns false after the dialog.
        /// </summary>
        private static bool ValidateStrategyPaths(PortfolioData a)
        {
            if (a == null)
                return false;

            if (a.StrategyNames == null)
                return false;

            if (a.HedgeStrategyNames == null)
                return false;

            string newTitle = "USDT";
            string oldFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "");
            string newFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "");

            var missingFiles = new List<string>();
            for (int index = 0; index < a.StrategyNames.Count; index++)
            {
                string name = a.StrategyNames[index];
                // The prefix check uses the old title, which is why a.Title is replaced only at
                // the end; for example, with Title "Old", the name "Old\a.str" becomes
                // "USDT\a.str".
                if (name.StartsWith(a.Title))
                    name = name.Replace(a.Title, newTitle);
                a.StrategyNames[index] = name;
                if (name.StartsWith(oldFolder))
                {
                    name = name.Replace(oldFolder, newFolder);
                    a.StrategyNames[index] = name;
                }
                // Existence is tested on the fully rewritten path, but only the file name goes
                // into the message.
                if (!File.Exists(name))
                    missingFiles.Add(Path.GetFileName(name));
            }

            for (int index = 0; index < a.HedgeStrategyNames.Count; index++)
            {
                string name = a.HedgeStrategyNames[index];
                if (name.StartsWith(a.Title))
                    name = name.Replace(a.Title, newTitle);
                a.HedgeStrategyNames[index] = name;
                if (name.StartsWith(oldFolder))
                {
                    name = name.Replace(oldFolder, newFolder);
                    a.HedgeStrategyNames[index] = name;
                }
                if (!File.Exists(name))
                    missingFiles.Add(Path.GetFileName(name));
            }

            if (missingFiles.Count > 0)
            {
                string message = string.Format(galdaLio.Resources.PortfolioData.MissingStrategiesMessage, string.Join("", missingFiles));
                // The wait cursor is cleared while the dialog is open and is set again only if the
                // user continues.
                Application.UseWaitCursor = false;
                // Any dialog result other than 100 aborts, which leaves Title unchanged.
                if (beeDialogs.ShowTaskDialog(galdaLio.Resources.PortfolioData.MissingStrategiesTitle, message, new string[] { galdaLio.Resources.PortfolioData.MissingStrategiesContinue, galdaLio.Resources.PortfolioData.MissingStrategiesCancel }, null, "", "", false, "") != 100)
                    return false;

                Application.UseWaitCursor = true;
                // Iterates over a copy because removing items from the list being enumerated would
                // throw. Only StrategyNames is pruned, so missing hedge names remain in
                // HedgeStrategyNames.
                var names = new List<string>(a.StrategyNames);
                foreach (var name in names)
                {
                    if (!File.Exists(name))
                        a.StrategyNames.Remove(name);
                }
            }

            a.Title = newTitle;

            return true;
        }

        private static void ProcessStrategyNames(PortfolioData a, ConcurrentBag<string> dataFeedNames)
        {
            var context = new CallbackContext();
            context.Owner = a;
            context.DataFeedNames = dataFeedNames;

            // Returns silently unless the portfolio, its StrategyNames and Strategies collections
            // and state.FileWatchers are all non-null.
            if (context.Owner == null)
                return;

            if (context.Owner.StrategyNames == null)
                return;

            if (context.Owner.Strategies == null)
                return;

            if (context.Owner.state.FileWatchers == null)
                return;

            Action<string> loadPortfolio = context.LoadPortfolio;
            foreach (var name in context.Owner.StrategyNames)
            {
                try
                {
                    // Each name is loaded in its own try block, so a failure is logged and the
                    // loop moves on to the next name.
                    loadPortfolio(name);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }

                try
                {
                    // Pumping messages between names keeps the window responsive during a long
                    // load.
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }
        }

        /// <summary>
        /// Applies the same title and folder rewrite as ValidateStrategyPaths to the snapshot's
        /// entry keys and both name lists, but checks no files and returns nothing.
        /// </summary>
        private static void RebuildStrategyDictionary(PortfolioSnapshot a)
        {
            if (a == null)
                return;

            if (a.GetData() == null)
                return;

            if (a.GetData().StrategyNames == null)
                return;

            if (a.GetData().HedgeStrategyNames == null)
                return;

            string newTitle = "USDT";
            string oldFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "");
            string newFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "");

            // A new dictionary is built rather than renaming keys in place, and an empty one is
            // stored when there are no entries. Two keys that rewrite to the same string make Add
            // throw an ArgumentException.
            var entries = new Dictionary<string, List<byte>>();
            if (a.GetEntries() != null)
            {
                foreach (var entry in a.GetEntries())
                {
                    string key = entry.Key;
                    if (key.StartsWith(a.GetData().Title))
                        key = key.Replace(a.GetData().Title, newTitle);
                    if (key.StartsWith(oldFolder))
                        key = key.Replace(oldFolder, newFolder);
                    entries.Add(key, entry.Value);
                }
            }

            a.SetEntries(entries);

            for (int index = 0; index < a.GetData().StrategyNames.Count; index++)
            {
                string name = a.GetData().StrategyNames[index];
                if (name.StartsWith(a.GetData().Title))
                {
                    name = name.Replace(a.GetData().Title, newTitle);
                    a.GetData().StrategyNames[index] = name;
                }
                if (name.StartsWith(oldFolder))
                {
                    name = name.Replace(oldFolder, newFolder);
                    a.GetData().StrategyNames[index] = name;
                }
            }

            for (int index = 0; index < a.GetData().HedgeStrategyNames.Count; index++)
            {
                string name = a.GetData().HedgeStrategyNames[index];
                if (name.StartsWith(a.GetData().Title))
                {
                    name = name.Replace(a.GetData().Title, newTitle);
                    a.GetData().HedgeStrategyNames[index] = name;
                }
                if (name.StartsWith(oldFolder))
                {
                    name = name.Replace(oldFolder, newFolder);
                    a.GetData().HedgeStrategyNames[index] = name;
                }
            }

            // The title is set last so every prefix check above still compares against the old
            // title.
            a.GetData().Title = newTitle;
        }
    }
}
