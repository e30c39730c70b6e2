namespace RichTextControls
{
	/// <summary>
	/// Rich text box that uses the newer rich edit window class when its library can be loaded.
	/// </summary>
	internal sealed class RichEditTextBox : global::System.Windows.Forms.RichTextBox
	{
		internal static char[] CharBuffer;
		/// <summary>
		/// CreateParams is read when the window handle is created, so the class name must be set
		/// here, before the window exists.
		/// </summary>
		protected override global::System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				// Starting from the base parameters keeps the styles RichTextBox already sets, and
				// only the class name is changed.
				global::System.Windows.Forms.CreateParams createParams = base.CreateParams;
				if (global::beeExpertGenerator.ChartIndicator.Ⴓ(LoadLibrary(NameResolver.ႤႰ((int)651846138u, null, 5, 7)), global::System.IntPtr.Zero, '\u0285', '\u02d1'))
				{
					createParams.ClassName = WindowClassNames.ႤႠ(typeof(global::beeExpertGenerator.PlanningRunner), 2105841312, null, 3);
				}
				return createParams;
			}
		}
		/// <summary>
		/// LoadLibrary returns IntPtr.Zero when the library cannot be loaded.
		/// </summary>
		[global::System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = global::System.Runtime.InteropServices.CharSet.Auto, EntryPoint = "LoadLibrary")]
		private static extern global::System.IntPtr LoadLibrary(string p0);
	}
}
