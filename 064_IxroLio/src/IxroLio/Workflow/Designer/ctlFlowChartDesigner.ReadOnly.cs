/*
 * Switches the flowchart designer between read-only and editable modes, and shows or hides the
 * editor panel. ApplyReadOnly passes one flag to the action editor, the layout info, the resource
 * cache and the designer itself, and changes the title label's text and color to match. The two
 * panel helpers pass true or false to SetControlState for the resource cache's EditorPanel. All
 * three methods log any exception instead of throwing it.
 */
using System;
using System.Windows.Forms;
using IxroLio.Workflow.Diagram;
using System.Drawing;
using System.Runtime.CompilerServices;
using Nevron.UI.WinForm.Controls;
using IxroLio.UI;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Drawing.Design;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using calneVo;
using zalneBex;
using StrategyAlertEditors;
using FlowChartResources = IxroLio.Workflow.Designer.Resources.ctlFlowChartDesigner;
using WorkflowPropertiesResources = IxroLio.Workflow.Designer.Resources.ctlWorkflowProperties;
using StrategyQuickAlertsResources = IxroLio.Workflow.Designer.Resources.ctlStrategyQuickAlerts;
using EditStrategyAlertResources = IxroLio.Workflow.Designer.Resources.frmEditStrategyAlert;

namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner : UserControl
    {
        /// <summary>
        /// The three optional parts get the flag only when they are non-null, so a partly built
        /// designer state can still be switched.
        /// </summary>
        private void ApplyReadOnly(bool m)
        {
            MetroColorGeneratorParameters x;
            try
            {
                if (actionEditor != null)
                    actionEditor.ReadOnly = m;
                if (designerState.layoutInfo != null)
                    designerState.layoutInfo.ReadOnly = m;
                if (designerState.resourceCache != null)
                    designerState.resourceCache.ReadOnly = m;
                // The read-only title uses the hint text; its color depends on whether the canvas
                // luminance is above 127, so a value of 200 picks the first status color and 127
                // picks the second.
                if (m)
                {
                    StrategyAlertEditor.ApplyControlText<Control, string>(titleLabel, FlowChartResources.GetLocalizedHint(),
                        343, 'Ǘ');
                    x = WorkflowPropertiesResources.GetMetroColorParameters(672, 'ˡ');
                    WorkflowPropertiesResources.ApplyColors<Control>(titleLabel,
                        StrategyQuickAlertsResources.GetColorLuminance(
                            EditStrategyAlertResources.GetCanvasColor(ref x, 414, 'ư'), '˱', 714) > 127
                            ? frmEditStrategyAlert.GetStatusColor(849, 801)
                            : frmEditStrategyAlert.GetStatusColor(68, 42),
                        153, '¯');
                }
                else
                {
                    StrategyAlertEditor.ApplyControlText<Control, string>(titleLabel,
                        FlowChartResources.GetLocalizedTitle(), 127,
                        'ÿ');
                    // The editable title uses the same threshold: luminance 128 gives Green and
                    // 127 gives PaleGreen.
                    titleLabel.ForeColor = StyleManager
                        .MetroColorGeneratorParameters
                        .CanvasColor.Luminance() > 127
                        ? global::System.Drawing.Color.Green
                        : global::System.Drawing.Color
                            .PaleGreen;
                }

                // The designer gets the flag last, so if setting the title throws, the designer
                // keeps its previous mode.
                designerState.Designer.ReadOnly = m;
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so callers cannot tell whether the
                // switch fully applied.
                Logger.Iceberg.Error(e);
            }
        }
        /// <summary>
        /// If resourceCache is null, reading EditorPanel throws a NullReferenceException, which is
        /// caught and logged here.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void EnableEditorPanel()
        {
            try
            {
                Properties.Resources
                    .SetControlState<Control>(designerState.resourceCache.EditorPanel, true, 'p', '\f');
            }
            catch (Exception e)
            {
                FlowChartResources.GetLogger(1013, 1004).Error(e);
            }
        }

        /// <summary>
        /// Mirrors EnableEditorPanel with false, with the same null and logging behavior.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DisableEditorPanel()
        {
            try
            {
                Properties.Resources
                    .SetControlState<Control>(designerState.resourceCache.EditorPanel, false, 'ȱ', 'ɍ');
            }
            catch (Exception e)
            {
                FlowChartResources.GetLogger(698, 675).Error(e);
            }
        }
    }
}
