using Microsoft.VisualBasic.ApplicationServices;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace beeScripts.My
{
    [GeneratedCode("MyTemplate", "11.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal sealed class MyApplication : ApplicationBase
    {
        public MyApplication()
        {
        }
    }
}
