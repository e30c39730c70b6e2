using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.CodeDom.Compiler;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace torraNix.My.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [StandardModule]
    [HideModuleName]
    internal sealed class Resources
    {
        internal static double RoundValue(double value, int keyA, int keyB)
        {
            return System.Math.Round(value);
        }

        internal static byte ToByteValue(char value, int keyA, int keyB)
        {
            return System.Convert.ToByte(value);
        }

        internal static System.Reflection.Assembly ResolveAssembly(object sender, System.ResolveEventArgs args)
        {
            return null;
        }

        internal static string GetExceptionMessage(System.Exception ex, int keyA, int keyB)
        {
            return ex.Message;
        }

        private static ResourceManager resourceMan;

        private static CultureInfo culture;

        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if ((object)resourceMan == null)
                {
                    ResourceManager temp = new ResourceManager("My.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return culture;
            }
            set
            {
                culture = value;
            }
        }
    }
}
