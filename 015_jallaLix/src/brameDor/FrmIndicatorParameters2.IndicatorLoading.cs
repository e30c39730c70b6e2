/*
 * Fills the indicator-parameters dialog from an indicator script looked up by path, builds a
 * ScriptedIndicator back from the dialog's controls, and handles OK and Cancel. LoadIndicator
 * rebuilds the parameter grid row by row, turns on one output control per script output and copies
 * the flag check boxes. When activeIndicator is set, its values override the script's defaults.
 * BuildIndicator reads the same grid, output controls and check boxes back, and OnOkClick stores
 * the result in activeIndicator before notifying submitHandler.
 */
using System;
using System.Windows.Forms;
using beeScripts;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Metro;
using jallaLix;
using jallaLix.Resources.Indicators;
using IndicatorSerialization;
using EditorResources = jallaLix.Resources.Editors;
using FormResources = jallaLix.Resources.Forms;

namespace brameDor
{
    public partial class FrmIndicatorParameters2 : MetroForm
    {
        private void LoadIndicator(string strPath)
        {
            // Only a non-empty path is put into the form's text, through a formatted resource
            // string.
            if (!SerializationSupport.IsNullOrEmptyString<string>(strPath, 'ǖ', 419))
            {
                FormResources.frmSignalNotification.SetControlText<string, Control>(this,
                    ctlEditorFunction.FormatLocalized<string, object>(
                        FormResources.frmIndicatorParameters2.GetResourceString(), strPath, 'Ư', 506), 'u', 127);
            }

            var strPathInLibrary = string.Empty;
            // Besides the indicator, the lookup returns its library path; that path is used at the
            // end to load saved parameters when no indicator is being edited.
            var o = EditorFileList.GetIndicator(strPath, out strPathInLibrary);

            // Any result that is not an IndicatorScript, null included, shows an error dialog and
            // returns before any control is changed.
            if (!(o is IndicatorScript))
            {
                ctlDebugEasyScriptWindows.ShowErrorDialog<string, IWin32Window, string>(
                    FormResources.frmIndicatorParameters2.GetIndicatorString(),
                    FormResources.frmIndicatorParameters2.GetExpertString(), true, null, 990, 909);
                return;
            }

            // This call and the matching one after the rows are rebuilt bracket the grid changes,
            // so they should stay paired.
            ctlDebugEasyScriptWindows.ToggleDataUpdate<GridPanel>(
                EditorResources.Common.GetPrimaryGrid<SuperGridControl>(parameterGrid, 235, 242), 868, 773);
            LookupException.GetGridRows<GridContainer>(
                EditorResources.Common.GetPrimaryGrid<SuperGridControl>(parameterGrid, 669, 644), 74, ';').Clear();

            if (o.Params != null)
            {
                var iParamCount = 0;
                // iParamCount advances for every entry, Param or not, so it indexes
                // activeIndicator.script.Params by position; both lists must have the same order
                // and at least the same length.
                foreach (var obParam in o.Params)
                {
                    if (obParam is Param)
                    {
                        object strValue = EditorResources.ctlEditorAlert.GetParamValue<Param>(obParam, 1000, 901);
                        if (activeIndicator != null)
                        {
                            strValue = EditorResources.ctlEditorAlert.GetParamValue<Param>(
                                activeIndicator.script.Params[iParamCount], 894, 787);
                        }

                        // The "as string" cast gives the row a null value when the parameter value
                        // is not a string.
                        var row = new GridRow(
                            EditorResources.ctlEditorIndicator.GetDeclarationName<Param>(obParam, 'ʣ', '˶'),
                            strValue as string);
                        LookupException.GetGridRows<GridContainer>(
                            EditorResources.Common.GetPrimaryGrid<SuperGridControl>(parameterGrid, 457, 464), 980, 'Υ').Add(row);
                    }

                    iParamCount++;
                }
            }

            ctlDebugEasyScriptWindows.ToggleDataUpdate<GridPanel>(
                EditorResources.Common.GetPrimaryGrid<SuperGridControl>(parameterGrid, 404, 397), 165, 199);
            frmIndicatorSearch.HideAndSuspend<Control>(this, '\u0084', 255);

            // Deactivating all eight first keeps controls used by an earlier indicator with more
            // outputs from staying visible.
            for (var iCnt = 0; iCnt < 8; iCnt++)
                outputControls[iCnt].Active = false;

            var i = 0;
            foreach (var obj in o.Outputs)
            {
                outputControls[i].Active = true;
                if (activeIndicator == null)
                    outputControls[i].Initialize(obj);
                else
                    outputControls[i].Initialize(activeIndicator.script.Outputs[i]);

                FormResources.frmSignalNotification.SetControlText<string, Control>(outputControls[i].lblPlot,
                    frmScriptPassword.ToTrimmedString<string>(
                        EditorResources.ctlEditorFunction.ConcatReplaceText<string, string, string>(
                            context.connectionString,
                            EditorResources.ctlEditorExpert.DecodeString(26, 0, 1311662351),
                            ctlEditorFunction.GetControlText<Control>(outputControls[i].textInput, 260, 308),
                            744, 680),
                        867, 819),
                    'Ȕ', 542);

                // Right-aligns the label at x = 303; for example, a label 80 wide gets Left = 223.
                outputControls[i].lblPlot.Left = 303 - outputControls[i].lblPlot.Width;
                i++;
            }

            chkOverlap.Checked = o.Overlay;
            context.enableCheck.Checked = o.HumanReadableYScale;

            // Settings of the indicator being edited replace the script defaults set just above; a
            // new indicator instead gets parameters loaded from its library path.
            if (activeIndicator != null)
            {
                chkOverlap.Checked = activeIndicator.script.Overlay;
                chkAlternate.Checked = activeIndicator.percentScale;
                context.enableCheck.Checked = activeIndicator.script.HumanReadableYScale;
            }
            else
            {
                LoadParameters(strPathInLibrary);
            }

            ResumeLayout();
        }

