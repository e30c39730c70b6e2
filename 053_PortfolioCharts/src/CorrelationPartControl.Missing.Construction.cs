using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using beeUI;
using galdaLio;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The correlation part ctlIxroLioPortfolio puts in its charts tab (AddQuickAlertPart: created with Dock and
    // Portfolio, then ImmediateAutoSize; ExportChart calls SaveChartImage, RefreshCharts calls RefreshCorrelation). No file
    // holds it; it is written from those calls over the correlation panel of this part, PortfolioCorrelationPanel.
    internal sealed partial class CorrelationPartControl : IxroLio.UI.AbstractPartControl
    {
        private readonly PortfolioCorrelationPanel correlationPanel;

        private PortfolioData portfolioData;

        public CorrelationPartControl()
        {
            this.correlationPanel = new PortfolioCorrelationPanel { Dock = DockStyle.Fill };
            this.Controls.Add(this.correlationPanel);
        }

        public PortfolioData Portfolio
        {
            get { return this.portfolioData; }
            set
            {
                this.portfolioData = value;
                this.correlationPanel.SetPortfolio(value);
            }
        }

        public void RefreshCorrelation()
        {
            this.correlationPanel.SetPortfolio(this.portfolioData);
        }

        /// <summary>Saves the part as a PNG, named after the portfolio, as the chart parts do.</summary>
        public void SaveChartImage()
        {
            if (this.portfolioData == null)
            {
                return;
            }
            string fileName = Globals.SaveDialog(IxroLio.Portfolio.Resources.Controls.ctlCommitmentPieChart.DecodeString(1864660953, 7, null), IxroLio.UI.Global.imagesFolder, this.portfolioData.Name);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            using (Bitmap image = new Bitmap(this.Width, this.Height))
            {
                this.DrawToBitmap(image, new Rectangle(0, 0, this.Width, this.Height));
                image.Save(fileName, ImageFormat.Png);
            }
        }
    }
}
