// Namespaces that files of this part name only in using directives; no type of them is used here.
namespace beeHistoricalData.Symbols.Converters { }
namespace beeBaseItems.Arguments { }
namespace renlaVel.Objects { }
namespace Items { }
namespace beeItems { }
namespace historicdata { }
namespace SymbolManagerConnector2.Store { }
namespace TelvaLio.Data.Neere { }
namespace TelvaLio.BErrorControl { }
