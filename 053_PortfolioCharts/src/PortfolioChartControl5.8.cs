/*
 * Handles the chart control's print, save and context-menu commands. PrintReport draws a centred
 * title and a date line, then gives the rest of the page to the chart's own printing routine. The
 * strategy submenu is rebuilt each time the context menu opens. Each strategy entry opens a
 * history data editor, or refreshes the one already kept for that strategy in kk.Ⴃ. Periodicity
 * items clear the other checks and apply the chosen pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using IxroLio.UI;
using IxroLio.UI.Forms.Portfolio;
using galdaLio;
using DataFeed;

using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;

namespace PortfolioCharts {

	internal sealed partial class PortfolioChartControl5 : AbstractPartControl {

		#region Members 

		private void PrintReport(object sender, PrintPageEventArgs e) {
			int margins = 0;
			using (Font font = new Font("Courier New", 12f, FontStyle.Bold)) {
				string title = "Portfolio " + DateTime.Now.ToString("dd/MM/yyyy HH:mm");
				// When ႤႭ is set, its Title replaces the timestamped default.
				if (ႤႭ != null) title = ႤႭ.Title;

				SizeF size = e.Graphics.MeasureString(title, font);
				e.Graphics.DrawString(title, font, Brushes.Black, e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2f, e.MarginBounds.Y);
				// Each header line advances the offset by 1.5 times its height, e.g. a 20-unit
				// title adds 30, so the next line and the chart start below it.
				margins += (int)(size.Height * 1.5);
			}

			using (Font font = new Font("Courier New", 9f, FontStyle.Regular)) {
				string title = DateTime.Now.ToString("dddd dd MMMM yyyy HH:mm");
				SizeF size = e.Graphics.MeasureString(title, font);
				e.Graphics.DrawString(title, font, Brushes.Black, e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2f, e.MarginBounds.Y + margins);
				margins += (int)(size.Height * 1.5);
			}

			Rectangle bounds = e.MarginBounds;
			bounds.Y += margins;
			bounds.Height -= margins;
			// MarginBounds is in hundredths of an inch, so switching to pixels scales it by
			// DPI/100, e.g. X = 100 at 600 DPI becomes 600.
			if (e.Graphics.PageUnit != GraphicsUnit.Pixel) {
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				bounds.X = (int)(bounds.X * (e.Graphics.DpiX / 100f));
				bounds.Y = (int)(bounds.Y * (e.Graphics.DpiY / 100f));
				bounds.Width = (int)(bounds.Width * (e.Graphics.DpiX / 100f));
				bounds.Height = (int)(bounds.Height * (e.Graphics.DpiY / 100f));
			}
			ႭႷ.Printing.PrintPaint(e.Graphics, bounds);
		}

		private void base_ContextMenu_BeforePopupShow(object sender, CancelEventArgs e) {
			if (ႤႭ == null) {
				e.Cancel = true;
				return;
			}
			List<ToolStripMenuItem> list = new List<ToolStripMenuItem>();
			// Old items are copied out first so they can be disposed after the collection is
			// cleared.
			foreach (ToolStripMenuItem item in kk.ႷႳ.DropDownItems) list.Add(item);
			kk.ႷႳ.DropDownItems.Clear();
			foreach (ToolStripMenuItem item in list) item.Dispose();
			list.Clear();

			// The sorted dictionary orders the rebuilt entries alphabetically by title.
			SortedDictionary<string, ToolStripMenuItem> b = new SortedDictionary<string, ToolStripMenuItem>();
			// Only non-null, uncommitted strategies with an Entity get an entry.
			foreach (KeyValuePair<string, StrategyContext> i in ႤႭ.Strategies) if (i.Value != null) if (i.Value is StrategyContext && !(i.Value as StrategyContext).IsCommitted && (i.Value as StrategyContext).Entity != null) {
						string title = (i.Value as StrategyContext).Entity.ToString();
						ToolStripMenuItem item = new ToolStripMenuItem(title);
						item.Tag = i.Value as StrategyContext;
						item.Click += new EventHandler(GetHistoryDataEditor);
						// A repeated title is keyed with the strategy key appended, so two
						// strategies titled "A" under keys k1 and k2 give keys "A" and "A k2".
						b.Add(b.ContainsKey(title) ? title + " " + i.Key : title, item as ToolStripMenuItem);
					}

			foreach (ToolStripMenuItem item in b.Values) if (item is ToolStripMenuItem) kk.ႷႳ.DropDownItems.Add(item as ToolStripMenuItem);
		}

		private void PrintReport_Click(object sender, EventArgs e) {
			PrintChart();
		}

		private void SaveChartImage_Click(object sender, EventArgs e) {
			SaveChartImage();
		}

		private void ToolStripMenuItem_History_Click(object sender, EventArgs e) {
			if (sender is ToolStripMenuItem == false) return;

			PeriodicityPair tag = (sender as ToolStripMenuItem).Tag as PeriodicityPair;
			if (tag is PeriodicityPair) {
				// Every periodicity item is unchecked so that only the clicked one stays checked.
				kk.ႰႠ.Checked = false;
				kk.ႰႥ.Checked = false;
				kk.ႰႼ.Checked = false;
				ႳႰ.Checked = false;
				kk.ႷႤ.Checked = false;
				ႳႳ.Checked = false;
				kk.ႷႰ.Checked = false;
				ႳႨ.Checked = false;
				kk.ႷႷ.Checked = false;
				ႳႠ.Checked = false;

				(sender as ToolStripMenuItem).Checked = true;
				SetPeriodicity(tag as PeriodicityPair);
			}
		}

		private void GetHistoryDataEditor(object sender, EventArgs e) {
			StrategyCloseHandler handler = new StrategyCloseHandler();
			handler.Owner = this;

			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item is ToolStripMenuItem == false) return;

			handler.Strategy = item.Tag as StrategyContext;
			if (handler.Strategy == null) return;

			frmPortfolioHistoryDataEditor editor;
			// An editor already open for this strategy is refreshed rather than opening a second
			// one.
			if (!kk.Ⴃ.TryGetValue(handler.Strategy, out editor)) editor = null;
			if (editor != null) {
				editor.Refresh();
				return;
			}

			editor = new frmPortfolioHistoryDataEditor(handler.Strategy.HistoryData, Periodicity, true);
			kk.Ⴃ.Add(handler.Strategy, editor);
			// The handler holds this control and the strategy for use when the editor closes.
			editor.FormClosing += new FormClosingEventHandler(handler.OnFormClosing);
			editor.Show();
		}
		#endregion
	}
}
