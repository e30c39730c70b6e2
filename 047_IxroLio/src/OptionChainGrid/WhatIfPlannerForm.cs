using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace OptionChainGrid
{
    /// <summary>
    /// Dialog the chain controls open when the main underlying has no price: it asks the user for
    /// one (OK/Cancel; GetPrice gives the value entered). No file of the tree held it; written from
    /// its callers (ctlChain, CtlSimpleChain), which also name it for some of their proxies.
    /// </summary>
    public partial class WhatIfPlannerForm : Form
    {
        private readonly TextBox priceBox = new TextBox();

        public WhatIfPlannerForm(string securityName)
        {
            Text = securityName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 90);
            Label label = new Label { Text = securityName, Location = new Point(10, 10), AutoSize = true };
            priceBox.Location = new Point(10, 32);
            priceBox.Width = 240;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(94, 60) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(175, 60) };
            Controls.AddRange(new Control[] { label, priceBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public double GetPrice()
        {
            double price;
            return double.TryParse(priceBox.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out price) ? price : double.NaN;
        }

        public void ShowSafely()
        {
            if (!IsDisposed)
            {
                Show();
            }
        }

        internal static bool IsBlankText<T0>(T0 text, int key, char salt)
        {
            return string.IsNullOrWhiteSpace(text as string);
        }

        internal static object GetTag<T0>(T0 element, int key, char salt) where T0 : GridElement
        {
            return element.Tag;
        }

        internal static Underlying GetUnderlying<T0>(T0 option, int key, int salt) where T0 : Option
        {
            return option.Underlying;
        }

        internal static bool SymbolsMatch<T0, T1>(T0 first, T1 second, int key, int salt) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            return Equals(first, second);
        }

        internal static Control ControlFromHandle(IntPtr handle, char salt, int key)
        {
            return Control.FromHandle(handle);
        }

        internal static GridCell GetEditorCell<T0>(T0 grid, char salt, int key) where T0 : SuperGridControl
        {
            return grid.EditorCell;
        }
    }
}
