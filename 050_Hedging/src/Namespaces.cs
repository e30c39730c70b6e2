// Namespaces that files of this part name only in using directives; no type of them is used here.
namespace galdaLio.Futures { }
namespace galdaLio.Dataset { }
namespace beeUI.Charts { }
namespace beeUI.DialogWindow { }
