namespace unvell.D2DLib.WinForm
{
	public partial class D2DControl
	{
		/// <summary>Whether the frame rate is drawn over the control (009's chart turns it off); this control draws none.</summary>
		public bool ShowFps { get; set; }
	}
}
