// Namespaces that files of this part name only in using directives and that no folder holds; no type of
// theirs is used here, so they stay empty.
namespace galdaLio.MarketStrategy { }
