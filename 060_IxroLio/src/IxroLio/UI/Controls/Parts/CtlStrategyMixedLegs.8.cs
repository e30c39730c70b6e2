/*
 * Event handlers for a mixed-legs strategy control: saving and restoring the column layout, moving
 * the strategy's options onto the current underlying, exporting the securities as a text table,
 * and filtering drag-enter data. The layout handlers are a pair: saving turns the
 * Security.Properties layout into a list of ints, and restoring reads that list back and casts
 * each id to the enum before SetColumnsLayout applies it. Failures are logged through
 * Logger.Iceberg and shown with beeDialogs.ShowTaskError.
 */
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        #region Events Handling
        private void RestoreColumnsLayout(object sender, EventArgs e)
        {
            var file = beeDialogs.ShowOpenFile(Resources.Language.sSelectLayoutFile, false, Global.layoutFolder);

            // An empty or null path means the dialog was closed without a choice, so nothing is
            // loaded.
            if (string.IsNullOrEmpty(file))
                return;

            // A null result means the load failed; LoadSave.GetLastException(), when set, supplies the
            // reason appended to the message.
            var t = LoadSave.LoadFromFile<List<int>>(file);

            if (t == null)
            {
                var error = Resources.Language.sUnableToLoadLayout;
                var ex = LoadSave.GetLastException();

                if (ex != null)
                {
                    Logger.Iceberg.Error(ex);
                    error += ": " + ex.Message;
                }

                Logger.Iceberg.Error(error);

                beeDialogs.ShowTaskError(Resources.Language.sTaskFailed, error);
                return;
            }

            // Rebuilds the enum list from the stored ints, keeping their saved order for
            // SetColumnsLayout.
            var cs = new List<Security.Properties>();

            foreach (int id in t)
            {
                try
                {
                    cs.Add((Security.Properties)id);
                }
                catch
                {
                    // ignore
                }
            }

            SetColumnsLayout(cs);
        }

        private void SaveColumnsLayout(object sender, EventArgs e)
        {
            var layout = GetColumnsLayout();

            // Returns quietly when GetColumnsLayout gives anything other than a
            // List<Security.Properties>.
            if (!(layout is List<Security.Properties>))
                return;

            // Stored as ints so the file holds plain numbers that RestoreColumnsLayout casts back
            // to Security.Properties.
            var l = new List<int>();

            foreach (var itm in (List<Security.Properties>)layout)
                l.Add((int)itm);

            var file = beeDialogs.ShowSaveFile(Resources.Language.sSaveLayoutFile, Global.layoutFolder);

            if (string.IsNullOrEmpty(file))
                return;

            if (LoadSave.SaveToFile(l, file))
                return;

            var error = Resources.Language.sUnableToSaveLayout;
            var ex = LoadSave.GetLastException();

            // Unlike the restore path, only one entry is logged here: the exception when there is
            // one, otherwise the plain message.
            if (ex != null)
            {
                Logger.Iceberg.Error(ex);
                error += ": " + ex.Message;
            }
            else
                Logger.Iceberg.Error(error);

            beeDialogs.ShowTaskError(Resources.Language.sTaskFailed, error);
        }

        private void SyncOptionsWithUnderlying(object sender, EventArgs e)
        {
            // Needs a strategy that has an option list, and the current security must be an
            // Underlying.
            if (strategy == null || strategy.Options == null)
                return;

            var u = security as Underlying;

            ClearSecurities();

            if (!(u is Underlying))
                return;

            // Goes on only when the Add/Cancel dialog returns 100; any other result leaves the
            // options unchanged.
            if (beeDialogs.ShowEditor(Resources.Language.sAddUnderlying, string.Format(Resources.Language.sAddUnderlyingQuestion, u.Symbol), new[] { Resources.Language.sAdd, Resources.Language.sCancel }, null, "add", "addtogroup", false, "cancel") != 100)
                return;

            // Loops over a snapshot, so changes that AddOption or RemoveOption make to
            // strategy.Options cannot disturb the loop.
            var temp = new List<Option>(strategy.Options);

            foreach (var itm in temp)
            {
                var o = itm;

                // Options already on this underlying are skipped; the others are first detached
                // from their current underlying, if any.
                if (o.UnderlyingAsset == u)
                    continue;

                if (o.UnderlyingAsset != null)
                    o.UnderlyingAsset.RemoveOption(o, false);

                u.AddOption(ref o);
            }
        }

        private void ExportSecuritiesToText(object sender, EventArgs e)
        {
            if (strategy == null)
                return;

            object columns = null;

            if (strategy.Securities != null)
                columns = new List<Security>(strategy.Securities);

            // Exits when the strategy has no securities or none are listed, so no file dialog is
            // shown for an empty export.
            if (!(columns is List<Security>) || ((List<Security>)columns).Count < 1)
                return;

            ClearSecurities();

            var layout = Security.GetAvailableProperties();

            if (!(layout is List<Tuple<object, string>>))
                return;

            var file = beeDialogs.ShowSaveFile(Resources.Language.sSelectExportFile, Global.exportFolder, "MixedLegsExport_" + DateTime.Now.ToString(Global.DATE_FORMAT, CultureInfo.InvariantCulture));

            if (string.IsNullOrEmpty(file))
                return;

            // Builds a semicolon-separated table: the first row is an empty cell followed by each
            // symbol, then one row per available property holding its label and each security's
            // formatted value. For example, securities AAA and BBB give ";AAA;BBB;" and then rows
            // such as "Label;v1;v2;".
            var data = new StringBuilder();

            data.Append(';');

            foreach (var itm in ((List<Security>)columns))
            {
                if (!(itm is Security))
                    continue;

                data.Append($"{((Security)itm).Symbol};");
            }

            data.AppendLine();

            foreach (var itm in (List<Tuple<object, string>>)layout)
            {
                var key = (Security.Properties)((Tuple<object, string>)itm).Item1;

                data.Append($"{((Tuple<object, string>)itm).Item2};");

                foreach (var security in (List<Security>)columns)
                {
                    if (!(security is Security))
                        continue;

                    var value = string.Empty;
                    Func<string> func;

                    // A property with no formatter in FormattedPropertiesMap leaves an empty cell,
                    // so every row keeps one cell per security.
                    if (!((Security)security).FormattedPropertiesMap.TryGetValue(key, out func))
                        func = null;

                    if (func != null)
                        value = func();

                    data.Append($"{value};");
                }

                data.AppendLine();
            }

            try
            {
                File.WriteAllText(file, data.ToString());
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                beeDialogs.ShowTaskError(Resources.Language.sTaskFailed, ex.Message);
            }
        }

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            // Starts from None so any drag that fails the checks below is refused.
            e.Effect = DragDropEffects.None;

            // While isReady is set, every drag is refused.
            if (isReady)
                return;

            // Only non-empty string data is accepted, and it is offered as a link.
            if (!string.IsNullOrEmpty(e.Data.GetData(typeof(string)) as string))
                e.Effect = DragDropEffects.Link;
        }
        #endregion
    }
}
