// Namespaces that files of this part name in a using but that hold nothing they call.
namespace Fendetix.Common { }
namespace Fendetix.Enums { }
namespace Fendetix.Subscriptions { }
namespace DataFeed.Base { }
namespace DataFeed.Resources.Collections { }
namespace beeBook.DataFeedCommon { }
namespace beeHistoricalData { }
