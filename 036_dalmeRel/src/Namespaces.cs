// Namespaces that files of this part name only in using directives; no type of them is used here.
namespace Correlation { }
namespace DataFeed.Events { }
namespace DataFeed.MicroChart { }
namespace DataHolders { }
namespace EasyScript { }
namespace EasyScript.Fundation.Persistency { }
namespace HistoricalData { }
namespace SQLWatchlist { }
namespace SymbolManagerConnector.SymbolManagerData { }
namespace SymbolManagerConnector.beeApi { }
namespace SymbolManagerConnector2 { }
namespace beeHistoricalData { }
namespace beeHistoricalData.ReverseStrategy { }
namespace beeIndicators { }
namespace beeScripts.Indicators { }
namespace beeScripts.Indicators.BuiltIn { }
