using Xunit;
namespace Tests.StepQ17Tmp { public class Smoke {
[Fact] public void A() { using (var f = new StrategyPanels.StrategyInputForm2(true)) { f.Show(); Assert.Equal(DataFeed.OptionSeries.CALL, f.SelectedSeries); } } } }
