namespace beeBook.Resources {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.SuperGrid;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed partial class beeBook_it {

        internal static void RegisterResourceResolver() {
            if (Ⴗ) {
                return;
            }
            lock (typeof(beeBook_it)) {
                if (!Ⴗ) {
                    Ⴗ = true;
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(Ⴀ);
                }
            }
        }

        internal static Assembly GetAssembly(Type type) {
            return type.Assembly;
        }

        internal static void WriteStream(Stream stream, byte[] buffer, int offset, int count) {
            stream.Write(buffer, offset, count);
        }

        internal static void SetRequestTag(DataFeed.CtlBaseBook book, object tag) {
            book.RequestTag = tag;
        }

        internal static string CombinePath(string first, string second, string third) {
            return Path.Combine(first, second, third);
        }

        internal static void SetPricePopupSide(DataFeed.CtlBaseBook book, DataFeedUI.TextBoxPriceControl.PopupSide side) {
            book.PricePopupSide = side;
        }

        internal static void ChangeChartSelection(DataFeed.CtlBaseBook book, DataFeed.SymbolSelection selection, double price, bool flag) {
            book.ChangeChartSelection(selection, price, flag);
        }

        internal static bool IsTopMost(Form form) {
            return form.TopMost;
        }

        internal static void ApplyLayout(Control control, int key, short salt) {
            switch ((salt ^ key) - 117) {
            case 0:
            case 2:
                control.SuspendLayout();
                break;
            case 1:
                control.CreateControl();
                break;
            case 3:
                control.Update();
                break;
            }
        }

        internal static void SetSize(Control control, Size size) {
            control.Size = size;
        }

        internal static void SetImageIndex(ButtonItem button, int index) {
            button.ImageIndex = index;
        }

        internal static void ChangeSymbolSelection(DataFeed.FrmBaseDOM dom, DataFeed.MultiLegSymbol symbol, double price, bool flag) {
            dom.ChangeSymbolSelection(symbol, price, flag);
        }

        internal static bool GuidEquals(Guid first, Guid second) {
            return first == second;
        }

        internal static void SetCurrentValue(DataFeedUI.TextBoxPriceControl priceBox, double value) {
            priceBox.CurrentValue = value;
        }

        internal static bool PlaceOrder(object sender, DataFeed.OrderRequest request, double price) {
            return DataFeed.CtlBaseBook.Default_OnPlaceOrder(sender, request, price);
        }

        internal static void SetPanelOption(GridPanel panel, bool value, char key, char salt) {
            switch ((salt ^ key) - 119) {
            case 0:
                panel.ShowRowHeaders = value;
                break;
            case 1:
                panel.AllowEdit = value;
                break;
            case 2:
                panel.MultiSelect = value;
                break;
            case 3:
                panel.AllowRowHeaderResize = value;
                break;
            case 4:
                panel.ShowDropShadow = value;
                break;
            case 5:
                panel.ShowRowGridIndex = value;
                break;
            }
        }

        internal static void SetHeaderRowHeight(GridColumnHeader header, int height) {
            header.RowHeight = height;
        }

        internal static void SetContainerOption(GridContainer container, bool value, int key, int salt) {
            switch ((salt ^ key) - 42) {
            case 0:
                container.ReadOnly = value;
                break;
            case 1:
                container.ShowTreeButton = value;
                break;
            }
        }
    }
}
