// The resources class of namespace raltaNix.Resources is not in the source; ChartFont/ChartHLine name the namespace only.
namespace raltaNix.Resources
{
}
