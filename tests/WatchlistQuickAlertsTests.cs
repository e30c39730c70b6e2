using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using veltaNix;
using Xunit;

namespace Tests.WatchlistQuickAlerts
{
    // 030_veltaNix, job 12 (alerts): a watchlist's quick alert reaches the list of its own
    // watchlist, fires on a price tick, and its notification window and list rows act on it.
    public class QuickAlertTests
    {
        public QuickAlertTests()
        {
            AlertBase.SystemEnabled = true;
        }

        private static ValueItem NewItem(string name)
        {
            var item = new ValueItem(name);
            item.SetID(Guid.NewGuid());
            return item;
        }

        private static GridRow SingleRow(frmAlertList list)
        {
            var grid = list.Controls.OfType<SuperGridControl>().Single();
            return (GridRow)grid.PrimaryGrid.Rows.Single();
        }

        [Fact]
        public void AddedAlertReachesItsSourceListAndNotificationPauseStopsIt()
        {
            var source = Guid.NewGuid();
            var item = NewItem("Last");
            var list = new frmAlertList(new List<AlertBase>(), source);
            var other = new frmAlertList(new List<AlertBase>(), Guid.NewGuid());
            try
            {
                list.Show();
                other.Show();
                var alert = new AlertOnValue { Operator = AlertOnValueOperator.LOWER, AlertValue = 50, Item = item, Symbol = "A1-ES" };
                item.OnValueChanged += alert.CheckConditions;
                int paused = 0;
                alert.OnPaused += a => paused++;

                frmAlertList.NotifyAlertAdded(alert, source);

                GridRow row = SingleRow(list);
                Assert.Same(alert, row.Tag);
                Assert.Empty(other.Controls.OfType<SuperGridControl>().Single().PrimaryGrid.Rows);

                item.Value = 55;
                Assert.False(alert.Signaled);
                item.Value = 49;
                Assert.True(alert.Signaled);
                var note = Application.OpenForms.OfType<frmAlertNotify>().Single(f => f.lblName.Text == "A1-ES");
                Assert.Equal("Last = 49 (<50)", note.txt.Text);

                ((ButtonX)note.Controls.Find("btnPause", true).Single()).PerformClick();

                Assert.True(alert.Paused);
                Assert.Equal(1, paused);
                Assert.False(alert.Signaled);
                Assert.Equal(true, row.Cells[5].Value);
                item.Value = 40;
                Assert.False(alert.Signaled);
            }
            finally
            {
                list.Close();
                other.Close();
                list.Dispose();
                other.Dispose();
            }
        }

        [Fact]
        public void ListEditsChangeTheRuleAndPauseOfItsAlert()
        {
            var item = NewItem("Bid");
            var alert = new AlertOnValue { Operator = AlertOnValueOperator.HIGHER, AlertValue = 10, Item = item, Symbol = "A1-NQ" };
            item.OnValueChanged += alert.CheckConditions;
            var fired = new List<double>();
            alert.OnAlertNotify += (a, speech, sound) => fired.Add(item.Value);
            var list = new frmAlertList(new List<AlertBase> { alert }, Guid.NewGuid());
            try
            {
                list.Show();
                GridRow row = SingleRow(list);

                // The operator cell's combo offers the list's symbols; picking "<" turns the rule round.
                var combo = (GridComboBoxExEditControl)row.Cells[3].BeginEdit(true);
                combo.SelectedItem = "<";
                row.Cells[3].EndEdit();
                Assert.Equal(AlertOnValueOperator.LOWER, alert.Operator);
                item.Value = 12;
                item.Value = 8;

                // Ticking the paused box silences it; clearing it lets it fire again.
                row.Cells[5].Value = true;
                Assert.True(alert.Paused);
                item.Value = 7;
                row.Cells[5].Value = false;
                item.Value = 6;

                Assert.Equal(new[] { 8.0, 6.0 }, fired);
                alert.CloseNotificationWindow();
            }
            finally
            {
                list.Close();
                list.Dispose();
            }
        }
    }
}
