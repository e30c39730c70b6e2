/*
 * Tests the editor's current script against synthetic price data to learn which outputs it
 * produces, then sizes the output-name panel to match. CollectScriptNames checks the script text
 * in two steps, builds 1500 random daily bars, runs the script on them and keeps only the output
 * keys found in a fixed eight-name list. ApplyPanelState uses the highest matching position in a
 * second eight-name list as the count of output controls to leave active. It may also fill in
 * default names first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using brameDor;
using IndicatorSerialization;
using PrinoTec.EasyScript;

namespace jallaLix
{
    public partial class ctlEditorIndicator : UserControl, IEditor
    {
        /// <summary>
        /// Returns an empty list as soon as any step reports a non-empty message or produces no
        /// outputs, so callers cannot tell a failed script from one with no matching outputs.
        /// </summary>
        private List<string> CollectScriptNames()
        {
            var names = new List<string>();

            var message = ScriptParamParser.ParseParams(brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 408, 389).Text, false, context.Script, ScriptParamParser.IsInitialized, ScriptParamParser.IsPaused);
            if (!string.IsNullOrEmpty(message))
                return names;

            var position = -1;
            message = EditorUtils.VerificaVariabili(context.Script, scriptEditor, null, null, null, out position);
            if (!string.IsNullOrEmpty(message))
                return names;

            // The bars are written into a fresh record series after it is cleared, so every call
            // runs the script on newly generated data.
            var output = new ScriptOutput();
            frmSignalNotification.ClearSeries(output.m_records, 399, 388);

            var date = DateTime.Now;
            var random = new Random();
            var price = 10.0;
            var volume = 100000L;
            // Price stays fixed at 10, so open and close fall in [9.5, 10.5). High and low then
            // extend up to 1 beyond open and are widened to cover close.
            for (var i = 0; i < 1500; i++)
            {
                var open = price + random.NextDouble() - 0.5;
                var high = open + random.NextDouble();
                var low = open - random.NextDouble();
                var close = price + random.NextDouble() - 0.5;
                if (open <= 0) open = price;
                if (close <= 0) close = price;
                if (open > high) high = open;
                if (close > high) high = close;
                if (open < low) low = open;
                if (close < low) low = close;
                // Volume moves by a step from -5000 to 4999 per bar. If it reaches zero or below
                // it restarts at a random value below 100000.
                volume = volume + random.Next(10000) - 5000;
                if (volume <= 0) volume = random.Next(100000);

                // The first bar is dated one day after now, and each later bar one day after the
                // previous.
                date = date.AddDays(1.0);

                frmSignalNotification.AppendBar(output.m_records, date, open, high, low, close, volume, 'ʛ', 'ʬ');
            }

            var script = EditorUtils.GetCurrentScript(brameDor.SerializationSupport.GetEditorTextBox(scriptEditor, 570, 551).Text, context.Script);
            var found = false;
            // Runs the script text read back from the editor against the generated bars. It yields
            // a keyed collection of outputs and a message.
            var outputs = output.GetScriptOutput(script, out message, ctlEditorAlert.DecodeString('ơ', 481), ref found);
            if (!string.IsNullOrEmpty(message))
                return names;
            if (outputs == null)
                return names;

            var plotNames = new[]
            {
                Resources.Editors.ctlEditorExpert.DecodeString(31, 3, 1311665385),
                Resources.Editors.ctlEditorExpert.DecodeString(22, 2, 1311665392),
                Resources.Editors.ctlEditorExpert.DecodeString(3, 5, 1311665407),
                Resources.Editors.ctlEditorExpert.DecodeString(10, 2, 1311662848),
                Resources.Editors.ctlEditorExpert.DecodeString(7, 2, 1311662856),
                Resources.Editors.ctlEditorExpert.DecodeString(2, 6, 1311662868),
                Resources.Editors.ctlEditorExpert.DecodeString(0, 5, 1311662879),
                Resources.Editors.ctlEditorExpert.DecodeString(18, 5, 1311662887)
            };

            foreach (var pair in outputs)
            {
                var key = pair.Key;
                if (key == null)
                    continue;

                // The match is an exact string comparison, and each output key is added once per
                // matching key.
                if (Array.IndexOf(plotNames, key) >= 0)
                    names.Add(key);
            }

            return names;
        }

        /// <summary>
        /// All eight output controls are activated before the scan, then reset at the end so only
        /// the first plotCount stay active.
        /// </summary>
        private void ApplyPanelState()
        {
            frmIndicatorSearch.RefreshControl(context.OptionsPanel, 416, 441);
            for (var i = 0; i < 8; i++)
            {
                context.OutputControls[i].Active = true;
            }

            var names = CollectScriptNames();
            var plotCount = 0;
            var plotNames = new[]
            {
                Resources.Editors.ctlEditorExpert.DecodeString(30, 3, 1311665385),
                Resources.Editors.ctlEditorExpert.DecodeString(4, 4, 1311665398),
                Resources.Editors.ctlEditorExpert.DecodeString(13, 2, 1311665400),
                Resources.Editors.ctlEditorExpert.DecodeString(20, 5, 1311662855),
                Resources.Editors.ctlEditorExpert.DecodeString(18, 2, 1311662856),
                Resources.Editors.ctlEditorExpert.DecodeString(13, 6, 1311662868),
                Resources.Editors.ctlEditorExpert.DecodeString(16, 4, 1311662878),
                Resources.Editors.ctlEditorExpert.DecodeString(28, 8, 1311662890)
            };

            // plotCount becomes one past the highest matched position. Unmatched names give index
            // -1, which adds nothing. For example, matches at positions 0 and 2 give plotCount 3,
            // so control 1 stays active too.
            foreach (var name in names)
            {
                var index = Array.IndexOf(plotNames, name);
                if (index + 1 > plotCount)
                    plotCount = index + 1;
            }

            // With more than one output, each empty name box gets a default name built with its
            // 1-based number.
            if (plotCount > 1)
            {
                for (var i = 0; i < 8; i++)
                {
                    var nameBox = context.OutputControls[i].textInput;
                    if (string.IsNullOrEmpty(nameBox.Text))
                        nameBox.Text = frmIndicatorSearch.CombinePath(Resources.Editors.ctlEditorExpert.DecodeString(11, 8, 1311662882), (i + 1).ToString(), 'u', 106);
                }
            }
            else if (context.OutputControls[0].textInput.Text == Resources.Editors.ctlEditorExpert.DecodeString(1, 3, 1311665385))
            {
                // With zero or one output, a first box holding one specific text has that text
                // replaced.
                context.OutputControls[0].textInput.Text = Resources.Editors.ctlEditorExpert.DecodeString(24, 4, 1311664558);
            }

            for (var i = 0; i < 8; i++)
            {
                context.OutputControls[i].Active = false;
            }
            for (var i = 0; i < plotCount; i++)
            {
                context.OutputControls[i].Active = true;
            }

            // Called last, after all Active flags are set.
            context.OptionsPanel.ResumeLayout();
        }
    }
}
