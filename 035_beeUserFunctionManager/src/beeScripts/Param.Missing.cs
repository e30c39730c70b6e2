namespace beeScripts
{
    public partial class Param
    {
        // The names other versions' files read the parameter under (008's strategy and
        // optimizer panels, 009's strategy settings): the declared name is Name, the self-optimizing
        // flag is Optimize.
        public string DeclarationName => Name;

        public bool ISAutoOttimizzante => Optimize;

        // The constructor without the value type (008's optimizer builds its ranges with it); the value type
        // keeps its default, as the field's initializer gives it.
        public Param(string name, string description, double min, double max, double step, bool optimize, object value, string group)
            : this(name, description, min, max, step, optimize, value, group, typeof(string))
        {
        }
    }
}
