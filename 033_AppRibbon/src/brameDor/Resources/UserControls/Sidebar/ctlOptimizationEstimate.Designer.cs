namespace brameDor.Resources.UserControls.Sidebar {
    using System;


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal sealed partial class ctlOptimizationEstimate {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlOptimizationEstimate() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("brameDor.Resources.UserControls.Sidebar.ctlOptimizationEstimate", global::brameDor.Resources.Forms.Ribbon.RibbonNewsReader.GetAssembly<global::System.Type>(typeof(ctlOptimizationEstimate), 245, 240));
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

        [System.Security.SecuritySafeCritical]
        static ctlOptimizationEstimate() {
            brameDor.Resources.Forms.frmDataLogin.HookResourceResolve();
        }

        [System.Security.SecuritySafeCritical]
        internal static bool CompareChartSelections<T0, T1>(T0 first, T1 second, int check, char key) where T0 : DataFeed.ChartSelection where T1 : DataFeed.ChartSelection {
            if (((check ^ key) - 83) != 0) {
                return false;
            }

            return (DataFeed.ChartSelection)first == (DataFeed.ChartSelection)second;
        }

        [System.Security.SecuritySafeCritical]
        internal static bool ReadCrossHairs<T0>(T0 chart, char key, int check) where T0 : AxSTOCKCHARTXLib.AxStockChartX {
            if (((check ^ key) - 8) != 0) {
                return false;
            }

            return ((AxSTOCKCHARTXLib.AxStockChartX)chart).CrossHairs;
        }

        [System.Security.SecuritySafeCritical]
        internal static void BindStartSearchHandler<T0, T1>(T0 form, T1 handler, short check, char key) where T0 : IxroLio.Search.UI.SimpleDesign.FormSimpleTemplateSelection {
            if (((check ^ key) - 79) != 0) {
                return;
            }

            ((IxroLio.Search.UI.SimpleDesign.FormSimpleTemplateSelection)form).OnStartSearch += (IxroLio.Search.UI.SimpleDesign.FormSimpleTemplateSelection.OnStartSearchDelegate)(object)handler;
        }

        [System.Security.SecuritySafeCritical]
        internal static void SetItemGuid<T0>(T0 item, System.Guid guid, char key, char check) where T0 : beeUI.beeDockContainerItem {
            if (((check ^ key) - 56) != 0) {
                return;
            }

            ((beeUI.beeDockContainerItem)item).GUID = guid;
        }

        internal sealed class SidebarControls {

            internal global::System.ComponentModel.IContainer Components;

            internal global::DevComponents.DotNetBar.Controls.GroupPanel SidePanel;

            internal global::beeUI.AppControl HostControl;

            internal SidebarControls() {
            }
        }
    }
}
