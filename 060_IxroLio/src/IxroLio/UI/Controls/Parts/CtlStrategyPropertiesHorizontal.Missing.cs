namespace IxroLio.UI.Controls.Parts
{
    // A switch 056's ctlPayoff designer sets on its strip (false); no version of this class reads it, nor holds it
    // under another name.
    public sealed partial class CtlStrategyPropertiesHorizontal
    {
        public bool IsStatic { get; set; }
    }
}