        private ScriptedIndicator BuildIndicator()
        {
            // A null result makes OnOkClick return early, leaving the dialog open.
            if (SerializationSupport.IsNullOrEmptyString<string>(context.connectionString, 'ʢ', 727)) return null;

            var q = new ScriptedIndicator(context.connectionString, parameterGrid);

            // Each script output is replaced by the settings of the output control at the same
            // index, so there must be a control for every output.
            for (var iCnt = 0; iCnt < q.script.Outputs.Count; iCnt++)
                q.script.Outputs[iCnt] = outputControls[iCnt].GetSettings();

            ScriptedIndicator.ConfigureIndicator<IndicatorScript>(q.script,
                ctlDebugEasyScriptWindows.IsChecked<CheckBoxX>(chkOverlap, 662, 761), 160, 216);
            q.percentScale = ctlDebugEasyScriptWindows.IsChecked<CheckBoxX>(chkAlternate, 814, 833);
            q.script.HumanReadableYScale = context.enableCheck.Checked;

            // Failed parameter verification is also reported as null, the same as an empty
            // connection string.
            if (q.VerifyParams())
                return q;

            return null;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            var oIndicator = BuildIndicator();

            if (oIndicator == null)
                return;

            // Copying the old ID makes the rebuilt indicator stand in for the one being edited
            // rather than appear as a new one.
            if (activeIndicator != null)
                oIndicator.ID = activeIndicator.ID;
            activeIndicator = oIndicator;
            frmSignalNotification.SetDialogResult<Form>(this, DialogResult.OK, 771, 785);

            // The handler runs after the dialog result is set, and only if one is attached.
            submitHandler?.Invoke(this, indicatorKey);
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // Cancel closes the form without changing activeIndicator.
            LookupException.CloseForm<Form>(this, 'ƾ', 'Ǻ');
        }
    }
}
