using System.IO.Compression;
using IxroLio.Search.Engine.AutoBrief2;

namespace IxroLio.Search.Engine.AutoBrief
{
    public partial class Runner
    {
    }
}
