/*
 * Adds a private entry point that starts rendering by running the render loop.
 */
namespace lorriTix
{
	public partial class ctlSpreadViewTechnical : ctlSpreadViewControl, System.IDisposable {

		private void StartRendering()
		{
			// Delegates directly, with no setup of its own beforehand.
			RunRenderLoop();
		}
	}
}
