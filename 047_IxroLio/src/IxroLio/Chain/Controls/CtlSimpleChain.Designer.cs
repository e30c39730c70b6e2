namespace IxroLio.Chain.Controls
{
    public partial class CtlSimpleChain
    {
  
    }
}
