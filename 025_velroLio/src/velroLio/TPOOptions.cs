namespace velroLio
{
    public class TPOOptions
    {
    }
}
