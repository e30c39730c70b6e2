// Namespaces that OpenInterestChartPanel.StrategyContext.cs names only in using directives; no file holds them and no type of them is
// used there.
namespace beeUI.UI3 { }
namespace DataFeed.Datafeeds { }
namespace beeBaseItems.Properties { }
namespace beeTheoreticals.Universes { }
namespace galdaLio.Strikes { }
namespace System.Windows.Forms.DataVisualization.Charting.Formulas { }
