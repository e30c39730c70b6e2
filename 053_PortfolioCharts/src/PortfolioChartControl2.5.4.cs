/*
 * Event handlers for a portfolio chart control: a print-page handler draws a centred title and
 * timestamp and then the chart below them, and a menu handler rebuilds the strategy drop-down from
 * the loaded portfolio's visible strategies. A periodicity handler leaves only the clicked item
 * checked and passes its PeriodicityPair on. Clicking a strategy item opens a history data editor
 * for that strategy, keeping at most one per strategy context in chartState.historyDataEditors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using galdaLio;
using DataFeed;
using IxroLio.UI;
using IxroLio.UI.Forms.Portfolio;
namespace PortfolioCharts
{
	internal sealed partial class PortfolioChartControl2 : AbstractPartControl
	{
        #region private handlers
		private void PrintPortfolioPage (object sender, PrintPageEventArgs e)
		{
            // The dated fallback title is used only when no portfolio is loaded; otherwise the
            // portfolio's short name replaces it.
            string title = "Summary - " + DateTime.Now.ToString("d");
			if (portfolioData != null) {
				title = portfolioData.ShortName;
			}
			int titleYPos = 0;
			using (Font titleFont = new Font("Arial", 12, FontStyle.Bold)) {
				SizeF titleSize = e.Graphics.MeasureString(title, titleFont);
				// The x position centres the text within the margins, so a 300-wide title inside
				// 700-wide margins starts 200 in from the left margin.
				e.Graphics.DrawString(title, titleFont, Brushes.Black, e.MarginBounds.X + (e.MarginBounds.Width - titleSize.Width) / 2, e.MarginBounds.Y);
				// Advancing by 1.5 times the text height leaves a gap below each line, and the
				// running offset places the timestamp and the chart.
				titleYPos += (int)(titleSize.Height * 1.5);
			}

			using (Font headlineFont = new Font("Arial", 9, FontStyle.Regular)) {
				var headlineText = DateTime.Now.ToString("G");
				var headlineSize = e.Graphics.MeasureString(headlineText, headlineFont);
				e.Graphics.DrawString(headlineText, headlineFont, Brushes.Black, e.MarginBounds.X + (e.MarginBounds.Width - headlineSize.Width) / 2, e.MarginBounds.Y + titleYPos);
				titleYPos += (int)(headlineSize.Height * 1.5);
			}			

			// The chart gets whatever part of the margin area lies below the title and timestamp.
			var bounds = e.MarginBounds;
			bounds.Y += titleYPos;
            bounds.Height -= titleYPos;

			if (e.Graphics.PageUnit != GraphicsUnit.Pixel) {
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				// Margin bounds are in hundredths of an inch, so after switching to pixels each
				// value is scaled by DPI/100; at 600 DPI a 100 becomes 600.
				bounds.X = (int)(bounds.X * (e.Graphics.DpiX / 100));
				bounds.Y = (int)(bounds.Y * (e.Graphics.DpiY / 100));
				bounds.Width = (int)(bounds.Width * (e.Graphics.DpiX / 100));
				bounds.Height = (int)(bounds.Height * (e.Graphics.DpiY / 100));
			}

			chart.Printing.PrintPaint(e.Graphics, bounds);
        }
		private void RebuildStrategyMenu(object sender, CancelEventArgs e)
		{
			// Cancel is set when no portfolio is loaded, so there are no strategies to list.
			if (portfolioData == null) {
				e.Cancel = true;
				return;
			}
            // The items are copied out and the collection cleared before they are disposed, so the
            // dispose loop never enumerates the collection it changes.
            var oldItems = new List<ToolStripMenuItem>();
            foreach (ToolStripMenuItem item in chartState.miStrategies.DropDownItems)
                oldItems.Add(item);

            chartState.miStrategies.DropDownItems.Clear();

            foreach (ToolStripMenuItem t in oldItems)
                if (t != null)
                    t.Dispose();
            oldItems.Clear();

            SortedDictionary<string, ToolStripMenuItem> sortedStrategies = new SortedDictionary<string, ToolStripMenuItem>();
            foreach(var s in portfolioData.Strategies) {
                var parentContext = s.Value;
                // Null, hidden and recalc-pending strategies are left out of the menu.
                if (parentContext == null || parentContext.IsHidden || parentContext.IsRecalcPending)
                    continue;
                string txt = Path.GetFileNameWithoutExtension(parentContext.Title);
                var newItem = new ToolStripMenuItem(txt) { Tag = parentContext as object };
                newItem.Click += OnStrategyMenuClicked;
                // SortedDictionary.Add throws on a duplicate key, so two visible strategies whose
                // titles share a file name without extension each get a distinct sort key.
                string key = txt;
                int n = 1;
                // Because n starts at 1, the first clash gets " (2)": titles "Report.a" and
                // "Report.b" become keys "Report" and "Report (2)".
                while (sortedStrategies.ContainsKey(key))
                    key = txt + " (" + (++n) + ")";
                sortedStrategies.Add(key, newItem);
            }
            foreach(var ss in sortedStrategies) {
                chartState.miStrategies.DropDownItems.Add(ss.Value);
            }
        }

		private void OnLoadRequested (object sender, EventArgs e)
		{
			SaveChartImage();
		}

		private void OnSaveRequested (object sender, EventArgs e)
		{
			PrintChart();
		}
        #endregion private handlers

		private void OnPeriodicityChanged (object sender, EventArgs e)
		{
			var m = sender as ToolStripMenuItem;
			if (m == null) {
				return;
			}
            var periodicity = m.Tag as PeriodicityPair;
			if (periodicity == null) {
				return;
			}
				// Every periodicity item, including the four outside chartState, is unchecked so
				// only the clicked one stays checked.
				chartState.miMin.Checked = false;
				chartState.miDaily.Checked = false;
				chartState.miWeekly.Checked = false;
				chartState.miMonthly.Checked = false;
				chartState.miQuarterly.Checked = false;
				chartState.miYearly.Checked = false;
				exportMenuItem.Checked = false;
				period2HourItem.Checked = false;
				contextMenuItem.Checked = false;
				periodWeekItem.Checked = false;
			m.Checked = true;
			OnPeriodicityChanged(periodicity);
		}

		private void OnStrategyMenuClicked (object sender, EventArgs e)
		{
			var tag = new StrategyMenuTag();
			tag.Owner = this;
			var m = sender as ToolStripMenuItem;
			if (m == null) return;
			tag.Context = m.Tag as galdaLio.StrategyContext;
			if (tag.Context == null) return;
            
            frmPortfolioHistoryDataEditor hde;
            // An editor already open for this strategy context is brought forward instead of
            // opening a second one.
            if (chartState.historyDataEditors.TryGetValue(tag.Context, out hde) && hde != null)
            {
                hde.BringToFront();
                return;
            }
            hde = new frmPortfolioHistoryDataEditor(tag.Context.HistoryData, Periodicity, true);
            chartState.historyDataEditors.Add(tag.Context, hde);
            // The tag carries the owner and strategy context to the closing handler.
            hde.FormClosing += tag.OnFormClosing;
            hde.Show();
		}
	}
	
}
