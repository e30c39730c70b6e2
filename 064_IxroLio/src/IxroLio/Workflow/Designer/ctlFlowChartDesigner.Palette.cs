/*
 * Builds the designer's palette catalog once for the type and supplies tooltip text for condition
 * nodes. The static constructor fills paletteGroups with two named groups whose items are keyed by
 * display label. ApplyZoom hands a zoom factor on to RaiseZoomChanged. The nested
 * ConditionTooltipProvider turns a diagram object into a condition description, falling back to an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Security;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.Workflow.Core;
using DevComponents.DotNetBar;
using IxroLio.Workflow.Designer.Controls;
using IxroLio.Workflow.Diagram;

namespace IxroLio.Workflow.Designer
{
    public partial class ctlFlowChartDesigner : UserControl
    {
        [SecuritySafeCritical]
        static ctlFlowChartDesigner()
        {
            // SortedDictionary orders both group names and item labels by the default string
            // comparer, so enumeration is alphabetical rather than in written order: Default
            // yields Action, Condition, Connector, End, Pointer, Start. Pointer appears in both
            // groups.
            paletteGroups = new SortedDictionary<string, SortedDictionary<string, PaletteItem>>
            {
                {
                    "Default", new SortedDictionary<string, PaletteItem>
                    {
                        {"Pointer", PaletteItem.Pointer},
                        {"Start", PaletteItem.Start},
                        {"End", PaletteItem.End},
                        {"Condition", PaletteItem.Condition},
                        {"Action", PaletteItem.Action},
                        {"Connector", PaletteItem.Junction},
                    }
                },
                {
                    "Conditional", new SortedDictionary<string, PaletteItem>
                    {
                        { "Pointer", PaletteItem.Pointer },
                        { "Generic Link", PaletteItem.GenericLink },
                        { "Yes Link", PaletteItem.YesLink },
                        { "No Link", PaletteItem.NoLink },
                    }
                }
            };
        }


        private void ApplyZoom(float m)
        {
            // No scaling happens here; the factor is passed on unchanged.
            RaiseZoomChanged(m);
        }

        [Serializable]
        private sealed class ConditionTooltipProvider
        {
            public static readonly ConditionTooltipProvider Instance;
            public static OnTooltipNeededDelegate TooltipNeededHandler;

            [SecuritySafeCritical]
            static ConditionTooltipProvider()
            {
                // The static constructor creates the shared Instance before any static member is
                // first used.
                Instance = new ConditionTooltipProvider();
            }

            public ConditionTooltipProvider()
            {
            }

            internal string GetTooltipText(object m)
            {
                string text = string.Empty;
                // Any object that is not a RhomboidNode, including null, yields an empty string.
                RhomboidNode node = m as RhomboidNode;
                if (node == null)
                {
                    return text;
                }

                WorkflowCondition condition = global::IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.GetElementTag<BaseElement>(node, 224, 158) as WorkflowCondition;
                // A node whose tag is not a WorkflowCondition also yields an empty string.
                if (condition != null)
                {
                    text = Resources.frmEditStrategyAlert.ConditionToString<WorkflowCondition>(condition, true, false, 363, 'ş');
                }
                return text;
            }
        }
    }

}
