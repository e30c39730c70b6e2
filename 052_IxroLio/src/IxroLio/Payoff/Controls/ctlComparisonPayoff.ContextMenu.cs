/*
 * Handles mouse and context-menu interaction for the comparison payoff chart, and exports the
 * chart as a PNG file or a printed landscape page. A left-button release ends a drag, and a
 * right-button release opens a settings dialog whose OK result raises the change handler. Menu
 * clicks toggle the clicked item's check and fully redraw, while opening the menu derives item
 * state and visibility from other items' checks. Saving and printing both build a title from a
 * formatted timestamp, which a non-empty strategy name replaces, and printing stacks a title and
 * subtitle above the chart inside the page margins.
 */
using beeUI;
using IxroLio.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        /// <summary>
        /// Runs on every button release; a release of any button other than left or right changes
        /// nothing.
        /// </summary>
        private void HandleChartMouseUp(object e, MouseEventArgs m)
        {
            if (m.Button == MouseButtons.Left)
            {
                // Only an active drag signals a redraw, but the reset below runs on every left
                // release, so a plain click still clears the reference price and anchor.
                if (exposure.IsDragging)
                {
                    redrawSignal.Set();
                    m_fullRedrawRequired = true;
                }
                exposure.IsDragging = false;
                exposure.ReferencePrice = 0.0;
                anchorValue = 0.0;
            }
            // The left-button path always stops here, so it never opens the settings dialog.
            if (m.Button != MouseButtons.Right)
            {
                return;
            }
            // The dialog gets this control and the calculator's maturity, and the finally block
            // disposes it whatever result it returns.
            object obj = new Forms.frmComparisonPayoffSettings(this, calculator.Maturity);
            try
            {
                if (obj is Forms.frmComparisonPayoffSettings && ((Form)obj).ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result raises changeHandler, with this control as sender; a null
                    // handler is skipped.
                    changeHandler?.Invoke(this, EventArgs.Empty);
                }
            }
            finally
            {
                if (obj is IDisposable)
                {
                    ((IDisposable)obj).Dispose();
                }
            }
            // This is set after both OK and cancel, so the dialog always leads to a full redraw
            // request.
            m_fullRedrawRequired = true;
        }

        private void HandleMenuItemClick(object e, EventArgs m)
        {
            // Senders other than a ToolStripMenuItem are ignored.
            if (!(e is ToolStripMenuItem x))
            {
                return;
            }
            // The check is flipped here, and INT_FullRedraw then runs with the new state.
            x.Checked = !x.Checked;
            INT_FullRedraw();
        }

        /// <summary>
        /// Runs before the menu appears, so each item's state follows the current Checked values of
        /// the items it is tied to.
        /// </summary>
        private void HandleContextMenuOpening(object e, CancelEventArgs m)
        {
            global::Support.ColorSettingsPanel.ApplyItemState<ToolStripItem>(exposure.ZoomMenuItem, mainStrategyItem.Checked, 341, 266);
            global::Support.ColorSettingsPanel.ApplyItemState<ToolStripItem>(exportMenuItem, exposure.ExportMenuItem.Checked, 152, 199);
            global::Support.ColorSettingsPanel.ApplyItemState<ToolStripItem>(exposure.ResetMenuItem, copyMenuItem.Checked, 363, 308);
            // The copy item's visibility follows its own check, so once hidden this handler will
            // not show it again unless its Checked is set elsewhere.
            exposure.CopyMenuItem.Visible = exposure.CopyMenuItem.Checked;
            resetMenuItem.Visible = exposure.PrintMenuItem.Checked;
        }

        public void SaveAsImage()
        {
            // The default name is a text prefix joined with the timestamp from GetTimestamp,
            // formatted by a pattern.
            DateTime now = Forms.ctlPayoffTemplateGammaExposure.GetTimestamp('̿', 'Ϳ');
            string e = ctlChartsCompound.ConcatToString<string, string>(ctlXHistoryRiskReward.DecodeString(6, 5, 1851094377), global::Support.PayoffSettingsControl2.FormatDate<string>(ref now, ctlChartsCompound.DecodeStringTable(null, 8, 13L, 925478718), 'Ȍ', 607), 'ʳ', 701);
            // A non-empty strategy name replaces the whole timestamp-based name, and a null
            // strategy or empty name keeps it.
            if (strategy != null && !global::Support.PayoffSettingsControl2.IsNullOrEmptyText<string>(Forms.frmPayoffTemplateSettings.GetStrategyName<galdaLio.Strategies.StrategyContext>(strategy, 729, 671), '̘', '͖'))
            {
                e = Forms.frmPayoffTemplateSettings.GetStrategyName<galdaLio.Strategies.StrategyContext>(strategy, 245, 179);
            }
            // A suffix is appended in both cases before the name is offered in the dialog.
            e = ctlChartsCompound.ConcatToString<string, string>(e, ctlChartsCompound.DecodeStringTable(null, 5, 4L, 925478659), 'ě', 277);
            exposure.SaveDialog.InitialDirectory = Global.imagesFolder;
            exposure.SaveDialog.FileName = e;
            // Cancelling skips the save, and the image is written as PNG whatever extension the
            // user types.
            if (exposure.SaveDialog.ShowDialog() == DialogResult.OK)
            {
                payoffChart.SaveImage(exposure.SaveDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        public void PrintPayoff()
        {
            PrintDocument printDocument = new PrintDocument();
            try
            {
                printDocument.DefaultPageSettings.Landscape = true;
                // Print() raises DrawPrintPage per page; because it never sets HasMorePages,
                // exactly one page is printed.
                printDocument.PrintPage += DrawPrintPage;
                PrintDialog printDialog = new PrintDialog();
                try
                {
                    printDialog.Document = printDocument;
                    if (printDialog.ShowDialog() == DialogResult.OK)
                    {
                        printDialog.Document.Print();
                    }
                }
                finally
                {
                    if (printDialog != null)
                    {
                        printDialog.Dispose();
                    }
                }
            }
            finally
            {
                if (printDocument != null)
                {
                    ((IDisposable)printDocument).Dispose();
                }
            }
        }

        /// <summary>
        /// ey collects the height of the text block so the chart can be placed below it.
        /// </summary>
        private void DrawPrintPage(object e, PrintPageEventArgs m)
        {
            Rectangle x;
            SizeF ez;
            int ey = 0;
            // The bold 12-point title font stays alive until both text lines are drawn, then the
            // outer finally disposes it.
            Font fd = new Font(Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201400, 5), 12f, FontStyle.Bold);
            try
            {
                DateTime now = Forms.ctlPayoffTemplateGammaExposure.GetTimestamp('̛', '͛');
                string title = ctlChartsCompound.ConcatToString<string, string>(ctlXHistoryRiskReward.DecodeString(6, 3, 1851094383), global::Support.PayoffSettingsControl2.FormatDate<string>(ref now, ctlChartsCompound.DecodeStringTable(null, 2, 3L, 925478708), '͵', 806), 'ß', 209);
                if (strategy != null && !global::Support.PayoffSettingsControl2.IsNullOrEmptyText<string>(Forms.frmPayoffTemplateSettings.GetStrategyName<galdaLio.Strategies.StrategyContext>(strategy, 876, 810), 'ß', '\u0091'))
                {
                    title = Forms.frmPayoffTemplateSettings.GetStrategyName<galdaLio.Strategies.StrategyContext>(strategy, 570, 636);
                }
                ez = m.Graphics.MeasureString(title, fd);
                Graphics graphics = m.Graphics;
                Brush titleBrush = Forms.frmComparisonPayoffSettings.ResolveBrush('\u0007', 22);
                x = m.MarginBounds;
                float origin = Forms.ctlPortfolioHistoryDataColors.GetRectangleCoordinate(ref x, 'ƴ', 'Ʒ');
                // The title is centred by adding half the spare width to the origin, e.g. origin
                // 50, size 1000 and text width 300 give 50 + 350 = 400.
                float centered = origin + (Forms.ctlPayoffTemplateGammaExposure.GetRectangleSize(ref x, 99, 101) - global::Support.PayoffTemplateSettings.GetWidth(ref ez, 911, 913)) / 2f;
                graphics.DrawString(title, fd, titleBrush, centered, Forms.ctlPortfolioHistoryDataColors.GetRectangleCoordinate(ref x, '˵', '˱'));
                // Each text line takes 1.5 times its height, truncated to an int, e.g. 19.5 × 1.5
                // = 29.25 becomes 29.
                ey += (int)(GetHeight(ref ez, 869, '̶') * 1.5);
                Font fe = new Font(Forms.frmComparisonPayoffSettings.DecodeString(null, 1854201400, 5), 9f, FontStyle.Regular);
                try
                {
                    now = Forms.ctlPayoffTemplateGammaExposure.GetTimestamp('Ŏ', 'Ď');
                    string subtitle = global::Support.PayoffSettingsControl2.FormatDate<string>(ref now, ctlChartsCompound.DecodeStringTable(null, 6, 11L, 925478663), 'η', 996);
                    ez = m.Graphics.MeasureString(subtitle, fe);
                    Graphics subtitleGraphics = m.Graphics;
                    Brush subtitleBrush = Forms.frmComparisonPayoffSettings.ResolveBrush('ɭ', 636);
                    x = m.MarginBounds;
                    float subtitleOrigin = Forms.ctlPortfolioHistoryDataColors.GetRectangleCoordinate(ref x, 'T', 'W');
                    float subtitleCentered = subtitleOrigin + (Forms.ctlPayoffTemplateGammaExposure.GetRectangleSize(ref x, 639, 633) - global::Support.PayoffTemplateSettings.GetWidth(ref ez, 30, 0)) / 2f;
                    // Adding ey puts the subtitle just below the title's reserved band.
                    subtitleGraphics.DrawString(subtitle, fe, subtitleBrush, subtitleCentered, Forms.ctlPortfolioHistoryDataColors.GetRectangleCoordinate(ref x, 'İ', 'Ĵ') + ey);
                    ey += (int)((double)ez.Height * 1.5);
                }
                finally
                {
                    if (fe != null)
                    {
                        fe.Dispose();
                    }
                }
            }
            finally
            {
                if (fd != null)
                {
                    fd.Dispose();
                }
            }
            // The chart area is the margin box shifted down and shortened by ey, e.g. ey = 51
            // starts it 51 units lower and makes it 51 units shorter.
            x = m.MarginBounds;
            x.Y = x.Y + ey;
            x.Height = x.Height - ey;
            // MarginBounds is in hundredths of an inch, so switching to pixels scales each value
            // by DPI/100, e.g. 100 at 600 DPI becomes 600; ey is included in that scaling because
            // it was added before.
            if (m.Graphics.PageUnit != GraphicsUnit.Pixel)
            {
                m.Graphics.PageUnit = GraphicsUnit.Pixel;
                x.X = (int)(x.X * (m.Graphics.DpiX / 100f));
                x.Y = (int)(x.Y * (m.Graphics.DpiY / 100f));
                x.Width = (int)(x.Width * (m.Graphics.DpiX / 100f));
                x.Height = (int)(x.Height * (m.Graphics.DpiY / 100f));
            }
            // The chart renders itself into the computed rectangle on the printer graphics.
            payoffChart.Printing.PrintPaint(m.Graphics, x);
        }
    }
}
