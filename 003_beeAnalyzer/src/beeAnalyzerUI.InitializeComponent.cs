using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nevron.UI.WinForm.Controls;

namespace beeAnalyzer
{
    // The report window's designer (InitializeComponent, called ႳႥႥ by the
    // obfuscated constructors), in its plainest working form. It creates the controls the window's pieces
    // declare (through their accessors, so their handlers are hooked; the holder ႳႣ's and the bare fields
    // directly), puts the ribbon, the dock sites and the report views on the form and the reports bar in the
    // manager's bars (TAB_Get_AllOpenedTAB looks for the open reports there). No texts, sizes or layout.
    // Below it, the window's fields and handlers that its constructors use and no piece declares.
    public partial class beeAnalyzerUI
    {
        private void ႳႥႥ()
        {
            components = new System.ComponentModel.Container();
            SetButtonItem1(new ButtonItem());
            SetButtonItem2(new ButtonItem());
            SetItemContainer1(new ItemContainer());
            SetButtonItem3(new ButtonItem());
            SetRibbonBar1(new RibbonBar());
            SetRibbonBar2(new RibbonBar());
            SetSwitchButtonItem1(new SwitchButtonItem());
            SetRibbonBar3(new RibbonBar());
            SetGalleryContainer1(new GalleryContainer());
            SetRibbonBar4(new RibbonBar());
            SetButtonItem4(new ButtonItem());
            SetRibbonBar5(new RibbonBar());
            SetButtonItem5(new ButtonItem());
            SetRibbonBar6(new RibbonBar());
            SetButtonItem6(new ButtonItem());
            SetLabelItem1(new LabelItem());
            SetLabelItem2(new LabelItem());
            SetLabelItem3(new LabelItem());
            SetButtonItem7(new ButtonItem());
            SetButtonItem8(new ButtonItem());
            SetButtonItem9(new ButtonItem());
            _ႤႥႰ = new ButtonItem();
            _ႤႥႰ.Name = nameof(ႤႥႰ);
            _ႤႼႼ = new ButtonItem();
            _ႤႼႼ.Name = nameof(ႤႼႼ);
            _ႠႥႳ = new ButtonItem();
            _ႠႥႳ.Name = nameof(ႠႥႳ);
            _ႠႥႤ = new ButtonItem();
            _ႠႥႤ.Name = nameof(ႠႥႤ);
            _ႠႥႭ = new ButtonItem();
            _ႠႥႭ.Name = nameof(ႠႥႭ);
            _ႠႳႤ = new ButtonItem();
            _ႠႳႤ.Name = nameof(ႠႳႤ);
            _ႠႳႭ = new ButtonItem();
            _ႠႳႭ.Name = nameof(ႠႳႭ);
            _ႳႨႭ = new ButtonItem();
            _ႳႨႭ.Name = nameof(ႳႨႭ);
            _ႳႼႤ = new ButtonItem();
            _ႳႼႤ.Name = nameof(ႳႼႤ);
            _ႳႼႭ = new ButtonItem();
            _ႳႼႭ.Name = nameof(ႳႼႭ);
            _ႳႼႰ = new ButtonItem();
            _ႳႼႰ.Name = nameof(ႳႼႰ);
            _ႷႼႰ = new ButtonItem();
            _ႷႼႰ.Name = nameof(ႷႼႰ);
            _ႷႤႰ = new ButtonItem();
            _ႷႤႰ.Name = nameof(ႷႤႰ);
            _ႷႤႼ = new ButtonItem();
            _ႷႤႼ.Name = nameof(ႷႤႼ);
            _ႷႠႳ = new ButtonItem();
            _ႷႠႳ.Name = nameof(ႷႠႳ);
            _ႷႠႤ = new ButtonItem();
            _ႷႠႤ.Name = nameof(ႷႠႤ);
            _ႷႣႰ = new ButtonItem();
            _ႷႣႰ.Name = nameof(ႷႣႰ);
            _ႷႠႰ = new ButtonItem();
            _ႷႠႰ.Name = nameof(ႷႠႰ);
            _ႷႭႼ = new ButtonItem();
            _ႷႭႼ.Name = nameof(ႷႭႼ);
            _ႷႰႭ = new ButtonItem();
            _ႷႰႭ.Name = nameof(ႷႰႭ);
            _ႤႥႳ = new ButtonItem();
            _ႤႥႳ.Name = nameof(ႤႥႳ);
            _ႤႥႤ = new ButtonItem();
            _ႤႥႤ.Name = nameof(ႤႥႤ);
            _ႤႰႼ = new ButtonItem();
            _ႤႰႼ.Name = nameof(ႤႰႼ);
            _ႤႨႳ = new ButtonItem();
            _ႤႨႳ.Name = nameof(ႤႨႳ);
            _ႤႨႰ = new ButtonItem();
            _ႤႨႰ.Name = nameof(ႤႨႰ);
            _ႤႨႼ = new ButtonItem();
            _ႤႨႼ.Name = nameof(ႤႨႼ);
            _ႤႨႭ = new ButtonItem();
            _ႤႨႭ.Name = nameof(ႤႨႭ);
            _ႤႼႭ = new ButtonItem();
            _ႤႼႭ.Name = nameof(ႤႼႭ);
            _ႤႣႤ = new ButtonItem();
            _ႤႣႤ.Name = nameof(ႤႣႤ);
            _ႤႭႤ = new ButtonItem();
            _ႤႭႤ.Name = nameof(ႤႭႤ);
            _ႤႭႭ = new ButtonItem();
            _ႤႭႭ.Name = nameof(ႤႭႭ);
            _ႤႰႳ = new ButtonItem();
            _ႤႰႳ.Name = nameof(ႤႰႳ);
            _ႤႰႤ = new ButtonItem();
            _ႤႰႤ.Name = nameof(ႤႰႤ);
            _ႳႭႤ = new ButtonItem();
            _ႳႭႤ.Name = nameof(ႳႭႤ);
            _ႳႭႭ = new ButtonItem();
            _ႳႭႭ.Name = nameof(ႳႭႭ);
            _ႳႭႰ = new ButtonItem();
            _ႳႭႰ.Name = nameof(ႳႭႰ);
            _ႷႥႤ = new RibbonPanel();
            _ႷႥႤ.Name = nameof(ႷႥႤ);
            _ႳႣႼ = new RibbonBar();
            _ႳႣႼ.Name = nameof(ႳႣႼ);
            _ႳႰႳ = new RibbonBar();
            _ႳႰႳ.Name = nameof(ႳႰႳ);
            _ႳႰႼ = new LabelX();
            _ႳႰႼ.Name = nameof(ႳႰႼ);
            _ႳႠႤ = new ButtonItem();
            _ႳႠႤ.Name = nameof(ႳႠႤ);
            _ႳႳႤ = new Bar();
            _ႳႳႤ.Name = nameof(ႳႳႤ);
            _ႳႤႳ = new Bar();
            _ႳႤႳ.Name = nameof(ႳႤႳ);
            _ႳႣႤ = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            _ႳႣႤ.Name = nameof(ႳႣႤ);
            RibbonButton1 = new DevComponents.DotNetBar.ButtonItem();
            MainRibbonBar = new DevComponents.DotNetBar.RibbonBar();
            RibbonButton2 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton3 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton4 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton5 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton6 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton7 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton8 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton9 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton10 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton11 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton12 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton13 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton14 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton15 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton16 = new DevComponents.DotNetBar.ButtonItem();
            RibbonButton17 = new DevComponents.DotNetBar.ButtonItem();
            ButtonItem2 = new ButtonItem();
            ButtonItem3 = new ButtonItem();
            SwitchButtonItem1 = new SwitchButtonItem();
            RibbonBar3 = new RibbonBar();
            RibbonBar4 = new RibbonBar();
            ButtonItem8 = new ButtonItem();
            RibbonBar5 = new RibbonBar();
            ButtonItem9 = new ButtonItem();
            ButtonItem10 = new ButtonItem();
            RibbonBar6 = new RibbonBar();
            ButtonItem11 = new ButtonItem();
            ButtonItem12 = new ButtonItem();
            ButtonItem13 = new ButtonItem();
            RibbonTabItem1 = new RibbonTabItem();
            btnEditItem = new DevComponents.DotNetBar.ButtonItem();
            RibbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            ButtonItem4 = new DevComponents.DotNetBar.ButtonItem();
            ItemCopy = new DevComponents.DotNetBar.ButtonItem();
            ItemSave = new DevComponents.DotNetBar.ButtonItem();
            ButtonItem5 = new DevComponents.DotNetBar.ButtonItem();
            RibbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            RibbonTabAggregateChart = new DevComponents.DotNetBar.RibbonTabItem();
            RibbonBarAggregateChart = new DevComponents.DotNetBar.RibbonBar();
            ButtonItem6 = new DevComponents.DotNetBar.ButtonItem();
            ButtonItem7 = new DevComponents.DotNetBar.ButtonItem();
            ComboItem1 = new DevComponents.Editors.ComboItem();
            PreviewManyStrategySeparatrix = new DevComponents.Editors.ComboItem();
            QatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
            SetRibbonControl1(new RibbonControl());
            SetRibbonPanel1(new RibbonPanel());
            SetRibbonTabItem1(new RibbonTabItem());
            SetDockSite4(new DockSite());
            SetDockSite1(new DockSite());
            SetBar1(new Bar());
            SetPanelDockContainer1(new PanelDockContainer());
            SetDockContainerItem1(new DockContainerItem());
            SetDockSite5(new DockSite());
            SetDockSite2(new DockSite());
            SetDockSite6(new DockSite());
            SetDockSite7(new DockSite());
            SetDockSite8(new DockSite());
            SetDockSite9(new DockSite());
            SetBar2(new Bar());
            ႳႣ.ႣႤ = new ButtonItem();
            ႳႣ.ႣႥ = new RibbonPanel();
            ႳႣ.ႣႨ = new ButtonItem();
            ႳႣ.ႣႭ = new QatCustomizeItem();
            ႳႣ.ႣႰ = new RibbonBar();
            ႳႣ.ႣႳ = new RibbonTabItem();
            ႳႣ.ႣႷ = new DevComponents.Editors.ComboItem();
            ႳႣ.ႨႠ = new ButtonItem();
            ႳႣ.ႨႣ = new RibbonPanel();
            ႳႣ.ႨႼ = new ButtonItem();
            ႳႣ.ႭႠ = new ButtonItem();
            ႳႣ.ႭႣ = new RibbonBar();
            ႳႣ.ႭႭ = new ButtonItem();
            ႳႣ.ႭႷ = new RibbonBar();
            ႳႣ.ႭႼ = new ButtonItem();
            ႳႣ.ႳႣ = new RibbonTabItem();
            ႳႣ.ႳႷ = new RibbonPanel();
            ႳႣ.ႷႠ = new RibbonBar();
            ႳႣ.ႷႣ = new ButtonItem();
            ႳႣ.ႷႤ = new ButtonItem();
            ႳႣ.ႷႥ = new ButtonItem();
            ႳႣ.ႷႨ = new RibbonPanel();
            ႳႣ.ႷႭ = new ButtonItem();
            ႳႣ.ႷႰ = new ButtonItem();
            ႳႣ.ႷႳ = new ButtonItem();
            ႳႣ.ႷႷ = new ButtonItem();
            ribbonPanel2 = new RibbonPanel();
            ribbonTabItem2 = new RibbonTabItem();
            bar3 = new Bar();
            labelItem1 = new LabelItem();
            buttonItem1 = new ButtonItem();
            buttonItem2 = new ButtonItem();
            dockSite3 = new DockSite();
            bar4 = new Bar();
            circularProgressItem1 = new CircularProgressItem();
            ribbonBar1 = new RibbonBar();
            microChart1 = new MicroChart();
            nTreeViewEx1 = new NTreeViewEx();
            itemContainer1 = new ItemContainer();
            itemContainer2 = new ItemContainer();
            buttonItem3 = new ButtonItem();
            buttonItem4 = new ButtonItem();
            buttonItem5 = new ButtonItem();
            switchButtonItem1 = new SwitchButtonItem();
            ribbonBar2 = new RibbonBar();
            galleryContainer1 = new GalleryContainer();
            buttonItem6 = new ButtonItem();
            ribbonBar3 = new RibbonBar();
            labelItem2 = new LabelItem();
            labelItem3 = new LabelItem();
            bar5 = new Bar();
            buttonItem7 = new ButtonItem();
            buttonItem8 = new ButtonItem();
            ribbonBar4 = new RibbonBar();
            buttonItem9 = new ButtonItem();
            buttonItem10 = new ButtonItem();
            buttonItem11 = new ButtonItem();
            buttonItem12 = new ButtonItem();
            buttonItem13 = new ButtonItem();
            buttonItem14 = new ButtonItem();
            buttonItem15 = new ButtonItem();
            buttonItem16 = new ButtonItem();
            buttonItem17 = new ButtonItem();
            buttonItem18 = new ButtonItem();
            buttonItem19 = new ButtonItem();
            buttonItem20 = new ButtonItem();
            buttonItem21 = new ButtonItem();
            buttonItem22 = new ButtonItem();
            buttonItem23 = new ButtonItem();
            buttonItem24 = new ButtonItem();
            buttonItem25 = new ButtonItem();
            buttonItem26 = new ButtonItem();
            ribbonBar5 = new RibbonBar();
            ribbonBar6 = new RibbonBar();
            ribbonTabItem3 = new RibbonTabItem();
            buttonItem27 = new ButtonItem();
            ribbonBar7 = new RibbonBar();
            buttonItem28 = new ButtonItem();
            saveFileDialog1 = new SaveFileDialog();
            openFileDialog1 = new OpenFileDialog();
            ribbonBar8 = new RibbonBar();
            ribbonTabItem4 = new RibbonTabItem();
            ribbonBar9 = new RibbonBar();
            ribbonBar10 = new RibbonBar();
            buttonItem29 = new ButtonItem();
            buttonItem30 = new ButtonItem();
            switchButtonItem2 = new SwitchButtonItem();
            buttonItem31 = new ButtonItem();
            buttonItem32 = new ButtonItem();
            buttonItem33 = new ButtonItem();
            buttonItem34 = new ButtonItem();
            buttonItem35 = new ButtonItem();
            ribbonPanel3 = new RibbonPanel();
            buttonItem36 = new ButtonItem();
            buttonItem37 = new ButtonItem();
            buttonItem38 = new ButtonItem();
            ribbonTabItem5 = new RibbonTabItem();
            buttonItem39 = new ButtonItem();
            buttonItem40 = new ButtonItem();
            comboItem1 = new DevComponents.Editors.ComboItem();
            panelDockContainer2 = new PanelDockContainer();
            SuperTabControl_Reports = new SuperTabControl();
            GroupsNetTrees = new NTreeViewEx();
            TreeViewReports = new NTreeViewEx();
            SaveFileDialog_AggregateTemplate = new SaveFileDialog();
            OpenFileDialog_AggregateTemplate = new OpenFileDialog();
            CircularProgressItem1 = new CircularProgressItem();
            MainDOCKSITE = new DockSite();
            ItemDraw = new ButtonItem();
            ButtonMonthlyStandard = new ButtonItem();
            ButtonMonthlyAlternative = new ButtonItem();
            ButtonGanttShowAtMarket = new ButtonItem();
            ReportsBar = new Bar();
            ႰႠႠ = new RibbonBar();
            ႰႠႰ = new RibbonTabItem();
            _ButtonItem6 = new DevComponents.DotNetBar.ButtonItem();
            _ButtonItem5 = new DevComponents.DotNetBar.ButtonItem();
            _PreviewManyStrategySeparatrix = new DevComponents.Editors.ComboItem();
            ႰႰႤ = new OpenFileDialog();
            ႰႰႨ = new RibbonBar();
            ႰႰႭ = new SaveFileDialog();
            ႰႰႰ = new RibbonBar();
            ႰႰႳ = new ButtonItem();
            ႰႰႷ = new ButtonItem();
            ႰႳႣ = new RibbonTabItem();
            ႰႳႨ = new RibbonBar();

            SetDotNetBarManager1(new DotNetBarManager(components));
            GetDotNetBarManager1().ParentForm = this;
            // the report tabs' bar is a document bar: the window looks for open report tabs in its document bars
            // (TAB_Get_DockContainerItem)
            ReportsBar.DockSide = eDockSide.Document;
            GetDotNetBarManager1().Bars.Add(ReportsBar);
            Controls.Add(GetRibbonControl1());
            Controls.Add(MainDOCKSITE);
            Controls.Add(SuperTabControl_Reports);
            Controls.Add(GroupsNetTrees);
            Controls.Add(TreeViewReports);
        }

