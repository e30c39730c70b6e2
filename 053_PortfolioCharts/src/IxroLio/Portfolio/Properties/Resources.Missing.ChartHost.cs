using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio.BloombergImport;

namespace IxroLio.Portfolio.Properties
{
    internal sealed partial class Resources
    {
        /// <summary>
        /// BloombergImportForm's state (its chartHost): the Bloomberg data it shows, the rate rows,
        /// the grid columns and tabs its pieces test, the user box, and the container its Dispose
        /// disposes. No file held the class; each member is typed by what the form's pieces do with it.
        /// </summary>
        internal sealed class ChartHost
        {
            public DbBloombergData Data;
            public DbBloombergData Importer;
            public List<PortfolioCharts.CurrencyRateControl> RateControls;
            public GridColumn TickerColumn;
            public GridColumn NameColumn;
            public GridColumn LabelColumn;
            // BloombergImportForm.Construction.cs casts it to SuperTabControl; .RatesLoading uses TabControl as one.
            public Control Tabs;
            public SuperTabControl TabControl;
            public TextBoxX UserTextBox;
            public IContainer Chart;
            // Only its Count is read (BloombergImportForm.RatesLoading.cs); nothing pins the element type.
            public ICollection Securities;
        }
    }
}
