// The futures term structure view's designer and its designer state holder, both in no file.
// InitializeComponent is in its plainest form (the declared controls created and added, Dock/Name only) with
// what the view's code indexes: the chart's four titles, its chart area, the area's strip line (on the axis the
// constructor reads it from) and its one series.
// The holder (`chartHost`, OptionEditorControl.ChartPanelState) is typed by the view's uses; the constructor writes its
// fields before InitializeComponent and the OnOpenSettings accessors take a ref to its handler field, so it is a value
// held in the view.
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;

namespace App.OptionStrategyEditors
{
    internal sealed partial class OptionEditorControl
    {
        internal struct ChartPanelState
        {
            internal Chart Chart;
            internal DevComponents.DotNetBar.PanelEx ChartPanel;
            internal ContextMenuStrip ContextMenu;
            internal ToolStripMenuItem PrintMenuItem;
            internal ToolStripMenuItem SaveMenuItem;
            internal System.EventHandler<System.EventArgs> ChangedHandler;
            internal System.Drawing.Color ChartColor;
            internal int ItemIndex;
            internal int ItemTotal;
            internal List<SymbolSelection> SymbolSelections;
            internal List<SymbolSelection> AllSymbols;
            internal List<System.Tuple<string, System.DateTime, double>> HistoryPoints;
        }
    }
}

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure
    {
        private new void InitializeComponent()
        {
            this.designerComponents = new System.ComponentModel.Container();
            this.chartHost.ChartPanel = new DevComponents.DotNetBar.PanelEx();
            this.chartHost.Chart = new Chart();
            this.chartHost.ContextMenu = new ContextMenuStrip(this.designerComponents);
            this.chartHost.PrintMenuItem = new ToolStripMenuItem();
            this.chartHost.SaveMenuItem = new ToolStripMenuItem();
            this.menuSeparator = new ToolStripSeparator();
            this.settingsMenuItem = new ToolStripMenuItem();
            this.resetMenuItem = new ToolStripMenuItem();
            this.expiryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            ChartArea chartArea = new ChartArea();
            this.chartHost.ChartPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.chartHost.Chart).BeginInit();
            this.chartHost.ContextMenu.SuspendLayout();
            this.SuspendLayout();

            this.chartHost.ChartPanel.Controls.Add(this.chartHost.Chart);
            this.chartHost.ChartPanel.Controls.Add(this.expiryComboBox);
            this.chartHost.ChartPanel.Dock = DockStyle.Fill;
            this.chartHost.ChartPanel.Name = "chartPanel";

            chartArea.Name = "ChartArea1";
            chartArea.AxisY2.StripLines.Add(new StripLine());
            this.chartHost.Chart.ChartAreas.Add(chartArea);
            this.chartHost.Chart.Series.Add(new Series { Name = "Series1", ChartArea = "ChartArea1" });
            this.chartHost.Chart.Titles.Add(new Title { Name = "Title1" });
            this.chartHost.Chart.Titles.Add(new Title { Name = "Title2" });
            this.chartHost.Chart.Titles.Add(new Title { Name = "Title3" });
            this.chartHost.Chart.Titles.Add(new Title { Name = "Title4" });
            this.chartHost.Chart.Dock = DockStyle.Fill;
            this.chartHost.Chart.Name = "chart";

            this.expiryComboBox.Dock = DockStyle.Top;
            this.expiryComboBox.Name = "expiryComboBox";

            this.chartHost.ContextMenu.Items.AddRange(new ToolStripItem[] {
                this.chartHost.PrintMenuItem,
                this.chartHost.SaveMenuItem,
                this.menuSeparator,
                this.settingsMenuItem,
                this.resetMenuItem });
            this.chartHost.ContextMenu.Name = "contextMenu";
            this.chartHost.PrintMenuItem.Name = "printMenuItem";
            this.chartHost.SaveMenuItem.Name = "saveMenuItem";
            this.menuSeparator.Name = "menuSeparator";
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.resetMenuItem.Name = "resetMenuItem";

            this.Controls.Add(this.chartHost.ChartPanel);
            this.Name = "CtlFuturesTermStructure";
            this.chartHost.ChartPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.chartHost.Chart).EndInit();
            this.chartHost.ContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
