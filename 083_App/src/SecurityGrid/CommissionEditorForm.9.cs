/*
 * Static helpers that each set or read one property of a WinForms or DotNetBar control, or forward
 * one call, plus nested types for a futures-chain lookup and a set of control references.
 * ChainLoadContext carries the state of a chain lookup: its fields must be filled before
 * LoadFuturesChain runs on a worker. OnChainLoaded then hops back to the owning form's thread, and
 * ShowChainDialog either reports that no chain was found or opens a selection dialog over the
 * result.
 */
namespace SecurityGrid
{
    using DataFeed;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Metro;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Security.Cryptography;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal sealed partial class CommissionEditorForm : MetroForm
    {
        internal static void SetPanelColorStyle<T0>(T0 panel, eDotNetBarStyle style, int first, int second) where T0 : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        /// <summary>
        /// Reads the clock on each call, so two calls can return different instants.
        /// </summary>
        internal static DateTime GetUtcDate(char first, short second)
        {
            return DateTime.UtcNow;
        }

        /// <summary>
        /// Casts through object to string, so any T0 other than string throws InvalidCastException
        /// and a null text throws NullReferenceException; for example "a,,b" split on ',' with
        /// RemoveEmptyEntries gives "a" and "b".
        /// </summary>
        internal static string[] SplitString<T0>(T0 text, char[] separators, StringSplitOptions options, char first, char second) where T0 : class => ((string)(object)text).Split(separators, options);

        /// <summary>
        /// TableLayoutPanel.SetRowSpan rejects a rowSpan below 1 with ArgumentOutOfRangeException.
        /// </summary>
        internal static void SetControlRowSpan<T0, T1>(T0 table, T1 control, int rowSpan, int first, int second) where T0 : TableLayoutPanel where T1 : Control
        {
            table.SetRowSpan(control, rowSpan);
        }

        internal static void SetCaptionVisible<T0>(T0 ribbon, bool visible, int first, char second) where T0 : RibbonControl
        {
            ribbon.CaptionVisible = visible;
        }

        internal static void SetBackColor2Part<T0>(T0 style, eColorSchemePart part, int first, char second) where T0 : ElementStyle
        {
            style.BackColor2SchemePart = part;
        }

        /// <summary>
        /// Returns the list view's live collection, so adding or removing headers through it
        /// changes the control directly.
        /// </summary>
        internal static ListView.ColumnHeaderCollection GetColumnHeaders<T0>(T0 listView, int first, char second) where T0 : ListView => listView.Columns;

        internal static bool IsCheckBoxChecked<T0>(T0 checkBox, short first, int second) where T0 : CheckBoxX => checkBox.Checked;

        internal static bool IsDateTimePickerChecked<T0>(T0 picker, int first, int second) where T0 : DateTimePicker => picker.Checked;

        [Serializable]
        internal sealed class SelectorCache
        {
            public static readonly SelectorCache Instance = new SelectorCache();
            public static Func<KeyValuePair<string, string>, string> SelectValue;
            public static Func<KeyValuePair<string, string>, string> SelectStoredValue;

            /// <summary>
            /// Both readers return the pair's Value, never its Key: the pair ("ES", "CME") yields
            /// "CME".
            /// </summary>
            internal string ReadValue(KeyValuePair<string, string> pair)
            {
                return pair.Value;
            }

            internal string ReadStoredValue(KeyValuePair<string, string> pair)
            {
                return pair.Value;
            }
        }

        /// <summary>
        /// Shared state for one chain lookup: Futures is written on the worker by LoadFuturesChain
        /// and read on the UI thread by ShowChainDialog.
        /// </summary>
        private sealed class ChainLoadContext
        {
            public IList<SymbolSelection> Futures;
            public IDataFeed DataFeed;
            public SymbolSelection Selection;
            public CommissionEditorForm Owner;
            public MethodInvoker invoker;

            /// <summary>
            /// Must finish before OnChainLoaded runs, since ShowChainDialog treats a null Futures
            /// as a failed lookup.
            /// </summary>
            internal void LoadFuturesChain()
            {
                Futures = DataFeed.GetFuturesChain(Selection, true);
            }

            internal void OnChainLoaded(Task _)
            {
                // Skips the UI update once the form is closed, because Invoke on a disposed
                // control throws.
                if (this.Owner.IsDisposed) return;
                // The invoker is built on first use and reused afterwards; Invoke blocks the
                // continuation until ShowChainDialog returns on the UI thread.
                this.Owner.Invoke(this.invoker ?? (this.invoker = new MethodInvoker(ShowChainDialog)));
            }

            internal void ShowChainDialog()
            {
                // The label and cursor are restored before the null check so that both the failure
                // path and the dialog path end the busy state.
                Owner.brokerPanel.ExchangeLabel.Enabled = true;
                this.Owner.Cursor = Cursors.Arrow;
                if (Futures == null)
                {
                    SymbolManager2.Resources.NewSecurities.Common.ShowMessage<string, IWin32Window, string>(
                        SymbolManager2.Resources.Forms.Common.GetChainNotFoundText(), SymbolManager2.Resources.Forms.Common.GetDialogOwner(), true, null, 'Ɓ', 'Ɵ');
                    return;
                }

                // A non-null list, even an empty one, opens the dialog; using disposes the form
                // once the modal dialog closes.
                using (MetroForm frm = new SymbolSelectionForm(Futures))
                    frm.ShowDialog();
            }
        }

        /// <summary>
        /// Auto layout lets the runtime order the fields; copying the struct copies only the
        /// control references, not the controls.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct FormControls
        {
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.WizardPage FirstPage;
            internal DevComponents.DotNetBar.WizardPage SecondPage;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label DescriptionLabel;
            internal System.Windows.Forms.Label StatusLabel;
            internal DevComponents.DotNetBar.WizardPage ThirdPage;
            internal DevComponents.DotNetBar.Controls.TextBoxX SearchBox;
            internal System.Windows.Forms.Label SymbolLabel;
            internal System.Windows.Forms.Label ExchangeLabel;
            internal DevComponents.DotNetBar.WizardPage FourthPage;
            internal System.Windows.Forms.Label NoteLabel;
            internal DevComponents.DotNetBar.PanelEx LeftPanel;
            internal beeUI.beeTableLayoutPanel ChainTable;
            internal beeUI.beeTableLayoutPanel DetailTable;
            internal DevComponents.DotNetBar.PanelEx RightPanel;
            internal DevComponents.DotNetBar.PanelEx FooterPanel;
            internal beeUI.beeTableLayoutPanel ButtonTable;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
        }
    }
}
