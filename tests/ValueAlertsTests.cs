using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using veltaNix;
using Xunit;

namespace Tests.ValueAlerts
{
    // 030_veltaNix: quick alerts on a watched value (value level, percent move), their editor,
    // list, notification window and saving/loading.
    public class AlertTests
    {
        public AlertTests()
        {
            AlertBase.SystemEnabled = true;
        }

        private static ValueItem NewItem(string name)
        {
            var item = new ValueItem(name);
            item.SetID(Guid.NewGuid());
            return item;
        }

        [Fact]
        public void ValueAlertFiresWhenItsItemCrossesTheLevel()
        {
            var item = NewItem("Last");
            var alert = new AlertOnValue { Operator = AlertOnValueOperator.HIGHER, AlertValue = 100, Item = item };
            item.OnValueChanged += alert.CheckConditions;
            var fired = new List<double>();
            alert.OnAlertNotify += (a, speech, sound) => fired.Add(item.Value);

            item.Value = 99;
            item.Value = 101;

            Assert.Equal(new[] { 101.0 }, fired);
            Assert.Equal("Last = 101 (>100)", alert.NotificationString);
        }

        [Fact]
        public void PercentAlertFiresOnAMoveFromItsBaseAndRebases()
        {
            var item = NewItem("Bid");
            var alert = new AlertPercent { Percent = 5, Item = item };
            item.OnValueChanged += alert.CheckConditions;
            var fired = new List<double>();
            alert.OnAlertNotify += (a, speech, sound) => fired.Add(item.Value);

            foreach (double v in new[] { 100.0, 104, 106, 101, 100 })
                item.Value = v;

            // 100 seeds the base; 106 leaves 95..105 and becomes the base; 100 leaves 100.7..111.3.
            Assert.Equal(new[] { 106.0, 100.0 }, fired);
            Assert.Equal(100.0, alert.BaseValue);
        }

        [Theory]
        [InlineData("LOWER", 100, 99.5, true)]
        [InlineData("LOWER", 100, 100, false)]
        [InlineData("LOWER_EQUAL", 100, 100, true)]
        [InlineData("EQUAL", 100, 100, true)]
        [InlineData("EQUAL", 100, 100.0001, false)]
        [InlineData("DIFFERENT", 100, 100.0001, true)]
        [InlineData("HIGHER_EQUAL", 100, 99.99, false)]
        [InlineData("HIGHER", 100, 100, false)]
        [InlineData("HIGHER", 100, 100.5, true)]
        [InlineData("PERCENT", 2, 102.5, true)]
        [InlineData("PERCENT", 2, 101.5, false)]
        [InlineData("PERCENT", 2, 97.5, true)]
        [InlineData("PERCENT", -2, 97.5, true)]
        public void AlertRules(string rule, double level, double value, bool fires)
        {
            AlertBase alert;
            if (rule == "PERCENT")
                alert = new AlertPercent { Percent = level, BaseValue = 100 };
            else
                alert = new AlertOnValue { Operator = (AlertOnValueOperator)Enum.Parse(typeof(AlertOnValueOperator), rule), AlertValue = level };
            bool fired = false;
            alert.OnAlertNotify += (a, speech, sound) => fired = true;

            alert.CheckConditions(value, 100);

            Assert.Equal(fires, fired);
        }

