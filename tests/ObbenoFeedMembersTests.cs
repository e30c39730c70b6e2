extern alias ObbenoFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataFeed;
using Xunit;
using ObbenoBroker = ObbenoFeed::Obbeno.Obbeno;
using SymbolEditor = ObbenoFeed::SymbolGrid.SymbolEditor;

namespace Tests.ObbenoFeedMembers
{
    // 086_SymbolGrid: the Obbeno feed's members the host calls: the symbol picker, multi-leg subscriptions and order edits
    // (answered at once), the real-time switch and the default orders.
    [Collection("Book windows")]
    public class ObbenoFeedMemberTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // Shows the feed's picker and, once it is open, runs the given step on it (from the dialog's own message loop).
        static List<SymbolSelection> Pick(ObbenoBroker feed, Action<Form> onShown)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "SymbolSelectionDialog" && f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                onShown(dialog);
            };
            timer.Start();
            try
            {
                return feed.SelectSymbols(SymbolSelectionFlags.None);
            }
            finally
            {
                timer.Dispose();
                // The picker shows its selection help (AssetChartSelectionForm) beside it; a help window left open would be
                // the main form that a later test's off-thread dialogs marshal onto.
                foreach (Form help in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "AssetChartSelectionForm").ToList())
                    help.Close();
            }
        }

        [Fact]
        public void SymbolPickerGivesTheAcceptedSymbolAndAnEmptyListOnCancel()
        {
            var feed = new ObbenoBroker();
            var symbol = new SymbolSelection { Symbol = "FIB", DataFeed = feed.DataFeedName };

            List<SymbolSelection> picked = Pick(feed, dialog =>
            {
                object presenter = dialog.GetType().GetField("presenter", Private).GetValue(dialog);
                object editor = presenter.GetType().GetField("editor", Private).GetValue(presenter);
                editor.GetType().GetField("SelectedSymbol").SetValue(editor, symbol);
                dialog.GetType().GetMethod("OnSelectionAccepted", Private).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
            });
            Assert.Equal(new[] { symbol }, picked);

            List<SymbolSelection> cancelled = Pick(feed, dialog =>
                dialog.GetType().GetMethod("OnCancelClicked", Private).Invoke(dialog, new object[] { dialog, EventArgs.Empty }));
            Assert.NotNull(cancelled);
            Assert.Empty(cancelled);
        }

        [Fact]
        public void MultiLegSubscriptionsAndOrderEditsAreAnsweredAtOnce()
        {
            var feed = new ObbenoBroker();
            var legs = new MultiLegSymbol();
            var results = new List<SubscriptionConnectionResult>();
            feed.Subscribe(legs, true, true, (s, r) => results.Add(r));
            feed.SubscribeMarketDepth(legs, 5, (s, r) => results.Add(r));
            Assert.Equal(2, results.Count);
            Assert.All(results, r => Assert.Equal(SubscriptionConnectionResult.NotSupported, r));

            bool? edited = null;
            Assert.False(feed.EditOrder(Guid.NewGuid(), (ok, request, id, error) => edited = ok, null, default(System.Drawing.Rectangle)));
            Assert.False(edited);
            bool? legsEdited = null;
            Assert.False(feed.EditOrder(Guid.NewGuid(), (Action<bool, MultiLegOrderRequest, Guid, string>)((ok, request, id, error) => legsEdited = ok)));
            Assert.False(legsEdited);
        }

        [Fact]
        public void QuotesStopWhileRealTimeNotificationsAreOff()
        {
            var feed = new ObbenoBroker();
            int quotes = 0;
            feed.OnNewQuote += t => quotes++;
            MethodInfo bridgeTick = typeof(ObbenoBroker).GetMethod("OnBridgeTick", Private);
            var tick = new Tick(new SymbolSelection { Symbol = "FIB" }, 21500, DateTime.Now, 1, 21505, 21495, 2, 3);
            object quotesBridge = Enum.ToObject(bridgeTick.GetParameters()[0].ParameterType, 0);

            feed.DisableRealTimeNotifications();
            bridgeTick.Invoke(feed, new object[] { quotesBridge, tick });
            Assert.Equal(0, quotes);
            feed.EnableRealTimeNotifications();
            bridgeTick.Invoke(feed, new object[] { quotesBridge, tick });
            Assert.Equal(1, quotes);
        }

        [Fact]
        public void DefaultOrdersTakeTheSideFromTheQuantitySignAndThePriceByType()
        {
            var feed = new ObbenoBroker();
            var symbol = new SymbolSelection { Symbol = "FIB" };
            OrderRequest limit = feed.GetDefaultOrder(symbol, -3, 21500, 21600, OrderType.LIMIT);
            Assert.Equal(Side.Sell, limit.Side);
            Assert.Equal(3, limit.Quantity);
            Assert.Equal(21500, limit.LimitPrice);
            Assert.Null(limit.StopPrice);
            Assert.Same(symbol, limit.SymbolSelection);
            OrderRequest stop = feed.GetDefaultOrder(symbol, 2, 21700, 21600, OrderType.STOP);
            Assert.Equal(Side.Buy, stop.Side);
            Assert.Equal(21700, stop.StopPrice);
            Assert.Null(feed.GetDefaultMarketOrder(symbol, 0));
        }

        [Fact]
        public void ThePickersSymbolEditorLaysOutItsPanelWhenResized()
        {
            using (var editor = new SymbolEditor())
            {
                editor.Size = new System.Drawing.Size(640, 480);
                // The content panel fills the editor, so it follows the editor's new size.
                var panel = (Control)typeof(SymbolEditor).GetField("ContentPanel", Private).GetValue(editor);
                Assert.Equal(editor.ClientSize, panel.Size);
            }
        }
    }
}
