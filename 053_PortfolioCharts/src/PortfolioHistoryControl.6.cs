/*
 * Prints the portfolio history chart and keeps the chart host's menus up to date. ShowPrintDialog
 * sets up a landscape print document whose PrintPage handler, DrawPage, writes a centred title and
 * the current date, then gives the rest of the margin area, in device pixels, to the history
 * chart's printing routine. OnMenuOpening rebuilds the history submenu from the current
 * portfolio's strategies each time it opens, storing each strategy in its item's Tag for
 * OpenHistoryEditor. UpdatePeriodicityChecks leaves only the clicked periodicity item checked and
 * applies the period held in its Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using IxroLio.UI;
using IxroLio.Tools;
using galdaLio.Strategies;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioHistoryControl : AbstractPartControl
	{
		public void ShowPrintDialog()
		{
			// The document and dialog are disposed on return, so printing happens inside this call
			// only if the user confirms.
			using (PrintDocument pd = new PrintDocument())
			{
				pd.DefaultPageSettings.Landscape = true;
				pd.PrintPage += this.DrawPage;
				using (PrintDialog pdialog = new PrintDialog())
				{
					pdialog.Document = pd;
					if (pdialog.ShowDialog() == DialogResult.OK)
						pdialog.Document.Print();
				}
			}
		}

		void DrawPage(object sender, PrintPageEventArgs e)
		{
			// Running height of the header lines, used to push the chart below them.
			int title_axis_delta = 0;

			using (Font f = new Font("Microsoft Sans Serif", 12, FontStyle.Bold))
			{
				// Etichetta
				string label = "?" + DateTime.Now.ToString("g");
				if (portfolio != null)
				{
					label = FormRenameStrategy.Tag(portfolio);
				}

				SizeF size = e.Graphics.MeasureString(label, f);
				e.Graphics.DrawString(label, f, Brushes.Black, e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2,
					e.MarginBounds.Y);
				// Each header line takes one and a half times its text height, so a 20-unit-high
				// title moves the chart down by 30.
				title_axis_delta += (int)(size.Height * 1.5);

				using (Font fs = new Font("Microsoft Sans Serif", 9, FontStyle.Regular))
				{
					label = DateTime.Now.ToString("D");
					size = e.Graphics.MeasureString(label, fs);
					e.Graphics.DrawString(label, fs, Brushes.Black, e.MarginBounds.X + (e.MarginBounds.Width - size.Width) / 2,
						e.MarginBounds.Y + title_axis_delta);
					title_axis_delta += (int)(size.Height * 1.5);
				}
			}

			Rectangle area = e.MarginBounds;
			area.Y += title_axis_delta;
			area.Height -= title_axis_delta;
			// MarginBounds is in hundredths of an inch, so switching to pixels scales each side by
			// dpi/100; at 600 dpi an X of 100 becomes 600.
			if (e.Graphics.PageUnit != GraphicsUnit.Pixel)
			{
				e.Graphics.PageUnit = GraphicsUnit.Pixel;
				area.X = (int)(area.X * ((double)e.Graphics.DpiX / 100));
				area.Y = (int)(area.Y * ((double)e.Graphics.DpiY / 100));
				area.Width = (int)(area.Width * ((double)e.Graphics.DpiX / 100));
				area.Height = (int)(area.Height * ((double)e.Graphics.DpiY / 100));
			}
			chartHost.historyChart.Printing.PrintPaint(e.Graphics, area);
		}

		#region Menu
		private void OnMenuOpening(object sender, CancelEventArgs e)
		{
			// With no portfolio there is nothing to list, so the menu is not shown at all.
			if (portfolio == null)
			{
				e.Cancel = true;
				return;
			}

			// Items are copied out first so they can be disposed after the collection is cleared,
			// instead of while it is being enumerated.
			List<ToolStripMenuItem> list = new List<ToolStripMenuItem>();
			foreach (ToolStripMenuItem c in chartHost.historyMenuItem.DropDownItems)
				list.Add(c);

			chartHost.historyMenuItem.DropDownItems.Clear();

			foreach (ToolStripMenuItem c in list)
			{
				if (c is IDisposable)
					(c as IDisposable).Dispose();
			}

			list.Clear();

			// Sorting by descriptor gives the menu alphabetical order; a duplicate descriptor
			// gets a numbered key so that each strategy is listed.
			SortedDictionary<string, ToolStripMenuItem> items = new SortedDictionary<string, ToolStripMenuItem>();

			foreach (KeyValuePair<string, StrategyContext> item in portfolio.Strategies)
			{
				if (!(item.Value is StrategyContext))
					continue;
				// Strategies that can be simulated or that have alerts are left out of this menu.
				if (Simulation.CanBeSimulated(item.Value))
					continue;
				if (HasStrategyAlerts(item.Value))
					continue;

				object content = ToolStripUI.GetDescriptor(item.Value);

				ToolStripMenuItem tsMenu = new ToolStripMenuItem(content as string);
				tsMenu.Tag = (StrategyContext)item.Value;
				tsMenu.Click += new EventHandler(OpenHistoryEditor);

				string key = content as string;
				// Adds a counter until the key is free, so two "Alpha" entries become "Alpha" and
				// "Alpha (2)".
				for (int n = 2; items.ContainsKey(key); n++) key = (content as string) + " (" + n + ")";
				items.Add(key, tsMenu);
			}

			// Enumerating the sorted dictionary adds the items in key order.
			foreach (KeyValuePair<string, ToolStripMenuItem> item in items)
			{
				if (!(item.Value is ToolStripMenuItem))
					continue;
				chartHost.historyMenuItem.DropDownItems.Add(item.Value as ToolStripMenuItem);
			}
		}
		#endregion

		private void OnPrintRequested(object sender, EventArgs e)
		{
			this.SaveChartImage();
		}

		private void OnPrintDialogClick(object sender, EventArgs e)
		{
			this.ShowPrintDialog();
		}

		private void UpdatePeriodicityChecks(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if (menuItem == null)
				return;

			DataFeed.PeriodicityPair period = menuItem.Tag as DataFeed.PeriodicityPair;
			if (period == null)
				return;

			// Every periodicity item is cleared so that only the sender ends up checked.
			chartHost.periodMenuItem1.Checked = false;
			fiveMinuteMenu.Checked = false;
			copyMenuItem.Checked = false;
			chartHost.periodMenuItem4.Checked = false;
			chartHost.periodMenuItem5.Checked = false;
			chartHost.periodMenuItem6.Checked = false;
			chartHost.periodMenuItem7.Checked = false;
			exportMenuItem.Checked = false;
			resetMenuItem.Checked = false;
			chartHost.periodMenuItem10.Checked = false;

			menuItem.Checked = true;
			// The check is updated before the period is applied.
			ApplyPeriodicity(period);
		}
	}
}
