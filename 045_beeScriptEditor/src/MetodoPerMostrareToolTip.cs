namespace beeScriptEditor
{
    /// <summary>How the editor shows the tooltip of the word under the mouse.</summary>
    public enum MetodoPerMostrareToolTip
    {
        Default,
        ConDalay,
        DoppioClick,
        MouseHover,
        ManualmenteDaScript,
        Nessuno
    }
}
