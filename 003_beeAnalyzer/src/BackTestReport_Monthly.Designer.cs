using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

using fenviLin.TradingObjects;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace beeAnalyzer
{
    public partial class BackTestReport_Monthly : BackTestReportBase_Signal
    {
        internal virtual MyNRichTextLabel MyTitleControl
        {
            get
            {
                return _MyTitleControl;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MyTitleControl = value;
            }
        }


        internal virtual DevComponents.DotNetBar.SuperTabControl tabStrip
        {
            get
            {
                return _tabStrip;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tabStrip = value;
            }
        }


        internal virtual DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel3
        {
            get
            {
                return _SuperTabControlPanel3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabControlPanel3 = value;
            }
        }


        internal virtual DevComponents.DotNetBar.PanelEx panelEx2
        {
            get
            {
                return _panelEx2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _panelEx2 = value;
            }
        }


        internal virtual DevComponents.DotNetBar.SuperTabItem superTabItem1
        {
            get
            {
                return _superTabItem1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _superTabItem1 = value;
            }
        }


        internal virtual DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel1
        {
            get
            {
                return _SuperTabControlPanel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SuperTabControlPanel1 = value;
            }
        }


        internal virtual DevComponents.DotNetBar.SuperTabItem TabItem1
        {
            get
            {
                return _TabItem1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TabItem1 = value;
            }
        }


        internal virtual beeUI.beeTableLayoutPanel TableLayoutPanel2
        {
            get
            {
                return _TableLayoutPanel2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TableLayoutPanel2 = value;
            }
        }

        internal virtual MyNRichTextLabel _Label1
        {
            get
            {
                return ff.vg;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var _Label1_Vb = value;
                ff.vg = _Label1_Vb;
            }
        }


        internal virtual MyNRichTextLabel _Label13
        {
            get
            {
                return ff.Ⴀ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var _Label13_Vb = value;
                ff.Ⴀ = _Label13_Vb;
            }
        }


        internal virtual MySuperGrid _MySuperGrid1
        {
            get
            {
                return ff.Ⴓ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var _MySuperGrid1_Vb = value;
                ff.Ⴓ = _MySuperGrid1_Vb;
            }
        }

        internal virtual MySuperGrid _MySuperGrid2
        {
            get
            {
                return ff.Ⴈ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var WithEventsValue = ff.Ⴈ;
                if (WithEventsValue != null)
                {
                    WithEventsValue.CellValueChanged -= Cella_Comparision_New;
                    WithEventsValue.RowHeaderClick -= grd_RowClick;
                    WithEventsValue.RowHeaderDoubleClick -= grd_RowHeaderDoubleClick;
                }

                ff.Ⴈ = value;
                WithEventsValue = ff.Ⴈ;
                if (WithEventsValue != null)
                {
                    WithEventsValue.CellValueChanged += Cella_Comparision_New;
                    WithEventsValue.RowHeaderClick += grd_RowClick;
                    WithEventsValue.RowHeaderDoubleClick += grd_RowHeaderDoubleClick;
                }
            }
        }


        internal virtual MySuperGrid _MySuperGrid3
        {
            get
            {
                return ff.Ⴍ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var _MySuperGrid3_Vb = value;
                ff.Ⴍ = _MySuperGrid3_Vb;
            }
        }

        internal virtual DevComponents.DotNetBar.PanelEx Panel1
        {
            get
            {
                return ff.Ⴄ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var Panel1_Vb = value;
                ff.Ⴄ = Panel1_Vb;
            }
        }

        internal virtual DevComponents.DotNetBar.SuperTabItem TabItem2
        {
            get
            {
                return ff.Ⴅ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var TabItem2_Vb = value;
                ff.Ⴅ = TabItem2_Vb;
            }
        }

        internal virtual DevComponents.DotNetBar.SuperTabControlPanel SuperTabControlPanel2
        {
            get
            {
                return ff.Ⴃ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var SuperTabControlPanel2_Vb = value;
                ff.Ⴃ = (DevComponents.DotNetBar.SuperTabControlPanel)SuperTabControlPanel2_Vb;
            }
        }

        internal virtual DevComponents.DotNetBar.PanelEx panelEx1
        {
            get
            {
                return ff.Ⴐ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var panelEx1_Vb = value;
                ff.Ⴐ = panelEx1_Vb;
            }
        }

        internal virtual beeUI.beeTableLayoutPanel TableLayoutPanel1
        {
            get
            {
                return ff.Ⴜ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var TableLayoutPanel1_Vb = value;
                ff.Ⴜ = (beeUI.beeTableLayoutPanel)TableLayoutPanel1_Vb;
            }
        }

        internal virtual beeUI.beeTableLayoutPanel _MyTableLayoutPanel1
        {
            get
            {
                return ff.ႠႷ;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                var _MyTableLayoutPanel1_Vb = value;
                ff.ႠႷ = (beeUI.beeTableLayoutPanel)_MyTableLayoutPanel1_Vb;
            }
        }

        public BackTestReport_Monthly(Nevron.UI.WinForm.Controls.NTreeNode MyNode, StrategyPerformanceReport MyStrategyPerformanceReport, ref IDynamicHelpViewer VisualizzatoreDynamicHelp, SingletonImagesManager MySingheltonImageManager)
            : base((MyNTreeNode)MyNode, MyStrategyPerformanceReport, (controller)VisualizzatoreDynamicHelp)
        {
            InitializeComponent();
            this.SuspendLayout();
            Assegna_ALL_HandlerAControlliLabel(this);
            this.ResumeLayout();

            ႭႷ = MyStrategyPerformanceReport;
            a = MyStrategyPerformanceReport._Monthly_Lazy_MonthlyAverageAnalysisMarketToMarket.Value;
            b = MyStrategyPerformanceReport._Monthly_Lazy_MonthlyPeriodAnalysisMarketToMarket.Value;
            c = MyStrategyPerformanceReport._MonthlyGrades_Lazy_MonthlyRollingPeriodAnalysisMarketToMarket.Value;

            ApplyGridStyle(_MySuperGrid1);
            ApplyGridStyle(_MySuperGrid2);
            ApplyGridStyle(_MySuperGrid3);

            ႨႨႷ(_MySuperGrid1.PrimaryGrid);
            DevComponents.DotNetBar.SuperGrid.GridPanel periodPanel = _MySuperGrid2.PrimaryGrid;
            periodPanel.Name = "MonthlyPeriodPanel";
            ႨႨႷ(_MySuperGrid2.PrimaryGrid);
            ႨႨႷ(_MySuperGrid3.PrimaryGrid);

            ႨႨႨ();
            ႨႨႠ();
            ႨႨႥ();

            FormatGridPanel(_MySuperGrid1, _MySuperGrid1.PrimaryGrid);
            FormatGridPanel(_MySuperGrid2, _MySuperGrid2.PrimaryGrid);
            FormatGridPanel(_MySuperGrid3, _MySuperGrid3.PrimaryGrid);
            ႨႨႣ(periodPanel);

            tabStrip.Tabs.Remove(TabItem2);
            TabItem2.Dispose();
            TabItem2 = null;
            SuperTabControlPanel1.Dispose();
            SuperTabControlPanel1 = null;

            tabStrip.TabStripColor.Background.Colors = new Color[] {
                DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor
            };
            tabStrip.SelectedTabIndex = 0;
        }

        private void ApplyGridStyle(MySuperGrid grid)
        {
            grid.HScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
            grid.VScrollBar.Appearance = DevComponents.DotNetBar.eScrollBarAppearance.ApplicationScroll;
            grid.DefaultVisualStyles.GridPanelStyle.HorizontalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            grid.DefaultVisualStyles.GridPanelStyle.VerticalLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            grid.DefaultVisualStyles.GridPanelStyle.HeaderHLinePattern = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
        }

        private void FormatGridPanel(MySuperGrid grid, DevComponents.DotNetBar.SuperGrid.GridPanel panel)
        {
            panel.GridLines = DevComponents.DotNetBar.SuperGrid.GridLines.Both;
            panel.RowHeaderWidth = 40;
            panel.RowHeaderIndexOffset = 1;
            panel.ColumnHeader.RowHeight = 21;

            foreach (DevComponents.DotNetBar.SuperGrid.GridColumn column in panel.Columns)
            {
                column.CellStyles.Default.Font = new Font("Segoe UI", 9f, FontStyle.Regular);
                column.HeaderStyles.Default.Font = new Font("Segoe UI", 9f, FontStyle.Regular);
            }

            DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles panelStyles = panel.DefaultVisualStyles;
            panelStyles.GridPanelStyle.BorderPattern.All = DevComponents.DotNetBar.SuperGrid.Style.LinePattern.None;
            panelStyles.CellStyles.Default.TextColor = Color.Empty;
        }

        public override void RefreshTemplate()
        {
        }
    }
}
