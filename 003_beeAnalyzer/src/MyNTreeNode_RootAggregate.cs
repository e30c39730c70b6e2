/*
 * Partial declaration of the aggregate root tree node. It keeps the main UI object and a report
 * bar, and opens the summary or chart report by passing child node 0 or 6 straight to
 * ApriUnReportSpecifico.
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
    public partial class MyNTreeNode_RootAggregate : MyNTreeNode
    {
		private beeAnalyzerUI m_MybeeAnalyzerUI;

		/// <summary>
		/// Created together with the node so the constructor can set its My_Parameter; it holds the
		/// report bar for later report calls.
		/// </summary>
		private MyCommand.MyCommandData My_Command = new MyCommand.MyCommandData();

		public MyNTreeNode_RootAggregate(beeAnalyzerUI MybeeAnalyzerUI, DevComponents.DotNetBar.Bar MyBarraDeiReport)
		{ 
			this.m_MybeeAnalyzerUI = MybeeAnalyzerUI;

			this.My_Command.My_Parameter = MyBarraDeiReport as DevComponents.DotNetBar.Bar;
		}


		public void Open_Report_Summary()
		{
			// The child is cast inline; a child that is not a MyNTreeNode raises an
			// InvalidCastException before any report opens.
			m_MybeeAnalyzerUI.ApriUnReportSpecifico((MyNTreeNode) (Nodes[0]), My_Command.My_Parameter, true);
		}

        public void Open_Report_Chart() 
        {
            // Index 6 ties this method to the chart report's position among the children;
            // inserting or removing an earlier child changes which report opens.
            m_MybeeAnalyzerUI.ApriUnReportSpecifico((MyNTreeNode)(Nodes[6]), My_Command.My_Parameter, true);
        }
    }
}
