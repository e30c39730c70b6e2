using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI.Resources;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Instrumentation;
using Nevron.UI.WinForm.Controls;
using beeAnalyzer.My;

namespace beeAnalyzer
{
	public partial class BackTestReport_Trades : BackTestReportBase_Signal
	{
		internal virtual MyNRichTextLabel LabelName
		{
			get
			{
				return _LabelName;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_LabelName = value;
			}
		}

		internal virtual System.Windows.Forms.Button ButtonShowTradeGrid
		{
			get
			{
				return ႤႠ.ButtonShowTradeGrid;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႤႠ.ButtonShowTradeGrid = value;
			}
		}

		internal virtual MySuperGrid mtTradesGrid1
		{
			get
			{
				return _mtTradesGrid1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_mtTradesGrid1 = value;
			}
		}

		internal virtual System.Windows.Forms.Button ButtonShowTradeSummaryGrid
		{
			get
			{
				return _ButtonShowTradeSummaryGrid;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ButtonShowTradeSummaryGrid = value;
			}
		}

		internal virtual System.Windows.Forms.Button ButtonShowTradeChart
		{
			get
			{
				return ႤႠ.ButtonShowTradeChart;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႤႠ.ButtonShowTradeChart = value;
			}
		}

		internal virtual System.Windows.Forms.Button _Button_8
		{
			get
			{
				return ႤႠ._Button_8;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႤႠ._Button_8 = value;
			}
		}

		internal virtual Nevron.UI.WinForm.Controls.NTabControl ConfigurationTabcontrol
		{
			get
			{
				return _ConfigurationTabcontrol;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ConfigurationTabcontrol = value;
			}
		}

		internal virtual NTabPage SummarizedReturnPage
		{
			get
			{
				return ႤႠ.SummarizedReturnPage;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႤႠ.SummarizedReturnPage = value;
			}
		}

		internal virtual NTabPage StrategyConfigPage
		{
			get
			{
				return ႤႠ.StrategyConfigPage;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႤႠ.StrategyConfigPage = value;
			}
		}

		internal virtual ReflectionLabel _LabelShowGrid
		{
			get
			{
				return ႥႤ;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႥႤ = value;
			}
		}

		internal virtual ReflectionLabel ReflectionLabel1
		{
			get
			{
				return ႤႠ.ReflectionLabel1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႤႠ.ReflectionLabel1 = value;
			}
		}

		internal virtual System.Windows.Forms.Button ReflectionLabel5
		{
			get
			{
				return _ReflectionLabel5;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ReflectionLabel5 = value;
			}
		}

		internal virtual SuperTabControl SuperTabControl1
		{
			get
			{
				return _SuperTabControl1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_SuperTabControl1 = value;
			}
		}

		internal virtual SuperTabControlPanel TreeGridContainerPanel
		{
			get
			{
				return ႤႠ.TreeGridContainerPanel;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႤႠ.TreeGridContainerPanel = value;
			}
		}

		internal virtual PanelEx ContainerPanel
		{
			get
			{
				return _ContainerPanel;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ContainerPanel = value;
			}
		}

		internal virtual SuperTabItem tabPageContainerItem
		{
			get
			{
				return _tabPageContainerItem;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_tabPageContainerItem = value;
			}
		}

		internal virtual SuperTabControlPanel ChartContainerPanel
		{
			get
			{
				return _ChartContainerPanel;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ChartContainerPanel = value;
			}
		}

		internal virtual PanelEx Panel3
		{
			get
			{
				return ႤႠ.Panel3;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				ႤႠ.Panel3 = value;
			}
		}

		internal virtual SuperTabItem SuperTabItem2
		{
			get
			{
				return _SuperTabItem2;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_SuperTabItem2 = value;
			}
		}

		internal virtual ProgressBarX ProgressBarX1
		{
			get
			{
				return _ProgressBarX1;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				_ProgressBarX1 = value;
			}
		}

		public BackTestReport_Trades(NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager YourSingeltonImagesManager) : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
		{
			Load += new EventHandler(this.BackTestReport_Trades_Load);
			ႤႠ.AccettaEventiTesti = false;
			ႤႠ.ChartTabRemoved = false;
			ႣႨ = true;
			Timer = new System.Windows.Forms.Timer();
			InitializeComponent();
			InitializeControlOnPaint();
			Assegna_ALL_HandlerAControlliLabel(this);
			InitializeCustomControl();

			ႤႠ.MyStrategyPerformanceReport = MyStrategyPerformanceReport;
			mtTradesGrid1.SetPropertyValue(GridDataSource, true);
			mtTradesGrid1.SetPropertyValue(GridView, true);

			if (MyStrategyPerformanceReport.Trades != null)
			{
				if (MyStrategyPerformanceReport.Trades.Count < 300)
				{
					SuperTabControl1.Tabs.Remove(SuperTabItem2);
					SuperTabItem2.Dispose();
					SuperTabItem2 = null;
					ChartContainerPanel.Dispose();
					ChartContainerPanel = null;
					ႣႨ = false;
					ChartingSuspendLayout(false);
					ႤႠ.ChartTabRemoved = true;
				}
				else
				{
					ႤႠ.ChartTabRemoved = false;
				}
			}

			SuperTabControl1.TabStripColor.Background.Colors = new System.Drawing.Color[] { StyleManager.MetroColorGeneratorParameters.CanvasColor };
			SuperTabControl1.SelectedTabIndex = 0;
		}

		private System.Windows.Forms.Timer Timer
		{
			get
			{
				return ႤႠ.Timer;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				System.EventHandler value_TickEventHandler = Timer_Tick;
				var withBlock9 = ႤႠ.Timer;
				if (withBlock9 != null)
					withBlock9.Tick -= value_TickEventHandler;
				ႤႠ.Timer = value;
				withBlock9 = ႤႠ.Timer;
				if (withBlock9 != null)
					withBlock9.Tick += value_TickEventHandler;
			}
		}

		private void BackTestReport_Trades_Load(object sender, EventArgs e)
		{
			Timer.Interval = 50;
			Timer.Start();
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			Timer.Stop();
			TimerHandler();
		}

		private void TimerHandler()
		{
			if (!ႤႠ.ChartTabRemoved)
			{
				ChartingSuspendLayout(true);
				SuperTabControl1.Tabs.Remove(SuperTabItem2);
				SuperTabItem2.Dispose();
				SuperTabItem2 = null;
				ChartContainerPanel.Dispose();
				ChartContainerPanel = null;
			}
		}
	}
}
