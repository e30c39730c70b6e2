// My.Application of the part (VB application framework class); its generated file is not in the source.
namespace fenviLin.My
{
    internal sealed partial class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}

namespace fenviLin.My
{
    internal sealed partial class MyProject
    {
        // My.Forms of the program this code came from; its main form is not in this part. The
        // symbol name reaches the backtester already in the form the series carry.
        internal static class Forms
        {
            internal static class f_Main
            {
                internal static string ExtractSottostante(string sottostante) => sottostante;
            }
        }
    }
}
