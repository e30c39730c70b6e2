using DataFeed;

namespace garraTra
{
    public partial class ctlPortfolio : ctlBasePortfolio
    {
    }
}
