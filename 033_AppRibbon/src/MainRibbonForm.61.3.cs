/*
 * Drives a settings search box on the ribbon. Keys and resets either clear the box and hide the
 * preview, or fetch matching settings from SnapshotCache and show them in a preview grid placed
 * under the box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		private void OnSettingsKeyDown(object sender, KeyEventArgs e)
		{
			if (e == null)
			{
				return;
			}
			Keys key = e.KeyCode;
			// Return and Escape both fall at or below Escape in the Keys enum, so this branch
			// handles them; Help and F1 are handled below.
			if (key <= Keys.Escape)
			{
				if (key == Keys.Return)
				{
					// When Release accepts the typed text, the box is cleared and refocused
					// instead of searched.
					if (SnapshotCache.Release(this.searchBox.Text))
					{
						if (this.previewControl != null)
						{
							this.previewControl.Visible = false;
						}
						this.searchBox.Text = string.Empty;
						this.searchBox.Focus();
						return;
					}
					if (!string.IsNullOrEmpty(this.searchBox.Text))
					{
						object matches = SnapshotCache.GetMatching(this.searchBox.Text, default(ItemFilter));
						this.ApplySettings(matches as SortedDictionary<string, string>);
						return;
					}
					// An empty box searches with an empty string, the same call F1 makes.
					object allSettings = SnapshotCache.GetMatching(string.Empty, default(ItemFilter));
					this.ApplySettings(allSettings as SortedDictionary<string, string>);
					return;
				}
				if (key != Keys.Escape)
				{
					return;
				}
				if (this.previewControl != null)
				{
					this.previewControl.Visible = false;
				}
				this.searchBox.Text = string.Empty;
				return;
			}
			else if (key == Keys.Help)
			{
				if (this.previewControl != null)
				{
					this.previewControl.Visible = false;
				}
				this.searchBox.Focus();
				return;
			}
			else
			{
				if (key != Keys.F1)
				{
					return;
				}
				object obj = SnapshotCache.GetMatching(string.Empty, default(ItemFilter));
				this.ApplySettings(obj as SortedDictionary<string, string>);
			}
		}
		private void OnTextBoxReset(object sender, EventArgs e)
		{
			// Leaves the box alone while the preview has focus.
			if (this.previewControl != null && this.previewControl.Focused)
			{
				return;
			}
			if (this.previewControl != null)
			{
				this.previewControl.Visible = false;
			}
			this.searchBox.Text = string.Empty;
		}
		private void ApplySettings(SortedDictionary<string, string> settings)
		{
			// A null result, including a GetMatching result that is not a SortedDictionary, hides
			// the preview and refocuses the box if it is visible.
			if (settings == null || this.previewControl == null)
			{
				if (this.previewControl != null)
				{
					this.previewControl.Visible = false;
				}
				if (!this.searchBox.Visible)
				{
					return;
				}
				this.searchBox.Focus();
				return;
			}
			this.previewControl.LoadSettingsGrid(settings);
			// Maps the box's screen origin into ribbon client coordinates, then offsets 2 pixels
			// right and 4 below the box.
			Point point = this.ribbonControl.ribbonControl.PointToClient(this.searchBox.TextBox.PointToScreen(new Point(0, 0)));
			this.previewControl.Left = point.X + 2;
			this.previewControl.Top = point.Y + this.searchBox.TextBox.Height + 4;
			int height = this.previewControl.GetTotalGridHeight();
			// Grid height is capped at 300 pixels.
			height = Math.Min(height, 300);
			this.previewControl.Size = new Size(this.searchBox.TextBox.Width + 4, height);
			this.previewControl.Visible = true;
			this.previewControl.BringToFront();
		}
	}
}
