// The picker window's members that the BarChart feed sets before showing it (the asset kinds asked for, the symbol
// to start from) and the proxy wrappers the symbol grid calls on it; the trailing key arguments are obfuscation
// and are ignored.
using System;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;

namespace SymbolSelection
{
    internal sealed partial class SymbolPickerWindow
    {
        public bool IsFuturesSelection { get; set; }
        public bool IsStockSelection { get; set; }
        public bool IsIndexSelection { get; set; }
        public bool IsForexSelection { get; set; }

        // The window opens on the symbol chosen before.
        public void RestoreSelectorFromSymbol(DataFeed.SymbolSelection previousSymbol)
        {
            this.Initialize(previousSymbol);
        }

        internal static void ShowForm<T0>(T0 form, int keyA, int keyB) where T0 : Control
        {
            form.Show();
        }

        internal static IEnumerable GetRows<T0>(T0 panel, char keyA, int keyB) where T0 : GridPanel
        {
            return panel.Rows;
        }

        internal static void SetCancelHelp<T0>(T0 args, bool cancel, int keyA, int keyB) where T0 : GridFilterHelpOpeningEventArgs
        {
            args.Cancel = cancel;
        }

        internal static void SetContainerOption<T0>(T0 container, bool value, int keyA, int keyB) where T0 : GridContainer
        {
            container.IsSelected = value;
        }

        internal static void SetElementVisible<T0>(T0 element, bool visible, int keyA, char keyB) where T0 : GridElement
        {
            element.Visible = visible;
        }

        internal static GridElement GetPanelHeader<T0>(T0 panel, int keyA, int keyB) where T0 : GridPanel
        {
            return panel.Header;
        }

        internal static void SetPanelText<T0, T1>(T1 panel, T0 text, int keyA, char keyB) where T0 : class where T1 : GridPanel
        {
            panel.Title.Text = text as string;
        }

        internal static void SetControlCaption<T0>(T0 control, object caption, char keyA, int keyB) where T0 : Control
        {
            control.Text = caption as string ?? string.Empty;
        }

        internal static System.Drawing.Color GetBackColor<T0>(T0 control, int keyA, char keyB) where T0 : Control
        {
            return control.BackColor;
        }
    }
}
