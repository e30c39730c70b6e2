namespace brameDor.Resources.UserControls.Sidebar
{
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlSidebarStrategy
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlSidebarStrategy() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager StrategyResources
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("brameDor.Resources.UserControls.Sidebar.ctlSidebarStrategy", global::brameDor.Resources.Forms.Ribbon.RibbonNewsReader.GetAssembly<Type>(typeof(ctlSidebarStrategy), 369, 372));
                }

                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo StrategyCulture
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
        static ctlSidebarStrategy()
        {
            global::brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
        }

        [System.Security.SecuritySafeCritical]
        internal static int GetControlOffset<T0>(T0 control, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            return control.Top;
        }

        [System.Security.SecuritySafeCritical]
        internal static DataFeed.ChartSelection GetChartSelection<T0>(T0 chart, char key1, int key2) where T0 : miraFen.ctlChart
        {
            return chart.ChartSelection;
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Drawing.Point ToClientPoint<T0>(T0 control, System.Drawing.Point point, short key1, char key2) where T0 : System.Windows.Forms.Control
        {
            return control.PointToClient(point);
        }

        [System.Security.SecuritySafeCritical]
        internal static void SelectTab<T0, T1>(T1 tabControl, T0 tab, short key1, char key2) where T0 : DevComponents.DotNetBar.SuperTabItem where T1 : DevComponents.DotNetBar.SuperTabControl
        {
            tabControl.SelectedTab = tab;
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.GridCell GetGridCell<T0, T1, T2>(T1 grid, T2 row, T0 column, int key1, int key2) where T1 : beeUI.beeSuperGrid where T2 : DevComponents.DotNetBar.SuperGrid.GridRow
        {
            object cell = grid.GetCell(row, (object)column);

            return (cell as DevComponents.DotNetBar.SuperGrid.GridCell);
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteChartGroup<T0, T1>(T1 writer, T0 group, int key1, char key2) where T0 : calneVo.ChartGroup where T1 : System.IO.BinaryWriter
        {
            calneVo.LoadSave.Write(writer, group);
        }

        [System.Security.SecuritySafeCritical]
        internal static void WriteUIData<T0, T1>(T0 writer, T1 data, int key1, char key2) where T0 : System.IO.BinaryWriter where T1 : lorreRia.DataManagerUIData
        {
            lorreRia.SerializationSupport.Write(writer, data);
        }

        [System.Security.SecuritySafeCritical]
        internal static System.Collections.IEnumerator GetElementEnumerator<T0>(T0 elements, int key1, int key2) where T0 : System.Windows.Forms.Layout.ArrangedElementCollection
        {
            return elements.GetEnumerator();
        }

        [System.Security.SecuritySafeCritical]
        internal static double PowerOf(double value, double exponent, char key1, short key2)
        {
            return System.Math.Pow(value, exponent);
        }

        [System.Security.SecuritySafeCritical]
        internal static double GetAnalysisDate<T0>(T0 evaluator, char key1, char key2) where T0 : IxroLio.Tools.ctlOptionEvaluator
        {
            return evaluator.AnalysisDate;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetChartId<T0>(T0 chart, System.Guid id, short key1, char key2) where T0 : miraFen.ctlChart
        {
            chart.ID = id;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetMenuVisibility<T0>(T0 item, DevComponents.DotNetBar.eMenuVisibility visibility, short key1, int key2) where T0 : DevComponents.DotNetBar.ControlContainerItem
        {
            item.MenuVisibility = visibility;
        }
        
        internal sealed class SidebarControls
        {
            internal string TitleText;
            internal global::App.Ribbon.IntervalSettingsPanel DataHolder;
            internal global::App.Ribbon.IcebergStrategyPanel ViewState;
            internal global::App.Ribbon.WatchlistSettingsPanel ResultSet;
            
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.SuperTabControl MainTabs;
            internal DevComponents.DotNetBar.SuperTabControlPanel MainTabPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel SecondTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem FirstTab;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal DevComponents.DotNetBar.PanelEx BottomPanel;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.PanelEx LeftPanel;
            internal DevComponents.DotNetBar.PanelEx RightPanel;
            internal DevComponents.DotNetBar.SuperTabControlPanel StrategyTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem StrategyTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel SignalTabPanel;
            internal DevComponents.DotNetBar.SuperTabItem SignalTab;
            internal DevComponents.DotNetBar.SuperTabControlPanel OrderTabPanel;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal DevComponents.DotNetBar.SuperTabItem OrderTab;

            internal SidebarControls() { }
        }
    }
}
