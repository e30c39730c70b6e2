namespace ComboEditing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO.Compression;
    using System.Windows.Forms;
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;

    internal static partial class ComboCellEditor
    {
        internal static void ApplyItemSpacing<T0>(T0 container, int spacing, int key, char check) where T0 : DevComponents.DotNetBar.ItemContainer
        {
            container.ItemSpacing = spacing;
        }

        internal static void ApplyHeaderDescriptionIndent<T0>(T0 wizard, int indent, char check, int key) where T0 : DevComponents.DotNetBar.Wizard
        {
            wizard.HeaderDescriptionIndent = indent;
        }

        internal static void ApplyHelpButtonVisible<T0>(T0 wizard, bool visible, char check, short key) where T0 : DevComponents.DotNetBar.Wizard
        {
            wizard.HelpButtonVisible = visible;
        }

        internal static void ApplyLicenseKey<T0, T1>(T1 wizard, T0 licenseKey, char check, short key) where T0 : class where T1 : DevComponents.DotNetBar.Wizard
        {
            wizard.LicenseKey = (string)(object)licenseKey;
        }

        internal static void ApplyExpandLineColorSchemePart<T0>(T0 splitter, DevComponents.DotNetBar.eColorSchemePart part, short key, char check) where T0 : DevComponents.DotNetBar.ExpandableSplitter
        {
            splitter.ExpandLineColorSchemePart = part;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool TryParseDateExact<T0, T1, T2>(T0 text, T1 format, T2 provider, System.Globalization.DateTimeStyles styles, ref System.DateTime result, char check, char key) where T0 : class where T1 : class where T2 : System.IFormatProvider
        {
            return System.DateTime.TryParseExact((string)(object)text, (string)(object)format, provider, styles, out result);
        }

        private sealed class ComboItemList
        {
            public int Position;
            public System.Collections.Generic.List<beeUI.ComboItem> Items = new System.Collections.Generic.List<beeUI.ComboItem>();
            public ComboItemList()
            {
            }

            [System.Security.SecuritySafeCritical]
            static ComboItemList()
            {
                FuturesSymbolForm.EnsureResourceResolver();
            }
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ControlSet
        {
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.PanelEx HostPanel;
            internal DevComponents.DotNetBar.Controls.GroupPanel GroupPanel;
            internal DevComponents.DotNetBar.PanelEx LeftPanel;
            internal DevComponents.DotNetBar.PanelEx RightPanel;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn NameColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridRow HeaderRow;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn ValueColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridColumn TypeColumn;
            internal DevComponents.DotNetBar.SuperGrid.GridCell TitleCell;
            internal DevComponents.DotNetBar.SuperGrid.GridCell NameCell;
            internal DevComponents.DotNetBar.SuperGrid.GridCell ValueCell;
            internal DevComponents.DotNetBar.SuperGrid.GridCell TypeCell;
            internal DevComponents.DotNetBar.SuperGrid.GridCell DescriptionCell;
        }
    }
}
