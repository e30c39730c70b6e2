/*
 * Event handlers drive a search box with a dropdown settings grid, chartData, placed under it on
 * the ribbon. Keys in the box commit the text through SessionCache.Refresh, clear it, or query
 * SessionCache.SelectByOwner and pass the result to ApplySortedSettings, which fills, places and
 * shows the grid. Each path that hides the grid checks chartData for null first.
 */
namespace App.Ribbon {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;

    internal sealed partial class MainRibbonForm : RibbonForm {
        private void OnItemFocusRequested(object p, EventArgs e) {
            if (searchBox.Visible) {
                searchBox.Focus();
            }
        }

        private void OnItemKeyDown(object p, KeyEventArgs e) {
            if (e == null) {
                return;
            }
            switch (e.KeyCode) {
            // The grid is hidden and the box cleared only when Refresh returns true; otherwise the
            // text stays for editing.
            case Keys.Enter:
                if (SessionCache.Refresh(searchBox.Text)) {
                    if (chartData != null) {
                        chartData.Visible = false;
                    }
                    searchBox.Text = string.Empty;
                    searchBox.Focus();
                }
                break;
            case Keys.Escape:
                if (chartData != null) {
                    chartData.Visible = false;
                }
                searchBox.Text = string.Empty;
                break;
            case Keys.Help:
            case Keys.F1:
                // Help and F1 query with an empty filter and the default owner.
                ApplySortedSettings(SessionCache.SelectByOwner(string.Empty, default(CacheOwner)));
                break;
            default:
                // For any other key, an empty box hides the grid and a non-empty one filters by
                // its text.
                if (string.IsNullOrEmpty(searchBox.Text)) {
                    if (chartData != null) {
                        chartData.Visible = false;
                    }
                    searchBox.Focus();
                } else {
                    ApplySortedSettings(SessionCache.SelectByOwner(searchBox.Text, default(CacheOwner)));
                }
                break;
            }
        }

        private void OnItemTextRefresh(object p, EventArgs e) {
            // Skips clearing while the grid has focus, so moving into the grid keeps the search
            // text and the grid.
            if (chartData != null && chartData.Focused) {
                return;
            }
            if (chartData != null) {
                chartData.Visible = false;
            }
            searchBox.Text = string.Empty;
        }

        private void ApplySortedSettings(SortedDictionary<string, string> p) {
            if (p != null && chartData != null) {
                chartData.LoadSettingsGrid(p);
                // Maps the text box origin through screen coordinates into ribbon client
                // coordinates; a box at (100, 20) with height 18 puts the grid at (102, 42).
                var pt = ribbonControl.PointToClient(searchBox.TextBox.PointToScreen(new Point(0, 0)));
                chartData.Left = pt.X + 2;
                chartData.Top = pt.Y + searchBox.TextBox.Height + 4;
                var pv = chartData.GetTotalGridHeight();
                // Height is capped at 300 px and width is the box width plus 4.
                pv = Math.Min(pv, 300);
                chartData.Size = new Size(searchBox.TextBox.Width + 4, pv);
                chartData.Visible = true;
                chartData.BringToFront();
                return;
            }
            // A null result hides the grid and gives focus back to the box.
            if (chartData != null) {
                chartData.Visible = false;
            }
            if (searchBox.Visible) {
                searchBox.Focus();
            }
        }
    }
}
