// Namespaces that files of this part name only in using directives; no type of them is used here.
namespace beeHistoricalData { }
namespace beeUI.Interfaces { }
namespace beeUI.Utils { }
namespace Utility { }
namespace beeScripts2 { }
namespace SignalDataAnalyzer { }
