/*
 * Runs the ribbon's search box: key presses query PageCache and pass the resulting sorted string
 * dictionary to ApplySettings, which fills, places, sizes and shows the Ⴓ control under the box,
 * or hides it when there is nothing to show. Escape, an empty box, a successful Enter eviction and
 * loss of focus all hide Ⴓ and clear the text, and F1 or Help runs the query with an empty string.
 * A separate handler opens a layout dialog modally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm
    {
        private void OpenGlobalLayout(object sender, EventArgs e)
        {
            // The using block disposes the dialog after ShowDialog returns, because a form shown
            // modally is not disposed when it closes.
            using (Form form = new brameDor.FormGlobalLayout())
            {
                form.ShowDialog();
            }
        }

        private void FocusItemHandler(object sender, EventArgs e) // set focus in searchbox
        {
            if (this.SearchBox.Visible)
            {
                this.SearchBox.Focus();
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // When TryEvict reports true the search is finished, so Ⴓ is hidden and the
                    // box is reset; on false the break drops through to the ordinary search below
                    // with the current text.
                    if (PageCache.TryEvict(this.SearchBox.Text))
                    {
                        if (this.ribbonControl.Ⴓ != null)
                        {
                            ((Control)this.ribbonControl.Ⴓ).Visible = false;
                        }
                        this.SearchBox.Text = string.Empty;
                        this.SearchBox.Focus();
                        return;
                    }
                    break;

                case Keys.Escape:
                    if (this.ribbonControl.Ⴓ != null)
                    {
                        ((Control)this.ribbonControl.Ⴓ).Visible = false;
                    }
                    // Escape clears the text without refocusing the box, unlike the Enter path.
                    this.SearchBox.Text = string.Empty;
                    return;

                case Keys.Help:
                case Keys.F1:
                    // The direct cast here throws if SelectByKind returns another type, whereas
                    // the search path below uses as, which turns that into null and so hides Ⴓ.
                    object all = PageCache.SelectByKind(string.Empty, default(EntryKind));
                    this.ApplySettings((SortedDictionary<string, string>)all);
                    return;
            }

            // Any other key with an empty box hides Ⴓ instead of querying.
            if (string.IsNullOrEmpty(this.SearchBox.Text))
            {
                if (this.ribbonControl.Ⴓ != null)
                {
                    ((Control)this.ribbonControl.Ⴓ).Visible = false;
                }
                this.SearchBox.Focus();
                return;
            }

            object results = PageCache.SelectByKind(this.SearchBox.Text, default(EntryKind));
            this.ApplySettings(results as SortedDictionary<string, string>);
        }

        private void ClearItemText(object sender, EventArgs e) // searchbox lost focus: hide results popup and clear text
        {
            // If focus moved into Ⴓ itself, the text and results are kept so the user can pick
            // from them.
            if (this.ribbonControl.Ⴓ != null && ((Control)this.ribbonControl.Ⴓ).ContainsFocus)
            {
                return;
            }

            if (this.ribbonControl.Ⴓ != null)
            {
                ((Control)this.ribbonControl.Ⴓ).Visible = false;
            }

            this.SearchBox.Text = string.Empty;
        }

        private void ApplySettings(SortedDictionary<string, string> p) // show search results popup
        {
            // Without results, or without Ⴓ to show them in, any existing Ⴓ is hidden and focus
            // returns to the box.
            if (p == null || this.ribbonControl.Ⴓ == null)
            {
                if (this.ribbonControl.Ⴓ != null)
                {
                    ((Control)this.ribbonControl.Ⴓ).Visible = false;
                }

                if (this.SearchBox.Visible)
                {
                    this.SearchBox.Focus();
                }

                return;
            }

            this.ribbonControl.Ⴓ.ႭႰ(p); // fills popup with search results
            // The text box's top-left corner is converted from screen to ႷႥ client coordinates;
            // with by = (100, 20) and a 22-pixel-high box, Ⴓ lands at Left 102, Top 46.
            Point by = this.ribbonControl.ႷႥ.PointToClient(this.SearchBox.TextBox.PointToScreen(new Point(0, 0)));

            // position popup below search box on the left
            ((Control)this.ribbonControl.Ⴓ).Left = by.X + 2;
            ((Control)this.ribbonControl.Ⴓ).Top = by.Y + this.SearchBox.TextBox.Height + 4;

            int df = this.ribbonControl.Ⴓ.ႭႭ();
            // The height comes from ႭႭ but is capped at 300 pixels, so 450 becomes 300 while 120
            // stays 120.
            df = Math.Min(df, 300);

            // size popup to fit width of search box
            ((Control)this.ribbonControl.Ⴓ).Size = new Size(this.SearchBox.TextBox.Width + 4, df);

            ((Control)this.ribbonControl.Ⴓ).Visible = true;
            ((Control)this.ribbonControl.Ⴓ).BringToFront();
        }
    }
}
