namespace lorriTix.Resources.Forms
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;
    using lorriTix.Resources.Classes;
    using lorriTix.Resources.Controls;
    using lorriTix.Resources.Forms.MainForm;
    
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class FrmRealMarketSettings
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal FrmRealMarketSettings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get {
              if (object.ReferenceEquals(resourceMan, null))
              {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("lorriTix.Resources.Forms.FrmRealMarketSettings", typeof(FrmRealMarketSettings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string GetLabelText()
        {
            return ResourceManager.GetString(Filters.DecodeCachedString(1, 9, null, 1323793189), resourceCulture);
        }

        internal static string GetTitleText()
        {
            return ResourceManager.GetString(ctlSpreadViewComplete.DecodeString(null, 6, null, 542937172), resourceCulture);
        }

        internal static string GetCaptionText()
        {
            return ResourceManager.GetString(frmSpreadSymbols.DecodeSymbolKey(typeof(frmInvalidData), 54064454, null, 2), resourceCulture);
        }

        internal static string GetHeaderText()
        {
            return ResourceManager.GetString(Filters.DecodeCachedString(7, 7, null, 1323793196), resourceCulture);
        }

        internal static string GetMessageText()
        {
            return ResourceManager.GetString(MainForm.Common.DecodeString(null, null, 1098415773, 5), resourceCulture);
        }

        internal static string GetCurrencySymbol<T0>(T0 symbol, char key, short salt) where T0 : DataFeed.SymbolSelection
        {
            return symbol.CurrencySymbol;
        }

        internal static void SetRowHeight<T0>(T0 panel, int height, int key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            panel.DefaultRowHeight = height;
        }

        internal static System.Windows.Forms.TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, int key, char salt) where T0 : System.Windows.Forms.TableLayoutPanel
        {
            return panel.RowStyles;
        }

        internal static void SetVisible<T0>(T0 control, bool visible, char key, short salt) where T0 : System.Windows.Forms.Control
        {
            control.Visible = visible;
        }

        internal static void SetAllowEdit<T0>(T0 column, bool allowEdit, short key, int salt) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumn
        {
            column.AllowEdit = allowEdit;
        }

        internal static void SetBackSecondaryColor<T0>(T0 chart, System.Drawing.Color color, short key, short salt) where T0 : System.Windows.Forms.DataVisualization.Charting.Chart
        {
            chart.BackSecondaryColor = color;
        }

        internal static System.Windows.Forms.DataVisualization.Charting.Axis GetAxis<T0>(T0 chartArea, short key, char salt) where T0 : System.Windows.Forms.DataVisualization.Charting.ChartArea
        {
            switch ((key ^ salt) - 113)
            {
                case 0:
                    return chartArea.AxisX2;
                case 1:
                    return chartArea.AxisY;
                default:
                    return null;
            }
        }
    }
}
