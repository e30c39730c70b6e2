/*
 * Drives a ribbon search box with a popup list of matches below it. Key presses either hide the
 * popup and clear the box, or parse the box text into a sorted dictionary for PopulatePanel, which
 * loads, places and shows the popup, or hides it on a null result. The popup field may be null, so
 * each path checks it first.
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
		private void HandleKeyDown(object p, KeyEventArgs @as)
		{
			if (@as == null)
			{
				return;
			}
			Keys key = @as.KeyCode;
			switch (key)
			{
			case Keys.Escape:
				if (sessionState != null)
				{
					sessionState.Visible = false;
				}
				searchBox.Text = string.Empty;
				return;
			case Keys.Help:
			case Keys.F1:
				// F1 or Help parses an empty string, not the typed text.
				PopulatePanel(ParserUtils.ParseEntries(string.Empty, CommandKind.All));
				return;
			case Keys.Enter:
				// Enter with text that IsEnabledItem returns false for clears the box and
				// refocuses it; other text falls through to parsing.
				if (!ParserUtils.IsEnabledItem(searchBox.Text))
				{
					if (sessionState != null)
					{
						sessionState.Visible = false;
					}
					searchBox.Text = string.Empty;
					searchBox.Focus();
					return;
				}
				break;
			}
			if (string.IsNullOrEmpty(searchBox.Text))
			{
				if (sessionState != null)
				{
					sessionState.Visible = false;
				}
				searchBox.Focus();
				return;
			}
			PopulatePanel(ParserUtils.ParseEntries(searchBox.Text, CommandKind.All));
		}

		private void ResetItemText(object p, EventArgs @as)
		{
			// Keeps the text when focus has moved into the popup itself.
			if (sessionState != null && sessionState.Focused)
			{
				return;
			}
			if (sessionState != null)
			{
				sessionState.Visible = false;
			}
			searchBox.Text = string.Empty;
		}

		private void PopulatePanel(SortedDictionary<string, string> p)
		{
			if (p != null && sessionState != null)
			{
				sessionState.LoadEntries(p);
				// Maps the text box origin into ribbon coordinates, so the popup sits 4 pixels
				// below the box and 2 pixels right of it, with its height capped at 300.
				Point location = ribbonControl.PointToClient(searchBox.TextBox.PointToScreen(new Point(0, 0)));
				sessionState.Left = location.X + 2;
				sessionState.Top = location.Y + searchBox.TextBox.Height + 4;
				int height = Math.Min(sessionState.GetPreferredHeight(), 300);
				sessionState.Size = new Size(searchBox.TextBox.Width + 4, height);
				sessionState.Visible = true;
				sessionState.BringToFront();
				return;
			}
			if (sessionState != null)
			{
				sessionState.Visible = false;
			}
			if (searchBox.Visible)
			{
				searchBox.Focus();
			}
		}
	}
}
