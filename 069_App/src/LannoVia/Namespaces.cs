// Namespaces that the files name in their usings and that no folder holds; no type of theirs is
// used here, so they stay empty.
namespace beeHistoricalData.DataRetrieval { }
namespace Network.Client.Classes { }
namespace SymbolManagerConnector2 { }
namespace beeBaseItems.ExtentionMethods { }
namespace Bee.Connectors { }
namespace beeAssist { }
namespace Server7 { }
namespace DefaultStyles { }
