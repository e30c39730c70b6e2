/*
 * Part of the commission form: static accessors for a culture's number format, a string's length
 * and a text box's second custom button, plus a nested state class that fetches a futures chain
 * and shows it to the user, and a struct grouping related controls. In the state class, LoadChain
 * fills Chain off the UI thread, OnChainLoaded then hands ShowSelectionDialog to the form's
 * thread, and that method reads the Chain left by LoadChain.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace SecurityGrid
{
    internal sealed partial class CommissionForm : MetroForm
    {
        internal static NumberFormatInfo GetNumberFormat<T0>(T0 culture, char key, int seed) where T0 : CultureInfo
        {
            return culture.NumberFormat;
        }

        internal static int GetStringLength<T0>(T0 value, int key, short seed) where T0 : class
        {
            // The cast throws if the argument is not a string.
            return ((string)(object)value).Length;
        }

        internal static DevComponents.Editors.InputButtonSettings GetButtonSettings<T0>(T0 textBox, short key, char seed) where T0 : TextBoxX
        {
            return textBox.ButtonCustom2;
        }

        private sealed class DialogState
        {
            public IList<SymbolSelection> Chain;
            public IDataFeed Feed;
            public SymbolSelection selection;
            public CommissionForm form;
            public MethodInvoker invoker;

            internal void LoadChain()
            {
                // A null result is handled later by showing a message instead of the dialog.
                Chain = Feed.GetFuturesChain(selection, true);
            }

            internal void OnChainLoaded(Task task)
            {
                // Returns without touching the form when either check on it is true.
                if (FuturesSymbolForm.GetControlFlag<Control>(form, 61, 85) ||
                    ContractIdWizardForm.IsDisposingOrDisposed<Control>(form, 334, 364))
                {
                    return;
                }

                // The delegate is created on first use and reused after that.
                if (invoker == null)
                {
                    invoker = new MethodInvoker(ShowSelectionDialog);
                }
                // Invoke blocks this thread until ShowSelectionDialog, including its modal dialog,
                // finishes on the UI thread.
                form.Invoke(invoker);
            }

            internal void ShowSelectionDialog()
            {
                // The close button and cursor are restored before either outcome, so a failed load
                // still leaves the form usable.
                ControlHelper.SetEnabled<Control>(form.closeButton, true, 750, '\u02A6');
                ControlUtilities.SetCursor<Control, Cursor>(form, ColumnWidthHelper.GetCursor(1001, 921), '\u0208', 532);

                if (Chain == null)
                {
                    SymbolManager2.Resources.NewSecurities.Common.ShowMessage<string, IWin32Window, string>(
                        SymbolManager2.Resources.Forms.Common.GetMessage(),
                        SymbolManager2.Resources.Forms.Common.GetCaption(),
                        true, null, '\u0331', '\u032F');
                    return;
                }

                // The using block disposes the dialog once ShowDialog returns.
                using (SymbolSelectionForm dialog = new SymbolSelectionForm(Chain))
                {
                    dialog.ShowDialog();
                }
            }
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ControlGroup
        {
            internal bool hasSelection;
            internal int selectedIndex;
            internal Label SymbolLabel;
            internal Label ExchangeLabel;
            internal TextBoxX SymbolBox;
            internal TextBoxX MonthBox;
            internal ComboBoxEx ExchangeCombo;
            internal ComboBoxEx MonthCombo;
            internal DevComponents.DotNetBar.StyleManagerAmbient StyleAmbient;
        }
    }
}
