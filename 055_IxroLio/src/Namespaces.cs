// Namespaces that files of this part name only in using directives; no type of them is used here.
namespace IxroLio.Search.Engine.DesignControlsServices { }
namespace IxroLio.Search.Engine.Model { }
namespace IxroLio.Search.Engine.Model.SecurityTypes { }
namespace IxroLio.Search.Engine.Workflow { }
namespace IxroLio.Search.UI.Properties { }
namespace IxroLio.Search.UI.SimpleDesign { }
namespace IxroLio.Workflow.Core.Definitions.DataItems { }
namespace IxroLio.Workflow.Core.WorkflowBuilders { }
