// Namespaces the files import and that hold nothing this part uses.
namespace SymbolManagerConnector2 { }
namespace NextLib { }
namespace beeUI.Commons { }
namespace Evdalor.Common.Resource { }
