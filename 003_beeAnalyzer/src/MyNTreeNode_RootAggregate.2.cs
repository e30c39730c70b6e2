/*
 * A root tree node that opens reports for its own child nodes. The constructor stores the UI
 * object and the report bar. Each Open_Report method picks a child by fixed position and passes
 * it, with that bar and true, to ApriUnReportSpecifico.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ButtonItem = DevComponents.DotNetBar.ButtonItem;
using CheckBoxItem = DevComponents.DotNetBar.CheckBoxItem;
using Bar = DevComponents.DotNetBar.Bar;
using ContainerControl = DevComponents.DotNetBar.PanelEx;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using Form = DevComponents.DotNetBar.Metro.MetroForm;
using fenviLin.TradingObjects;
using DevComponents.AdvTree;
using NevronTreeNode = Nevron.UI.WinForm.Controls.NTreeNode;
using NevronTreeNodeCollection = Nevron.UI.WinForm.Controls.NTreeNodeCollection;
using NevronTreeView = Nevron.UI.WinForm.Controls.NTreeView;
using Nevron.UI;
using Nevron.GraphicsCore;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.SuperGrid;
using fenviLin;
using DevComponents.DotNetBar.ScrollBar;
using NevronPropertyGrid = DevComponents.DotNetBar.AdvPropertyGrid;
using NevronToolBar = DevComponents.DotNetBar.Bar;
using NevronRibbonBar = DevComponents.DotNetBar.Bar;
using Ribbon = DevComponents.DotNetBar.RibbonControl;
using NevronSize = Nevron.GraphicsCore.NSize;
using NevronBitField = Nevron.UI.NBitField<object>;
using DevComponents.DotNetBar.TabStrip;

namespace beeAnalyzer
{
    public class MyNTreeNode_RootAggregate : MyNTreeNode
    {
		private beeAnalyzerUI m_MybeeAnalyzerUI;

		private MyCommand.MyCommandData My_Command = new MyCommand.MyCommandData();

		public MyNTreeNode_RootAggregate(beeAnalyzerUI MybeeAnalyzerUI, DevComponents.DotNetBar.Bar MyBarraDeiReport)
		{ 
			this.m_MybeeAnalyzerUI = MybeeAnalyzerUI;

			// The report bar is stored as the command data's parameter and is handed to every
			// report request below.
			this.My_Command.My_Parameter = MyBarraDeiReport as DevComponents.DotNetBar.Bar;
		}


		public void Open_Report_Summary()
		{
			// Child 0 is the node whose report opens here; the cast throws if that child is not a
			// MyNTreeNode, and the indexing fails if the node has no children.
			MyNTreeNode f = (MyNTreeNode)Nodes[0];
			m_MybeeAnalyzerUI.ApriUnReportSpecifico(f, My_Command.My_Parameter, true);

		}
        public void Open_Report_Chart() 
        {
            // Uses the seventh child, so the node needs at least seven children kept in this
            // order.
            MyNTreeNode f = (MyNTreeNode)Nodes[6];
            this.m_MybeeAnalyzerUI.ApriUnReportSpecifico(f, My_Command.My_Parameter, true);
        }
    }
}
