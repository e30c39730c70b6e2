using System.Data.SQLite;

using galdaLio.Resources;
using galdaLio.Underlyings;
using galdaLio.Options;
using galdaLio.Options.FX;
using zalneBex;

namespace galdaLio.Strategies
{
}
