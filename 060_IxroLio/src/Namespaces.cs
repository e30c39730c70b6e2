// Namespaces that files of this part name only in using directives; no type of them is used here.
namespace EasyScript { }
namespace SymbolManagerConnector2 { }
