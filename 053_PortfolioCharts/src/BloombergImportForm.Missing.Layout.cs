using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using beeUI;

namespace PortfolioCharts
{
    // The layout BloombergImportForm.Construction's constructor calls and the grid's
    // BeginEdit handler it hooks, which no file holds; from the form's other pieces (the fields they use, RefreshGridRows'
    // five cells in column order, SelectRatesTab's rates tab at index 1 and its currency rows counted as Securities, as
    // src/BloombergImportForm.cs counts its currency controls) and its twins (that file's InitializeComponent); no texts.
    internal sealed partial class BloombergImportForm
    {
        private void BuildLayout()
        {
            SuperTabControl tabs = new SuperTabControl { Dock = DockStyle.Fill };
            this.chartHost.Tabs = tabs;
            this.chartHost.TabControl = tabs;
            this.chartHost.Chart = new System.ComponentModel.Container();
            this.chartHost.Securities = this.chartHost.RateControls;
            this.ContentPanel = new PanelEx { Dock = DockStyle.Fill, AutoScroll = true };
            SuperTabControlPanel currenciesPanel = new SuperTabControlPanel { Dock = DockStyle.Fill };
            currenciesPanel.Controls.Add(this.ContentPanel);
            SuperTabItem currenciesTab = new SuperTabItem();
            this.ratesTab = new SuperTabItem();
            this.gridLayout = new beeTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
            this.statusLabel = new Label { Dock = DockStyle.Fill };
            this.chartHost.UserTextBox = new TextBoxX { Dock = DockStyle.Fill };
            this.dataGrid = new beeSuperGrid { Dock = DockStyle.Fill };
            this.chartHost.TickerColumn = new GridColumn();
            this.chartHost.LabelColumn = new GridColumn();
            this.codeColumn = new GridColumn();
            this.chartHost.NameColumn = new GridColumn();
            this.valueColumn = new GridColumn();
            this.dataGrid.PrimaryGrid.Columns.AddRange(new GridColumn[] { this.chartHost.TickerColumn, this.chartHost.LabelColumn, this.codeColumn, this.chartHost.NameColumn, this.valueColumn });
            this.gridLayout.Controls.Add(this.statusLabel, 0, 0);
            this.gridLayout.Controls.Add(this.chartHost.UserTextBox, 1, 0);
            this.gridLayout.Controls.Add(this.dataGrid, 0, 1);
            this.gridLayout.SetColumnSpan(this.dataGrid, 2);
            SuperTabControlPanel ratesPanel = new SuperTabControlPanel { Dock = DockStyle.Fill };
            ratesPanel.Controls.Add(this.gridLayout);
            tabs.Controls.Add(currenciesPanel);
            tabs.Controls.Add(ratesPanel);
            tabs.Tabs.AddRange(new BaseItem[] { currenciesTab, this.ratesTab });
            currenciesTab.AttachedControl = currenciesPanel;
            this.ratesTab.AttachedControl = ratesPanel;
            this.loadButton = new ButtonX { Dock = DockStyle.Fill };
            this.layoutPanel = new beeTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 2 };
            this.layoutPanel.Controls.Add(tabs, 0, 0);
            this.layoutPanel.Controls.Add(this.loadButton, 0, 1);
            this.Controls.Add(this.layoutPanel);
        }

        // Edits start only on rows that carry a RateRow, which ValidateCellEdit writes the new value into.
        private void OnBeginEdit(object sender, GridEditEventArgs e)
        {
            if (e != null && !(e.GridCell?.GridRow?.Tag is RateRow))
                e.Cancel = true;
        }
    }
}
