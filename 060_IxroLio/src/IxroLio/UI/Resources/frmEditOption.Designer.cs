namespace IxroLio.UI.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed class frmEditOption {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal frmEditOption() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("IxroLio.UI.Resources.frmEditOption", typeof(frmEditOption).Assembly);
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

        internal static string GetResourceString() {
            return ResourceManager.GetString("OCmdExit", Culture);
        }

        internal static string GetResourceText() {
            return ResourceManager.GetString("OCmdExit_TooltipText", Culture);
        }

        static frmEditOption() {
            IxroLio.UI.Forms.Securities.frmSetSettlement.RegisterResourceResolver();
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0>(T0 args, int token, char marker) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridCellEventArgs {
            return args.GridCell;
        }

        internal static bool FileExists<T0>(T0 path, char marker, short token) where T0 : class {
            return System.IO.File.Exists(path as string);
        }

        internal static void SetRequestQuantity<T0>(T0 trade, double quantity, int token, int marker) where T0 : global::galdaLio.Trades.Trade {
            trade.RequestQuantity = quantity;
        }

        internal static global::DevComponents.DotNetBar.SuperGrid.GridColumn GetEditorColumn<T0>(T0 grid, short token, char marker) where T0 : global::DevComponents.DotNetBar.SuperGrid.SuperGridControl {
            return (global::DevComponents.DotNetBar.SuperGrid.GridColumn)grid.EditorColumn;
        }

        internal static string GetAccount<T0>(T0 parameters, int token, short marker) where T0 : global::DataFeed.BrokerOrderParameters {
            return parameters.Account;
        }

        internal static int AddPoint<T0>(T0 points, double x, double y, int token, char marker) where T0 : global::System.Windows.Forms.DataVisualization.Charting.DataPointCollection {
            return points.AddXY(x, y);
        }

        internal static void SetImeMode<T0>(T0 label, global::System.Windows.Forms.ImeMode mode, char marker, int token) where T0 : global::System.Windows.Forms.Label {
            label.ImeMode = mode;
        }

        internal static void SetDrawMode<T0>(T0 comboBox, global::System.Windows.Forms.DrawMode mode, char marker, char token) where T0 : global::System.Windows.Forms.ComboBox {
            comboBox.DrawMode = mode;
        }

        internal static global::DevComponents.DotNetBar.SubItemsCollection GetTabItems<T0>(T0 tabControl, char marker, int token) where T0 : global::DevComponents.DotNetBar.SuperTabControl {
            return tabControl.Tabs;
        }

        internal static int AddItem<T0, T1>(T1 items, T0 item, char marker, int token) where T0 : global::DevComponents.DotNetBar.BaseItem where T1 : global::DevComponents.DotNetBar.SubItemsCollection {
            return items.Add(item);
        }

        internal static void SetItemTag<T0, T1>(T1 item, T0 tag, int token, char marker) where T1 : global::DevComponents.DotNetBar.BaseItem {
            item.Tag = tag;
        }

        internal static global::DevComponents.Editors.DateTimeAdv.MonthCalendarItem GetMonthCalendar<T0>(T0 input, int token, char marker) where T0 : global::DevComponents.Editors.DateTimeAdv.DateTimeInput {
            return input.MonthCalendar;
        }

        internal static void SetGridLines<T0>(T0 panel, global::DevComponents.DotNetBar.SuperGrid.GridLines lines, char marker, int token) where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel {
            panel.GridLines = lines;
        }
    }
}
