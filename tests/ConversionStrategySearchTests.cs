using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.DesignControls;
using IxroLio.Search.UI.SimpleMultiSymbol.Strategies.Conversion;
using Xunit;

namespace Tests.ConversionStrategySearch
{
    /// <summary>055: the conversion search (CtlConversionStrategySearch, 033's conversion search), on a form with an
    /// underlying the test lists: its search runs the conversion (stock, long put, short call at one strike and expiry)
    /// over the listed underlyings, shows the in-progress view, and once the engine is done shows its results view.</summary>
    public class ConversionStrategySearchTests
    {
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        [Fact]
        public void TheSearchRunsTheConversionOverTheListedUnderlyingsAndThenShowsItsResults()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var view = new CtlConversionStrategySearch { Dock = DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                var underlying = new SymbolSelection { Symbol = "ZZS11", CategoryID = 1 };
                Field<CtlUnderlyingList>(view, "underlyingList").Underlyings = new ObservableCollection<SymbolSelection> { underlying };

                view.StartSearch();
                CtlDesigner.DesignerParts parts = Field<CtlDesigner.DesignerParts>(view, "parts");
                SearchEngine engine = parts.InProgressView.Engine;
                Assert.NotNull(engine);
                try
                {
                    // The master holds the list's underlyings and one set of parameters: the conversion with the
                    // day window of the inputs (20 to 50 days).
                    Assert.Same(underlying, parts.Strategy.Underlyings.Single());
                    SearchStrategy conversion = parts.Strategy.Strategies.Single().Strategies.Single();
                    Assert.Equal(new[] { SecurityType.UNDERLYING_STOCK, SecurityType.OPTION_BLACKSCHOLES_PUT, SecurityType.OPTION_BLACKSCHOLES_CALL },
                        conversion.Legs.Select(l => l.LegType).ToArray());
                    Assert.Equal(-1, conversion.Legs[2].BaseQuantity);
                    Assert.Equal(20, conversion.Legs[1].OptionExpiryFilter.MinLifeDays);
                    Assert.Equal(50, conversion.Legs[1].OptionExpiryFilter.MaxLifeDays);

                    // The in-progress view stands in the results side until the engine reports the end (the engine
                    // gives each underlying's chain download a fixed minute; no feed serves this one, so it finds none).
                    Assert.Same(parts.InProgressView, parts.SplitView.Panel2.Controls.Cast<Control>().Single());
                    for (var until = DateTime.Now.AddSeconds(120); !parts.SplitView.Panel2.Controls.Contains(parts.ResultsView) && DateTime.Now < until; Thread.Sleep(20))
                        Application.DoEvents();
                    Assert.Same(parts.ResultsView, parts.SplitView.Panel2.Controls.Cast<Control>().Single());
                    Assert.Same(engine, parts.ResultsView.Engine);
                    Assert.Null(parts.InProgressView.Engine);
                    Assert.Equal(SearchPhase.COMPLETE, engine.Phase);
                    Assert.Empty(engine.Results);
                }
                finally
                {
                    engine.StopSearch();
                    for (var until = DateTime.Now.AddSeconds(120); engine.Phase != SearchPhase.COMPLETE && DateTime.Now < until; Thread.Sleep(20))
                        Application.DoEvents();
                    Application.DoEvents();
                    engine.Dispose();
                }
            }
        }
    }
}
