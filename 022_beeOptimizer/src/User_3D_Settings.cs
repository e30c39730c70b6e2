/*
 * Holds one set of 3D chart view options as public fields typed with Nevron.Chart enums. The
 * constructor sets a baseline with dragging and filling off. Actual_Settings_Default starts from
 * that baseline and turns on rotation by dragging and zone filling.
 */
using Nevron.Chart;

namespace beeOptimizer
{
	public partial class User_3D_Settings
	{
		public DragMode Actual_CurrentDragMode;
		public FillMode Actual_FillMode;
		public SurfaceMode Actual_SurfaceFrameMode;
		public SurfaceColor Actual_SurfaceColor;
		public bool Actual_SmoothShading;
		public bool Actual_SmoothPalette;
		public bool Actual_DrawFlat;
		public bool Actual_ShowMax;
		public bool Actual_ShowMin;
		/// <summary>
		/// Baseline: contour frame, uniform colour, smooth shading and palette, not flat, with
		/// maximum and minimum both shown.
		/// </summary>
		public User_3D_Settings()
		{
			Actual_CurrentDragMode = DragMode.None;
			Actual_FillMode = FillMode.None;
			Actual_SurfaceFrameMode = SurfaceMode.Contour;
			Actual_SurfaceColor = SurfaceColor.Uniform;
			Actual_SmoothShading = true;
			Actual_SmoothPalette = true;
			Actual_DrawFlat = false;
			Actual_ShowMax = true;
			Actual_ShowMin = true;
		}
		public static User_3D_Settings Actual_Settings_Default()
		{
			User_3D_Settings e = new User_3D_Settings();
			// Both variables point to the same object, so the changes made through this one come
			// back through e.
			User_3D_Settings user_3D_Settings = e;
			user_3D_Settings.Actual_CurrentDragMode = DragMode.Rotate;
			user_3D_Settings.Actual_FillMode = FillMode.Zone;
			user_3D_Settings.Actual_SurfaceColor = SurfaceColor.Uniform;
			user_3D_Settings.Actual_SurfaceFrameMode = SurfaceMode.Contour;
			user_3D_Settings.Actual_ShowMax = true;
			user_3D_Settings.Actual_ShowMin = true;
			return e;
		}
	}
}