        [Fact]
        public void PausedOrSwitchedOffAlertStaysSilent()
        {
            var alert = new AlertOnValue { Operator = AlertOnValueOperator.HIGHER, AlertValue = 1 };
            int fired = 0;
            alert.OnAlertNotify += (a, speech, sound) => fired++;

            alert.Paused = true;
            alert.CheckConditions(5, 0);
            alert.Paused = false;
            AlertBase.SystemEnabled = false;
            alert.CheckConditions(5, 0);
            AlertBase.SystemEnabled = true;
            Assert.Equal(0, fired);

            alert.CheckConditions(5, 0);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void SavedAlertsLoadBackAndWatchTheirItem()
        {
            var item = NewItem("Ask");
            var onValue = new AlertOnValue { Operator = AlertOnValueOperator.LOWER, AlertValue = 50, Item = item, Notes = "stop" };
            var percent = new AlertPercent { Percent = 2, BaseValue = 100, Item = item };
            byte[] data;
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                SerializationSupport.Write(bw, onValue);
                SerializationSupport.Write(bw, percent);
                data = ms.ToArray();
            }
            // Out of the registry, so loading builds the alerts from the stored records.
            onValue.Dispose();
            percent.Dispose();

            AlertBase first, second;
            using (var br = new BinaryReader(new MemoryStream(data)))
            {
                first = br.ReadAlertBase();
                second = br.ReadAlertBase();
            }

            var v = Assert.IsType<AlertOnValue>(first);
            Assert.Equal(AlertOnValueOperator.LOWER, v.Operator);
            Assert.Equal(50.0, v.AlertValue);
            Assert.Equal("stop", v.Notes);
            Assert.Same(item, v.Item);
            var p = Assert.IsType<AlertPercent>(second);
            Assert.Equal(2.0, p.Percent);
            Assert.Equal(100.0, p.BaseValue);
            Assert.Same(item, p.Item);

            int fired = 0;
            v.OnAlertNotify += (a, speech, sound) => fired++;
            p.OnAlertNotify += (a, speech, sound) => fired++;
            item.Value = 40;
            Assert.Equal(2, fired);
        }

        [Fact]
        public void SavingAnItemWatchedByAnAlertKeepsItsId()
        {
            var item = NewItem("Bid");
            var id = item.ID;
            var alert = new AlertOnValue { Operator = AlertOnValueOperator.LOWER, AlertValue = 50, Item = item };
            try
            {
                using (var ms = new MemoryStream())
                using (var bw = new BinaryWriter(ms))
                {
                    SerializationSupport.Write(bw, alert);
                    SerializationSupport.Write(bw, item);
                }

                // The alert's record refers to the item by this id.
                Assert.Equal(id, item.ID);
            }
            finally
            {
                alert.Dispose();
            }
        }

        [Fact]
        public void EditorConfirmJoinsTheNewAlertToTheItem()
        {
            var item = NewItem("Last");
            using (var editor = new FrmAlertEditor("EURUSD", item))
            {
                editor.Show();
                ((ButtonX)editor.Controls.Find("buttonX2", true).Single()).PerformClick();

                Assert.Equal(DialogResult.OK, editor.DialogResult);
                var alert = Assert.IsType<AlertOnValue>(editor.Alert);
                Assert.Equal("EURUSD", alert.Symbol);
                Assert.Same(item, alert.Item);
                int fired = 0;
                alert.OnAlertNotify += (a, speech, sound) => fired++;
                // A new value alert's editor starts on "higher than 0".
                item.Value = 1;
                Assert.Equal(1, fired);
            }
        }

        [Fact]
        public void ListShowsAlertsAndFiredAlertPopsItsNotification()
        {
            var item = NewItem("Last");
            var alert = new AlertOnValue { Operator = AlertOnValueOperator.HIGHER_EQUAL, AlertValue = 10, Item = item, Symbol = "ES" };
            item.OnValueChanged += alert.CheckConditions;
            var list = new frmAlertList(new List<AlertBase> { alert }, Guid.NewGuid());
            try
            {
                list.Show();
                var grid = list.Controls.OfType<SuperGridControl>().Single();
                var row = (GridRow)grid.PrimaryGrid.Rows.Single();
                Assert.Same(alert, row.Tag);
                Assert.Equal(">=", row.Cells[3].Value);

                item.Value = 12;
                Assert.True(alert.Signaled);
                alert.CloseNotificationWindow();
                Assert.False(alert.Signaled);

                AlertBase.FireOnRemove(alert);
                Assert.Empty(grid.PrimaryGrid.Rows);
                Assert.False(item.HasValueChangedEvent());
            }
            finally
            {
                list.Close();
                list.Dispose();
            }
        }
    }
}
