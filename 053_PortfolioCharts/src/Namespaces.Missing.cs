// Namespaces that files of this part name in a using but that hold nothing they call.
namespace beeHistoricalData { }
namespace beeBaseItems.Items { }
namespace IxroLio.Portfolio.Resources.Images { }
namespace IxroLio.Portfolio.Resources.Helpers { }
namespace IxroLio.Portfolio.Resources.Charts { }
namespace IxroLio.Portfolio.Resources.Properties { }
namespace IxroLio.Portfolio.Resources.Menus { }
namespace IxroLio.Portfolio.Resources.Simulation.Controls { }
namespace IxroLio.Portfolio.Resources.Forms.Graphs { }
