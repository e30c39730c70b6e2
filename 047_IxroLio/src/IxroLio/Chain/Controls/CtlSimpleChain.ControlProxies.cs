/*
 * Static generic helpers on this partial control, each forwarding one property read or write, or
 * one method call, on a form, grid, tree, ribbon, payoff, security or strategy object. Every
 * helper acts only when its two key arguments combine, via XOR, to that helper's own constant.
 * Otherwise it does nothing or returns a fixed fallback. The helpers keep no state and need no
 * call order, but callers must pass a matching key pair to get the real effect.
 */
using galdaLio.Strategies;
using beeTheoreticals;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using IxroLio.Payoff.Controls;
using IxroLio.UI;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace IxroLio.Chain.Controls
{
    public partial class CtlSimpleChain : AbstractPartControl
    {

        /// <summary>
        /// Unsubscribes handler only when key1 XOR key2 is 60 (for example, keys 0 and 60); any
        /// other pair leaves the FormClosed subscription in place.
        /// </summary>
        internal static void DetachFormClosed<TForm>(TForm form, FormClosedEventHandler handler, short key1, short key2)
            where TForm : Form
        {
            if ((key1 ^ key2) - 60 == 0)
            {
                form.FormClosed -= handler;
            }
        }

        internal static bool TryRemoveUnusedOptions<TContext>(TContext context, int key1, char key2)
            where TContext : StrategyContext
        {
            if ((key2 ^ key1) - 114 == 0)
            {
                return context.RemoveUnusedOptions();
            }

            return true;
        }

        internal static bool SetActiveGridRow<TPanel, TContainer>(TPanel panel, TContainer row, char key1, char key2)
            where TPanel : GridPanel
            where TContainer : GridContainer
        {
            if ((key1 ^ key2) - 18 == 0)
            {
                return panel.SetActiveRow(row);
            }

            // With non-matching keys no active row is set and false comes back, the same result as
            // a refused SetActiveRow.
            return false;
        }

        internal static GridContainer GetRowContainer<TArgs>(TArgs args, int key1, short key2)
            where TArgs : GridRowEventArgs
        {
            // element starts as null so the as-cast yields null on a key mismatch; it is also null
            // when GridRow is not a GridContainer.
            GridElement element = null;
            if ((key2 ^ key1) - 28 == 0)
            {
                element = args.GridRow;
            }

            return element as GridContainer;
        }

        internal static RowHeaderVisualStyle GetRowHeaderStyle<TArgs>(TArgs args, int key1, char key2)
            where TArgs : GridGetRowHeaderStyleEventArgs
        {
            if ((key1 ^ key2) - 114 == 0)
            {
                return args.Style;
            }

            // Null signals a key mismatch, so callers must check for null before styling the
            // header.
            return null;
        }

        internal static void SetPreferredExpiryDate<TPayoff>(TPayoff payoff, DateTime value, int key1, int key2)
            where TPayoff : ctlComparisonPayoff
        {
            // Sets PreferredExpiryDate only when key2 XOR key1 equals 34.
            if ((key2 ^ key1) - 34 == 0)
            {
                payoff.PreferredExpiryDate = value;
            }
        }

        internal static void SetStdDevColor<TPayoff>(TPayoff payoff, Color value, int key1, int key2)
            where TPayoff : ctlComparisonPayoff
        {
            if ((key2 ^ key1) - 107 == 0)
            {
                payoff.StdDevColor = value;
            }
        }

        internal static bool IsControlReady<TControl>(TControl control, char key1, int key2)
            where TControl : Control
        {
            // The offset picks the property: XOR 66 reads IsDisposed and XOR 67 reads
            // IsHandleCreated (for example, keys 0 and 67 give offset 1). Any other offset returns
            // false, which cannot be told apart from a false property value.
            switch ((key2 ^ key1) - 66)
            {
            case 0:
                return control.IsDisposed;
            case 1:
                return control.IsHandleCreated;
            default:
                return false;
            }
        }

        internal static NodeCollection GetTreeNodes<TTree>(TTree tree, char key1, char key2)
            where TTree : AdvTree
        {
            if ((key2 ^ key1) - 57 == 0)
            {
                return tree.Nodes;
            }

            return null;
        }

        internal static void SetSecurityId<TSecurity>(TSecurity security, Guid value, char key1, int key2)
            where TSecurity : galdaLio.Security
        {
            // Assigns the Guid to ID only when key2 XOR key1 is 106; otherwise the security keeps
            // its current ID.
            if ((key2 ^ key1) - 106 == 0)
            {
                security.ID = value;
            }
        }

        internal static double ReadGreekValue<TQuotation>(TQuotation quotation, short key1, char key2)
            where TQuotation : TheoreticalQuotation
        {
            // XOR 60 returns Theta and XOR 61 returns Delta; any other offset returns a fixed
            // constant rather than zero.
            switch ((key2 ^ key1) - 60)
            {
            case 0:
                return quotation.Theta;
            case 1:
                return quotation.Delta;
            default:
                return 0.21110208490989396;
            }
        }

        internal static void SetTabStop<TPicture>(TPicture picture, bool value, int key1, char key2)
            where TPicture : PictureBox
        {
            if ((key1 ^ key2) - 24 == 0)
            {
                picture.TabStop = value;
            }
        }

        internal static GridContainer GetExpandedContainer<TArgs>(TArgs args, short key1, int key2)
            where TArgs : GridAfterExpandEventArgs
        {
            // Null is returned both for a key mismatch and for a null GridContainer on the event
            // args.
            if ((key2 ^ key1) - 9 == 0)
            {
                return args.GridContainer;
            }

            return null;
        }

        internal static void SetRibbonStyle<TRibbon>(TRibbon ribbon, eDotNetBarStyle value, short key1, int key2)
            where TRibbon : RibbonControl
        {
            if ((key2 ^ key1) - 70 == 0)
            {
                ribbon.Style = value;
            }
        }

        internal static void ApplyRibbonQatTexts<TLocalization, TText>(TLocalization localization, TText text, char key1, int key2)
            where TLocalization : RibbonLocalization
            where TText : class
        {
            // Offsets 0, 1 and 2 select the add-item text, customize text and categories label;
            // other offsets assign nothing. The cast through object requires text to be a string
            // or null at run time, or an InvalidCastException is thrown.
            switch ((key1 ^ key2) - 77)
            {
            case 0:
                localization.QatAddItemText = (string)(object)text;
                break;
            case 1:
                localization.QatCustomizeText = (string)(object)text;
                break;
            case 2:
                localization.QatDialogCategoriesLabel = (string)(object)text;
                break;
            }
        }

        internal static void SetDialogResult<TForm>(TForm form, DialogResult value, int key1, int key2)
            where TForm : Form
        {
            // Assigning DialogResult on a modally shown form closes it, so this takes effect only
            // with keys whose XOR is 73.
            if ((key1 ^ key2) - 73 == 0)
            {
                form.DialogResult = value;
            }
        }

        internal static void SetFormattingEnabled<TList>(TList list, bool value, short key1, int key2)
            where TList : ListControl
        {
            // FormattingEnabled changes only when key1 XOR key2 is 120.
            if ((key1 ^ key2) - 120 == 0)
            {
                list.FormattingEnabled = value;
            }
        }
    }
}
