using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using fenviLin;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Microsoft.VisualBasic.CompilerServices;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    [DesignerGenerated()]
    public partial class beeAnalyzerUI : RibbonForm
    {
        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        private RibbonTabItem ribbonTabItem1;
        private DockSite dockSite1;
        private Bar bar1;
        private DockContainerItem dockContainerItem1;
        private DockSite dockSite2;
        private Bar bar2;
        private RibbonPanel ribbonPanel2;
        private RibbonTabItem ribbonTabItem2;
        private Bar bar3;
        private LabelItem labelItem1;
        private System.Windows.Forms.Timer timer1;
        private ButtonItem buttonItem1;
        private ButtonItem buttonItem2;
        private DockSite dockSite3;
        private Bar bar4;
        private CircularProgressItem circularProgressItem1;
        private RibbonBar ribbonBar1;
        private MicroChart microChart1;
        private ControlContainerItem controlContainerItem1;
        private LabelX labelX1;
        private NTreeViewEx nTreeViewEx1;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer2;
        private ButtonItem buttonItem3;
        private ButtonItem buttonItem4;
        private ButtonItem buttonItem5;
        private SwitchButtonItem switchButtonItem1;
        private RibbonBar ribbonBar2;
        private GalleryContainer galleryContainer1;
        private ButtonItem buttonItem6;
        private RibbonBar ribbonBar3;
        private LabelItem labelItem2;
        private LabelItem labelItem3;
        private Bar bar5;
        private ButtonItem buttonItem7;
        private ButtonItem buttonItem8;
        private RibbonBar ribbonBar4;
        private ButtonItem buttonItem9;
        private ButtonItem buttonItem10;
        private ButtonItem buttonItem11;
        private ButtonItem buttonItem12;
        private ButtonItem buttonItem13;
        private ButtonItem buttonItem14;
        private ButtonItem buttonItem15;
        private ButtonItem buttonItem16;
        private ButtonItem buttonItem17;
        private ButtonItem buttonItem18;
        private ButtonItem buttonItem19;
        private ButtonItem buttonItem20;
        private ButtonItem buttonItem21;
        private ButtonItem buttonItem22;
        private ButtonItem buttonItem23;
        private ButtonItem buttonItem24;
        private Splitter splitter1;
        private ButtonItem buttonItem25;
        private ButtonItem buttonItem26;
        private RibbonBar ribbonBar5;
        private RibbonBar ribbonBar6;
        private RibbonTabItem ribbonTabItem3;
        private ButtonItem buttonItem27;
        private RibbonBar ribbonBar7;
        private ButtonItem buttonItem28;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private RibbonBar ribbonBar8;
        private RibbonTabItem ribbonTabItem4;
        private RibbonBar ribbonBar9;
        private RibbonBar ribbonBar10;
        private ButtonItem buttonItem29;
        private ButtonItem buttonItem30;
        private SwitchButtonItem switchButtonItem2;
        private ButtonItem buttonItem31;
        private ButtonItem buttonItem32;
        private ButtonItem buttonItem33;
        private ButtonItem buttonItem34;
        private ButtonItem buttonItem35;
        private RibbonPanel ribbonPanel3;
        private ButtonItem buttonItem36;
        private ButtonItem buttonItem37;
        private ButtonItem buttonItem38;
        private RibbonTabItem ribbonTabItem5;
        private ButtonItem buttonItem39;
        private ButtonItem buttonItem40;
        private ComboItem comboItem1;
        public static bool Inizializzato = false;
        private SubItemsCollection subItemsCollection1;
        public Dictionary<BackTestResults, StrategyPerformanceReport> _BackTestResults_StrategyPerformanceReport;
        private string text1;
        private string text2;
        private string text3;
        internal string text4;
        private static Dictionary<string, byte[]> bytesByName;
        private static readonly object syncLock = new object();
        private controller controller1;
        public List<MicroChart> _MicroChartCol;
        private BackTestReportBase report1;
        public SingletonImagesManager _MyImageManager;
        private BackTestReportBase report2;
        private int intValue1;
        public BaseItem CurrentRibbonableBaseItem;

        private RibbonControl ribbonControl1;
        private RibbonPanel ribbonPanel1;
        private DotNetBarManager dotNetBarManager1;
        private DockSite dockSite4;
        private PanelDockContainer panelDockContainer1;
        private DockSite dockSite5;
        private DockSite dockSite6;
        private DockSite dockSite7;
        private DockSite dockSite8;
        private DockSite dockSite9;
        private PanelDockContainer panelDockContainer2;

        internal virtual RibbonControl GetRibbonControl1()
        {
            return ribbonControl1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetRibbonControl1(RibbonControl value)
        {
            EventHandler itemClick = ႠႠႭ;
            EventHandler selectedTabChanged = ႠႠႣ;
            EventHandler tabIndexChanged = ႠႠႰ;
            QatCustomizeDialogEventHandler beforeQatCustomize = ႭႥႼ;
            RibbonControl oldControl = ribbonControl1;
            if (oldControl != null)
            {
                oldControl.ItemClick -= itemClick;
                oldControl.SelectedRibbonTabChanged -= selectedTabChanged;
                oldControl.TabIndexChanged -= tabIndexChanged;
                oldControl.BeforeQatCustomizeDialog -= beforeQatCustomize;
            }

            ribbonControl1 = value;
            RibbonControl newControl = ribbonControl1;
            if (newControl != null)
            {
                newControl.ItemClick += itemClick;
                newControl.SelectedRibbonTabChanged += selectedTabChanged;
                newControl.TabIndexChanged += tabIndexChanged;
                newControl.BeforeQatCustomizeDialog += beforeQatCustomize;
            }
        }

        internal virtual RibbonPanel GetRibbonPanel1()
        {
            return ribbonPanel1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetRibbonPanel1(RibbonPanel value)
        {
            ribbonPanel1 = value;
        }

        internal virtual RibbonTabItem GetRibbonTabItem1()
        {
            return ribbonTabItem1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetRibbonTabItem1(RibbonTabItem value)
        {
            ribbonTabItem1 = value;
        }

        internal virtual DotNetBarManager GetDotNetBarManager1()
        {
            return dotNetBarManager1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDotNetBarManager1(DotNetBarManager value)
        {
            ActiveDockContainerChangedEventHandler activeDockContainerChanged = DockSite_ActiveDockContainerChanged;
            EventHandler definitionLoaded = ႠႤႨ;
            DotNetBarManager.DockTabChangeEventHandler dockTabChange = DockTab_Changed;
            DockTabClosingEventHandler dockTabClosed = OnDockTabClosed;
            DockTabClosingEventHandler dockTabClosing = OnDockTabClosing;
            EventHandler itemAdded = ႠႠႤ;
            EventHandler itemClick = OnDockContainerItemClick;
            DotNetBarManager.ItemRemovedEventHandler itemRemoved = OnItemRemoved;
            EventHandler lostFocus = ႠႭႤ;
            DotNetBarManager.PopupOpenEventHandler popupOpen = OnPopupOpen;
            DotNetBarManager oldManager = dotNetBarManager1;
            if (oldManager != null)
            {
                oldManager.ActiveDockContainerChanged -= activeDockContainerChanged;
                oldManager.DefinitionLoaded -= definitionLoaded;
                oldManager.DockTabChange -= dockTabChange;
                oldManager.DockTabClosed -= dockTabClosed;
                oldManager.DockTabClosing -= dockTabClosing;
                oldManager.ItemAdded -= itemAdded;
                oldManager.ItemClick -= itemClick;
                oldManager.ItemRemoved -= itemRemoved;
                oldManager.LostFocus -= lostFocus;
                oldManager.PopupOpen -= popupOpen;
            }

            dotNetBarManager1 = value;
            DotNetBarManager newManager = dotNetBarManager1;
            if (newManager != null)
            {
                newManager.ActiveDockContainerChanged += activeDockContainerChanged;
                newManager.DefinitionLoaded += definitionLoaded;
                newManager.DockTabChange += dockTabChange;
                newManager.DockTabClosed += dockTabClosed;
                newManager.DockTabClosing += dockTabClosing;
                newManager.ItemAdded += itemAdded;
                newManager.ItemClick += itemClick;
                newManager.ItemRemoved += itemRemoved;
                newManager.LostFocus += lostFocus;
                newManager.PopupOpen += popupOpen;
            }
        }

        internal virtual DockSite GetDockSite4()
        {
            return dockSite4;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockSite4(DockSite value)
        {
            dockSite4 = value;
        }

        internal virtual DockSite GetDockSite1()
        {
            return dockSite1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockSite1(DockSite value)
        {
            dockSite1 = value;
        }

        internal virtual Bar GetBar1()
        {
            return bar1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetBar1(Bar value)
        {
            bar1 = value;
        }

        internal virtual PanelDockContainer GetPanelDockContainer1()
        {
            return panelDockContainer1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetPanelDockContainer1(PanelDockContainer value)
        {
            panelDockContainer1 = value;
        }

        internal virtual DockContainerItem GetDockContainerItem1()
        {
            return dockContainerItem1;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockContainerItem1(DockContainerItem value)
        {
            dockContainerItem1 = value;
        }

        internal virtual DockSite GetDockSite5()
        {
            return dockSite5;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockSite5(DockSite value)
        {
            dockSite5 = value;
        }

        internal virtual DockSite GetDockSite2()
        {
            return dockSite2;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockSite2(DockSite value)
        {
            dockSite2 = value;
        }

        internal virtual DockSite GetDockSite6()
        {
            return dockSite6;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockSite6(DockSite value)
        {
            dockSite6 = value;
        }

        internal virtual DockSite GetDockSite7()
        {
            return dockSite7;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockSite7(DockSite value)
        {
            dockSite7 = value;
        }

        internal virtual DockSite GetDockSite8()
        {
            return dockSite8;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockSite8(DockSite value)
        {
            dockSite8 = value;
        }

        internal virtual DockSite GetDockSite9()
        {
            return dockSite9;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetDockSite9(DockSite value)
        {
            dockSite9 = value;
        }

        internal virtual Bar GetBar2()
        {
            return bar2;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal virtual void SetBar2(Bar value)
        {
            bar2 = value;
        }

        internal virtual PanelDockContainer GetPanelDockContainer2()
        {
            return panelDockContainer2;
        }
    }
}
