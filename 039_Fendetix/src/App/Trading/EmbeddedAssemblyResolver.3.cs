/*
 * Static generic helpers that each read, set or forward one property or call on a DotNetBar,
 * SuperGrid, editor or WinForms object, ignoring their trailing key arguments. A nested serializer
 * sends binary reads and writes of a symbol selection through the outer class, and an
 * assembly-resolve handler passes each request to LoadEmbeddedAssembly.
 */
using System;
using System.IO;
using System.Reflection;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.MicroCharts;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

namespace App.Trading
{
    internal sealed partial class EmbeddedAssemblyResolver : DataFeed.SymbolSelection
    {
        /// <summary>
        /// Neither key argument is read; the result is whatever the collection's Add returns for
        /// the column.
        /// </summary>
        internal static int AddGridColumn<TColumn, TCollection>(TCollection columns, TColumn column, short key1, short key2)
            where TColumn : GridColumn
            where TCollection : GridColumnCollection
        {
            return columns.Add(column);
        }

        internal static GridGroupByRow GetGroupByRow<TPanel>(TPanel panel, char key1, char key2)
            where TPanel : GridPanel
        {
            return panel.GroupByRow;
        }

        internal static void SetShowCheckBox<TContainer>(TContainer container, bool value, short key1, char key2)
            where TContainer : GridContainer
        {
            container.ShowCheckBox = value;
        }

        internal static void SetHeaderText<TText, TColumn>(TColumn column, TText text, int key1, int key2)
            where TText : class
            where TColumn : GridColumn
        {
            // The round trip through object makes a TText that is not a string throw
            // InvalidCastException at run time, while null passes through as a null header.
            column.HeaderText = (string)(object)text;
        }

        internal static void SetAttachedControl<TControl, TItem>(TItem tab, TControl control, int key1, short key2)
            where TControl : System.Windows.Forms.Control
            where TItem : SuperTabItem
        {
            tab.AttachedControl = control;
        }

        internal static void SetGlobalItem<TItem>(TItem item, bool value, char key1, char key2)
            where TItem : BaseItem
        {
            item.GlobalItem = value;
        }

        internal static void SetItemText<TText, TItem>(TItem item, TText text, char key1, char key2)
            where TText : class
            where TItem : BaseItem
        {
            // As with the header setter, any non-string text throws on the cast rather than being
            // converted with ToString.
            item.Text = (string)(object)text;
        }

        internal static void SetDrawZeroLine<TStyle>(TStyle style, bool value, char key1, char key2)
            where TStyle : LineMicroChartStyle
        {
            style.DrawZeroLine = value;
        }

        internal static void SetMinValue<TInput>(TInput input, int value, int key1, int key2)
            where TInput : IntegerInput
        {
            input.MinValue = value;
        }

        internal static System.Drawing.Color ChooseColor(short key1, int key2)
        {
            // Both arguments are ignored, so every call returns Green.
            return System.Drawing.Color.Green;
        }

        internal static void SetAutoEllipsis<TLabel>(TLabel label, bool value, short key1, char key2)
            where TLabel : System.Windows.Forms.Label
        {
            label.AutoEllipsis = value;
        }

        internal static SuperTabControlPanel GetSelectedPanel<TTabControl>(TTabControl tabControl, short key1, char key2)
            where TTabControl : SuperTabControl
        {
            // The as cast yields null both when nothing is selected and when the selected panel is
            // some other type, so callers must check for null.
            return tabControl.SelectedPanel as SuperTabControlPanel;
        }

        internal static object GetItemTag<TItem>(TItem item, int key1, char key2)
            where TItem : BaseItem
        {
            return item.Tag;
        }

        internal sealed partial class ResourceAssemblyLoader : DataFeed.SymbolSelectionSerializer
        {
            public override DataFeed.SymbolSelection ReadBinaryReader(MemoryStream stream)
            {
                // Reading is handed entirely to the outer class's LoadFromStream, which builds the
                // returned selection.
                return EmbeddedAssemblyResolver.LoadFromStream(stream);
            }

            public override void SaveBinaryWriter(BinaryWriter writer, DataFeed.SymbolSelection selection)
            {
                EmbeddedAssemblyResolver resolver = selection as EmbeddedAssemblyResolver;
                // A null selection, or any selection that is not this resolver type, writes
                // nothing, leaving the writer untouched.
                if (resolver == null) return;
                resolver.SaveToWriter(writer);
            }

            internal static Assembly ResolveAssembly(object sender, ResolveEventArgs args)
            {
                // The signature matches ResolveEventHandler, so it can be attached to
                // AppDomain.AssemblyResolve; a null result tells the runtime the assembly was not
                // found, while a non-null result of another type would throw on the cast.
                return (Assembly)LoadEmbeddedAssembly(198, "221520cf-e75e-413c-ac00-193c72fa2a3f", args, null, 13719);
            }
        }
    }
}
