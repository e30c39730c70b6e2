using DataFeed.Resources;
using DataFeed.Selections;

namespace DataFeed.Resources
{
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class BaseOrderManager_it
    {

        static global::System.Resources.ResourceManager resourceMan;

        static global::System.Globalization.CultureInfo resourceCulture;

        internal BaseOrderManager_it()
        {
        }

        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataFeed.Resources.BaseOrderManager.it", typeof(BaseOrderManager_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   successive ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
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

        [System.Security.SecuritySafeCritical]
        internal static string FormatMessage<T0, T1, T2>(T1 format, T2 arg0, T0 arg1, char marker, int token) where T1 : class
        {
            return string.Format((string)(object)format, (object)arg0, (object)arg1);
        }

        [System.Security.SecuritySafeCritical]
        internal static double ReadLastPrice<T0>(T0 serie, short token, char marker) where T0 : BarSerieInterface
        {
            return ((BarSerieInterface)(serie)).GetLastPrice();
        }

        [System.Security.SecuritySafeCritical]
        internal static double CalculateCost<T0>(T0 costs, double b, double c, double e, double i, short token, short marker) where T0 : calneVo.BrokerCosts
        {
            return ((calneVo.BrokerCosts)(costs)).Calculate(b, c, e, i);
        }

        [System.Security.SecuritySafeCritical]
        internal static void PopulateComboBox<T0, T1>(T1 comboBox, T0 text, int value, short token, short marker) where T0 : class where T1 : DevComponents.DotNetBar.Controls.ComboBoxEx
        {
            beeUI.ComboItem.AddComboItem((DevComponents.DotNetBar.Controls.ComboBoxEx)comboBox, (string)(object)text, value);
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridItemsCollection GetRows<T0>(T0 container, int token, short marker) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
        {
            object rows = ((DevComponents.DotNetBar.SuperGrid.GridContainer)(container)).Rows;
            return rows as DevComponents.DotNetBar.SuperGrid.GridItemsCollection;
        }

        [System.Security.SecuritySafeCritical]
        internal static string GetControlText<T0>(T0 control, short token, char marker) where T0 : System.Windows.Forms.Control
        {
            return ((System.Windows.Forms.Control)(control)).Text;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridColumnCollection GetColumns<T0>(T0 panel, short token, char marker) where T0 : DevComponents.DotNetBar.SuperGrid.GridPanel
        {
            object columns = ((DevComponents.DotNetBar.SuperGrid.GridPanel)(panel)).Columns;
            return (DevComponents.DotNetBar.SuperGrid.GridColumnCollection)columns;
        }

        [System.Security.SecuritySafeCritical]
        internal static long GetValue<T0>(T0 value, char marker, short token) where T0 : calneVo.ThreadSafeLong
        {
            return value.Value;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Windows.Forms.ListView.ListViewItemCollection GetListViewItems<T0>(T0 listView, short token, short marker) where T0 : System.Windows.Forms.ListView
        {
            return ((System.Windows.Forms.ListView)(listView)).Items;
        }

        [System.Security.SecuritySafeCritical]
        internal static object GetSelectedItem<T0>(T0 comboBox, short token, int marker) where T0 : System.Windows.Forms.ComboBox
        {
            return ((System.Windows.Forms.ComboBox)(comboBox)).SelectedItem;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetDisplayMember<T0, T1>(T1 control, T0 member, short token, int marker) where T0 : class where T1 : System.Windows.Forms.ListControl
        {
            ((System.Windows.Forms.ListControl)control).DisplayMember = (string)(object)member;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.GroupByVisualStyles GetGroupByStyles<T0>(T0 styles, short token, char marker) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            return ((DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles)(styles)).GroupByStyles;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetImageStreamer<T0, T1>(T0 imageList, T1 streamer, short token, char marker)
        {
            ((System.Windows.Forms.ImageList)(object)imageList).ImageStream = (System.Windows.Forms.ImageListStreamer)(object)streamer;
        }

        internal sealed class ChartSeriesContext
        {
            internal BarSerie Series;
            internal ChartSelection Selection;
            internal bool IsActive;
            internal string Label;

            internal ChartSeriesContext()
            {
            }
        }

        internal sealed class PriceSeriesBuffer
        {
            internal System.Nullable<double> LastValue;
            internal System.Collections.Generic.List<double> Values;
            internal System.EventHandler Changed;

            internal PriceSeriesBuffer()
            {
            }
        }
    }

}
