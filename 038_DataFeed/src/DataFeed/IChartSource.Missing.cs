namespace DataFeed
{
    public abstract partial class IChartSource
    {
        // Members that 008's ctlChart2 and the classes it reaches call on a chart source and no version held.

        // The alerts panel's line text ends with the source's description (GetDescription(false)); modelled on its
        // sibling GetChartName(displaySymbol), the source's name.
        public string GetDescription(bool displaySymbol)
        {
            return GetChartName(displaySymbol);
        }

        // Read by ctlChart2's open-position order (its underlying and point value) in a piece of another version;
        // no caller pins them: no type and 0.
        public virtual string Type
        {
            get { return null; }
        }

        public virtual int ID
        {
            get { return 0; }
        }
    }
}
