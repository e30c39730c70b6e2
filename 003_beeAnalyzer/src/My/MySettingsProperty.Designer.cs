namespace beeAnalyzer.My
{
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    internal sealed class MySettingsProperty
    {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::beeAnalyzer.My.MySettings Settings => global::beeAnalyzer.My.MySettings.Default;
    }
}
