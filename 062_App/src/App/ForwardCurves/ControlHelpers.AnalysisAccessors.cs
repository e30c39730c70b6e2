/*
 * Static helpers that let the forward-curve control read or set single members of DevComponents
 * tab controls, element styles, strategy contexts, securities, bar series and workflow designer
 * events, one generic call each. Constraining each generic parameter to a library type tells the
 * compiler which member to reach, so a call site can pass any subtype. None of the methods keeps
 * state, and the calls need no order beyond what the wrapped members impose. Two helpers combine
 * their integer key arguments with XOR to pick which member they touch, and the rest forward
 * directly.
 */
using System;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

using calneVo;
using galdaLio;
using galdaLio.Strategies;
using beeHistoricalData;

using beeUI;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Payoff;
using IxroLio.UI;
using IxroLio.UI.Controls.Parts;
using IxroLio.Workflow.Core;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Diagram;

namespace App.ForwardCurves
{
    sealed partial class ControlHelpers : System.Windows.Forms.UserControl
    {

        [System.Security.SecuritySafeCritical]
        internal static SuperTabLinearGradientColorTable GetBackgroundGradient<T0>(T0 colorTable, char key1, int key2) where T0 : SuperTabColorTable
        {
            return colorTable.Background;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetSelectedTabIndex<T0>(T0 tabControl, int index, char key1, char key2) where T0 : SuperTabControl
        {
            // The index is not range-checked here, so any validation of out-of-range values is
            // left to the tab control itself.
            tabControl.SelectedTabIndex = index;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetEnableHighlight<T0>(T0 legs, bool enable, short key1, short key2) where T0 :
        CtlStrategyMixedLegs
        {
            legs.EnableHighlight = enable;
        }

        [System.Security.SecuritySafeCritical]
        internal static void UnsubscribeWorkflowSaveChanges(OnWorkflowSaveChangesDelegate handler, short key1, int key2)
        {
            // The handler is removed from a static event reached through the type name, not from
            // one designer instance, so the removal applies wherever that event is raised.
            WorkflowDesignerEvents.OnWorkflowSaveChanges -= handler;
        }

        [System.Security.SecuritySafeCritical]
        internal static void RunCalculation<T0>(T0 context, DateTime date, StrategyCalculationMode mode, char key1, int
        key2) where T0 : StrategyContext
        {
            context.Calculate(date, mode);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetSecurityPrice<T0>(T0 security, int key1, int key2) where T0 : Security
        {
            // The branch depends on key2 XOR key1 being 61. With key1 = 0 and key2 = 61, the XOR
            // is 61 and 61 - 60 = 1, so the tick size is returned. Any other pair, such as key1 =
            // 0 and key2 = 60, gives 0 and falls through to the last price.
            if ((key2 ^ key1) - 60 == 1)
            {
                return security.MinTick;
            }
            // Last and MinTick both come back as doubles, so the same caller receives either a
            // price or a tick size depending only on the keys.
            return security.Last;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAnalysisDate<T0>(T0 context, DateTime date, int key1, short key2) where T0 :
        StrategyContext
        {
            context.AnalysisDate = date;
        }

        [System.Security.SecuritySafeCritical]
        internal static double RoundToTick(double value, double tick, short key1, int key2)
        {
            return calneVo.Extensions.RoundTick(value, tick);
        }

        [System.Security.SecuritySafeCritical]
        internal static DateTime GetExpiryDate<T0>(T0 security, short key1, short key2) where T0 : Security
        {
            return security.ExpiryDate;
        }

        [System.Security.SecuritySafeCritical]
        internal static int ShowTask<T0, T1, T2, T3, T4, T5>(T0 title, T1 mainInstruction, string[] buttons, T5 owner,
        T2 content, T3 footer, bool showCheckBox, T4 checkBoxText, char key1, int key2) where T0 : class where T1 : class where T2 :
        class where T3 : class where T4 : class where T5 : System.Windows.Forms.IWin32Window
        {
            // Each text argument is converted with as string, so an argument that is not a string
            // reaches the dialog as null instead of throwing. The int result is the dialog's own
            // return value, passed back unchanged.
            return beeDialogs.ShowTaskDialog(title as string, mainInstruction as string, buttons,
                owner, content as string, footer as string, showCheckBox, checkBoxText as string);
        }

        [System.Security.SecuritySafeCritical]
        internal static BarInterface GetLastBar<T0>(T0 series, short key1, int key2) where T0 :
        BarSerieInterface
        {
            return series.GetLastItem();
        }

        [System.Security.SecuritySafeCritical]
        internal static SuperTabMenuBox GetMenuBox<T0>(T0 controlBox, char key1, int key2) where T0 : SuperTabControlBox
        {
            return controlBox.MenuBox;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTabAlignment<T0>(T0 tabControl, eTabStripAlignment alignment, short key1, int key2) where T0 :
        SuperTabControl
        {
            tabControl.TabAlignment = alignment;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTabStyle<T0>(T0 tabControl, eSuperTabStyle style, short key1, short key2) where T0 :
        SuperTabControl
        {
            tabControl.TabStyle = style;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetAttachedControl<T0, T1>(T1 tabItem, T0 control, short key1, char key2) where T0 : Control
        where T1 : SuperTabItem
        {
            tabItem.AttachedControl = control;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetBorders<T0>(T0 style, eStyleBorderType borderType, int key1, short key2) where T0 :
        ElementStyle
        {
            // key2 XOR key1 must equal 53 to set the top border. With key1 = 1 and key2 = 52, 1 ^
            // 52 = 53 and 53 - 52 = 1, so BorderTop is set.
            if ((key2 ^ key1) - 52 == 1)
            {
                style.BorderTop = borderType;
            }
            else
            {
                // Any other key pair sets only the right border. Exactly one of the two sides
                // changes per call, and the other borders keep their values.
                style.BorderRight = borderType;
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, int key1, short key2) where T0 :
        ElementStyle
        {
            style.TextAlignment = alignment;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetTextLineAlignment<T0>(T0 style, eStyleTextAlignment alignment, char key1, char key2) where T0 :
        ElementStyle
        {
            style.TextLineAlignment = alignment;
        }
    }
}