        // fields no piece declares, typed by what the constructors and the help getter assign to them
        internal string ႰႥႳ;
        internal string ႰႥႰ;
        internal int ႰႣႷ;
        private static System.Collections.Generic.Dictionary<string, byte[]> ႰႥႠ;
        private static readonly object ႰႥႷ = new object();

        // The two handlers every constructor hooks to the form's Load: the window's load-time steps that nothing else
        // calls, the ribbon's theme (OnRibbonLoad, beeAnalyzerUI.WindowEvents.Designer.cs) and the common setup the three
        // constructors leave out (InizializzazioneComune, beeAnalyzerUI.xaml.cs: the ribbon panels, colours, the micro
        // chart list, the tree's item notify).
        private void ႠႭႥ(object sender, System.EventArgs e)
        {
            OnRibbonLoad(sender, e);
        }

        private void ႠႭႳ(object sender, System.EventArgs e)
        {
            InizializzazioneComune();
        }

        // the handler the constructors hook through ChartDataTableHelper.Ⴓ, which names no event: its body is in no
        // file and what it does can't be worked out, so it does nothing
        private void ႠႠႨ(object sender, System.EventArgs e)
        {
        }

        // the obfuscated setter of LoginTimer (the constructors hand it the window's timer); LoginTimer itself and its
        // tick handler stand in beeAnalyzerUI_ReportBackTest_2_SingleStrategy_AGGREGATE.cs, left out, so the timer is
        // kept in the field LoginTimer wraps
        private void ႠႷႨ(Timer value)
        {
            _LoginTimer = value;
        }
    }
}
