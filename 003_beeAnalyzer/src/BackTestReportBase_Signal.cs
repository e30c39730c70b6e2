/*
 * Declares the control and data fields of a back-test report view built on BackTestReportBase,
 * together with its constructors, disposal, a tree-node lookup and a set of small static
 * accessors. Each constructor first lets the base constructor take the node, controller and,
 * optionally, a StrategyPerformanceReport, then runs InitializeComponent, which only sets scaling,
 * double buffering and size. The static helpers each read or write one property of a grid panel,
 * chart cursor, annotation, tab control, label or container and ignore their trailing key
 * arguments. GetCursor is the one helper whose result depends on its keys.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Nevron.UI.WinForm.Controls;
using beeUI;

namespace beeAnalyzer
{
  [DesignerGenerated]
  public partial class BackTestReportBase_Signal : BackTestReportBase
  {
    /// <summary>
    /// InitializeComponent in this class creates none of the controls declared below, so each field
    /// holds null after construction unless another member assigns it.
    /// </summary>
    internal ButtonX ButtonX1;
    internal ButtonX ButtonX2;
    internal MyChart MyChart1;
    internal ChartType ChartType1;
    internal beeAnalyzerUI AnalyzerUI;
    internal List<double> Values;
    internal List<string> Captions;
    internal string CurrentText;
    internal ButtonItem ButtonItem1;
    internal ButtonItem ButtonItem2;
    internal ButtonItem ButtonItem3;
    internal ButtonItem ButtonItem4;
    internal MyNRichTextLabel Label1;
    internal MyNRichTextLabel Label2;
    internal MyNRichTextLabel Label3;
    internal MyNRichTextLabel Label4;
    internal MyNRichTextLabel Label5;
    internal MyNRichTextLabel Label6;
    internal MyNRichTextLabel Label7;
    internal MyNRichTextLabel Label8;
    internal MyNRichTextLabel Label9;
    internal MyNRichTextLabel Label10;
    internal BindingSource BindingSource1;
    internal MyNRichTextLabel Label11;
    internal SuperTabControl SuperTabControl1;
    internal SuperTabItem SuperTabItem1;
    internal MyNRichTextLabel Label12;
    internal MyNRichTextLabel Label13;
    internal MyNRichTextLabel Label14;
    internal MyNRichTextLabel Label15;
    internal MyNRichTextLabel Label16;
    internal MyNRichTextLabel Label17;
    internal MyNRichTextLabel Label18;
    internal beeTableLayoutPanel TableLayoutPanel1;
    internal MyNRichTextLabel Label19;
    internal MyNRichTextLabel Label20;
    internal MyNRichTextLabel Label21;
    internal MyNRichTextLabel Label22;
    internal MyNRichTextLabel Label23;
    internal MyNRichTextLabel Label24;
    internal MyNRichTextLabel Label25;
    internal SuperTabControl SuperTabControl2;
    internal PanelEx PanelEx1;
    internal SuperTabItem SuperTabItem2;
    internal MyNRichTextLabel Label26;
    internal MyNRichTextLabel Label27;
    internal MyNRichTextLabel Label28;
    internal MyNRichTextLabel Label29;
    internal MyNRichTextLabel Label30;
    internal MyNRichTextLabel Label31;
    internal MyNRichTextLabel Label32;
    internal SuperTabControlPanel SuperTabControlPanel1;
    internal SuperTabItem SuperTabItem3;
    internal SuperTabControlPanel SuperTabControlPanel2;
    internal PanelEx PanelEx2;
    internal MyNRichTextLabel Label33;
    internal MySuperGrid MySuperGrid1;
    internal SuperTabControlPanel SuperTabControlPanel3;
    internal SuperTabControlPanel SuperTabControlPanel4;
    internal PanelEx PanelEx3;
    internal bool Flag1;
    internal bool Flag2;
    internal SuperTabControlPanel SuperTabControlPanel5;
    internal PanelEx PanelEx4;
    internal beeTableLayoutPanel TableLayoutPanel2;
    internal SuperTabControlPanel SuperTabControlPanel6;
    internal StrategyPerformanceReport PerformanceReport;
    internal System.Windows.Forms.Button Button1;
    internal SuperTabControl SuperTabControl3;
    internal PanelEx PanelEx5;
    internal SuperTabItem SuperTabItem4;
    internal SuperTabControlPanel SuperTabControlPanel7;
    internal SuperTabItem SuperTabItem5;
    internal MyNRichTextLabel Label34;
    internal MyNRichTextLabel Label35;
    internal MyNRichTextLabel Label36;
    internal MyNRichTextLabel Label37;
    internal MyNRichTextLabel Label38;
    internal MyNRichTextLabel Label39;
    internal MyNRichTextLabel Label40;
    internal MyNRichTextLabel Label41;
    internal MyNRichTextLabel Label42;
    internal MyNRichTextLabel Label43;
    internal MyNRichTextLabel Label44;
    internal MyNRichTextLabel Label45;
    internal MyNRichTextLabel Label46;
    internal MyNRichTextLabel Label47;
    internal MyNRichTextLabel Label48;
    internal MyNRichTextLabel Label49;
    internal MyNRichTextLabel Label50;
    internal MyNRichTextLabel Label51;
    internal MyNRichTextLabel Label52;
    internal MyNRichTextLabel Label53;
    internal MyNRichTextLabel Label54;
    internal MyNRichTextLabel Label55;
    internal MyNRichTextLabel Label56;
    internal MyNRichTextLabel Label57;
    internal MyNRichTextLabel Label58;
    internal MyNRichTextLabel Label59;
    internal MyNRichTextLabel Label60;
    internal MyNRichTextLabel Label61;
    internal MyNRichTextLabel Label62;
    internal MyNRichTextLabel Label63;
    internal MyNRichTextLabel Label64;
    internal MyNRichTextLabel Label65;
    internal MyNRichTextLabel Label66;
    internal MyNRichTextLabel Label67;
    internal MyNRichTextLabel Label68;
    internal MyNRichTextLabel Label69;
    internal MyNRichTextLabel Label70;
    internal MyNRichTextLabel Label71;
    internal MyNRichTextLabel Label72;
    internal MyNRichTextLabel Label73;
    internal MyNRichTextLabel Label74;
    internal MyNRichTextLabel Label75;
    internal MyNRichTextLabel Label76;
    internal MyNRichTextLabel Label77;
    internal SuperTabControl SuperTabControl4;
    internal SuperTabControlPanel SuperTabControlPanel8;
    internal SuperTabItem SuperTabItem6;
    internal SuperTabItem SuperTabItem7;
    internal PanelEx PanelEx6;
    internal SuperTabItem SuperTabItem8;
    internal MyNRichTextLabel Label78;
    internal MyNRichTextLabel Label79;
    internal MyNRichTextLabel Label80;
    internal MyNRichTextLabel Label81;
    internal MyNRichTextLabel Label82;
    internal MyNRichTextLabel Label83;
    internal MyNRichTextLabel Label84;
    internal MyNRichTextLabel Label85;
    internal MyNRichTextLabel Label86;
    internal beeTableLayoutPanel TableLayoutPanel3;
    internal MyNRichTextLabel Label87;
    internal MyNRichTextLabel Label88;
    internal MyNRichTextLabel Label89;
    internal MyNRichTextLabel Label90;
    internal MyNRichTextLabel Label91;
    internal MyNRichTextLabel Label92;
    internal MyNRichTextLabel Label93;
    internal MyNRichTextLabel Label94;
    internal MyNRichTextLabel Label95;
    internal MyNRichTextLabel Label96;
    internal MyNRichTextLabel Label97;
    internal beeTableLayoutPanel TableLayoutPanel4;
    internal MyNRichTextLabel Label98;
    internal MyNRichTextLabel Label99;
    internal MyNRichTextLabel Label100;
    internal MyNRichTextLabel Label101;
    internal MyNRichTextLabel Label102;
    internal BindingSource BindingSource2;
    internal MyNRichTextLabel Label103;
    internal MyNRichTextLabel Label104;
    internal MyNRichTextLabel Label105;
    internal MyNRichTextLabel Label106;
    internal MyNRichTextLabel Label107;
    internal MyNRichTextLabel Label108;
    internal MyNRichTextLabel Label109;
    internal MyNRichTextLabel Label110;
    internal SuperTabItem SuperTabItem9;
    internal SuperTabControlPanel SuperTabControlPanel9;
    internal PanelEx PanelEx7;
    internal SuperTabItem SuperTabItem10;
    internal SuperTabControlPanel SuperTabControlPanel10;
    internal SuperTabControlPanel SuperTabControlPanel11;
    internal PanelEx PanelEx8;
    internal SuperTabItem SuperTabItem11;
    internal MyNRichTextLabel Label111;

    /// <summary>
    /// Releases dm only when called from Dispose() (disposing is true) and dm is set. Finalizer
    /// calls pass false and skip it, because other managed objects may already be gone at that
    /// point.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing && this.dm != null)
          this.dm.Dispose();
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Layout is suspended while the form properties are set and resumed with false, so no
    /// immediate layout pass is forced. The 7x14 scale base is what AutoScaleMode compares against
    /// the runtime font, and the starting size is 1237 by 684 pixels.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      this.DoubleBuffered = true;
      this.Size = new Size(1237, 684);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// The parameterless constructor skips the base overloads that take a node and controller, so
    /// only the form properties from InitializeComponent are applied.
    /// </summary>
    public BackTestReportBase_Signal()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// The base constructor runs first with the node and controller, and only then are the form
    /// properties applied.
    /// </summary>
    public BackTestReportBase_Signal(MyNTreeNode MyNode, controller MyUIController)
      : base(MyNode, MyUIController)
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Same as the node and controller constructor, but it also passes the performance report to
    /// the base class.
    /// </summary>
    public BackTestReportBase_Signal(
      MyNTreeNode MyNode,
      StrategyPerformanceReport MyStrategyPerformanceReport,
      controller MyUIController)
      : base(MyNode, MyStrategyPerformanceReport, MyUIController)
    {
      this.InitializeComponent();
    }

    public override void RefreshTemplate()
    {
    }

    /// <summary>
    /// Passes the current _MyNode and two fixed numbers to the static generic helper on
    /// BackTestReport_Analysis and casts the result. A null result passes through as null, but an
    /// object of any other type makes the cast throw InvalidCastException.
    /// </summary>
    public MyNTreeNode_RootSignal GetMyTreeNodeRootSignal()
    {
      return (MyNTreeNode_RootSignal) BackTestReport_Analysis.ႣႳ<NLightUIItem>(this._MyNode, 73, 111);
    }

    /// <summary>
    /// Returns the grid panel's DefaultVisualStyles object itself, so changes made through the
    /// result apply to the panel. key1 and key2 are ignored.
    /// </summary>
    internal static DefaultVisualStyles GetDefaultVisualStyles<T>(T panel, int key1, short key2) where T : GridPanel => panel.DefaultVisualStyles;

    /// <summary>
    /// The value is cast to string through object. A null value clears the text to null, and a
    /// non-null value that is not a string throws InvalidCastException. Both keys are ignored.
    /// </summary>
    internal static void SetReflectionLabelText<T0, T1>(T1 label, T0 value, int key1, short key2) where T0 : class where T1 : ReflectionLabel => label.Text = (string) (object) value;

    /// <summary>
    /// Sets the chart cursor's date-time interval type, which controls how the cursor position
    /// snaps along a date axis. The keys are ignored.
    /// </summary>
    internal static void SetIntervalType<T>(T cursor, System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType value, int key1, int key2) where T : System.Windows.Forms.DataVisualization.Charting.Cursor => cursor.IntervalType = value;

    /// <summary>
    /// Sets the annotation's shadow offset in pixels, where 0 shows no shadow. The keys are
    /// ignored.
    /// </summary>
    internal static void SetShadowOffset<T>(T annotation, int value, char key1, char key2) where T : System.Windows.Forms.DataVisualization.Charting.Annotation => annotation.ShadowOffset = value;

    /// <summary>
    /// Only the XOR of the two keys matters, minus 107. For example, key1 = 0 and key2 = 107 gives
    /// 0 and returns Cursors.Hand, and key2 = 108 gives 1 and returns Cursors.Default. Any other
    /// combination returns null, so callers must allow for a missing cursor.
    /// </summary>
    internal static Cursor GetCursor(short key1, short key2)
    {
      switch ((key2 ^ key1) - 107)
      {
        case 0:
          return Cursors.Hand;
        case 1:
          return Cursors.Default;
        default:
          return null;
      }
    }

    /// <summary>
    /// Uses the standard Point to PointF conversion, which copies X and Y as floats without any
    /// loss. The keys are ignored.
    /// </summary>
    internal static PointF ToPointF(Point point, short key1, short key2) => (PointF) point;

    /// <summary>
    /// Sets how the Nevron tab control sizes its tabs to the available width. The keys are ignored.
    /// </summary>
    internal static void SetTabFitMode<T>(T tabControl, Nevron.UI.WinForm.Controls.TabFitMode value, char key1, int key2) where T : NTabControl => tabControl.TabFitMode = value;

    /// <summary>
    /// Sets the design-time scale base on any container control, in the same way
    /// InitializeComponent does for this form. The keys are ignored.
    /// </summary>
    internal static void SetAutoScaleDimensions<T>(T control, SizeF value, short key1, char key2) where T : ContainerControl => control.AutoScaleDimensions = value;

    /// <summary>
    /// Reads the Text of any NLightUIItem, such as the tree node cast in GetMyTreeNodeRootSignal.
    /// The keys are ignored.
    /// </summary>
    internal static string GetText<T>(T item, char key1, int key2) where T : NLightUIItem => item.Text;

    /// <summary>
    /// Returns the grid panel's live GridFilter object rather than a copy of its settings. The keys
    /// are ignored.
    /// </summary>
    internal static GridFilter GetFilter<T>(T panel, char key1, short key2) where T : GridPanel => panel.Filter;

    /// <summary>
    /// Returns the control's BackgroundStyle, so changes made through it restyle that control. The
    /// keys are ignored.
    /// </summary>
    internal static ElementStyle GetBackgroundStyle<T>(T control, short key1, int key2) where T : ItemControl => control.BackgroundStyle;

    /// <summary>
    /// Groups a component container with a panel in one value type. Because it is a struct,
    /// assigning it copies both references.
    /// </summary>
    internal struct DesignerFields
    {
      internal IContainer Components;
      internal System.Windows.Forms.Panel Panel;
    }
  }
}
