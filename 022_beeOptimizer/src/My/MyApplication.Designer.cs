namespace beeOptimizer.My {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Security;
    using System.Threading.Tasks;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Metro.ColorTables;
    using DevComponents.DotNetBar.MicroCharts;
    using DevComponents.DotNetBar.SuperGrid;
    
    
    /// <summary>
    /// Provee acceso a eventos específicos de aplicación para MyApplication.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    internal sealed partial class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase {

        public MyApplication() {
        }
        [SecuritySafeCritical]
        internal static Color FCls_CanvasColor(ref MetroColorGeneratorParameters p_parameters, char A, char B)
        {
            Color color1 = default(Color);
            if ((A ^ B) - 46 == 0)
            {
                color1 = p_parameters.CanvasColor;
            }
            return color1;
        }
        [SecuritySafeCritical]
        internal static void FCls_MaxDegreeOfParallelism<T1>(T1 obj, int P_1, int P_2, short key) where T1 : ParallelOptions
        {
            if ((key ^ P_2) - 82 == 0)
            {
                obj.MaxDegreeOfParallelism = P_1;
            }
        }
        [SecuritySafeCritical]
        internal static bool FCls_wait<T1>(T1 obj, TimeSpan timeout, short key, char C) where T1 : Task
        {
            bool flag = false;
            if ((key ^ C) - 18 == 0)
            {
                flag = obj.Wait(timeout);
            }
            return flag;
        }
        [SecuritySafeCritical]
        internal static string FCls_ToLower<T1>(T1 P_1, char C, char A) where T1 : class
        {
            switch ((A ^ C) - 96)
            {
                case 0:
                case 1:
                    return ((string)(object)P_1).ToLower();
                default:
                    return null;
            }
        }
        [SecuritySafeCritical]
        internal static AreaMicroChartStyle FCls_Get_AreaChartStyle<T1>(T1 obj, int n, char A) where T1 : MicroChart
        {
            AreaMicroChartStyle areaChartStyle = null;
            if ((A ^ n) - 115 == 0)
            {
                areaChartStyle = obj.AreaChartStyle;
            }
            return areaChartStyle;
        }
        [SecuritySafeCritical]
        internal static void FCls_SplitterColor<T1>(T1 obj, Color v, char C, char A) where T1 : ExpandableSplitter
        {
            switch ((A ^ C) - 55)
            {
                case 0:
                    obj.BackColor2 = v;
                    break;
                case 1:
                    obj.HotExpandFillColor = v;
                    break;
                case 2:
                    obj.HotGripDarkColor = v;
                    break;
            }
        }
        [SecuritySafeCritical]
        internal static void FCls_GripLightColor<T1>(T1 obj, Color v, int n, char A) where T1 : ExpandableSplitter
        {
            if ((A ^ n) - 122 == 0)
            {
                obj.HotGripLightColor = v;
            }
        }
        [SecuritySafeCritical]
        internal static ElementStyle FCls_TitleStyle<T1>(T1 obj, int n, char A) where T1 : ItemContainer
        {
            ElementStyle titleStyle = null;
            if ((A ^ n) - 118 == 0)
            {
                titleStyle = obj.TitleStyle;
            }
            return titleStyle;
        }
        [SecuritySafeCritical]
        internal static void FCls_GridPanelOption<T1>(T1 obj, bool v, short key, char C) where T1 : GridPanel
        {
            switch ((key ^ C) - 98)
            {
                case 0:
                    obj.VirtualMode = v;
                    break;
                case 1:
                    obj.ShowRowGridIndex = v;
                    break;
                case 2:
                    obj.AllowEdit = v;
                    break;
            }
        }
        [SecuritySafeCritical]
        internal static object FCls_Tag<T1>(T1 obj, int n, char A) where T1 : BaseItem
        {
            object tag = null;
            if ((n ^ A) - 122 == 0)
            {
                tag = obj.Tag;
            }
            return tag;
        }
        [SecuritySafeCritical]
        internal static void FCls_IsUserEnabled<T1>(T1 obj, bool v, short key, int P_3) where T1 : System.Windows.Forms.DataVisualization.Charting.Cursor
        {
            if ((key ^ P_3) - 47 == 0)
            {
                obj.IsUserEnabled = v;
            }
        }
    }
}
