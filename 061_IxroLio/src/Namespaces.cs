// Namespaces that files of this part name only in using directives; no type of them is used here.
namespace beeTheoreticals.OICalculators { }
namespace beeTheoreticalsUI.OptionCalc { }
namespace galdaLio.Helpers { }
namespace galdaLio.Inputs { }
namespace galdaLio.Outputs { }
namespace beeTheoreticals.Enums { }
namespace SymbolManager.Connector { }
