// Namespaces that CtlDistribution's pieces (.7.cs, .cs) name only in using directives; no file holds them and no type of
// them is used there.
namespace beeUI.Paint { }
namespace beeUI.UI { }
namespace IxroLio.OpenInterest.Configuration.UI.Settings { }
namespace beeTheoretical { }
