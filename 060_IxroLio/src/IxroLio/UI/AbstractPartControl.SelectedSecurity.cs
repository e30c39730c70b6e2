namespace IxroLio.UI
{
    // The security of the grid row the mouse went down on, set by the mixed-legs panel's mouse handler and read by its
    // context-menu handlers (in no file).
    public partial class AbstractPartControl
    {
        protected internal galdaLio.Security SelectedSecurity { get; set; }
    }
}
