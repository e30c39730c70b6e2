namespace DataFeed.Resources
{
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class CtlBaseBook {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        static CtlBaseBook() {
            global::DataFeed.ChartSources.FrmChartOrderQuantity.InitializeResources();
        }
        
        internal CtlBaseBook() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataFeed.Resources.CtlBaseBook", typeof(CtlBaseBook).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string GetLocalizedText01() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetChartSource.DecodeString(7, 495257836, null), resourceCulture);
        }
        
        internal static string GetLocalizedText02() {
            return ResourceManager.GetString(global::DataFeed.OpenInterestExport.ChartDataItem.LookupString(8, 241598157, 16), resourceCulture);
        }
        
        internal static string GetLocalizedText03() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216055, 7, '\u0087', 9), resourceCulture);
        }
        
        internal static string GetLocalizedText04() {
            return ResourceManager.GetString(global::App.Charting.SingleAssetSettingsControl.DecodeString(1176216055, 2, '§', 3), resourceCulture);
        }
        
        internal static string GetLocalizedText05() {
            return ResourceManager.GetString(global::DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519065, typeof(global::DataFeed.OrderSmartMove), 1, null), resourceCulture);
        }
        
        internal static string GetLocalizedText06() {
            return ResourceManager.GetString(global::DataFeed.FrmSelectDatafeedMultiple.ResolveString(2139519068, typeof(global::DataFeed.ExchangeSession), 1, null), resourceCulture);
        }
        
        internal static string GetLocalizedText07() {
            return ResourceManager.GetString(global::DataFeed.OpenInterestByExpiry.ChartDataItem.ResolveString(4, 1632378534, null, 2), resourceCulture);
        }
        
        internal static string GetLocalizedText08() {
            return ResourceManager.GetString(global::DataFeed.OpenInterestExport.ChartDataItem.LookupString(1, 241598193, 21), resourceCulture);
        }
        
        internal static string GetLocalizedText09() {
            return ResourceManager.GetString(global::DataFeed.ctlInfoFutureBlock.DecryptString(null, 8, 9L, 594685770), resourceCulture);
        }
        
        internal static string GetLocalizedText10() {
            return ResourceManager.GetString(global::App.Charting.ChartPriceEditor.ResolveResourceString(1, 989108575, 6), resourceCulture);
        }
        
        internal static string ReplaceOrOpenDialog<T0, T1, T2>(T0 text, T2 second, T1 third, int selector, char key) where T0 : class where T1 : class where T2 : class {
            switch ((selector ^ key) - 88) {
                case 0:
                    return (text as string).Replace(second as string, third as string);
                case 1:
                    return global::beeUI.Globals.OpenDialog(text as string, second as string, third as string);
                default:
                    return null;
            }
        }
        
        internal static byte[] GuidToBytes(ref global::System.Guid value, char key, char selector) {
            if ((selector ^ key) - 24 == 0) {
                return value.ToByteArray();
            }
            return null;
        }
        
        internal static void InitializeControl<T0>(T0 control, short selector, int key) where T0 : global::System.Windows.Forms.Control {
            if ((selector ^ key) - 114 == 0) {
                control.CreateControl();
            }
        }
        
        internal static void SetChecked<T0>(T0 checkBox, bool value, int key, short selector) where T0 : global::DevComponents.DotNetBar.Controls.CheckBoxX {
            if ((selector ^ key) - 88 == 0) {
                checkBox.Checked = value;
            }
        }
        
        internal static void AssignContextMenu<T0, T1>(T0 control, T1 menu, char selector, char key) where T0 : global::System.Windows.Forms.Control where T1 : global::System.Windows.Forms.ContextMenuStrip {
            if ((selector ^ key) - 38 == 0) {
                control.ContextMenuStrip = menu;
            }
        }
        
        internal static bool TryParseDate<T0, T1, T2>(T0 value, T1 format, T2 provider, global::System.Globalization.DateTimeStyles styles, ref global::System.DateTime date, int key, short selector) where T0 : class where T1 : class where T2 : global::System.IFormatProvider {
            if ((selector ^ key) - 24 == 0) {
                return global::System.DateTime.TryParseExact(value as string, format as string, provider, styles, out date);
            }
            return true;
        }
        
        internal static void SetSelected<T0>(T0 container, bool value, char selector, char key) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridContainer {
            if ((selector ^ key) - 100 == 0) {
                container.IsSelected = value;
            }
        }
        
        internal static bool GetVisible<T0>(T0 element, char selector, short key) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridElement {
            if ((selector ^ key) - 109 == 0) {
                return element.Visible;
            }
            return false;
        }
        
        internal static void SetFormSize<T0>(T0 form, global::System.Drawing.Size size, char selector, short key) where T0 : global::System.Windows.Forms.Form {
            if ((selector ^ key) - 48 == 0) {
                form.Size = size;
            }
        }
        
        internal static global::DevComponents.DotNetBar.SubItemsCollection GetSubItems<T0>(T0 button, char selector, int key) where T0 : global::DevComponents.DotNetBar.ButtonX {
            if ((selector ^ key) - 48 == 0) {
                return button.SubItems;
            }
            return null;
        }
        
        internal static void SetBorderStyle<T0>(T0 form, global::System.Windows.Forms.FormBorderStyle style, int key, char selector) where T0 : global::System.Windows.Forms.Form {
            if ((key ^ selector) - 80 == 0) {
                form.FormBorderStyle = style;
            }
        }
        
        internal static int CompareStrings<T0, T1>(T1 first, T0 second, char key, short selector) where T0 : class where T1 : class {
            if ((selector ^ key) - 31 == 0) {
                return (first as string).CompareTo(second as string);
            }
            return 7;
        }
    }
}
