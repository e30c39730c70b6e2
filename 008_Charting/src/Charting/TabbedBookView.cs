/*
 * Builds a five-tab side panel and, only at run time, fills its scrolling panels with a book
 * control, a strategy form, a backtest panel, an alert sidebar and an expert chart panel. The
 * designer half creates the tabs and the empty panels, so InitializeComponent must run first for
 * those panels to exist. The designer half's Dispose removes and disposes these same five children
 * and nulls their fields.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Charting
{
    internal sealed partial class TabbedBookView : System.Windows.Forms.UserControl
    {
        public TabbedBookView()
        {
            InitializeComponent();
            // In designer mode the children are not created, so the designer shows only the empty
            // tabs.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                this.BookControl = new beeBook.ctlBook2();
                this.BookControl.Dock = System.Windows.Forms.DockStyle.Fill;
                this.BookControl.UserFunctionManager = beeUserFunctionManager.UserFunctionManager.Instance;
                this.BookControl.ProfitLossPrice = (DataFeed.ProfitLossPrice)6;
                this.BookControl.PopupSide = (DataFeedUI.TextBoxPriceControl.PopupSide)2;
                this.panelExBook.Controls.Add(this.BookControl);

                this.FirstPage = new StrategyForm();
                this.FirstPage.Dock = System.Windows.Forms.DockStyle.Fill;
                this.FirstPage.AutoScroll = true;
                this.FirstPage.MinimumSize = new System.Drawing.Size(0, 380);
                this.panelExOptimizer.Controls.Add(this.FirstPage);

                this.SecondPage = new StrategyBacktestPanel();
                this.SecondPage.Dock = System.Windows.Forms.DockStyle.Fill;
                this.SecondPage.AutoScroll = true;
                this.SecondPage.MinimumSize = new System.Drawing.Size(0, 380);
                this.panelExTester.Controls.Add(this.SecondPage);

                this.ThirdPage = new AlertSidebar();
                this.ThirdPage.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panelExAlerts.Controls.Add(this.ThirdPage);

                this.DockedPane = new ExpertChartPanel() { Dock = System.Windows.Forms.DockStyle.Fill };
                this.panelExExperts.Controls.Add(this.DockedPane);
            }

            // The tab strip follows the style manager's canvas color; the control box glyph is
            // black when the canvas luminance is above 127 (for example 200) and white otherwise.
            tabControl.TabStripColor.Background.Colors = new Color[]{DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor};
            tabControl.TabStripColor.ControlBoxDefault.Image = calneVo.Extensions.Luminance(DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Black : Color.White;

            // 
            // Set initial selected tab
            // 
            this.tabControl.SelectedTabIndex = 0;
        }
    }
}
