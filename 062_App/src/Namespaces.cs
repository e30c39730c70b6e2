// Namespaces that files of this part name in a using but that hold nothing they call.
namespace beeHistoricalData { }
