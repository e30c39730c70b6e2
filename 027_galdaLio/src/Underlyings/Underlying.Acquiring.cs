namespace galdaLio.Underlyings
{
    public partial class Underlying
    {
        // Read by its caller (032's surface window refuses a second acquisition while it is set); no file sets it, so
        // nothing marks an acquisition.
        public bool IsAcquiring { get; set; }
    }
}
