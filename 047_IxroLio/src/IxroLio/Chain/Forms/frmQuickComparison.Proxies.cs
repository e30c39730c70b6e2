using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DataFeed;
using galdaLio.Options;

namespace IxroLio.Chain.Forms
{
    internal sealed partial class frmQuickComparison
    {
        [DllImport("user32.dll", EntryPoint = "PostMessage")]
        private static extern bool PostMessageNative(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        internal static void PostMessage(HandleRef hWnd, uint msg, IntPtr wParam, IntPtr lParam, int key, char salt)
        {
            PostMessageNative(hWnd, msg, wParam, lParam);
        }

        // Another decoder of the same missing table: no text.
        internal static string Ⴜ(object table, int index, int length, int key)
        {
            return "";
        }

        // The colour tables these read are not in the source: no colour.
        internal static Color ႣႼ(int key, int salt)
        {
            return Color.Empty;
        }

        internal static Color GetPaletteColor(int key, int salt)
        {
            return Color.Empty;
        }

        internal static SymbolSelection GetSymbolSelection<T0>(T0 security, char salt, int key) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }

        internal static SymbolSelection GetSymbol<T0>(T0 security, char salt, int key) where T0 : galdaLio.Security
        {
            return security.Symbol;
        }

        internal static galdaLio.WhatIf.WhatIfPlan GetWhatIfPlan(galdaLio.Strategies.StrategyContext context)
        {
            return context.WhatIfPlan;
        }

        internal static OptionSeries GetOptionSeries<T0>(T0 option, int key, char salt) where T0 : Option
        {
            return option.Series;
        }

        internal static void SetItemVisible<T0>(ToolStripItem item, bool visible, int key, char salt)
        {
            item.Visible = visible;
        }
    }
}
