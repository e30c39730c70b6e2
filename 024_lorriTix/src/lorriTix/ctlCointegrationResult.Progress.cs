/*
 * Arranges which grid columns show and in what order, and drives a progress panel from any thread.
 * Column layout pins frozen columns from _MyColumns to the front, shows the named columns in list
 * order, then hides the rest and gives them the trailing display positions. The progress methods
 * compare the calling thread with m_guiThreadID and marshal to the UI thread through Invoke when
 * they differ. SetupProgress stores the text in m_progressText so that ShowProgress can build the
 * bar label from it. AddResult screens pairs before adding them to Pairs under a lock.
 */
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;
using Filters = lorriTix.Resources.Classes.Filters;

namespace lorriTix
{
    public partial class ctlCointegrationResult : System.Windows.Forms.UserControl
    {
        public void SetColumnLayout(System.Collections.Generic.List<string> columns)
        {
            object found;
            int index;
            // A null list restores the default layout: every column is shown, and its display
            // position matches its index in the grid.
            if (columns == null)
            {
                this.grd.BeginUpdate();
                for (index = 0; index < this.grd.PrimaryGrid.Columns.Count; index++)
                {
                    if (this.grd.PrimaryGrid.Columns[index] is GridColumn column)
                    {
                        column.DisplayIndex = index;
                        column.Visible = true;
                    }
                }
                this.grd.EndUpdate();
                return;
            }
            // The caller's list is changed in place. Frozen names are taken out first so that the
            // next loop can put them back at the front in _MyColumns order, without duplicates and
            // whatever their position in the list.
            foreach (beeUI.GenericColumnTag tag in this._MyColumns)
            {
                if (tag.Frozen && columns.Contains(tag.Nome))
                {
                    columns.Remove(tag.Nome);
                }
            }
            int displayIndex = 0;
            foreach (beeUI.GenericColumnTag tag in this._MyColumns)
            {
                if (tag.Frozen && !columns.Contains(tag.Nome))
                {
                    // For example, frozen A and B with the list [X, A] becomes [X] and then [A, B,
                    // X].
                    columns.Insert(displayIndex++, tag.Nome);
                }
            }
            this.grd.BeginUpdate();
            for (index = 0; index < this.grd.PrimaryGrid.Columns.Count; index++)
            {
                if (!(this.grd.PrimaryGrid.Columns[index] is GridColumn hidden))
                {
                    continue;
                }
                hidden.Visible = false;
            }
            displayIndex = 0;
            for (index = 0; index < columns.Count; index++)
            {
                try
                {
                    // A name that the grid cannot resolve throws and is skipped without using up a
                    // display position, so the shown columns stay contiguous from 0.
                    found = this.grd.PrimaryGrid.Columns[columns[index] as string];
                }
                catch
                {
                    found = null;
                    continue;
                }
                if (found is GridColumn)
                {
                    GridColumn shown = (GridColumn)found;
                    shown.Visible = true;
                    shown.DisplayIndex = displayIndex++;
                }
            }
            // Columns left hidden are numbered after the visible ones in grid order, so each
            // display index is used only once.
            index = 0;
            while (index < this.grd.PrimaryGrid.Columns.Count)
            {
                if (!(this.grd.PrimaryGrid.Columns[index] is GridColumn rest))
                {
                    index++;
                    continue;
                }
                if (rest.Visible)
                {
                    index++;
                    continue;
                }
                rest.DisplayIndex = displayIndex++;
                index++;
            }
            this.grd.EndUpdate();
            // Invalidate followed by Update repaints at once instead of waiting for the message
            // loop.
            base.Invalidate();
            base.Update();
        }

        protected void MnuChooseColumns_Click(object sender, System.EventArgs e)
        {
            this.ChooseColumns();
        }

        protected void SetupProgress(int total, string text)
        {
            if (base.IsDisposed)
            {
                return;
            }
            if (base.Disposing)
            {
                return;
            }
            if (System.Threading.Thread.CurrentThread.ManagedThreadId == this.m_guiThreadID)
            {
                // The progress text is kept here for the percentage label that ShowProgress builds
                // later.
                this.m_progressText = text;
                this.pnlProgress.Visible = true;
                this.calculation.ProgressBar.Value = 0;
                this.calculation.ProgressBar.Maximum = total;
                this.calculation.ProgressBar.Text = text;
                this.calculation.ProgressBar.Invalidate();
                return;
            }
            // The marshalled branch sets the same state as above except the bar's Text and the
            // Invalidate call.
            base.Invoke(new MethodInvoker(delegate
            {
                this.m_progressText = text;
                this.pnlProgress.Visible = true;
                this.calculation.ProgressBar.Value = 0;
                this.calculation.ProgressBar.Maximum = total;
            }));
        }

        protected void ShowProgress(int current)
        {
            if (base.IsDisposed)
            {
                return;
            }
            if (base.Disposing)
            {
                return;
            }
            if (System.Threading.Thread.CurrentThread.ManagedThreadId == this.m_guiThreadID)
            {
                int value = current;
                // A zero or negative Maximum is raised to 1 so that the percentage division below
                // never divides by zero.
                if (this.calculation.ProgressBar.Maximum < 1)
                {
                    this.calculation.ProgressBar.Maximum = 1;
                }
                if (value < this.calculation.ProgressBar.Minimum)
                {
                    value = this.calculation.ProgressBar.Minimum;
                }
                // The value is kept strictly below Maximum. With Maximum 10 and current 12, value
                // becomes 9 and percent becomes 90.0.
                if (value >= this.calculation.ProgressBar.Maximum)
                {
                    value = this.calculation.ProgressBar.Maximum - 1;
                }
                double percent = value * 100.0 / this.calculation.ProgressBar.Maximum;
                percent = Math.Max(Math.Min(percent, 100.0), 0.0);
                this.calculation.ProgressBar.Value = value;
                this.calculation.ProgressBar.Text = string.Format(Resources.Classes.Filters.DecodeString(1, '\u00e3', 1780460630, 5), this.m_progressText, percent.ToString(Resources.Classes.Filters.DecodeString(1, 'p', 1780460614, current), System.Globalization.CultureInfo.InvariantCulture));
                this.calculation.ProgressBar.Invalidate();
                base.Invalidate();
                base.Update();
                return;
            }
            // Off the UI thread, the call re-enters itself through Invoke. The second call passes
            // the thread check and runs the branch above.
            base.Invoke(new MethodInvoker(delegate
            {
                this.ShowProgress(current);
            }));
        }

        protected void HideProgress()
        {
            if (base.IsDisposed)
            {
                return;
            }
            if (base.Disposing)
            {
                return;
            }
            if (System.Threading.Thread.CurrentThread.ManagedThreadId == this.m_guiThreadID)
            {
                this.pnlProgress.Visible = false;
                return;
            }
            // Invoke blocks until HandleHideProgress has run on the UI thread.
            base.Invoke(new MethodInvoker(this.HandleHideProgress));
        }

        public void AddResult(CointegrationPair pair, bool forced = false, bool visible = true)
        {
            if (pair == null)
            {
                return;
            }
            // Static pairs only need to be non-null. Other pairs are silently dropped unless
            // Results, AssetA, Actions and both selection members are present.
            if (!pair.IsStatic && ((pair.Results == null) || (pair.AssetA == null || pair.Actions == null) || (pair.AssetA.selection == null || pair.Actions.selection == null)))
            {
                return;
            }
            // Adds go through a lock on the control instance, so they are serialized with any
            // other code that locks the same object.
            lock (this)
            {
                this.Pairs.Add(pair);
            }
        }
    }
}
