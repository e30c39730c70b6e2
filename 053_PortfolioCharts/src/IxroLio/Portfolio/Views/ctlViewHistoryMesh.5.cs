/*
 * Renders the history mesh chart to a PNG named after the loaded portfolio in the global images
 * folder; without portfolio data, nothing is saved.
 */
using galdaLio;
using galdaLio.Portfolio;
using IxroLio.UI;
using Nevron.Chart;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;


namespace IxroLio.Portfolio.Views
{
  public partial class ctlViewHistoryMesh : AbstractPartControl
  {
    // Methods
    public void SaveAsImage()
    {
      string path = null;
      if (portfolioData != null)
      {
        string name = portfolioData.Name;
        name = $"{name}.png";
        // Plain concatenation, so imagesFolder needs its trailing separator: a portfolio named
        // "Growth" yields imagesFolder + "Growth.png".
        path = Global.imagesFolder + name;
      }

      if (path != null)
      {
        Bitmap im = new Bitmap(chartHost.chart.Width, chartHost.chart.Height);
        // Captures the chart at its current on-screen width and height.
        chartHost.chart.DrawToBitmap(im, new Rectangle(0, 0, chartHost.chart.Width, chartHost.chart.Height));
        im.Save(path, ImageFormat.Png);
      }

    }
  }
}
