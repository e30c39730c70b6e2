/*
 * Event handlers for the mixed-legs strategy control that persist grid column layouts, reattach
 * strategy options to a chosen underlying, export securities to a text table and vet drag
 * payloads. Layouts go to disk as plain lists of integer enum values: saving converts the current
 * columns to integers, and loading casts them back before handing them to SetColumnsLayout. The
 * option and export handlers both read the shared strategy field and call ResetState before
 * prompting the user. Load and save failures take the same path: log the exception or message,
 * then show a task error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using App.OptionInfo;
using calneVo;
using zalneBex;
using galdaLio;
using beeUI;

using IxroLio.UI.Forms.Securities;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        private void LoadColumnsLayoutFromFile(object sender, EventArgs e)
        {
            // An empty or null name means the dialog was cancelled, so nothing is loaded.
            string fileName = beeDialogs.OpenFile(ChainLookup.GetString(1936992351, 6L, 0), Global.layoutFolder, ChainLookup.GetString(1936992503, 10L, 4));
            if (string.IsNullOrEmpty(fileName))
                return;

            // A null result means the load failed; the reason, if any, is read from
            // LoadSave.GetLastException() just below.
            List<int> indexes = LoadSave.LoadFromFile<List<int>>(fileName);
            if (indexes == null)
            {
                string message = IxroLio.UI.Resources.ctlStrategyMixedLegs.LoadLayoutError;
                Exception error = LoadSave.GetLastException();
                if (error != null)
                {
                    Logger.Iceberg.Error(error);
                    // The exception text is appended to the localized message so the dialog shows
                    // the underlying cause.
                    message = string.Concat(message, ChainLookup.GetString(0, 14L, typeof(GlobalEvents.OnOpenPortfolioObjectDelegate), 1348388975), error.Message);
                }
                else
                {
                    Logger.Iceberg.Error(message + ChainLookup.GetString(4, 11L, typeof(OptionInfoPanel), 1348388967));
                }
                beeDialogs.ShowTaskError(IxroLio.UI.Resources.ctlStrategyMixedLegs.ErrorTitle, message, false, (IWin32Window)null);
                return;
            }

            // Each stored integer is cast back to Security.Properties in file order, so the saved
            // column order is restored.
            List<Security.Properties> properties = new List<Security.Properties>();
            foreach (int index in indexes)
            {
                try
                {
                    Security.Properties property = (Security.Properties)index;
                    properties.Add(property);
                }
                catch
                {
                }
            }
            SetColumnsLayout(properties);
        }

        private void SaveColumnsLayoutToFile(object sender, EventArgs e)
        {
            // Without a List of Security.Properties there is nothing to persist, and the method
            // quietly returns before any dialog opens.
            List<Security.Properties> layout = GetColumnsLayout() as List<Security.Properties>;
            if (layout == null)
                return;

            // Integers are stored instead of enum values, e.g. a layout of two properties becomes
            // a list such as [3, 7].
            List<int> indexes = new List<int>();
            foreach (Security.Properties property in layout)
                indexes.Add((int)property);

            string fileName = beeDialogs.SaveFile(ChainLookup.GetString(8, 7L, typeof(IxroLio.UI.Forms.Security_Editors.frmEditUnderlying), 1348388989), Global.layoutFolder, ChainLookup.GetString(1936992497, 15L, 2));
            if (string.IsNullOrEmpty(fileName))
                return;

            // A successful save returns at once; the code below runs only when SaveToFile reports
            // failure.
            if (LoadSave.SaveToFile<List<int>>(indexes, fileName))
                return;

            string message = IxroLio.UI.Resources.ctlStrategyMixedLegs.SaveLayoutError;
            Exception error = LoadSave.GetLastException();
            if (error != null)
            {
                Logger.Iceberg.Error(error);
                message = string.Concat(message, ChainLookup.GetString(1, 11L, typeof(IxroLio.UI.Resources.frmEditOption), 1348388974), error.Message);
            }
            else
            {
                Logger.Iceberg.Error((object)(message + ChainLookup.GetString(1, 6L, typeof(CtlStrategyMixedLegs.EditValueKind), 1348388962)));
            }
            beeDialogs.ShowTaskError(IxroLio.UI.Resources.ctlStrategyMixedLegs.ErrorTitle, message, false, (IWin32Window)null);
        }

        private void ManageStrategyOptions(object sender, EventArgs e)
        {
            if (strategy == null || strategy.Options == null)
                return;

            // ResetState runs even when the selection is not an Underlying, so the control's state
            // is cleared before either exit.
            Underlying underlying = base.SelectedSecurity as Underlying;
            ResetState();
            if (underlying == null)
                return;

            string question = string.Format(IxroLio.UI.Resources.ctlStrategyMixedLegs.ManageOptionsQuestion, underlying.ToString());
            string[] buttons = new string[] { IxroLio.UI.Resources.ctlStrategyMixedLegs.ManageOptionsConfirm, IxroLio.UI.Resources.ctlStrategyMixedLegs.ManageOptionsCancel };
            // Only the button result 100 continues; any other result, including closing the
            // dialog, leaves the options unchanged.
            if (beeDialogs.ShowTaskDialog(IxroLio.UI.Resources.ctlStrategyMixedLegs.ManageOptionsTitle, question, buttons, null, ChainLookup.GetString(1936992502, 10L, 5), ChainLookup.GetString(1936992501, 11L, 6), false, ChainLookup.GetString(1936992507, 13L, 8)) != 100)
                return;

            // The loop walks a snapshot of strategy.Options, so options being moved do not change
            // the sequence being iterated.
            List<Option> options = new List<Option>(strategy.Options);
            foreach (Option item in options)
            {
                // A separate local is needed because a foreach variable cannot be passed by ref to
                // AddOption.
                Option option = item;
                // Options already attached to this underlying are skipped, so running the command
                // twice moves nothing the second time.
                if (option.Underlying == underlying)
                    continue;

                // An option is detached from its previous underlying before being added to the new
                // one.
                if (option.Underlying != null)
                    option.Underlying.RemoveOption(option, false);

                underlying.AddOption(ref option);
            }
        }

        private void ExportSecuritiesToText(object sender, EventArgs e)
        {
            if (strategy == null || strategy.Securities == null)
                return;

            List<Security> securities = new List<Security>(strategy.Securities);
            // An empty strategy produces no file and no prompt.
            if (securities.Count < 1)
                return;

            ResetState();
            List<Tuple<object, string>> properties = Security.GetAvailableProperties() as List<Tuple<object, string>>;
            if (properties == null)
                return;

            string fileName = beeDialogs.SaveFile(ChainLookup.GetString(6, 6L, typeof(Accumulator.Entry), 1348388874), Global.exportFolder, ChainLookup.GetString(1936992502, 4L, 5));
            if (string.IsNullOrEmpty(fileName))
                return;

            // The output is semicolon-separated with one column per security and one row per
            // property: two securities A and B with a property labelled Delta give ";A;B;" then
            // "Delta;v1;v2;".
            StringBuilder sb = new StringBuilder();
            sb.Append(';');
            foreach (Security security in securities)
            {
                // Null securities are skipped here and in every property row, so the header and
                // the value cells stay aligned.
                if (security != null)
                    sb.Append(security.ToString()).Append(';');
            }
            sb.AppendLine();

            foreach (Tuple<object, string> entry in properties)
            {
                Security.Properties property = (Security.Properties)entry.Item1;
                sb.Append(entry.Item2).Append(';');
                foreach (Security security in securities)
                {
                    if (security == null)
                        continue;

                    string value = string.Empty;
                    Func<string> getter;
                    // A property without a formatter in FormattedPropertiesMap still gets an empty
                    // cell, which keeps each row the same width.
                    if (!security.FormattedPropertiesMap.TryGetValue(property, out getter))
                        getter = null;
                    if (getter != null)
                        value = getter();
                    sb.Append(value).Append(';');
                }
                sb.AppendLine();
            }

            try
            {
                // Write errors are logged and reported, not rethrown, so the handler never fails
                // the UI event.
                File.WriteAllText(fileName, sb.ToString());
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                beeDialogs.ShowTaskError(IxroLio.UI.Resources.ctlStrategyMixedLegs.ErrorTitle, ex.Message, false, (IWin32Window)null);
            }
        }

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            // The effect starts at None so any early return refuses the drop.
            e.Effect = DragDropEffects.None;
            // Drops are refused while grid edits are allowed.
            if (allowGridEdits)
                return;

            // Only a non-empty string payload is accepted, and it is offered as a link.
            if (!string.IsNullOrEmpty(e.Data.GetData(typeof(string)) as string))
                e.Effect = DragDropEffects.Link;
        }
    }
}
