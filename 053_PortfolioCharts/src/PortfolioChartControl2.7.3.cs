/*
 * Handles printing and context-menu events for the portfolio chart. Printing centres a title and a
 * timestamp at the top of the margin area, converts the rest of the area to pixels and lets the
 * chart paint into it. Each time the context menu opens, the strategy submenu is rebuilt from the
 * portfolio's current strategies, and clicking an entry opens or raises that strategy's history
 * editor, keeping one editor per strategy in the shared chart state. Periodicity items act as a
 * single-choice group before the chosen pair is applied.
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

namespace PortfolioCharts {
    sealed partial class PortfolioChartControl2 : AbstractPartControl {

        /// <summary>
        /// The title block height is accumulated in TitleHeight so the chart can be placed below
        /// both lines of text.
        /// </summary>
        private void OnPrintPage(object sender, PrintPageEventArgs args) {
            int TitleHeight = 0;
            using (Font printFont = new Font("Tahoma", 12, FontStyle.Bold)) {
                string PortfolioName = "Generated from IxroLio, " + DateTime.Now.ToString("g");
                if (portfolio != null) {
                    PortfolioName = portfolio.Name;
                }
                // Centring uses X + (Width - textWidth) / 2: with margin X 100, width 650 and text
                // width 250, the text starts at 300.
                SizeF size = args.Graphics.MeasureString(PortfolioName, printFont);
                args.Graphics.DrawString(PortfolioName, printFont, Brushes.Black,
                    args.MarginBounds.X + (args.MarginBounds.Width - size.Width) / 2f, args.MarginBounds.Y);
                // Each line reserves 1.5 times its measured height; a height of 19.2 gives 28.8,
                // truncated to 28.
                TitleHeight += (int)(size.Height * 1.5);

                using (Font dateFont = new Font("Tahoma", 9, FontStyle.Regular)) {
                    string LoadText = DateTime.Now.ToString("g");
                    size = args.Graphics.MeasureString(LoadText, dateFont);
                    args.Graphics.DrawString(LoadText, dateFont, Brushes.DarkGray,
                       args.MarginBounds.X + (args.MarginBounds.Width - size.Width) / 2f, args.MarginBounds.Y + TitleHeight);
                    TitleHeight += (int)(size.Height * 1.5);
                }
            }
            // Bounds starts as the margin area and is shrunk from the top by the title block,
            // leaving the chart only the space beneath the text.
            Rectangle Bounds = args.MarginBounds;
            Bounds.Y += TitleHeight;
            Bounds.Height -= TitleHeight;
            /**
             * Draw the control
             */

            // Convert the unit used by the .NET framework (1/100 inch) 
            // and the unit used by Windows Forms (pixel)
            if (args.Graphics.PageUnit != GraphicsUnit.Pixel) {
                args.Graphics.PageUnit = GraphicsUnit.Pixel;
                // MarginBounds is in hundredths of an inch, so at 600 DPI an X of 100 (one inch)
                // becomes 600 pixels.
                Bounds.X = ((int)((float)Bounds.X * (args.Graphics.DpiX / (float)100)));
                Bounds.Y = ((int)((float)Bounds.Y * (args.Graphics.DpiY / (float)100)));
                Bounds.Width = ((int)((float)Bounds.Width * (args.Graphics.DpiX / (float)100)));
                Bounds.Height = ((int)((float)Bounds.Height * (args.Graphics.DpiY / (float)100)));
            }
            // The chart paints itself into the converted rectangle on the printer's Graphics.
            chart.Printing.PrintPaint(args.Graphics, Bounds);
        }

        private void OnMenuOpening(object sender, CancelEventArgs e) {
            // Without a portfolio there are no strategies to list, so the menu is not shown at
            // all.
            if (portfolio == null) { e.Cancel = true; return; }

            // The old items are copied out and the collection cleared before they are disposed, so
            // disposal never runs while the collection is being enumerated.
            List<ToolStripMenuItem> hms = new List<ToolStripMenuItem>();
            foreach (ToolStripMenuItem hm in chartState.historyMenuItem.DropDownItems) {
                hms.Add(hm as ToolStripMenuItem);
            }
            chartState.historyMenuItem.DropDownItems.Clear();

            foreach (ToolStripMenuItem hm in hms) {
                if (hm != null) { hm.Dispose(); }
            }
            hms.Clear();

            // Sorting by trimmed name orders the menu alphabetically; strategies with the same
            // trimmed name get a numbered key so that each one is listed.
            SortedDictionary<string, ToolStripMenuItem> PortfolioMenu = new SortedDictionary<string, ToolStripMenuItem>();

            /**
             * Show strategies
             */
            foreach (KeyValuePair<string, StrategyContext> Value in portfolio.Strategies) {
                StrategyContext dt = Value.Value;
                if (dt == null) { continue; }
                // Hedge and Monte Carlo strategies are left out of the menu.
                if (dt.IsHedge) { continue; /* skip if the item is a hedge strategy */ }
                if (dt.IsMonteCarlo) { continue; /* skip if the Monte Carlo item */ }
                string Text = dt.Name.Trim();

                ToolStripMenuItem mnu = new ToolStripMenuItem(Text);
                // The Tag carries the strategy so OnStrategyMenuClicked can find it from the
                // clicked item.
                mnu.Tag = dt;

                mnu.Click += new EventHandler(OnStrategyMenuClicked);
                string Key = Text;
                // The counter starts at 2, so a second "Alpha" is keyed "Alpha (2)" and a third
                // "Alpha (3)"; the displayed text stays "Alpha".
                for (int n = 2; PortfolioMenu.ContainsKey(Key); n++) { Key = Text + " (" + n + ")"; }
                PortfolioMenu.Add(Key, mnu);
            }

            foreach (KeyValuePair<string, ToolStripMenuItem> keyValue in PortfolioMenu) {
                if (keyValue.Value is ToolStripMenuItem) {
                    chartState.historyMenuItem.DropDownItems.Add((ToolStripMenuItem)keyValue.Value);
                }
            }
        }

        private void OnRefreshClicked(object sender, EventArgs e) {
            SaveImage();
        }

        private void OnDataReloaded(object sender, EventArgs e) {
            PrintChart();
        }

        private void OnPeriodicityChecked(object sender, EventArgs e) {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) { return; }
            PeriodicityPair pair = item.Tag as PeriodicityPair;
            if (pair == null) { return; }

            // Every periodicity item is unchecked before the clicked one is checked, so only one
            // appears selected.
            chartState.periodicityItem1.Checked = false;
            chartState.periodicityItem2.Checked = false;
            chartState.periodicityItem3.Checked = false;
            dailyMenuItem.Checked = false;
            itemUnit30.Checked = false;
            copyMenuItem.Checked = false;
            chartState.periodicityItem4.Checked = false;
            chartState.periodicityItem5.Checked = false;
            chartState.periodicityItem6.Checked = false;
            customMenuItem.Checked = false;

            item.Checked = true;
            // Items without a PeriodicityPair tag return earlier and never reach this call.
            ApplyPeriodicity(pair);
        }

        private void OnStrategyMenuClicked(object sender, EventArgs e) {
            StrategyEditorContext context = new StrategyEditorContext();
            context.Chart = this;
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null) { return; }
            context.Strategy = item.Tag as StrategyContext;
            if (context.Strategy == null) { return; }

            frmPortfolioHistoryDataEditor editor;
            // historyEditors maps each strategy to its open editor; an existing one is raised
            // instead of opening a duplicate.
            if (!chartState.historyEditors.TryGetValue(context.Strategy, out editor)) {
                editor = null;
            }
            if (editor != null) {
                editor.BringToFront();
                return;
            }
            editor = new frmPortfolioHistoryDataEditor(context.Strategy.HistoryData, Periodicity, true);
            chartState.historyEditors.Add(context.Strategy, editor);
            // The context, holding this chart and the strategy, receives the editor's closing
            // event.
            editor.FormClosing += new FormClosingEventHandler(context.OnFormClosing);
            editor.Show();
        }
    }
}
