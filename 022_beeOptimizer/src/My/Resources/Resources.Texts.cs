namespace beeOptimizer.My.Resources
{
	// The string table these texts are read from (Resources.resx) is not in the source: they return no text.
	internal sealed partial class Resources
	{
		internal static string Caption => string.Empty;

		internal static string Param => string.Empty;

		internal static string Criterion => string.Empty;

		internal static string Control => string.Empty;

		internal static string path_2_scan_progress_report_for_forex_robot => string.Empty;

		internal static string Folder_not_found => string.Empty;

		internal static string Scan_progress_file_PNG____png => string.Empty;

		internal static string Save_progress_indicator_as_Png => string.Empty;

		internal static string Png_image_file_has_been_successfully_saved_ => string.Empty;
	}
}
