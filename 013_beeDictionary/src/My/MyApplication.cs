namespace beeDictionary.My
{
    /// <summary>The My.Application of this library, which MyProject hands out.</summary>
    internal sealed class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}
