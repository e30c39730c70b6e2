/*
 * Saves the term-structure chart as a PNG, lets the user pick which futures feed the chart's
 * history points, and prints the chart on a landscape page below a centred title and date. Saving
 * and futures selection do nothing unless a strategy with a main underlying is loaded.
 * PrintWithDialog subscribes OnPrintPage to a PrintDocument, and OnPrintPage draws the heading
 * before giving the rest of the margin area to the chart's own print painter. SaveAsImage and
 * PrintChart expose the save and print handlers publicly.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;
using galdaLio;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using beeUI;
using calneVo;
using App.OptionStrategyEditors;
using IxroLio.UI.Forms.Securities;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlFuturesTermStructure : AbstractPartControl
    {
        private void OnSaveImageClick(object sender, EventArgs e)
        {
            // The underlying's name goes into the default file name, so without one nothing is
            // saved.
            if (strategy == null || strategy.MainUnderlying == null)
            {
                return;
            }

            DateTime now = DateTime.Now;
            String defaultName = String.Format(
                frmUnderlyingInfo.DecryptString(1690285394, typeof(GlobalEvents.OnOpenStrategyObjectDelegate), null, 1),
                strategy.MainUnderlying.Name,
                now.ToString(CtlDailyRealizedGeneric.DecodeString(0, null, null, 823595951)));
            defaultName = defaultName + frmUnderlyingInfo.DecryptString(1690285583, typeof(SortSelectors), null, 0);

            String fileName = beeUI.Globals.SaveDialog(
                "Save Chart As...", Global.imagesFolder, defaultName);

            // A cancelled dialog yields an empty or null name, and the chart is left unsaved.
            if (String.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The image is always written as PNG, whatever extension the chosen name has.
            chartHost.Chart.SaveImage(fileName, System.Drawing.Imaging.ImageFormat.Png);
        }

        private void OnSelectFuturesClick(object sender, EventArgs e)
        {
            if (strategy?.MainUnderlying?.Symbol == null)
            {
                return;
            }

            // With no expiry selected, null is passed to the dialog as is.
            String expiry = null;
            if (expiryComboBox.SelectedItem != null) expiry = expiryComboBox.SelectedItem.ToString();

            using (frmSelectFutures form = new frmSelectFutures(strategy.MainUnderlying.Symbol, expiry, false, true))
            {
                // The current history points are preselected, so the dialog opens showing what the
                // chart already uses.
                form.SetSelectedFutures(chartHost.HistoryPoints);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Object t;
                    // Points are replaced only by a non-empty list of this tuple type, so an empty
                    // selection leaves the existing points in place rather than clearing them.
                    if ((t = form.GetSelectedFuturesParameters()) is List<Tuple<String, DateTime, Double>> list && list.Count > 0)
                    {
                        chartHost.HistoryPoints.Clear();
                        chartHost.HistoryPoints.AddRange(list);
                    }
                }
            }
        }

        private void PrintWithDialog(object sender, EventArgs e)
        {
            // Print runs inside this using block, so the document is disposed only after printing
            // returns.
            using (PrintDocument printDocument = new PrintDocument()) 
            {
                printDocument.DefaultPageSettings.Landscape = true;
                printDocument.PrintPage += OnPrintPage;

                using (PrintDialog dialog = new PrintDialog())
                {
                    dialog.Document = printDocument;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dialog.Document.Print();
                    }
                }
            }

            return;
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // offset accumulates the heading height; each text line advances it by 1.5 times its
            // measured height, and the chart is drawn below that.
            Int32 offset = 0;
            SizeF size;

            using (Font titleFont = new Font("Arial", 12, FontStyle.Bold))
            {
                String title = CtlDailyRealizedGeneric.DecodeString(3, null, null, 823595938)
                    + DateTime.Now.ToString(CtlDailyRealizedGeneric.DecodeString(4, null, null, 823595947));
                if (strategy != null && !String.IsNullOrWhiteSpace(strategy.Name))
                {
                    title = strategy.Name;
                }

                size = e.Graphics.MeasureString(title, titleFont);
                // Centring: with a margin X of 100, a width of 900 and a text width of 300, the
                // title starts at 100 + 300 = 400.
                e.Graphics.DrawString(title, titleFont, Brushes.Black,
                    e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2f, e.MarginBounds.Y);
                offset += (Int32)(size.Height * 1.5);

                using (Font dateFont = new Font("Arial", 9, FontStyle.Regular))
                {
                    String date = DateTime.Now.ToString(UnderlyingEditor.LookupText(null, 351886386, 5, null));

                    size = e.Graphics.MeasureString(date, dateFont);
                    e.Graphics.DrawString(date, dateFont, Brushes.Black,
                        e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2f, e.MarginBounds.Y + offset);
                    offset += (Int32)(size.Height * 1.5);
                }
            }

            Rectangle bounds = e.MarginBounds;
            bounds.Y = bounds.Y + offset;
            bounds.Height = bounds.Height - offset;

            // Margin bounds are in hundredths of an inch, so switching to pixels scales them by
            // dpi/100; at 600 dpi an X of 100 becomes 600.
            if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                e.Graphics.PageUnit = GraphicsUnit.Pixel;
                bounds.X = (Int32)(bounds.X * (e.Graphics.DpiX / 100f));
                bounds.Y = (Int32)(bounds.Y * (e.Graphics.DpiY / 100f));
                bounds.Width = (Int32)(bounds.Width * (e.Graphics.DpiX / 100f));
                bounds.Height = (Int32)(bounds.Height * (e.Graphics.DpiY / 100f));
            }

            chartHost.Chart.Printing.PrintPaint(e.Graphics, bounds);
        }

        /// <summary>
        /// The save and print handlers ignore sender and args, so null is passed to both.
        /// </summary>
        public void SaveAsImage()
        {
            OnSaveImageClick(null, null);
        }
        public void PrintChart()
        {
            PrintWithDialog(null, null);
        }
    }
}
