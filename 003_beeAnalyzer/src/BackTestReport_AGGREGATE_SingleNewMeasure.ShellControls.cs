/*
 * Declares three nested holder classes inside the aggregate back-test report form. Each is a plain
 * bag of internal fields pointing at DotNetBar ribbon, dock, tab, grid and label controls, plus a
 * few strings, flags and collaborators. None of the classes has logic: their constructors are
 * empty, so every reference field starts as null and every bool as false until code outside these
 * classes assigns it. Because the fields are internal and mutable, any code in the same assembly
 * can read or replace them, and nothing here enforces an order for those writes.
 */
using System.IO.Compression;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;

namespace beeAnalyzer
{
    public partial class BackTestReport_AGGREGATE_SingleNewMeasure : BackTestReportBase_Aggregate
    {
        public partial class TagPerPoints
        {
        }

        /// <summary>
        /// Groups the outer shell's parts: a ribbon with its panels, bars, tabs and buttons, a dock
        /// manager with six dock sites and two panel dock containers, a rich text box, a timer and
        /// a report list. Being sealed and holding only fields, it carries state but no behaviour.
        /// </summary>
        internal sealed class ShellControls
        {
            internal RibbonControl ribbonControl;
            internal RibbonPanel ribbonPanel1;
            internal DotNetBarManager dotNetBarManager;
            internal DockSite dockSite1;
            internal PanelDockContainer panelDockContainer1;
            internal DockSite dockSite2;
            internal DockSite dockSite3;
            internal DockSite dockSite4;
            internal DockSite dockSite5;
            internal DockSite dockSite6;
            internal PanelDockContainer panelDockContainer2;
            internal DockContainerItem dockContainerItem;
            internal RibbonBar ribbonBar1;
            internal RibbonBar ribbonBar2;
            internal ButtonItem buttonItem1;
            internal ButtonItem buttonItem2;
            internal DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBox;
            internal RibbonBar ribbonBar3;
            internal RibbonBar ribbonBar4;
            internal ControlContainerItem controlContainerItem;
            internal PanelEx panelEx;
            internal ApplicationButton applicationButton;
            internal ItemContainer itemContainer1;
            internal ButtonItem buttonItem3;
            internal ItemContainer itemContainer2;
            internal RibbonPanel ribbonPanel2;
            internal RibbonBar ribbonBar5;
            internal RibbonTabItem ribbonTabItem1;
            internal RibbonBar ribbonBar6;
            internal RibbonBar ribbonBar7;
            internal RibbonBar ribbonBar8;
            internal ButtonItem buttonItem4;
            internal ButtonItem buttonItem5;
            internal LabelItem labelItem;
            internal ButtonItem buttonItem6;
            internal ButtonItem buttonItem7;
            internal ButtonItem buttonItem8;
            internal ButtonItem buttonItem9;
            internal ButtonItem buttonItem10;
            internal ButtonItem buttonItem11;
            internal ButtonItem buttonItem12;
            internal ButtonItem buttonItem13;
            internal ButtonItem buttonItem14;
            internal ButtonItem buttonItem15;
            internal RibbonBar ribbonBar9;
            internal ButtonItem buttonItem16;
            internal ButtonItem buttonItem17;
            internal RibbonPanel ribbonPanel3;
            internal ButtonItem buttonItem18;
            internal ButtonItem buttonItem19;
            internal ButtonItem buttonItem20;
            internal ButtonItem buttonItem21;
            internal ButtonItem buttonItem22;
            internal ButtonItem buttonItem23;
            internal RibbonPanel ribbonPanel4;
            internal ButtonItem buttonItem24;
            internal ButtonItem buttonItem25;
            internal ButtonItem buttonItem26;
            internal RibbonBar ribbonBar10;
            internal RibbonBar ribbonBar11;
            internal RibbonBar ribbonBar12;
            internal RibbonBar ribbonBar13;
            internal ButtonItem buttonItem27;
            internal ButtonItem buttonItem28;
            internal RibbonBar ribbonBar14;
            internal RibbonBar ribbonBar15;
            internal ButtonItem buttonItem29;
            internal RibbonBar ribbonBar16;
            internal ButtonItem buttonItem30;
            internal ButtonItem buttonItem31;
            internal ButtonItem buttonItem32;
            internal RibbonPanel ribbonPanel5;
            internal RibbonTabItem ribbonTabItem2;
            internal RibbonBar ribbonBar17;
            internal ButtonItem buttonItem33;
            internal DevComponents.Editors.ComboItem comboItem;
            internal QatCustomizeItem qatCustomizeItem;
            internal Lingua language;
            internal fenviLin.CompleteReport completeReport;
            /// <summary>
            /// These three strings start as null, and nothing in this class sets them, so readers
            /// must handle null until they are assigned.
            /// </summary>
            internal string text1;
            internal string text2;
            internal string text3;
            internal BaseItem selectedItem;
            internal IDialogManager dialogManager;
            /// <summary>
            /// Both bool flags default to false at construction, and this class never changes them.
            /// </summary>
            internal bool flag1;
            internal Informative informative;
            /// <summary>
            /// A Windows Forms timer raises Tick on the UI thread only once it is enabled. Creating
            /// this holder creates no timer, so the field stays null until it is assigned.
            /// </summary>
            internal System.Windows.Forms.Timer timer;
            /// <summary>
            /// The list itself is not allocated here, so code must create it before adding reports
            /// to it or iterating over it.
            /// </summary>
            internal System.Collections.Generic.List<BackTestReportBase> reports;
            internal bool flag2;

            /// <summary>
            /// The empty constructor creates and wires no controls, so a new ShellControls is cheap
            /// and every field in it holds its default value.
            /// </summary>
            internal ShellControls()
            {
            }
        }

        /// <summary>
        /// Holds the result panel's pieces: two rich text labels, a grid, a tab control with one
        /// tab item and its panel, a panel and a flag.
        /// </summary>
        internal sealed class ResultPanelControls
        {
            /// <summary>
            /// An IContainer collects components so they can be disposed together. It starts null
            /// here, so whatever code builds the controls decides whether they are tracked and
            /// disposed through it.
            /// </summary>
            internal System.ComponentModel.IContainer components;
            internal MyNRichTextLabel label1;
            internal MyNRichTextLabel label2;
            internal MySuperGrid grid;
            internal SuperTabControl superTabControl;
            internal SuperTabItem superTabItem;
            internal SuperTabControlPanel superTabControlPanel;
            internal PanelEx panelEx;
            internal bool flag;

            internal ResultPanelControls()
            {
            }
        }

        /// <summary>
        /// The smallest holder, with one label, one tab control and a performance report object,
        /// all of them null after construction.
        /// </summary>
        internal sealed class ComparisonControls
        {
            internal MyNRichTextLabel label;
            internal SuperTabControl superTabControl;
            internal StrategyPerformanceReport performanceReport;

            internal ComparisonControls()
            {
            }
        }
    }
}
