namespace beeOptimizer.My.Resources
{
	// The string table these texts are read from (Strings.resx) is not in the source: they return no text.
	internal static class Strings
	{
		internal static string beeConfigSaveWindowTitle => string.Empty;

		internal static string Risultati_NonSalvati => string.Empty;

		internal static string Chiudi_analisi => string.Empty;

		internal static string ConfNok_Disk => string.Empty;

		internal static string Apri_nel_cuttingDialog => string.Empty;

		internal static string SaveCurrAnalysis_CaptionDialog1 => string.Empty;

		internal static string Impossible_load => string.Empty;
	}
}
