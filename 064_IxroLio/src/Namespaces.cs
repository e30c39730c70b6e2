// Namespaces that files of this part name only in using directives; no type of them is used here.
namespace IxroLio.BS.Calculations { }
namespace IxroLio.BS.Signals { }
namespace IxroLio.BS.Strategies { }
namespace Iceberg.Application { }
namespace Iceberg.Parsers { }
namespace beeUI.Convertors { }
namespace IxroLio.Workflow.DataModel.Logic { }
