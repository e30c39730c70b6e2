using Microsoft.VisualBasic.CompilerServices;

namespace beeDictionary
{
  /// <summary>
  /// Plain data record for one code snippet, with public fields and no logic.
  /// </summary>
  public class beeSnippet
  {
    public int id_codesnippet;
    public string name;
    public string codesnippettext;
    public string description;
    public string objname_for_tooltip;

    public beeSnippet()
    {
    }

    /// <summary>Start-up hook that the obfuscated build calls from static constructors; what it set up is not in the source.</summary>
    internal static void InitializeStatics()
    {
    }
  }
}
