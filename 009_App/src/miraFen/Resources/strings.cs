// The strongly typed resource class of miraFen.Resources.strings (the class and its .resx were not in the source):
// the texts' table is not in the source, so strings.resx holds each key the code reads with no text.
namespace miraFen.Resources
{
    internal class strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("miraFen.Resources.strings", typeof(strings).Assembly);
                return resourceMan;
            }
        }

        internal static string _STR_Si => ResourceManager.GetString("_STR_Si");

        internal static string _STR_No => ResourceManager.GetString("_STR_No");

        internal static string _STR_Errore_di_salavataggio_su_disco_tool_maintitle => ResourceManager.GetString("_STR_Errore_di_salavataggio_su_disco_tool_maintitle");

        internal static string _STR_Errore_di_salavataggio_su_disco_tool_message => ResourceManager.GetString("_STR_Errore_di_salavataggio_su_disco_tool_message");
    }
}
