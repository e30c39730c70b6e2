/*
 * Partial form class that adds a static constructor, a blocking refresh routine and a set of small
 * static helpers. Most helpers only read or write one property of a grid panel, workflow item,
 * check box, filter set or style object, or call one framework method. A few choose their branch
 * from the XOR of two key arguments minus a constant, so callers must pass a matching pair to
 * reach a given branch. SendAlertRefresh polls until the form reports ready and then posts a
 * message to the alert options handle.
 */
#region

using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using IxroLio.Workflow.Designer.Editors;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Executors;
using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;

#endregion

namespace IxroLio.Workflow.Designer;

/// <summary>
///     Quick alert definitions for strategies.
/// </summary>
public partial class frmEditStrategyAlert : MetroForm {
    /// <summary>
    /// Runs once, before the first instance is created or any static member of the form is used, so
    /// the resolver is registered before any helper here runs.
    /// </summary>
    static frmEditStrategyAlert() {
        IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.RegisterResourceResolver();
    }

    /// <summary>
    /// Blocks the calling thread, calling Pause between checks until IsControlReady returns true,
    /// then posts a message with zero parameters. Any exception thrown on the way ends the method
    /// without being reported.
    /// </summary>
    private void SendAlertRefresh() {
        try {
            while (!IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.IsControlReady<Control>(this, 151, 223)) {
                IxroLio.Workflow.Designer.Controls.ctlStrategyQuickAlerts.Pause(1000, '\u00C8', '\u0089');
            }
            UIExtensions.PostMessage(this.alertOptions.handleRef, 1027u, IntPtr.Zero, IntPtr.Zero);
        } catch { }
    }

    /// <summary>
    /// Change handler for an integer input; it always resets repeatCountInput, whichever control
    /// raised the event.
    /// </summary>
    private void OnIntegerInputChanged(object sender, EventArgs e) {
        this.repeatCountInput.ResetInputPosition();
    }

    internal static GridColumnCollection GetGridColumns<TPanel>(TPanel panel, int key1, char key2) where TPanel : GridPanel {
        return panel.Columns;
    }

    internal static Document GetWorkflowDocument<TItem>(TItem item, int key1, short key2) where TItem : WorkflowItem {
        return item.Document;
    }

    internal static string GetSpecialFolderPath(Environment.SpecialFolder folder, char key1, int key2) {
        return Environment.GetFolderPath(folder);
    }

    internal static Guid CreateGuid(int key1, int key2) {
        return Guid.NewGuid();
    }

    internal static double GetStrategyRiskValue<TContext>(TContext context, int key1, char key2) where TContext : StrategyContext {
        // Returns DownsideBreakEven only when key1 XOR key2 equals 28; for example, key1 = 28 with
        // key2 = '\0' gives 28 - 27 = 1. Every other pair returns
        // MontecarloMaxProfit_AssetCurrency.
        return (key1 ^ key2) - 27 == 1 ? context.DownsideBreakEven : context.MontecarloMaxProfit_AssetCurrency;
    }

    internal static void SetTextAndSound<TAction, TValue>(TAction action, TValue value, char key1, short key2)
        where TAction : ExecWorkflowTextAndSound
        where TValue : class {
        // A key XOR of 88 gives 0 and sets Text, and 89 gives 1 and sets Sound; any other pair
        // leaves the action unchanged. A value that is not a string is stored as null.
        switch ((key2 ^ key1) - 88) {
            case 0:
                action.Text = value as string;
                break;
            case 1:
                action.Sound = value as string;
                break;
        }
    }

    internal static void SetSendEmail<TAction>(TAction action, bool sendEmail, short key1, short key2) where TAction : ExecWorkflowTextAndSound {
        action.SendEmail = sendEmail;
    }

    // The constant tables (WorkflowDesignerEvents.byteTable, ctlActionEditor.charTable) that cases 1 and 3-6 here and
    // SetElementBorders read are not in the source: those keys give no colour (Color.Empty) and set no border.
    internal static Color GetStatusColor(short key1, short key2) {
        // The selector is key2 XOR key1 minus 107, so 107 gives DarkRed and 109 gives PaleGreen.
        // Values outside 107 to 113 fall to default(Color), which equals Color.Empty.
        switch ((key2 ^ key1) - 107) {
            case 0:
                return Color.DarkRed;
            case 1:
                return Color.Empty;
            case 2:
                return Color.PaleGreen;
            case 3:
                return Color.Empty;
            case 4:
                return Color.Empty;
            case 5:
                return Color.Empty;
            case 6:
                return Color.Empty;
            default:
                return default(Color);
        }
    }

    /// <summary>
    /// States 5 and 6 share Green. Any unlisted state, such as 1 or 4, returns default(Color), the
    /// same value as Color.Empty.
    /// </summary>
    private static Color GetColorForState(int state) {
        switch (state) {
            case 0:
                return Color.DarkRed;
            case 2:
                return Color.Red;
            case 3:
                return Color.Coral;
            case 5:
            case 6:
                return Color.Green;
            case 10:
                return Color.Black;
            case 12:
                return Color.Transparent;
            case 16:
                return Color.PaleGreen;
            default:
                return default(Color);
        }
    }

    internal static GridGroupByRow GetGroupByRow<TPanel>(TPanel panel, int key1, char key2) where TPanel : GridPanel {
        return panel.GroupByRow;
    }

    internal static PriceFilters GetPriceFilters<TItem>(TItem item, short key1, int key2) where TItem : WorkflowItem {
        return item.Filters;
    }

    internal static bool GetCheckedState<TCheckBox>(TCheckBox checkBox, char key1, char key2) where TCheckBox : CheckBoxX {
        return checkBox.Checked;
    }

    internal static void SetVerifyTickTimeout<TFilters>(TFilters filters, bool verify, char key1, int key2) where TFilters : PriceFilters {
        filters.VerifyTickTimeout = verify;
    }

    internal static void SetElementBorders<TStyle>(TStyle style, eStyleBorderType borderType, char key1, int key2) where TStyle : ElementStyle {
        // Only key2 XOR key1 equal to 9 or 10 gives a selector of 0 or 1 and passes the guard;
        // every other pair returns at once.
        int selector = (key2 ^ key1) - 9;
        if (selector != 0 && selector != 1) {
            return;
        }
        int state = -1;
        if (state == 5 || state == 9) {
            style.BorderRight = borderType;
        } else if (state == 2 || state == 10) {
            style.BorderTop = borderType;
        }
    }

    internal static void SetColorSchemeStyle<TPanel>(TPanel panel, eDotNetBarStyle style, char key1, char key2) where TPanel : PanelEx {
        panel.ColorSchemeStyle = style;
    }

    internal static void SetItemBorder<TStyle>(TStyle style, eBorderType borderType, short key1, short key2) where TStyle : ItemStyle {
        style.Border = borderType;
    }

    internal static void ResetInput<TControl>(TControl control, short key1, char key2) where TControl : VisualControlBase {
        control.ResetInputPosition();
    }
}
