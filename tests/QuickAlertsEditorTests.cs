using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DataFeed;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using IxroLio.Workflow;
using IxroLio.Workflow.Designer;
using IxroLio.Workflow.Designer.Controls;
using IxroLio.Workflow.Diagram;
using IxroLio.Workflow.Executors;
using Xunit;

namespace Tests.QuickAlertsEditor
{
    // 064_IxroLio: the strategy's quick-alerts editor (ctlStrategyQuickAlerts) opened on a Form under Xvfb with a
    // strategy of two option legs on a stock. Its "add alert" menu item makes an alert from the program's alert
    // pattern (the workflow file under the common application data folder), opens the alert dialog on its condition,
    // and on OK puts it into the strategy's quick alerts, where the grid then shows it.
    public class QuickAlertsEditorTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in All(c)) yield return d;
            }
        }

        private static StrategyContext MakeStrategy()
        {
            var strategy = new StrategyContext();
            var stock = new UnderlyingStock(null, new SymbolSelection { ImportTicker = "XYZ" });
            Assert.True(strategy.AddSecurity(stock));
            stock.Last = 100;
            Option call = new OptionBlackScholesCall(null, new SymbolSelection());
            Option put = new OptionBlackScholesPut(null, new SymbolSelection());
            call.Strike = 110;
            put.Strike = 90;
            foreach (Option option in new[] { call, put })
            {
                option.FixedVolatility = 20;
                option.ExpiryDate = DateTime.Today.AddDays(60);
                option.Underlying = stock;
                Assert.True(strategy.AddSecurity(option));
            }
            Assert.NotNull(call.AddTrade(1, TradeLimitPrice.USER_DEFINED_PRICE, 2.5));
            Assert.NotNull(put.AddTrade(-1, TradeLimitPrice.USER_DEFINED_PRICE, 1.75));
            return strategy;
        }

        // The alert pattern: start -> decision (underlying price above 105) -yes-> text-and-sound action.
        private static void WritePattern(string path)
        {
            var owner = new StrategyContext();
            WorkflowManager manager = ((WorkflowExtension)owner.FindExtension(typeof(WorkflowExtension))).Manager;
            var pattern = new WorkflowItem(ref manager) { Name = "pattern" };
            var start = new StartNode(new Rectangle(20, 20, 80, 40));
            var decision = new RhomboidNode(new Point(200, 20), new Size(120, 80));
            var action = new RectangleNode(new Rectangle(200, 200, 120, 60));
            pattern.Document.AddElement(start);
            pattern.Document.AddElement(decision);
            pattern.Document.AddElement(action);
            pattern.Document.AddLink(start.Connectors[2], decision.Connectors[3]);
            pattern.Document.AddElement(new YesLinkElement(decision.Connectors[1], action.Connectors[0]));
            var condition = new WorkflowCondition(ref pattern);
            condition.Operand1.SourceType = WorkflowItemSource.CustomValue;
            condition.Operand1.Property = 100.0;
            condition.Operator = WorkflowOperator.Greater;
            condition.Operand2.SourceType = WorkflowItemSource.CustomValue;
            condition.Operand2.Property = 105.0;
            decision.Tag = condition;
            action.Tag = new ExecWorkflowTextAndSound(ref pattern);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Assert.True(pattern.SaveToFileBinary(path));
        }

        [Fact]
        public void TheAddAlertItemPutsTheDialogsAlertIntoTheStrategysQuickAlerts()
        {
            WorkflowExtension.Initialize();
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IxroLio");
            bool madeFolder = !Directory.Exists(folder);
            string path = Path.Combine(folder, "Workflow", "Workflow.Pattern.DailyChannelBreak.xml");
            Assert.False(File.Exists(path));
            try
            {
                WritePattern(path);
                StrategyContext strategy = MakeStrategy();
                var quickAlerts = ((WorkflowExtension)strategy.FindExtension(typeof(WorkflowExtension))).Manager.QuickAlerts;
                Assert.Empty(quickAlerts);

                using (var form = new Form { Size = new Size(900, 400) })
                {
                    var alerts = new ctlStrategyQuickAlerts { Dock = DockStyle.Fill };
                    form.Controls.Add(alerts);
                    form.Show();
                    alerts.Strategy = strategy;
                    Application.DoEvents();

                    // While the alert dialog is open: the pattern's threshold 105 is edited to 120 and OK is pressed.
                    bool dialogSeen = false;
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<frmEditStrategyAlert>().FirstOrDefault();
                        if (dialog == null || !dialog.Visible) return;
                        timer.Stop();
                        dialogSeen = true;
                        All(dialog).OfType<beeDoubleInput>().Single(d => d.Value == 105.0).Value = 120.0;
                        All(dialog).OfType<DevComponents.DotNetBar.ButtonX>()
                            .Single(b => b.Parent is TableLayoutPanel t && t.GetColumn(b) == 3 && t.GetRow(b) == 9).PerformClick();
                    };
                    timer.Start();
                    var addAlert = (ToolStripMenuItem)typeof(ctlStrategyQuickAlerts).GetField("addAlertItem", Any).GetValue(alerts);
                    string nameBefore = strategy.GetSuggestedName();
                    addAlert.PerformClick();
                    string nameAfter = strategy.GetSuggestedName();
                    timer.Dispose();

                    Assert.True(dialogSeen);
                    WorkflowItem added = Assert.Single(quickAlerts).Value;
                    Assert.True(added.Active);
                    Assert.Same(strategy, added.Strategy);
                    // The suggested name holds the time of day: the alert takes it while the dialog is open.
                    Assert.Contains(added.Name, new[] { nameBefore, nameAfter });
                    WorkflowItem.GetItemElements(added, out WorkflowCondition condition, out ExecWorkflowTextAndSound action);
                    Assert.NotNull(action);
                    Assert.Equal(WorkflowOperator.Greater, condition.Operator);
                    Assert.Equal(120.0, condition.Operand2.Property);

                    alerts.FullRedraw();
                    var grid = (beeSuperGrid)All(alerts).OfType<beeSuperGrid>().Single();
                    Assert.Same(added, Assert.Single(grid.PrimaryGrid.Rows.Cast<GridRow>()).Tag);
                }
            }
            finally
            {
                if (File.Exists(path)) File.Delete(path);
                if (madeFolder && Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
    // 064_IxroLio: the workflow designer's properties panel (StrategyAlertPanel) shows the workflow item's name,
    // interval and order mode; its edits are written back into the item when the designer leaves it for the
    // condition editor.
    public class AlertPropertiesPanelTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in All(c)) yield return d;
            }
        }

        [Fact]
        public void ThePanelShowsTheItemAndWritesItsEditsBack()
        {
            WorkflowExtension.Initialize();
            var strategy = new StrategyContext();
            WorkflowManager manager = ((WorkflowExtension)strategy.FindExtension(typeof(WorkflowExtension))).Manager;
            var item = new WorkflowItem(ref manager) { Name = "alert one", IntervalSeconds = 30, OrdersPlaceMode = AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_MANUAL };
            var decision = new RhomboidNode(new Point(200, 20), new Size(120, 80));
            var condition = new WorkflowCondition(ref item);
            condition.Operand1.SourceType = WorkflowItemSource.CustomValue;
            condition.Operand1.Property = 5.0;
            condition.Operand2.SourceType = WorkflowItemSource.CustomValue;
            condition.Operand2.Property = 3.0;
            decision.Tag = condition;
            item.Document.AddElement(decision);

            Cursor.Position = new Point(0, 0);
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), Size = new Size(1000, 650) })
            {
                var designer = new ctlFlowChartDesigner { Dock = DockStyle.Fill };
                form.Controls.Add(designer);
                form.Show();
                designer.Workflow = item;
                Application.DoEvents();

                Control panel = All(designer).Single(c => c.GetType().Name == "StrategyAlertPanel");
                Assert.True(panel.Visible);
                var name = All(panel).OfType<DevComponents.DotNetBar.Controls.TextBoxX>().Single();
                var interval = (DevComponents.Editors.IntegerInput)panel.GetType().GetField("firstLimitInput", Any).GetValue(panel);
                var mode = (DevComponents.DotNetBar.Controls.ComboBoxEx)panel.GetType().GetField("placeModeCombo", Any).GetValue(panel);
                Assert.Equal("alert one", name.Text);
                Assert.Equal(30, interval.Value);
                Assert.Equal(AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_MANUAL, ((ComboItem)mode.SelectedItem).Value);

                name.Text = "renamed";
                interval.Value = 45;
                item.Document.SelectElement(decision);
                Application.DoEvents();

                Assert.False(panel.Visible);
                Assert.Equal("renamed", item.Name);
                Assert.Equal(45, item.IntervalSeconds);
                Assert.Equal(AutoOrdersPlaceMode.AUTO_PLACE_REALMARKET_MANUAL, item.OrdersPlaceMode);
            }
        }
    }
}
